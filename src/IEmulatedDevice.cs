/*
 * Contract every emulated device implements: identity and version values, power control, and
 * descriptions of its actions and states as XML. It also covers typed state queries, text actions,
 * pipe traffic for host commands and device events, and callbacks that receive new call and
 * headset states.
 */
using System;
using System.Collections.Generic;
using Norsafen.Utility;

namespace Norsafen.DeviceEmulator
{
    internal interface IEmulatedDevice : IDisposable
    {
        ushort getVendorId();

        ushort getProductId();

        string getManufacturerName();

        ushort getProductVersion();
        string getProductName();
        string getActualDeviceProductName();

        string getSerialNumber();

        string getDevicePath();

        string getInternalName();

		void PowerDown();
		void PowerUp(bool resetDefaults);

        void addView(EmulatedDeviceView view);

        Dictionary<String, String> getInfoString();

        string getActionsXml();
        string getStatesXml();

        /// <summary>
        /// The three typed queries take a query string and return that state as bool, int or
        /// string.
        /// </summary>
        bool getBooleanState(string query);
        
        int getIntegerState(string queryStr);

        string getStringState(string queryStr);

        void handleDeviceAction(string msg);

        void generateEvent(DevicePipeMessage str);

		void createPipe();
		void removePipe();

        string getHostCommandInterfaceName();
        string getDeviceEventInterfaceName();

        void handleHostCommand(DevicePipeMessage cmd);

        string getDeviceDescription();
        ushort getVersionNumber(string type);

        string GetImageResourceFilename();

		/// <summary>
		/// Each matches the CallStateChanged delegate signature, so a device can pass one as the
		/// callback when building a call state, one chain per phone line.
		/// </summary>
		void MobilePhoneCallStateChangeCallback(ICallState state);
		void PstnPhoneCallStateChangeCallback(ICallState state);
		void VoipPhoneCallStateChangeCallback(ICallState state);

		void HeadsetStateChangeCallback(IHeadsetState state);
    }
}
