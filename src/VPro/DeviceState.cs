/*
 * Models an emulated headset as a set of state objects that share one block of values. The
 * abstract base stores mute, wear, range, proximity and battery values and copies them from the
 * previous state object when a new one is built, so switching state keeps them. Each subclass
 * answers headset events by returning whether it acted, and moves to another state by handing the
 * device a new state object through HeadsetStateChangeCallback. The out-of-range state accepts
 * wearing, coming back into range and power, and logs and rejects every other event.
 */
using System;
using Norsafen.Utility;


namespace Norsafen.DeviceEmulator.VPro
{
    /// <summary>
    /// Donned and InRange have no setters, so outside code changes them only through a subclass's
    /// event methods.
    /// </summary>
    abstract class VProHeadsetState : IVProHeadsetState
    {
        protected bool muted = false;
        protected bool donned = false;
        protected bool inRange = true;
        protected bool nearProximity = true;
        protected bool enableProximity = false;
        protected string batteryLevel = "Full";
        protected string batteryStatus = "Full";
        protected string batteryLife = "500";
	    protected string batteryCharge = "NotConnected";

        protected IEmulatedDevice device;

        /// <summary>
        /// With a null state the field defaults stand; otherwise all nine values are copied before
        /// the subclass constructor runs, so a subclass can still override some of them.
        /// </summary>
        public VProHeadsetState(IEmulatedDevice device, IVProHeadsetState state)
        {
            this.device = device;
            if (state != null)
            {
                this.muted = state.Muted;
                this.donned = state.Donned;
                this.inRange = state.InRange;
                this.nearProximity = state.NearProximity;
                this.enableProximity = state.EnableProximity;
                this.batteryLevel = state.BatteryLevel;
                this.batteryStatus = state.BatteryStatus;
                this.batteryLife = state.BatteryLife;
                this.batteryCharge = state.BatteryCharge;
            }
        }

        public bool Muted
        {
            get { return muted; }
            set { muted = value; }
        }

        public bool Donned
        {
            get { return donned; }
        }

        public bool InRange
        {
            get { return inRange; }
        }

        public bool NearProximity
        {
            get { return nearProximity; }
            set { nearProximity = value; }
        }

        public bool EnableProximity
        {
            get { return enableProximity; }
            set { enableProximity = value; }
        }

        public string BatteryLevel
        {
            get { return batteryLevel; }
            set { batteryLevel = value; }
        }

        public string BatteryStatus
        {
            get { return batteryStatus; }
            set { batteryStatus = value; }
        }

        public string BatteryLife
        {
            get { return batteryLife; }
            set { batteryLife = value; }
        }

        public string BatteryCharge
        {
            get { return batteryCharge; }
            set { batteryCharge = value; }
        }

        public abstract bool DonnedOn();
        public abstract bool DonnedOff();

        public abstract bool MoveInRange();
        public abstract bool MoveOutOfRange();

        public abstract bool PowerPressed();
        public abstract bool TalkPressed();

        public abstract bool Ringing();
        public abstract bool RingingOff();
        public abstract bool RadioUp();
        public abstract bool RadioDown();
    }


    class DeviceStateOutOfRange : VProHeadsetState
    {
        public DeviceStateOutOfRange(IEmulatedDevice device, IVProHeadsetState state)
            : base(device, state)
        {
            // Overrides whatever inRange value the base constructor copied from the previous
            // state.
            inRange = false;
        }

        public override bool DonnedOn()
        {
            donned = true;
            return true;
        }

        public override bool DonnedOff()
        {
            donned = false;
            return true;
        }

        /// <summary>
        /// inRange is set to true before the radio-down state is built from this one, so the new
        /// state copies true rather than the false this state started with.
        /// </summary>
        public override bool MoveInRange()
        {
            inRange = true;
            device.HeadsetStateChangeCallback(new DeviceStateRadioDown(device, this));
            return true;
        }

        /// <summary>
        /// Events that do not apply out of range are logged at debug level and return false, with
        /// no change of state.
        /// </summary>
        public override bool MoveOutOfRange()
        {
            LogWriter.Debug("Received OutOfRange command while in DeviceStateOutOfRange state.");
            return false;
        }

        public override bool PowerPressed()
        {
            // Unlike MoveInRange, no current state is passed here, so nothing of this state's
            // values is handed on.
            device.HeadsetStateChangeCallback(new DeviceStatePowerOff(device));
            return true;
        }

        public override bool TalkPressed()
        {
            LogWriter.Debug("Received TalkPressed command while in DeviceStateOutOfRange state.");
            return false;
        }

        public override bool RadioUp()
        {
            LogWriter.Debug("Received RadioUp command while in DeviceStateOutOfRange state.");
            return false;
        }

        public override bool RadioDown()
        {
            LogWriter.Debug("Received RadioDown command while in DeviceStateOutOfRange state.");
            return false;
        }

        public override bool Ringing()
        {
            LogWriter.Debug("Received Ringing command while in DeviceStateOutOfRange state.");
            return false;
        }

        public override bool RingingOff()
        {
            LogWriter.Debug("Received RingingOff command while in DeviceStateOutOfRange state.");
            return false;
        }

        public override string ToString()
        {
            return "Out Of Range";
        }
    }
}
