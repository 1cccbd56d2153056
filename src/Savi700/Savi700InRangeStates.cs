/*
 * These classes are the in-range states of the emulated Savi700 headset, labelled Idle, Active and
 * Ringing by ToString. Each command override either reports a move by building the next state and
 * handing it to device.HeadsetStateChangeCallback, then returns true, or logs a debug message and
 * returns false for a command that has no effect there. Every new state gets the current state as
 * its second constructor argument. In all three states, MoveOutOfRange leads to
 * DeviceStateOutOfRange and MoveInRange is rejected, because the headset is already in range.
 */
using Norsafen.Utility;

namespace Norsafen.DeviceEmulator.Savi700
{
    /// <summary>
    /// Incoming-call state. It can be reached only from Idle via Ringing. Answering, a radio change
    /// or the ring stopping moves it on.
    /// </summary>
    internal class DeviceStateRinging : Savi700State
    {
        public DeviceStateRinging(IEmulatedDevice device, ISavi700State state)
            : base(device, state)
        {
        }

        /// <summary>
        /// Returning false tells the caller that no state change happened.
        /// </summary>
        public override bool MoveInRange()
        {
            LogWriter.Debug ("Received InRange command while in DeviceStateRinging state.");
            return false;
        }

        public override bool MoveOutOfRange()
        {
            device.HeadsetStateChangeCallback(new DeviceStateOutOfRange(device, this));
            return true;
        }

        /// <summary>
        /// Pressing talk while ringing answers the call, so it goes to the same Active state as
        /// RadioUp.
        /// </summary>
        public override bool TalkPressed()
        {
            device.HeadsetStateChangeCallback(new DeviceStateRadioUp(device, this));
            return true;
        }

        public override bool RadioUp()
        {
            device.HeadsetStateChangeCallback(new DeviceStateRadioUp(device, this));
            return true;
        }

        public override bool RadioDown()
        {
            device.HeadsetStateChangeCallback(new DeviceStateRadioDown(device, this));
            return true;
        }

        public override bool Ringing()
        {
            LogWriter.Debug ("Received Ringing command while in DeviceStateRinging state.");
            return false;
        }

        /// <summary>
        /// When the ring stops without an answer, the headset falls back to Idle, just as RadioDown
        /// does.
        /// </summary>
        public override bool RingingOff()
        {
            device.HeadsetStateChangeCallback(new DeviceStateRadioDown(device, this));
            return true;
        }

        public override string ToString()
        {
            return "Ringing";
        }
    }

    /// <summary>
    /// Active (radio-up) state. Talk and RadioDown both lead back to Idle. Ringing and RingingOff
    /// are rejected, so a call cannot start ringing over an active link.
    /// </summary>
    internal class DeviceStateRadioUp : Savi700State
    {
        public DeviceStateRadioUp(IEmulatedDevice device, ISavi700State state)
            : base(device, state)
        {
        }

        public override bool MoveInRange()
        {
            LogWriter.Debug ("Received InRange command while in DeviceStateRadioUp state.");
            return false;
        }

        public override bool MoveOutOfRange()
        {
            device.HeadsetStateChangeCallback(new DeviceStateOutOfRange(device, this));
            return true;
        }

        /// <summary>
        /// Talk toggles the radio. Here it closes the link, while in Ringing it opens it.
        /// </summary>
        public override bool TalkPressed()
        {
            device.HeadsetStateChangeCallback(new DeviceStateRadioDown(device, this));
            return true;
        }

        public override bool RadioUp()
        {
            LogWriter.Debug ("Received RadioUp command while in DeviceStateRadioUp state.");
            return false;
        }

        public override bool RadioDown()
        {
            device.HeadsetStateChangeCallback(new DeviceStateRadioDown(device, this));
            return true;
        }

        public override bool Ringing()
        {
            LogWriter.Debug ("Received Ringing command while in DeviceStateRadioUp state.");
            return false;
        }

        /// <summary>
        /// No ring is in progress in this state, so a ring-off has nothing to cancel.
        /// </summary>
        public override bool RingingOff()
        {
            LogWriter.Debug ("Received RingingOff command while in DeviceStateRadioUp state.");
            return false;
        }

        public override string ToString()
        {
            return "Active";
        }
    }

    /// <summary>
    /// Idle (radio-down) state. It is the only state in this file that accepts Ringing.
    /// </summary>
    internal class DeviceStateRadioDown : Savi700State
    {
        public DeviceStateRadioDown(IEmulatedDevice device, ISavi700State state)
            : base(device, state)
        {
        }

        public override bool MoveInRange()
        {
            LogWriter.Debug ("Received InRange command while in DeviceStateRadioDown state.");
            return false;
        }

        public override bool MoveOutOfRange()
        {
            device.HeadsetStateChangeCallback(new DeviceStateOutOfRange(device, this));
            return true;
        }

        /// <summary>
        /// Unlike in Ringing, pressing talk while idle does not raise the radio. Only an explicit
        /// RadioUp does.
        /// </summary>
        public override bool TalkPressed()
        {
            LogWriter.Debug("Received TalkPressed command while in DeviceStateRadioDown state.");
            return false;
        }

        public override bool RadioUp()
        {
            device.HeadsetStateChangeCallback(new DeviceStateRadioUp(device, this));
            return true;
        }

        public override bool RadioDown()
        {
            LogWriter.Debug("Received RadioDown command while in DeviceStateRadioDown state.");
            return false;
        }

        /// <summary>
        /// Idle to Ringing is the only route into DeviceStateRinging among these states.
        /// </summary>
        public override bool Ringing()
        {
            device.HeadsetStateChangeCallback(new DeviceStateRinging(device, this));
            return true;
        }

        public override bool RingingOff()
        {
            LogWriter.Debug("Received RingingOff command while in DeviceStateRadioDown state.");
            return false;
        }

        public override string ToString()
        {
            return "Idle";
        }
    }
}
