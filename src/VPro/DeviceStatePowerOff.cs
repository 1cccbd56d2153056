/*
 * Models the powered-off headset: every event except the power button is ignored, logged at debug
 * level and answered with false. PowerPressed instead hands a new DeviceStatePowerUp to the
 * device's HeadsetStateChangeCallback and returns true. The base is given null as its prior state,
 * so an off state holds no link back to the state it replaced, while the power-up state it creates
 * receives this instance.
 */
using Norsafen.Utility;

namespace Norsafen.DeviceEmulator.VPro
{
    /// <summary>
    /// Power off state.
    /// </summary>
    class DeviceStatePowerOff : VProHeadsetState
    {
        #region Constructor
        /// <summary>
        /// Power off state.
        /// </summary>
        public DeviceStatePowerOff(IEmulatedDevice device)
            : base(device, null)
        {
        }
        #endregion

        #region IHeadsetState implmentation
        /// <summary>
        /// The donned flag is not changed here, unlike in the powered states, so wearing events
        /// while off are only logged.
        /// </summary>
        public override bool DonnedOn()
        {
          LogWriter.Debug ( "Received DonnedOn command while in DeviceStatePowerOff state." );
          return false;
        }

        public override bool DonnedOff()
        {
          LogWriter.Debug ( "Received DonnedOff command while in DeviceStatePowerOff state." );
          return false;
        }

        public override bool MoveInRange()
        {
          LogWriter.Debug ( "Received InRange command while in DeviceStatePowerOff state." );
          return false;
        }

        public override bool MoveOutOfRange()
        {
          LogWriter.Debug ( "Received OutOfRange command while in DeviceStatePowerOff state." );
          return false;
        }

        /// <summary>
        /// This is the only event accepted while off. This instance is passed as the previous state
        /// of the new power-up state, and true reports that a transition was requested.
        /// </summary>
        public override bool PowerPressed()
        {
            device.HeadsetStateChangeCallback(new DeviceStatePowerUp(device, this));
            return true;
        }

        public override bool TalkPressed()
        {
          LogWriter.Debug ( "Received TalkPressed command while in DeviceStatePowerOff state." );
          return false;
        }

        public override bool RadioUp()
        {
          LogWriter.Debug ( "Received RadioUp command while in DeviceStatePowerOff state." );
          return false;
        }

        public override bool RadioDown()
        {
          LogWriter.Debug ( "Received RadioDown command while in DeviceStatePowerOff state." );
          return false;
        }

        public override bool Ringing()
        {
          LogWriter.Debug ( "Received Ringing command while in DeviceStatePowerOff state." );
          return false;
        }

        public override bool RingingOff()
        {
          LogWriter.Debug ( "Received RingingOff command while in DeviceStatePowerOff state." );
          return false;
        }

        public override string ToString()
        {
            return "Power Off";
        }

        #endregion
    }
}
