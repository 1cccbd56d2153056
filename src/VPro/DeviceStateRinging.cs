/*
 * Models an incoming ring. Putting the headset on, pressing talk or RadioUp answer it by moving to
 * a new DeviceStateRadioUp, while RadioDown or RingingOff move to DeviceStateRadioDown. Range loss
 * or power request their own states, each built with this instance as the previous state. Only
 * MoveInRange and a repeated Ringing are logged and refused with false.
 */
using Norsafen.Utility;

namespace Norsafen.DeviceEmulator.VPro
{
    /// <summary>
    /// Ringing state.
    /// </summary>
    class DeviceStateRinging : VProHeadsetState
    {
        #region Constructor
        /// <summary>
        /// Ringing state.
        /// </summary>
        public DeviceStateRinging(IEmulatedDevice device, IVProHeadsetState state)
            : base(device, state)
        {
        }
        #endregion

        #region IHeadsetState implmentation
        /// <summary>
        /// Donning both sets the flag and answers the ring, unlike the other states, which at most
        /// record the flag. The flag is set before the callback, so it is already true on this
        /// instance when the new state receives it.
        /// </summary>
        public override bool DonnedOn()
        {
            donned = true;
            device.HeadsetStateChangeCallback(new DeviceStateRadioUp(device, this));
            return true;
        }

        /// <summary>
        /// Taking the headset off does not stop the ring; the state stays Ringing.
        /// </summary>
        public override bool DonnedOff()
        {
            donned = false;
            return true;
        }

        public override bool MoveInRange()
        {
          LogWriter.Debug ( "Received InRange command while in DeviceStateRinging state." );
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
          LogWriter.Debug ( "Received Ringing command while in DeviceStateRinging state." );
          return false;
        }

        public override bool RingingOff()
        {
            device.HeadsetStateChangeCallback(new DeviceStateRadioDown(device, this));
            return true;
        }

        public override string ToString()
        {
            return "Ringing";
        }

        #endregion
    }
}
