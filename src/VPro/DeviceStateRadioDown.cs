/*
 * Models the connected radio-down condition, shown as Idle. Wearing events update donned and
 * return true, while RadioUp, Ringing, range loss and power each hand a new state to
 * HeadsetStateChangeCallback, built with this instance as the previous one. TalkPressed,
 * MoveInRange, RadioDown and RingingOff are logged at debug level and answered with false.
 */
using Norsafen.Utility;

namespace Norsafen.DeviceEmulator.VPro
{
    /// <summary>
    /// Radio down state.
    /// </summary>
    class DeviceStateRadioDown : VProHeadsetState
    {
        #region Constructor
        /// <summary>
        /// Radio down state.
        /// </summary>
        public DeviceStateRadioDown(IEmulatedDevice device, IVProHeadsetState state)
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
          LogWriter.Debug ( "Received InRange command while in DeviceStateRadioDown state." );
          return false;
        }

        /// <summary>
        /// Range loss is accepted here as in the other powered states, giving DeviceStateOutOfRange
        /// this idle state as its previous state.
        /// </summary>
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
        /// Talk does not open the radio from idle; only RadioUp or an incoming ring lead out of
        /// this state into activity.
        /// </summary>
        public override bool TalkPressed()
        {
          LogWriter.Debug ( "Received TalkPressed command while in DeviceStateRadioDown state." );
          return false;
        }

        public override bool RadioUp()
        {
            device.HeadsetStateChangeCallback(new DeviceStateRadioUp(device, this));
            return true;
        }

        public override bool RadioDown()
        {
          LogWriter.Debug ( "Received RadioDown command while in DeviceStateRadioDown state." );
          return false;
        }

        /// <summary>
        /// An incoming ring moves to DeviceStateRinging, which can later go on to radio-up or back
        /// to radio-down.
        /// </summary>
        public override bool Ringing()
        {
            device.HeadsetStateChangeCallback(new DeviceStateRinging(device, this));
            return true;
        }

        public override bool RingingOff()
        {
          LogWriter.Debug ( "Received RingingOff command while in DeviceStateRadioDown state." );
          return false;
        }

        public override string ToString()
        {
            return "Idle";
        }

        #endregion
    }
}
