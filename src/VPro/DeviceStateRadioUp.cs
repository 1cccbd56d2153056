/*
 * Models the active radio-up condition, shown as Active. Wearing events update donned. TalkPressed
 * or RadioDown return to a new DeviceStateRadioDown, and range loss or power each request their
 * own state through HeadsetStateChangeCallback; all of these return true. A second RadioUp, a
 * ring, MoveInRange and RingingOff are logged and refused with false, so an incoming ring cannot
 * interrupt an active radio.
 */
using Norsafen.Utility;

namespace Norsafen.DeviceEmulator.VPro
{
    /// <summary>
    /// Radio Up state.
    /// </summary>
    class DeviceStateRadioUp : VProHeadsetState
    {
        #region Constructor
        /// <summary>
        /// Radio Up state.
        /// </summary>
        public DeviceStateRadioUp(IEmulatedDevice device, IVProHeadsetState state)
            : base(device, state)
        {
        }
        #endregion

        #region IHeadsetState implmentation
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

        public override bool MoveInRange()
        {
          LogWriter.Debug ( "Received InRange command while in DeviceStateRadioUp state." );
          return false;
        }

        public override bool MoveOutOfRange()
        {
            device.HeadsetStateChangeCallback(new DeviceStateOutOfRange(device, this));
            return true;
        }

        public override bool PowerPressed()
        {
            device.HeadsetStateChangeCallback(new DeviceStatePowerOff(device));
            return true;
        }

        /// <summary>
        /// Talk acts as a toggle in this state: it ends the active radio the same way RadioDown
        /// does, and the idle state it creates records this one as its previous state.
        /// </summary>
        public override bool TalkPressed()
        {
            device.HeadsetStateChangeCallback(new DeviceStateRadioDown(device, this));
            return true;
        }

        public override bool RadioUp()
        {
          LogWriter.Debug ( "Received RadioUp command while in DeviceStateRadioUp state." );
          return false;
        }

        public override bool RadioDown()
        {
            device.HeadsetStateChangeCallback(new DeviceStateRadioDown(device, this));
            return true;
        }

        /// <summary>
        /// Unlike the idle state, rings are ignored while active.
        /// </summary>
        public override bool Ringing()
        {
          LogWriter.Debug ( "Received Ringing command while in DeviceStateRadioUp state." );
          return false;
        }

        public override bool RingingOff()
        {
          LogWriter.Debug ( "Received RingingOff command while in DeviceStateRadioUp state." );
          return false;
        }

        public override string ToString()
        {
            return "Active";
        }
        #endregion
    }
}
