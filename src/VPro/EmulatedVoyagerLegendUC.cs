/*
 * Emulated headset variant that reuses all of the parent emulator's call and headset handling and
 * only replaces the identity values, firmware version, image resource, device path and description
 * resource key.
 */
namespace Norsafen.DeviceEmulator.VPro
{
	internal class EmulatedVoyagerLegendUC : EmulatedVoyagerProUC
	{
		public EmulatedVoyagerLegendUC() : base()
		{
			vendorId = 1151;
			productId = 1045;

			imageResourceFilename = "VoyagerLegendUC.Resources.vlegend_uc_image.png";

			manufacturerName = "Norsafen, Inc.";
			actualDeviceProductName = "Voyager Legend UC";
			productName = actualDeviceProductName + " <emulated>";
			internalName = actualDeviceProductName + " <emulated>";
			versionUSBFirmware = 291;
			versionBaseFirmware = 8000;
			versionRemoteFirmware = 4000;
			
            versionBluetoothFirmware = 0;
			
			// The product version follows the USB firmware value, so this variant reports 291
			// where the parent reports 2115.
			productVersion = versionUSBFirmware;

			serialNumber = "0123456789ABCDEF0123456789ABCDEF";

			devicePath = "norsafen_virtual_device.vlegend_uc";
			
			ResetDefaultState();			
		}
		
		public override string getDeviceDescription()
		{
			return resourceManager.GetString("VLEGEND_UC_DESC");
		}		
	}
}
