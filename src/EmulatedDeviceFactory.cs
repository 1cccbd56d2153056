/*
 * Keeps one shared list of three emulated devices, all built the first time getInstance is called.
 * Every later caller gets the same factory, the same list and the same device objects, so state
 * set on a device through one caller is seen by all.
 */
using System.Collections.Generic;
using Norsafen.DeviceEmulator.Savi700;
using Norsafen.DeviceEmulator.VPro;

namespace Norsafen.DeviceEmulator
{
    /// <summary>
    /// Holds the devices that can be emulated, each made once.
    /// </summary>
    internal class EmulatedDeviceFactory
    {
        private static EmulatedDeviceFactory instance;

        private readonly List<IEmulatedDevice> availableDevices = new List<IEmulatedDevice>();

        private EmulatedDeviceFactory()
        {
            availableDevices.Add(new EmulatedSavi700());
            availableDevices.Add(new EmulatedVoyagerProUC());
            availableDevices.Add(new EmulatedVoyagerLegendUC());
        }

        internal static EmulatedDeviceFactory getInstance()
        {
            // The factory, and with it all three devices, is only built on the first call.
            if (instance == null)
            {
                instance = new EmulatedDeviceFactory();
            }
            return instance;
        }

        internal List<IEmulatedDevice> getAvailableDevices()
        {
            // This returns the list itself, not a copy, so a caller that adds or removes entries
            // changes it for every other caller.
            return availableDevices;
        }
    }
}
