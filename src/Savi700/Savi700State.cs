/*
 * Holds the headset data shared by every Savi 700 headset state: dock, mute, range and battery
 * values. The constructor carries mute, range and battery values over from the previous state
 * object. Docked, donned and the proximity flags start from their field defaults. The out-of-range
 * state accepts only MoveInRange, which hands a new radio-down state to the device through
 * HeadsetStateChangeCallback. Every other request there is logged and refused.
 */
using System;
using Norsafen.Utility;

namespace Norsafen.DeviceEmulator.Savi700

{
    abstract class Savi700State : ISavi700State, IHeadsetState
    {
        protected bool docked;
        protected bool muted;
        protected bool donned;
        protected bool enableProximity;
        protected IEmulatedDevice device;
        protected bool inRange = true;
        protected bool nearProximity = true;

        protected string batteryLevel = "Full";
        protected string batteryStatus = "Full";
        protected string batteryLife = "500";
        protected string batteryCharge = "NotConnected";

        /// <summary>
        /// state is null for the first headset state, which then keeps the field defaults: in
        /// range, Full battery, not docked and not muted.
        /// </summary>
        public Savi700State(IEmulatedDevice device, ISavi700State state)
        {            
            this.device = device;            

            if (state != null)
            {            
                muted = state.Muted;
                inRange = state.InRange;
                batteryLevel = state.BatteryLevel;
                batteryStatus = state.BatteryStatus;
                batteryLife = state.BatteryLife;
                batteryCharge = state.BatteryCharge;                
            }
        }      

        public bool Docked
        {
            get { return docked; }
            set { docked = value; }
        }
     
        public bool Muted
        {
            get 
            {                
                return muted;
            }

            set 
            {                
                muted = value;
            }
        }

        /// <summary>
        /// Read-only from outside; only subclasses change inRange.
        /// </summary>
        public bool InRange
        {
            get { return inRange; }
        }

        public String BatteryLevel
        {
            get { return batteryLevel; }
            set { batteryLevel = value; }
        }

        public String BatteryStatus
        {
            get { return batteryStatus; }
            set { batteryStatus = value; }
        }

        public String BatteryLife
        {
            get { return batteryLife; }
            set { batteryLife = value; }
        }

        public String BatteryCharge
        {
            get { return batteryCharge; }
            set { batteryCharge = value; }
        }

        public abstract bool MoveInRange();
        public abstract bool MoveOutOfRange();
        
        public abstract bool TalkPressed();
        public abstract bool Ringing();
        public abstract bool RingingOff();
        public abstract bool RadioUp();
        public abstract bool RadioDown();        
    }

    class DeviceStateOutOfRange : Savi700State
    {
        /// <summary>
        /// Runs after the base constructor, so inRange is false even when the previous state was in
        /// range.
        /// </summary>
        public DeviceStateOutOfRange(IEmulatedDevice device, ISavi700State state) : base(device, state)
        {            
            inRange = false;            
        }

        public override bool MoveInRange()
        {            
            // inRange is set before this object is passed to the new radio-down state, whose
            // constructor copies it, so the device receives an in-range state.
            inRange = true;            
            device.HeadsetStateChangeCallback(new DeviceStateRadioDown(device, this));
            return true;
        }

        public override bool MoveOutOfRange()
        {
            // Each request other than MoveInRange returns false with a debug log and leaves the
            // headset out of range.
            LogWriter.Debug("Received OutOfRange command while in DeviceStateOutOfRange state.");
            return false;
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
