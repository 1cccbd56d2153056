/*
 * Declares the VPro headset state: bool-returning event methods for power and talk presses, range
 * changes, donning, ringing and radio, plus mute, proximity and string battery properties.
 */
namespace Norsafen.DeviceEmulator.VPro
{
    internal interface IVProHeadsetState : IHeadsetState
    {
        bool PowerPressed();
        bool TalkPressed();
        bool MoveInRange();
        bool MoveOutOfRange();
        bool DonnedOn();
        bool DonnedOff();
        bool Ringing();
        bool RingingOff();
        bool RadioUp();
        bool RadioDown();

        bool Muted { get; set; }
        /// <summary>
        /// Donned and InRange have getters only, while Muted and both proximity flags can also be
        /// set by callers.
        /// </summary>
        bool Donned { get;  }
        bool InRange { get; }
        bool NearProximity { get; set; }
        bool EnableProximity { get; set; }

        string BatteryLevel { get; set; }
        string BatteryStatus { get; set; }
        string BatteryLife { get; set; }
        string BatteryCharge { get; set; }

    }
}
