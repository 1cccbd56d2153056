/*
 * Declares the Savi700 headset state: bool-returning event methods for talk presses, moving in and
 * out of range, ringing and radio up or down, plus mute, range, dock and string battery
 * properties.
 */
namespace Norsafen.DeviceEmulator.Savi700
{
    internal interface ISavi700State : IHeadsetState
    {
        bool TalkPressed();
        bool MoveInRange();
        bool MoveOutOfRange();
        bool Ringing();
        bool RingingOff();
        bool RadioUp();
        bool RadioDown();

        bool Muted { get; set;}
        bool InRange { get; }

        string BatteryLevel { get; set; }
        string BatteryStatus { get; set; }
        string BatteryLife { get; set; }
        string BatteryCharge { get; set; }

        bool Docked { get; set; }
    }
}
