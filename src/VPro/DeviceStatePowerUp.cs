/*
 * Models a headset that is on but has no radio activity. Wearing events update the inherited
 * donned flag and return true. Moving out of range and pressing power each request a new state
 * through the device's HeadsetStateChangeCallback. The remaining events are logged and refused
 * with false. Talk, radio and ringing events have no effect here, so this state is left only
 * through range loss or power.
 */
using Norsafen.Utility;

namespace Norsafen.DeviceEmulator.VPro
{
    /// <summary>
    /// Power Up State.
    /// </summary>
    class DeviceStatePowerUp : VProHeadsetState
    {
        #region Constructor
        /// <summary>
        /// Power Up State.
        /// </summary>
        public DeviceStatePowerUp(IEmulatedDevice device, IVProHeadsetState state)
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
          LogWriter.Debug ( "Received InRange command while in DeviceStatePowerUp state." );
          return false;
        }

        /// <summary>
        /// The out-of-range state is built with this instance as its prior state; what it does with
        /// that reference is up to DeviceStateOutOfRange.
        /// </summary>
        public override bool MoveOutOfRange()
        {
            device.HeadsetStateChangeCallback(new DeviceStateOutOfRange(device, this));
            return true;
        }

        /// <summary>
        /// Power-off takes only the device, so the chain of prior states ends at the new off state.
        /// </summary>
        public override bool PowerPressed()
        {
            device.HeadsetStateChangeCallback(new DeviceStatePowerOff(device));
            return true;
        }

        public override bool TalkPressed()
        {
          LogWriter.Debug ( "Received TalkPressed command while in DeviceStatePowerUp state." );
          return false;
        }

        public override bool RadioUp()
        {
          LogWriter.Debug ( "Received RadioUp command while in DeviceStatePowerUp state." );
          return false;
        }

        public override bool RadioDown()
        {
          LogWriter.Debug ( "Received RadioDown command while in DeviceStatePowerUp state." );
          return false;
        }

        public override bool Ringing()
        {
          LogWriter.Debug ( "Received Ringing command while in DeviceStatePowerUp state." );
          return false;
        }

        public override bool RingingOff()
        {
          LogWriter.Debug ( "Received RingingOff command while in DeviceStatePowerUp state." );
          return false;
        }

        public override string ToString()
        {
            return "Power On";
        }

        #endregion
    }
}
