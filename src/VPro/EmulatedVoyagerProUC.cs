/*
 * Emulates a wireless headset for a host program. Host commands arrive in HandleHostCommand, host
 * queries in HandleHostQuery, and emulator button presses in handleDeviceAction. Each is mapped
 * onto transitions of one headset state object and two call state objects, one for the mobile
 * phone and one for the soft (VOIP) phone. The call states are handed delegates to the
 * state-change callbacks, which store each new state object back into its field. currentCallState
 * is set to one of the two call fields and decides which call a radio up or radio down answers or
 * ends. Power and range checks come first, and most paths finish with updateViews so the attached
 * views show the new state.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using Norsafen.Utility;
using System.Text;


namespace Norsafen.DeviceEmulator.VPro
{
    /// <summary>
    /// Base emulated device; a subclass can overwrite the identity fields in its own constructor
    /// and then call ResetDefaultState again.
    /// </summary>
    class EmulatedVoyagerProUC : EmulatedDevice
    {
        /// <summary>
        /// Mobile call state object, reassigned by MobilePhoneCallStateChangeCallback, by
        /// ResetDefaultState and by PowerDown.
        /// </summary>
        protected ICallState mobileCallState;
        /// <summary>
        /// Soft (VOIP) call state object, reassigned by VoipPhoneCallStateChangeCallback, by
        /// ResetDefaultState and by PowerDown.
        /// </summary>
        protected ICallState softCallState;
        /// <summary>
        /// Refers to the mobile or soft call object; each path that starts, answers or ends a call
        /// updates it, and radio up or down in HeadsetStateChangeCallback acts on whatever it
        /// refers to.
        /// </summary>
        protected ICallState currentCallState;
        /// <summary>
        /// Current headset state; the handlers branch on its concrete type (power off, out of
        /// range, radio up, radio down, ringing) with `is` tests.
        /// </summary>
        protected IVProHeadsetState headsetState;
	
		public EmulatedVoyagerProUC() : base()
        {
            // Identity values reported to the host; the subclass keeps the same vendor and product
            // ids.
            vendorId = 1151;
            productId = 1045;
            
            imageResourceFilename = "VoyagerProUC.Resources.vpro_uc_image.png";

            manufacturerName = "Norsafen, Inc.";
            actualDeviceProductName = "Voyager Pro UC";
            // Display names carry an " <emulated>" suffix, while actualDeviceProductName keeps the
            // bare product name.
            productName = actualDeviceProductName + " <emulated>";
            internalName = actualDeviceProductName + " <emulated>";
			versionUSBFirmware = 2115;
            versionBaseFirmware = 8000;
            versionRemoteFirmware = 4000;
			
            versionBluetoothFirmware = 0;

            // The product version reported is the USB firmware value, 2115 here.
            productVersion = versionUSBFirmware;

            serialNumber = "0123456789ABCDEF0123456789ABCDEF";

            devicePath = "norsafen_virtual_device.vpro_uc";

            // Builds the initial headset and call state objects; every handler dereferences them,
            // so this has to run before any command or action arrives.
            ResetDefaultState();
        }

        /// <summary>
        /// Starts from radio down with both calls idle and the soft call current; each call state
        /// is given a delegate to its matching callback, so its later transitions land in the right
        /// field.
        /// </summary>
        protected void ResetDefaultState()
        {
            headsetState = new DeviceStateRadioDown(this, null);
            mobileCallState = new CallStateIdle(this, new CallState.CallStateChanged(MobilePhoneCallStateChangeCallback), "");
            softCallState = new CallStateIdle(this, new CallState.CallStateChanged(VoipPhoneCallStateChangeCallback), "");
            // With the soft call current by default, a radio up or radio down acts on the VOIP
            // call until a mobile event switches the current call.
            currentCallState = softCallState;
        }

        /// <summary>
        /// Records the new mobile call state and makes the mobile call current, so the next radio
        /// up or down on the headset acts on it.
        /// </summary>
        public override void MobilePhoneCallStateChangeCallback(ICallState state)
        {
            mobileCallState = state;
            currentCallState = mobileCallState;

            if (state is CallStateOutgoingCall)
            {
                // Call goes directly to connected.
                state.AnswerCall();
            }
        }
        /// <summary>
        /// Mirror of the mobile callback for the soft call; any soft call transition therefore
        /// takes over as the current call, even while a mobile call is in progress.
        /// </summary>
        public override void VoipPhoneCallStateChangeCallback(ICallState state)
        {
            softCallState = state;
            currentCallState = softCallState;
            if (state is CallStateOutgoingCall)
            {
                // Call goes directly to connected.
                state.AnswerCall();
            }            
        }
        /// <summary>
        /// PSTN transitions are accepted and discarded; no field is updated.
        /// </summary>
        public override void PstnPhoneCallStateChangeCallback(ICallState state)
        {            
        }

        // The virtual headset state has changed, so handle the state change of the device.
        // This handles state changes triggered directly via action button or command view command.
        public override void HeadsetStateChangeCallback(IHeadsetState state)
        {
            // The cast requires every headset state passed in to implement IVProHeadsetState; any
            // other type throws InvalidCastException.
            headsetState = (IVProHeadsetState)state;

            if (headsetState is DeviceStatePowerOff)
            {
                // PowerDown resets both calls to idle and leaves only the Power action enabled.
                PowerDown();
            }
            else if (headsetState is DeviceStateRadioUp)
            {
                // Answer the incoming, or answered outgoing call.
                if (currentCallState.AnswerCall())
                {
                    // Only an answered mobile call sends MobileOnCall; Audio true is sent below
                    // whether or not an answer took place.
                    if (currentCallState.Equals(mobileCallState))
                    {
                        SendNotification("MobileOnCall", null);
                    }
                }					
                SendNotification("Audio", "true");

            }
            else if (headsetState is DeviceStateRadioDown)
            {
                // Only an active call is ended by radio down; for any other call state no EndCall
                // is made, and Audio false is still sent.
                if (currentCallState is CallStateOnCall)
                {
                    if (currentCallState.EndCall())
                    {
                        // After one call ends, the other becomes current: ending the mobile call
                        // makes the soft call current, so a soft call that is still incoming
                        // starts ringing again below.
                        if (currentCallState.Equals(mobileCallState))
                        {
                            SendNotification("MobileCallEnded", null);
                            currentCallState = softCallState;
                        }
                        else
                        {
                            currentCallState = mobileCallState;
                        }

                        // The host may still receive notifications on the mobile (or soft) call, for end of call.
                        // Follow one up with ringing. (based on device emulator spec)
                        if (currentCallState is CallStateIncomingCall)
                        {
                            headsetState.Ringing();
                        }
                    }
                }
                SendNotification("Audio", "false");
            }
            else if (headsetState is DeviceStatePowerUp)
            {
                // Passing true rebuilds the default state objects through ResetDefaultState before
                // the power-up notifications go out.
                PowerUp(true); // Power up the device emulator.
            }
            else if (headsetState is DeviceStateOutOfRange)
            {
                // Both calls are ended, whichever one is current, and the results are not checked.
                mobileCallState.EndCall();
                softCallState.EndCall();
                
                // The device is no-longer in range, it is effectively powered down. Disable all button actions except range.  
                enableActionsGridDataView(false);
                // After every action is disabled, only these two are re-enabled, so the user can
                // bring the headset back into range or switch its power.
                List<string> list = new List<string>();
                list.Add("RangeChange");
                list.Add("Power");
                enableActionsGridDataView(list);
            }

            // Update the views.
            updateViews();
        }

        //----------------------------------------------------------------
        public override string getHostCommandInterfaceName()
        {
            // Name of the host command interface this device reports.
            return "VirtualHostCommandAdt";
        }
        public override string getDeviceEventInterfaceName()
        {
            // Name of the device event interface this device reports.
            return "VirtualDeviceEventExt";
        }

        //----------------------------------------------------------------
        protected override void HandleHostCommand(DevicePipeMessage hostMessage)
        {
            // Only the selectors listed below are passed on; any other selector is logged and
            // changes no state.
            String cmd = hostMessage.selector;

            // Dispatch commands to all views.
            if (   cmd.Equals("Ringing")
                || cmd.Equals("Mute")
                || cmd.Equals("Register")
                || cmd.Equals("Audio")
                || cmd.Equals("GetProximity")
                || cmd.Equals("EnableProximity")
                || cmd.Equals("GetSerialNumberHeadset")
                || cmd.Equals("AnswerMobileCall")
                || cmd.Equals("EndMobileCall")
                || cmd.Equals("RedialMobileCall")
                || cmd.Equals("MakeMobileCall")
                || cmd.Equals("MobileCallStatus")
                || cmd.Equals("MuteMobileCall")
                )
            {
                // Views see the raw host message before handleHostCommand acts on it, so they
                // reflect the command even when the power or range checks there then reject it.
                foreach (EmulatedDeviceView curView in views)
                {
                    curView.reflectReceivedHostCommand(hostMessage);
                }
                handleHostCommand(hostMessage);
            }
            else
            {
                LogWriter.Error("Emulator unhandled host command: " + hostMessage.selector);
            }
        }
        protected override void HandleHostQuery(DevicePipeMessage hostMessage)
        {
            LogWriter.Debug("Emulator device pipe query received message: " + hostMessage.selector + " value:" + hostMessage.value + " id:" + hostMessage.messageId);
            // Power and range failures answer with PowerOff or NotInRange whatever was asked,
            // echoing the messageId so the reply can be paired with its query.
            if (getBooleanState("Power") == false)
            {
                LogWriter.Warn("Device power button turned off. Host command failed: " + hostMessage.selector + ":" + hostMessage.value);
                // Concatenating a bool yields "True" or "False", the capitalised form of
                // bool.ToString().
                SendHostQueryResponse("PowerOff", "" + true, hostMessage.messageId);
            }
            else if (getBooleanState("InRange") == false)
            {
                LogWriter.Warn("Device out of range. Host command failed: " + hostMessage.selector + ":" + hostMessage.value);
                SendHostQueryResponse("NotInRange", "" + true, hostMessage.messageId);
            }
            else if (hostMessage.selector.Equals("Mute"))
            {
                SendHostQueryResponse("Mute", "" + getBooleanState("Mute"), hostMessage.messageId);
            }
            else if (hostMessage.selector.Equals("HeadsetsInConference"))
            {
                // The conference count is fixed at 0.
                SendHostQueryResponse("HeadsetsInConference", "" + 0, hostMessage.messageId);
            }
            else if (hostMessage.selector.Equals("Audio"))
            {
                SendHostQueryResponse("Audio", "" + getBooleanState("Audio"), hostMessage.messageId);
            }
            else if (hostMessage.selector.Equals("Version"))
            {
                // The query's value names which version is wanted; getVersionNumber resolves it.
                SendHostQueryResponse("Version", "" + getVersionNumber(hostMessage.value), hostMessage.messageId);
            }
            else if (hostMessage.selector.Equals("MobileCallerID"))
            {
                // The caller id comes from the mobile call state object, whatever state that call
                // is in.
                SendHostQueryResponse("MobileCallerID", mobileCallState.CallID, hostMessage.messageId);
            }
            else if (hostMessage.selector.Equals("IsSupported"))
            {
                SendHostQueryResponse("IsSupported", "" +isSupportedFeature(hostMessage.value), hostMessage.messageId);
            }
            else if (hostMessage.selector.Equals("HeadsetType"))
            {
                SendHostQueryResponse("HeadsetType", getHeadsetType(), hostMessage.messageId);
            }
            else if (hostMessage.selector.Equals("HeadsetState"))
            {
                // The HeadsetState query is answered under the WearingState selector with Don or
                // Doff, taken from the Donned flag.
                SendHostQueryResponse("WearingState", getBooleanState("Donned") ? "Don" : "Doff", hostMessage.messageId);
            }
            else
            {
                // Unknown queries get no response at all, only a log entry.
                LogWriter.Error("Emulator unhandled host query command: " + hostMessage.selector);
            }
        }
        /// <summary>
        /// Applies a host command to the headset and call states; while the headset is powered off
        /// or out of range it returns early, sending nothing and skipping updateViews.
        /// </summary>
        public override void handleHostCommand(DevicePipeMessage cmdMsg)
        {
            // Check if power button has been pressed off.
            if (headsetState is DeviceStatePowerOff)
            {
                LogWriter.Warn("Device power button turned off. Host command failed: " + cmdMsg.selector + ":" + cmdMsg.value);
                return;
            }
            // Check if headset is out of range.
            else if (headsetState is DeviceStateOutOfRange)
            {
                LogWriter.Warn("Device out of range. Host command failed: " + cmdMsg.selector + ":" + cmdMsg.value);
                return;
            }			

            // This selector is compared with the Ringing resource string, but the command only
            // gets here after matching the literal Ringing in HandleHostCommand, so the two have
            // to agree.
            if (cmdMsg.selector.Equals(resourceManager.GetString("Ringing")))
            {
                // Values other than On and Off are ignored here and in the other On/Off selectors.
                if (cmdMsg.value.Equals("On"))
                {
                    // Host ringing targets the soft call, so the soft call becomes current before
                    // the headset starts ringing.
                    currentCallState = softCallState;
                    headsetState.Ringing();
                }
                else if (cmdMsg.value.Equals("Off"))
                {
                    headsetState.RingingOff();
                }
            }
            else if (cmdMsg.selector.Equals("Mute"))
            {
                if (cmdMsg.value.Equals("On"))
                {
                    headsetState.Muted = true;
                }
                else if (cmdMsg.value.Equals("Off"))
                {
                    headsetState.Muted = false;
                }
            }
            else if (cmdMsg.selector.Equals("Audio"))
            {
                if (cmdMsg.value.Equals("On"))
                {
                    // Audio On and Off become radio up and radio down transitions on the headset
                    // state.
                    headsetState.RadioUp();
                }
                else if (cmdMsg.value.Equals("Off"))
                {
                    headsetState.RadioDown();
                }
            }
            else if (cmdMsg.selector.Equals("GetProximity"))
            {
                SendProximityValueNotification();
            }
            else if (cmdMsg.selector.Equals("EnableProximity"))
            {
                if (cmdMsg.value.Equals("On"))
                {
                    // Enabling sends the enabled notice followed by the current near/far value;
                    // disabling sends only the notice.
                    headsetState.EnableProximity = true;
                    SendNotification("EnableProximity", resourceManager.GetString("ProximityEnabled"));
                    SendProximityValueNotification();
                }
                else if (cmdMsg.value.Equals("Off"))
                {
                    headsetState.EnableProximity = false;
                    SendNotification("EnableProximity", resourceManager.GetString("ProximityDisabled"));
                }
            }
            else if (cmdMsg.selector.Equals("GetSerialNumberHeadset"))
            {
                SendNotification("SerialNumberHeadset", serialNumber);
            }
            // AnswerMobileCall
            else if (cmdMsg.selector.Equals("AnswerMobileCall"))
            {
                // The fields change only if the mobile call accepts the answer; a rejected
                // transition sends nothing.
                if (mobileCallState.AnswerCall())
                {
                    currentCallState = mobileCallState;
                    headsetState.RadioUp();
                    SendNotification("MobileOnCall", null);
                }
            }
            else if (cmdMsg.selector.Equals("EndMobileCall"))
            {
                if (mobileCallState.EndCall())
                {
                    currentCallState = softCallState;
                    // The radio stays up while the soft call is active, so ending the mobile call
                    // does not cut the VOIP audio.
                    if (!(softCallState is CallStateOnCall))
                    {
                        headsetState.RadioDown();
                    }
                    SendNotification("MobileCallEnded", null);
                }
            }
            else if (cmdMsg.selector.Equals("RedialMobileCall"))
            {
                // Redial follows the answer path: on success the mobile call becomes current, the
                // radio goes up and MobileOnCall is sent.
                if (mobileCallState.RedialCall())
                {
                    currentCallState = mobileCallState;
                    headsetState.RadioUp();
                    SendNotification("MobileOnCall", null);
                }
            }
            else if (cmdMsg.selector.Equals("MakeMobileCall"))
            {
                // The number to dial comes from the message value, and success follows the same
                // path as redial.
                if (mobileCallState.MakeCall(cmdMsg.value))
                {
                    currentCallState = mobileCallState;
                    headsetState.RadioUp();
                    SendNotification("MobileOnCall", null);
                }
            }
            else if (cmdMsg.selector.Equals("MobileCallStatus"))
            {
                // Status comes from the mobile call's state type: an outgoing call is reported as
                // on call, and any state not listed is reported as ended.
                if (mobileCallState is CallStateOnCall)
                {
                    SendNotification("MobileOnCall", null);
                }
                else if (mobileCallState is CallStateIncomingCall)
                {
                    SendNotification("MobileCallIncoming", null);
                }
                else if (mobileCallState is CallStateOutgoingCall)
                {
                    SendNotification("MobileOnCall", null);
                }
                else // ended/idle
                {
                    SendNotification("MobileCallEnded", null);
                }
            }
            else if (cmdMsg.selector.Equals("MuteMobileCall"))
            {
                if (mobileCallState.MuteCall())
                {
                    bool shouldBeMuted = (cmdMsg.value == "True");
                }
            }

            // update views
            updateViews();
        }
        /// <summary>
        /// Sends the current proximity, replacing the internal Unknown marker with its localized
        /// resource text.
        /// </summary>
        private void SendProximityValueNotification()
        {
            String prox = getProximityValue();
            // getProximityValue returns the literal Unknown whenever proximity is disabled, so
            // this branch covers that case.
            if (prox.Equals("Unknown"))
            {
                prox = resourceManager.GetString("ProximityUnknown");
            }
            SendNotification("ProximityChange", prox);
        }

        /// <summary>
        /// Handles emulator button presses: while powered off only Power is accepted, and while out
        /// of range only RangeChange and Power; any other press raises an alert and changes
        /// nothing.
        /// </summary>
        public override void handleDeviceAction(string msg)
        {
            // Check if power button has been pressed.
            if (headsetState is DeviceStatePowerOff && msg!="Power")
            {
                alert("The device is turned off, press the Power button!");
                return;
            }
            // Check if headset is out of range.
            else if (headsetState is DeviceStateOutOfRange && msg != "RangeChange" && msg != "Power")
            {
                alert("The device is out of range. Set it to In Range!");
                return;
            }

            // Respond to the button actions, by mapping to a state transition.
            if (msg.Equals("Talk"))
            {
                // When TalkPressed returns false and the current call is incoming, the radio is
                // raised to answer it; the Talk notification is sent either way.
                if (!headsetState.TalkPressed())
                {
                    if (currentCallState is CallStateIncomingCall)
                    {
                        headsetState.RadioUp();
                    }
                }
                SendNotification("Talk", null);		
            }
            else if (msg.Equals("Mute"))
            {
                // Mute toggles the flag and reports the new value as On or Off.
                headsetState.Muted = !headsetState.Muted;
                SendNotification("Mute", headsetState.Muted ? "On" : "Off");
            }
            else if (msg.Equals("BatteryInfo"))
            {
                // Battery info is sent as status, life and charge joined by colons.
                SendNotification("BatteryInfo", "" + headsetState.BatteryStatus + ":" + headsetState.BatteryLife + ":" + headsetState.BatteryCharge);
            }
            else if (msg.Equals("BatteryLevel"))
            {
                SendNotification("BatteryLevel", headsetState.BatteryLevel);
            }
            else if (msg.Equals("VolumeUp"))
            {
                SendNotification("VolumeUp", null);
            }
            else if (msg.Equals("VolumeDown"))
            {
                SendNotification("VolumeDown", null);
            }
            else if (msg.Equals("VolumeUpHeld"))
            {
                SendNotification("VolumeUpHeld", null);
            }
            else if (msg.Equals("VolumeDownHeld"))
            {
                SendNotification("VolumeDownHeld", null);
            }
            else if (msg.Equals("Power"))
            {
                // PowerDown and PowerUp are called from HeadsetStateChangeCallback when the new
                // state is power off or power up, not here.
                headsetState.PowerPressed();
            }
            else if (msg.Equals("DonDoffChange"))
            {
                // Toggles the wearing state and reports the result as Don or Doff.
                if (!headsetState.Donned)
                {
                    headsetState.DonnedOn();
                }
                else
                {
                    headsetState.DonnedOff();
                }
                SendNotification("DonDoffChange", headsetState.Donned ? "Don" : "Doff");
            }
            else if (msg.Equals("ProximityChange"))
            {
                // Near/far toggling works only after the host has enabled proximity; otherwise the
                // user gets an alert.
                if (headsetState.EnableProximity)
                {
                    headsetState.NearProximity = !headsetState.NearProximity;
                    SendNotification("ProximityChange", headsetState.NearProximity ? resourceManager.GetString("Near") : resourceManager.GetString("Far"));
                }
                else
                {
                    alert("Proximity is not enabled. Use IHostCommandExt interface method to enable it!");
                }
            }
            else if (msg.Equals("RangeChange"))
            {
                // Moving back in range calls PowerUp(false), which resends the default
                // notifications and re-enables actions without rebuilding the call states.
                if (!headsetState.InRange)
                {
                    headsetState.MoveInRange();
                    PowerUp(false); // Generates the in-range notifications and enables buttons.

                    // after moving in-range, turn on the device, enable action buttons.
                    enableActionsGridDataView(true);
                }
                else
                {
                    // The out-of-range branch of HeadsetStateChangeCallback ends both calls and
                    // limits the enabled actions.
                    headsetState.MoveOutOfRange();                    
                }
                // The reported range is read back from the headset state after the change.
                SendNotification("RangeChange", headsetState.InRange ? "InRange" : "OutOfRange");
            }
            else if (msg.Equals("MobileInComing"))
            {
                // The mobile call becomes current before the transition, so the ringing and any
                // later radio up act on it.
                currentCallState = mobileCallState;
                if (mobileCallState.IncomingCall())
                {
                    mobileCallState.IncomingCall();
                    headsetState.Ringing();
                    SendNotification("MobileInComing", null);
                }
            }
            else if (msg.Equals("MobileOutGoing"))
            {
                // An outgoing mobile call starts only if the radio can go up; the mobile callback
                // then answers it at once.
                currentCallState = mobileCallState;
                if (headsetState.RadioUp())
                {
                    mobileCallState.OutgoingCall();
                    SendNotification("MobileOutGoing", null);
                }
            }
            else if (msg.Equals("MobileCallEnded"))
            {
                // When the mobile call is current, ending it hands over to the soft call and
                // lowers the radio unless that call is active.
                if (currentCallState.Equals(mobileCallState))
                {
                    if (mobileCallState.EndCall())
                    {
                        currentCallState = softCallState;
                        if (!(currentCallState is CallStateOnCall))
                        {
                            headsetState.RadioDown();
                        }
                        SendNotification("MobileCallEnded", null);
                    }
                }
                else
                {
                    // If the mobile call is currently active, and the call is not current, send radio down.
                    if (mobileCallState is CallStateOnCall)
                    {
                        headsetState.RadioDown();
                    }
                    // Allows the transition for e.g. remote drop call without radio down.
                    mobileCallState.EndCall();
                }
            }
            else if (msg.Equals("MobileCallerID"))
            {
                SendNotification("MobileCallerID", mobileCallState.CallID);
            }
            else if (msg.Equals("VOIPPhoneCallIncoming"))
            {
                // Same order as the mobile case: the soft call becomes current before ringing
                // starts.
                currentCallState = softCallState;
                if (softCallState.IncomingCall())
                {
                    // handles the ringing off -> ringing transition for outgoing call answer.
                    softCallState.IncomingCall();

                    // sends the incoming call notification.
                    headsetState.Ringing();
                }
            }
            else if (msg.Equals("VOIPPhoneCallOutgoing"))
            {
                // An outgoing VOIP call starts only if the radio can go up, as with the mobile
                // case.
                currentCallState = softCallState;
                if (headsetState.RadioUp())
                {
                    softCallState.OutgoingCall();
                }
            }
            else if (msg.Equals("VOIPPhoneCallEnded"))
            {
                // Mirror of MobileCallEnded for the soft call, but with no host notification.
                if (currentCallState.Equals(softCallState))
                {
                    if (softCallState.EndCall())
                    {
                        // After the soft call ends the mobile call becomes current, and the radio
                        // stays up only if that call is active.
                        currentCallState = mobileCallState;
                        if (!(currentCallState is CallStateOnCall))
                        {
                            headsetState.RadioDown();
                        }
                    }
                }
                else
                {
                    // If the soft call is currently active, and the call is not current, send radio down.
                    if (softCallState is CallStateOnCall)
                    {
                        headsetState.RadioDown();
                    }
                    // Allows the transition for e.g. remote drop call without radio down.
                    softCallState.EndCall();
                }
            }

            // update views
            updateViews();

        }
        
        /// <summary>
        /// resetDefaults true rebuilds all state objects, as on a power-button power up; false
        /// keeps them, as when the headset comes back into range.
        /// </summary>
        public override void PowerUp(bool resetDefaults)
        {
            if (resetDefaults)
            {
                ResetDefaultState();
            }

            // Default notifications upon power up.
            headsetState.EnableProximity = false;
            // Proximity is switched off on every power up, and the host gets the same baseline: in
            // range, no conference, wearing state, battery info, battery level and undocked.
            SendNotification("RangeChange", "InRange");
            SendNotification("InConference", ""+0);
            SendNotification("DonDoffChange", (headsetState.Donned ? "Don" : "Doff"));
            SendNotification("BatteryInfo", "" + headsetState.BatteryStatus + ":" + headsetState.BatteryLife + ":" + headsetState.BatteryCharge);
            SendNotification("BatteryLevel", headsetState.BatteryLevel);
            SendNotification("DockChange", "UnDocked");

            // After a powerup you can do actions.
            enableActionsGridDataView(true);
        }
        /// <summary>
        /// Replaces both call states with new idle objects and refreshes the views before telling
        /// the host the device is out of range and off; headsetState stays in the power-off state,
        /// which the command and action handlers check in order to reject input.
        /// </summary>
        public override void PowerDown()
        {
            mobileCallState = new CallStateIdle(this, new CallState.CallStateChanged(MobilePhoneCallStateChangeCallback), "");
            softCallState = new CallStateIdle(this, new CallState.CallStateChanged(PstnPhoneCallStateChangeCallback), "");
            updateViews();

            SendNotification("RangeChange", "OutOfRange");
            SendNotification("PowerOff", "" + true);

            // Disable all button actions except power.           
            enableActionsGridDataView(false);
            // Only Power remains enabled.
            List<string> list = new List<string>();
            list.Add("Power");            
            enableActionsGridDataView(list);
        }
        //----------------------------------------------------------------
        public override String getActionsXml()
        {
            // Resources are read from the entry assembly; if the named resource is missing the
            // stream is null and the StreamReader constructor throws ArgumentNullException.
            Assembly myAssembly = Assembly.GetEntryAssembly();

            // The name is namespace plus resource path, giving
            // Norsafen.DeviceEmulator.VoyagerProUC.Resources.VProUCHeadsetActions.xml.
            string name = string.Format("{0}.{1}", "Norsafen.DeviceEmulator", "VoyagerProUC.Resources.VProUCHeadsetActions.xml");
            Stream stream = myAssembly.GetManifestResourceStream(name);

            using (StreamReader sr = new StreamReader(stream))
            {
                return sr.ReadToEnd();
            }
        }
        public override String getStatesXml()
        {
            // Builds the state table for the views; in each entry the second argument is a query
            // key handled by getBooleanState or getStringState, and the last two are the texts for
            // true and false.
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("<States>");
            sb.Append(xmlForBooleanState("Powered", "Power", "On", "Off"));
            sb.Append(xmlForBooleanState("Mute", "Mute", "On", "Off"));
            sb.Append(xmlForBooleanState("Active Call", "ActiveCall", "Yes", "No"));
            // Ringing and Proximity use the resource strings for both label and key, matching the
            // resource lookups in getBooleanState and getStringState.
            sb.Append(xmlForBooleanState(resourceManager.GetString("Ringing"), resourceManager.GetString("Ringing"), "Yes", "No"));
            sb.Append(xmlForBooleanState("Position", "Donned", "On Ear", "Off Ear"));
            sb.Append(xmlForBooleanState("In Range", "InRange", "Yes", "No"));
            sb.Append(xmlForDeviceState(resourceManager.GetString("Proximity"), resourceManager.GetString("Proximity")));
            sb.Append(xmlForDeviceState("Mobile Phone", "MobilePhone"));
            sb.Append(xmlForDeviceState("VOIP Phone", "VOIPPhone"));
            sb.AppendLine("</States>");
            return sb.ToString();
        }
        /// <summary>
        /// Gets the string state for the given query from the internal device state.
        /// </summary>
        /// <param name="query">The state to query.</param>
        /// <returns>The state value; otherwise empty string.</returns>
        public override String getStringState(String query)
        {
            // MobilePhone and VOIPPhone report the ToString text of their call state objects.
            if (query.Equals("MobilePhone"))
            {
                return mobileCallState.ToString();
            }
            else if (query.Equals("VOIPPhone"))
            {
                return softCallState.ToString();
            }
            else if (query.Equals(resourceManager.GetString("Proximity")))
            {
                return getProximityValue();
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// Returns localized Near or Far only while proximity is enabled, and otherwise the literal
        /// Unknown, which SendProximityValueNotification replaces with a resource string.
        /// </summary>
        private String getProximityValue()
        {
            if (headsetState.EnableProximity)
            {
                return headsetState.NearProximity ? resourceManager.GetString("Near") : resourceManager.GetString("Far");
            }
            else
            {
                return "Unknown";
            }
        }
        /// <summary>
        /// Gets the value of the state as a Boolean for the given query
        /// </summary>
        /// <param name="query">The state to query</param>
        /// <returns>True if state is On; otherwise false.</returns>
        public override bool getBooleanState(String query)
        {
            if (query.Equals("Mute"))
            {
                return headsetState.Muted;
            }
            else if (query.Equals("ActiveCall"))
            {
                // ActiveCall and Audio both mean the headset is in the radio-up state.
                return headsetState is DeviceStateRadioUp;
            }
            else if (query.Equals(resourceManager.GetString("Ringing")))
            {
                // Ringing is true only while the headset is in the ringing state.
                return headsetState is DeviceStateRinging;
            }
            else if (query.Equals("Donned"))
            {
                return headsetState.Donned;
            }
            else if (query.Equals("InRange"))
            {
                // InRange and Power are true for every state except out of range and power off
                // respectively, so a powered-off headset still reports InRange true.
                return !(headsetState is DeviceStateOutOfRange);
            }
            else if (query.Equals("Power"))
            {
                return !(headsetState is DeviceStatePowerOff);
            }
            else if (query.Equals("Audio"))
            {
                return headsetState is DeviceStateRadioUp;
            }
            else if (query.Equals(resourceManager.GetString("Proximity")))
            {
                return headsetState.NearProximity;
            }
            // Unknown keys are logged and read as false.
            LogWriter.Error("Emulator boolean query failed for: " + query);
            return false;
        }
	
		#region NON-ABSTRACT
		/// <summary>
		/// The description comes from the VPRO_UC_DESC resource; the Legend subclass overrides this
		/// with its own key.
		/// </summary>
		public override string getDeviceDescription()
		{
			return resourceManager.GetString("VPRO_UC_DESC");
		}
		#endregion // NON-ABSTRACT
		
		#region NON-ABSTRACT OVERRIDES
        /// <summary>
        /// Supported features; overriden to add "UC" specific supported features.
        /// </summary>
		public override bool isSupportedFeature(string featureStr)
		{
            // Names are matched exactly and case-sensitively; only BatteryLevelIndicator,
            // HeadsetConferenceMode, Dongle, Wearable and BTDFU return true.
            if (featureStr.Equals("AntiStartle"))			
			{
				// Anti-startle only supported on main devices (Not DECTs), and where headset is the AC route target.
				return false;
			}
			else if (featureStr.Equals("G616"))			
			{
				return false;
			}
			else if (featureStr.Equals("AudioLimiting"))			
			{
				return false;
			}
			else if (featureStr.Equals("DFU"))			
			{
				// "Handsets and Dongles are able to DFU, headsets cannot"
				return false;
			}
			else if (featureStr.Equals("AutoAnswer"))		
			{
				return false;
			}
			else if (featureStr.Equals("Corded"))
			{
				return false;
			}
			else if (featureStr.Equals("BatteryLevelIndicator"))
			{
				return true;
			}
			else if (featureStr.Equals("HeadsetConferenceMode"))
			{
				return true;
			}
			else if (featureStr.Equals("Dongle"))
			{
				return true;
			}			
			else if (featureStr.Equals("MakeCall"))
			{
				return false;
			}
			else if (featureStr.Equals("Wearable"))
			{
				return true; // Hacked to true, for as of yet unsupported devices.
			}			
			else if (featureStr.Equals("TWAPeriod"))
			{
				return false;
			}
			else if (featureStr.Equals("MutipleInterfaceSupport"))
			{
				return false; // predates HIDnDEVICE set.
			}
			else if (featureStr.Equals("BTDFU"))
			{
				return true;
			}
			else if (featureStr.Equals("BTHeadset"))
			{
				// "Any Bluetooth headset" no UC has built in handset function.
				return false;
			}
			else if (featureStr.Equals("PeripheralDevice"))
			{
				// Tag and Docking station peripheral.
				return false;
			}
			else if (featureStr.Equals("OCMuteLocal"))
			{
				// Headsets and devices with headsets.
				return false;
			}
			else if (featureStr.Equals("DisplayDevice"))
			{
				// handset to has remote display.
				// wired phone UC has local display.
				return false;
			}
			// Unlisted feature names are logged and treated as unsupported.
			LogWriter.Error("Emulator unhandled isSupported feature query: " + featureStr);
			return false;
		}
		
		public override string getHeadsetType()
		{
			// The headset type is reported as Unknown, and HandleHostQuery passes this on for the
			// HeadsetType query.
			return "Unknown";
		}

		
		#endregion // NON-ABSTRACT OVERRIDES

	}
}
