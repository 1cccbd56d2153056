namespace Norsafen.DeviceEmulator
{
    /// <summary>
    /// A headset state object, handed to IEmulatedDevice.HeadsetStateChangeCallback on every
    /// transition.
    /// </summary>
    internal interface IHeadsetState
    {
    }
}
