/*
 * Emulates a Savi 700 headset with three phone lines (mobile, VoIP and desk phone) on top of the
 * shared emulated-device base. User actions arrive in handleDeviceAction and host messages in
 * HandleHostQuery and HandleHostCommand. Each drives two kinds of state object: one headset state
 * and one call state per line. The callback methods store the state object they are given in the
 * matching field, so each field holds the latest object rather than one changed in place. A
 * ringing queue records lines with waiting calls, so a plain Talk press answers the oldest one,
 * and most steps end by sending a notification and refreshing the views.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Norsafen.Utility;
using System.Reflection;
using System.IO;

namespace Norsafen.DeviceEmulator.Savi700
{
    class EmulatedSavi700 : EmulatedDevice
    {
        protected ICallState mobileCallState;
        protected ICallState voipCallState;
        protected ICallState pstnCallState;
        /// <summary>
        /// Line whose call the headset last acted on; a radio-down transition ends this call.
        /// ResetDefaultState gives it a standalone idle state with no callback, so until an event
        /// assigns a line it equals none of the three line fields.
        /// </summary>
        protected ICallState currentCallState;
        /// <summary>
        /// Lines with a waiting incoming call, newest at index 0 and oldest at the end; Enqueue and
        /// Dequeue keep that order and refuse duplicates.
        /// </summary>
        protected List<ICallState> ringingQueue;

        protected ISavi700State headsetState;

        /// <summary>
        /// Sent in reply to the GetSerialNumberBase host command, while serialNumber answers
        /// GetSerialNumberHeadset.
        /// </summary>
        protected string serialNumberBase;               
        /// <summary>
        /// Sets the USB identity and firmware versions reported to the host, with productVersion
        /// following the USB firmware version. The queue is created before ResetDefaultState
        /// because that method clears it.
        /// </summary>
        public EmulatedSavi700()
        {
            vendorId = 1151;
            productId = 1045;
            imageResourceFilename = "Savi700.Resources.Savi700_image.png";
            
            manufacturerName = "Norsafen, Inc.";
            actualDeviceProductName = "Savi 700";
            productName = actualDeviceProductName + " <emulated>";
            internalName = actualDeviceProductName + " <emulated>"; 
            versionUSBFirmware = 2115;
            versionBaseFirmware = 8000;
            versionRemoteFirmware = 4000;
            versionBluetoothFirmware = 0;
            productVersion = versionUSBFirmware;
            serialNumber = "0123456789ABCDEF0123456789ABCDEF";
            serialNumberBase = "FEDCBA9876543210FEDCBA9876543210";
            devicePath = "norsafen_virtual_device.savi_700";

            ringingQueue = new List<ICallState>();

            ResetDefaultState();
        }


        /// <summary>
        /// Puts the headset in radio-down and each line in idle, and empties the ringing queue.
        /// Each idle line is wired to its own callback, so its later transitions land in the right
        /// field.
        /// </summary>
        protected void ResetDefaultState()
        {
            headsetState = new DeviceStateRadioDown(this, null);

            mobileCallState = new CallStateIdle(this, new CallState.CallStateChanged(MobilePhoneCallStateChangeCallback), "");
            voipCallState = new CallStateIdle(this, new CallState.CallStateChanged(VoipPhoneCallStateChangeCallback), "");
            pstnCallState = new CallStateIdle(this, new CallState.CallStateChanged(PstnPhoneCallStateChangeCallback), "");
            currentCallState = new CallStateIdle(this, null, "");

            ringingQueue.Clear();
        }

        public override string getDeviceDescription()
        {
            return resourceManager.GetString("SAVI_700_DESC");                     
        }

        // Savi 700 does not support any optional capabilities
        public override bool isSupportedFeature(string feature)
        {                        
            return false;
        }

        /// <summary>
        /// Reads the action list from the resource
        /// Norsafen.DeviceEmulator.Savi700.Resources.Savi700Actions.xml in the entry assembly. If
        /// that resource is absent, the stream is null and the StreamReader constructor throws.
        /// </summary>
        public override string getActionsXml()
        {
            Assembly thisExe = System.Reflection.Assembly.GetEntryAssembly();
            string resName = String.Format("{0}.{1}", "Norsafen.DeviceEmulator", "Savi700.Resources.Savi700Actions.xml");

            System.IO.Stream xmlDescStream = thisExe.GetManifestResourceStream(resName);
            using (StreamReader reader = new System.IO.StreamReader(xmlDescStream))
            {
                string actionsXml = reader.ReadToEnd();

                return actionsXml;
            }
        }

        /// <summary>
        /// Builds the States element in display order. The second argument of each entry matches a
        /// key that getBooleanState or getStringState accepts, such as InRange or PSTNPhone.
        /// </summary>
        public override string getStatesXml()
        {

            StringBuilder stateXml = new StringBuilder();
            stateXml.AppendLine("<States>");
            stateXml.Append(xmlForBooleanState("Audio", "Audio", "Yes", "No"));
            
            stateXml.Append(xmlForDeviceState("PSTN Phone", "PSTNPhone"));
            stateXml.Append(xmlForDeviceState("VOIP Phone", "VOIPPhone"));
            stateXml.Append(xmlForDeviceState("Mobile Phone", "MobilePhone"));
            stateXml.Append(xmlForBooleanState("Docked", "Docked", "Yes", "No"));
            stateXml.Append(xmlForBooleanState("Mute", "Mute", "On", "Off"));
            stateXml.Append(xmlForBooleanState("In Range", "InRange", "Yes", "No"));
            stateXml.AppendLine("</States>");

            return stateXml.ToString();
        }

        /// <summary>
        /// Answers each boolean key from the current headset state: Audio is true only in radio-up,
        /// and InRange is false only in the out-of-range state. Ringing is matched against a
        /// resource string, not the literal word. Any other key is logged and yields false.
        /// </summary>
        public override bool getBooleanState(string query)
        {
            if (query.Equals("Mute"))
            {
                return headsetState.Muted;
            }
            else if (query.Equals("Docked"))
            {
                return headsetState.Docked;
            }
            else if (query.Equals("Audio"))
            {
                return (headsetState is DeviceStateRadioUp);
            }
            else if (query.Equals(resourceManager.GetString("Ringing")))
            {                
                return headsetState is DeviceStateRinging;
            }
            else if (query.Equals("InRange"))
            {
                return !(headsetState is DeviceStateOutOfRange);
            }
            
            LogWriter.Error("Emulator boolean query failed for: " + query);
            return false;
        }

        /// <summary>
        /// Returns the display text of a line's current call state object; an unknown key gives an
        /// empty string.
        /// </summary>
        public override string getStringState(string query)
        {                                           
            if (query.Equals("MobilePhone"))
            {
                return mobileCallState.ToString();
            }
            else if (query.Equals("VOIPPhone"))
            {
                return voipCallState.ToString();
            }
            else if (query.Equals("PSTNPhone"))
            {
                return pstnCallState.ToString();
            }

            return "";
        }

        /// <summary>
        /// Applies one user action from the views. The range guard runs first, so while out of
        /// range only RangeChange is processed; any other action alerts and returns before
        /// updateViews. Every action that passes the guard, matched or not, ends with updateViews.
        /// </summary>
        public override void handleDeviceAction(string msg)
        {                        
            if (headsetState is DeviceStateOutOfRange && msg != "RangeChange")
            {
                // The device cannot do anything because it is out of range.
                // The user must put it into range to do anything.
                alert("The device is out of range. Set it to In Range!");
                return;
            }

            // With the radio up, a generic Talk is left to the headset state; otherwise it answers
            // the oldest ringing line, if any, and raises the radio. Example: mobile rings, then
            // VoIP rings, so the queue is [voip, mobile] and Talk answers mobile.
            if (msg.Equals("Talk"))
            {             
                if (headsetState is DeviceStateRadioUp)
                {                    
                    headsetState.TalkPressed();                    
                }
                else
                {
                    // find next ringing call state and go to it.                    
                    ICallState state = Dequeue(ringingQueue);
                    if (state != null)
                    {                     
                        state.AnswerCall();                      
                        headsetState.RadioUp();
                    }
                }

                SendNotification("Talk", null);
            }
            else if (msg.Equals("VoipTalk"))
            {                
                // Per-line Talk has three cases. If the line is ringing, it is taken off the
                // queue, answered and the radio raised. If the line is on hold, the other two
                // lines are held first, then this one resumes, so only one line is active.
                // Otherwise the press goes to the headset state.
                if (RemoveFromQueue(ringingQueue, voipCallState))
                {                    
                    voipCallState.AnswerCall();                    
                    headsetState.RadioUp();
                }
                else if (voipCallState is CallStateOnHold)
                {                   
                    pstnCallState.HoldCall();
                    mobileCallState.HoldCall();
                    voipCallState.AnswerCall();                    
                }
                else
                {                    
                    headsetState.TalkPressed();
                }

                SendNotification("VoipTalk", null);
            }
            else if (msg.Equals("MobileTalk"))
            {                
                // Same three cases as VoipTalk, for the mobile line.
                if (RemoveFromQueue(ringingQueue, mobileCallState))
                {                    
                    mobileCallState.AnswerCall();
                    headsetState.RadioUp();
                }
                else if (mobileCallState is CallStateOnHold)
                {                    
                    pstnCallState.HoldCall();
                    voipCallState.HoldCall();
                    mobileCallState.AnswerCall();                    
                }
                else
                {                    
                    headsetState.TalkPressed();
                }

                SendNotification("MobileTalk", null);
            }
            else if (msg.Equals("PstnTalk"))
            {                
                // Same three cases again, for the desk-phone line.
                if (RemoveFromQueue(ringingQueue, pstnCallState))
                {                    
                    pstnCallState.AnswerCall();
                    headsetState.RadioUp();
                }
                else if (pstnCallState is CallStateOnHold)
                {                    
                    mobileCallState.HoldCall();
                    voipCallState.HoldCall();
                    pstnCallState.AnswerCall();                    
                }
                else
                {                    
                    headsetState.TalkPressed();
                }

                SendNotification("PstnTalk", null);
            }
            else if (msg.Equals("TalkHeld"))
            {               
                // Held presses, and the volume and soft-phone presses below, change no state here;
                // they only forward the event.
                SendNotification("TalkHeld", null);
            }
            else if (msg.Equals("Mute"))
            {                
                // Toggles mute and reports the new value as On or Off. The Savi700State
                // constructor carries this flag into later headset states.
                headsetState.Muted = !headsetState.Muted;
                SendNotification("Mute", headsetState.Muted ? "On" : "Off");
            }
            else if (msg.Equals("DockChange"))
            {                
                // Toggles docked the same way, but the Savi700State constructor does not copy
                // docked, so a new headset state starts undocked.
                headsetState.Docked = !headsetState.Docked;
                SendNotification("DockChange", headsetState.Docked ? "On" : "Off");
            }
            else if (msg.Equals("BatteryInfo"))
            {
                
                // Sends the three battery fields joined by colons; with the defaults in
                // Savi700State this is Full:500:NotConnected.
                SendNotification("BatteryInfo", headsetState.BatteryStatus + ":" + headsetState.BatteryLife + ":" + headsetState.BatteryCharge);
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
            else if (msg.Equals("SoftPhonePressed"))
            {
                SendNotification("SoftPhonePressed", null);
            }
            else if (msg.Equals("VoipTalkHeld"))
            {
                SendNotification("VoipTalkHeld", null);
            }
            else if (msg.Equals("MobileTalkHeld"))
            {
                SendNotification("MobileTalkHeld", null);
            }
            else if (msg.Equals("PstnTalkHeld"))
            {
                SendNotification("PstnTalkHeld", null);
            }
            else if (msg.Equals("PstnTalkAndVoipTalkHeld"))
            {
                SendNotification("PstnTalkAndVoipTalkHeld", null);
            }
            else if (msg.Equals("VoipTalkAndMobileTalkHeld"))
            {
                SendNotification("VoipTalkAndMobileTalkHeld", null);
            }
            else if (msg.Equals("PstnTalkAndMobileTalkHeld"))
            {
                SendNotification("PstnTalkAndMobileTalkHeld", null);
            }
            else if (msg.Equals("RangeChange"))
            {
                // Toggles range. Moving into range re-enables every action, undoing the
                // restriction HeadsetStateChangeCallback sets when it receives the out-of-range
                // state.
                if (!headsetState.InRange)
                {
                    headsetState.MoveInRange();                    
                    enableActionsGridDataView(true);                    
                        
                }
                else
                {
                    headsetState.MoveOutOfRange();                    
                }
                
                // Read after the toggle, so the value names the new range.
                SendNotification("RangeChange", headsetState.InRange ? "InRange" : "OutOfRange");
            }
            else if (msg.Equals("MobileInComing"))
            {
                // The line becomes current even if IncomingCall declines. Only an accepted call is
                // queued, rings the headset and is reported.
                currentCallState = mobileCallState;
                if (mobileCallState.IncomingCall())
                {                    
                    Enqueue(ringingQueue, mobileCallState);
                    headsetState.Ringing(); 
                    SendNotification("MobileInComing", null);
                }
            }
            else if (msg.Equals("MobileOutGoing"))
            {
                // Raises the radio and holds the other two lines before dialing, so the new call
                // is the only active one. If the line's outgoing state reaches
                // MobilePhoneCallStateChangeCallback, that callback answers it at once.
                currentCallState = mobileCallState;
                headsetState.RadioUp();
                pstnCallState.HoldCall();
                voipCallState.HoldCall();
                mobileCallState.OutgoingCall();
                SendNotification("MobileOutGoing", null);
            }
            else if (msg.Equals("MobileCallEnded"))
            {                
                // Ending a call also takes the line off the ringing queue, so a call ended while
                // ringing is never answered later by Talk. The queue holds the line's state before
                // EndCall replaces it.
                RemoveFromQueue(ringingQueue, mobileCallState);
                if (mobileCallState.EndCall())
                {
                    currentCallState = mobileCallState;
                    if (currentCallState.Equals(mobileCallState))
                    {
                        headsetState.RadioDown();
                    }
                    SendNotification("MobileCallEnded", null);
                }                                    
            }
            else if (msg.Equals("PSTNCallIncoming"))
            {                
                // Desk-phone and VoIP events follow the mobile pattern but send no notification.
                // Here the headset rings before the line is queued.
                currentCallState = pstnCallState;
                if (pstnCallState.IncomingCall())
                {                    
                    headsetState.Ringing();                                                            
                    Enqueue(ringingQueue, pstnCallState);                    
                }
            }
            else if (msg.Equals("PSTNCallOutgoing"))
            {                
                currentCallState = pstnCallState;
                headsetState.RadioUp();
                mobileCallState.HoldCall();
                voipCallState.HoldCall();
                pstnCallState.OutgoingCall();                
            }
            else if (msg.Equals("PSTNCallEnded"))
            {                
                RemoveFromQueue(ringingQueue, pstnCallState);
                if(pstnCallState.EndCall())
                {
                    currentCallState = pstnCallState;
                    if (currentCallState.Equals(pstnCallState))
                    {
                        headsetState.RadioDown();
                    }                    
                }
            }
            else if (msg.Equals("VOIPCallIncoming"))
            {                
                currentCallState = voipCallState;
                if (voipCallState.IncomingCall())
                {                    
                    Enqueue(ringingQueue, voipCallState);
                    headsetState.Ringing();                    
                }
            }
            else if (msg.Equals("VOIPCallOutgoing"))
            {                
                currentCallState = voipCallState;
                headsetState.RadioUp();
                mobileCallState.HoldCall();
                pstnCallState.HoldCall();
                voipCallState.OutgoingCall();                
            }
            else if (msg.Equals("VOIPCallEnded"))
            {
                RemoveFromQueue(ringingQueue, voipCallState);
                if (voipCallState.EndCall())
                {
                    currentCallState = voipCallState;
                    if (currentCallState.Equals(voipCallState))
                    {
                        headsetState.RadioDown();
                    }                    
                }
            }

            updateViews();
        }

        /// <summary>
        /// Inserts at the front and skips a state already present (by Equals), so a line appears at
        /// most once.
        /// </summary>
        private void Enqueue(List<ICallState> list, ICallState callState)
        {
            if (!list.Contains(callState))
            {
                list.Insert(0, callState);
            }
        }

        /// <summary>
        /// Returns whether the state was queued; the per-line Talk actions use this to tell a
        /// ringing line from one that is not.
        /// </summary>
        private bool RemoveFromQueue(List<ICallState>list, ICallState callState)
        {
            return list.Remove(callState);
        }

        /// <summary>
        /// Takes from the end, which holds the oldest entry because Enqueue inserts at the front.
        /// Returns null on an empty queue, which Talk treats as nothing to answer.
        /// </summary>
        private ICallState Dequeue(List<ICallState>list)
        {
            if (list.Count == 0)
            {
                return null;
            }

            ICallState state = list.ElementAt(list.Count - 1);
            list.RemoveAt(list.Count - 1);
            return state;
        }        

        public override string getHostCommandInterfaceName()
        {
            return "VirtualHostCommandSavi";
        }

        public override string getDeviceEventInterfaceName()
        {
            return "VirtualBaseDeviceEvent";
        }


        /// <summary>
        /// Replies only to the two serial-number commands and ignores other selectors. While out of
        /// range nothing is sent, and only a warning is logged.
        /// </summary>
        public override void handleHostCommand(DevicePipeMessage cmdMsg)
        {
            if (headsetState is DeviceStateOutOfRange)
            {                
                LogWriter.Warn("Device out of range. Host command failed: " + cmdMsg.selector + ":" + cmdMsg.value);
                return;
            }

            if (cmdMsg.selector.Equals("GetSerialNumberHeadset"))
            {
                SendNotification("SerialNumberHeadset", serialNumber);                
            }
            else if (cmdMsg.selector.Equals("GetSerialNumberBase"))
            {
                SendNotification("SerialNumberBase", serialNumberBase);                
            }          

        }

        public override void PowerUp(bool resetDefaults)
        {
            // Nothing to do here.
        }        

        public override void PowerDown()
        {
            // Nothing to do here: the Savi 700 has no power button.
        }

        public override string getHeadsetType()
        {
            return "Unknown";
        }

        /// <summary>
        /// Replies with the request's messageId so the host can match the reply to its request.
        /// Booleans are sent in C# string form: out of range gives NotInRange with True, and Mute
        /// gives True or False. The range check runs first and overrides any selector; an unknown
        /// selector is logged and gets no reply.
        /// </summary>
        protected override void HandleHostQuery(DevicePipeMessage hostMessage)
        {
            LogWriter.Debug("Emulator device pipe query received message: " + hostMessage.selector + " value:" + hostMessage.value + " id:" + hostMessage.messageId);
            if (getBooleanState("InRange") == false)
            {
                LogWriter.Warn("Device out of range. Host command failed: " + hostMessage.selector + ":" + hostMessage.value);
                SendHostQueryResponse("NotInRange", "" + true, hostMessage.messageId);
            }
            else if (hostMessage.selector.Equals("Mute"))
            {
                SendHostQueryResponse("Mute", "" + getBooleanState("Mute"), hostMessage.messageId);
            }
            else if (hostMessage.selector.Equals("Audio"))
            {
                SendHostQueryResponse("Audio", "" + getBooleanState("Audio"), hostMessage.messageId);
            }
            else if (hostMessage.selector.Equals("Version"))
            {
                SendHostQueryResponse("Version", "" + getVersionNumber(hostMessage.value), hostMessage.messageId);
            }
            else if (hostMessage.selector.Equals("IsSupported"))
            {
                SendHostQueryResponse("IsSupported", "" + isSupportedFeature(hostMessage.value), hostMessage.messageId);
            }
            else if (hostMessage.selector.Equals("HeadsetType"))
            {
                SendHostQueryResponse("HeadsetType", getHeadsetType(), hostMessage.messageId);
            }
            else
            {
                LogWriter.Error("Emulator unhandled host query command: " + hostMessage.selector);
            }
        }

        /// <summary>
        /// Only selectors in this list are mirrored to every view and then passed to
        /// handleHostCommand, which replies only to the two serial-number selectors; any other
        /// selector is logged as unhandled.
        /// </summary>
        protected override void HandleHostCommand(DevicePipeMessage hostMessage)
        {
            string command = hostMessage.selector;
            
            if (command.Equals ("Ringing")
                        || command.Equals ("Mute")
                        || command.Equals ("Register")
                        || command.Equals ("Audio")
                        || command.Equals ("GetSerialNumberHeadset")
                        || command.Equals ("GetSerialNumberBase")
                        || command.Equals ("AnswerMobileCall")
                        || command.Equals ("EndMobileCall")
                        || command.Equals ("RedialMobileCall")
                        || command.Equals ("MakeMobileCall")
                        || command.Equals("MobileCallStatus")
                        || command.Equals ("MuteMobileCall"))
            {                                               
                foreach (EmulatedDeviceView view in views)
                {                    
                    view.reflectReceivedHostCommand(hostMessage);
                }
                
                //send also to self.
                handleHostCommand(hostMessage);
            }
            else
            {
                LogWriter.Error("Emulator unhandled host command: " + hostMessage.selector);
            }
        }



        ////// Call Back  /////
        /// <summary>
        /// EmulatedDevice will use this to change state of the mobile phone. Call back to allow the device to move to the new state.
        /// </summary>
        /// <param name="state"></param>
        public override void MobilePhoneCallStateChangeCallback(ICallState state)
        {
            // Storing the state here is what moves the line; the field and currentCallState both
            // point to the new object.
            mobileCallState = state;
            currentCallState = mobileCallState;

            // An outgoing state is answered at once, so an emulated outgoing call connects without
            // a far end.
            if (state is CallStateOutgoingCall)
            {
                state.AnswerCall();
            }
        }

        /// <summary>
        /// EmulatedDevice will use this to change state of the pstn phone. Call back to allow the device to move to the new state.
        /// </summary>
        /// <param name="state"></param>
        public override void PstnPhoneCallStateChangeCallback(ICallState state)
        {
            // Same handling as the mobile callback, for the desk-phone line.
            pstnCallState = state;
            currentCallState = pstnCallState;

            if (state is CallStateOutgoingCall)
            {
                state.AnswerCall();
            }
        }

        /// <summary>
        /// EmulatedDevice will use this to change state of the voip phone. Call back to allow the device to move to the new state.
        /// </summary>
        /// <param name="state"></param>
        public override void VoipPhoneCallStateChangeCallback(ICallState state)
        {
            // Same handling as the mobile callback, for the VoIP line.
            voipCallState = state;
            currentCallState = voipCallState;

            if (state is CallStateOutgoingCall)
            {
                state.AnswerCall(); 
            }
        }


        /// <summary>
        /// Internal headset state call back, allows this to capture cause of a headset state and determine which
        /// call state to move the headset too. Sets internal headset state then moves to proper caller state.
        /// </summary>
        /// <param name="state"></param>
        public override void HeadsetStateChangeCallback(IHeadsetState state)
        {            
            // The cast requires each headset state passed here to implement ISavi700State; any
            // other IHeadsetState throws InvalidCastException.
            headsetState = (ISavi700State)state;

            if (headsetState is DeviceStateRadioUp)
            {
                SendNotification("Audio", "true");                
            }
            else if (headsetState is DeviceStateRadioDown)
            {                
                // Radio down ends the current call. If that succeeds, the mobile interface is told
                // when the ended line was mobile. Then the first line still in an incoming-call
                // state becomes current and rings the headset, checked in this order: desk phone,
                // VoIP, mobile.
                if (currentCallState.EndCall())
                {
                    
                    if (currentCallState.Equals(mobileCallState))
                    {
                        // only tell mobile interface.
                        SendNotification("MobileCallEnded", null);                
                    }

                    if (pstnCallState is CallStateIncomingCall)
                    {
                        currentCallState = pstnCallState;
                        headsetState.Ringing();
                    }
                    else if (voipCallState is CallStateIncomingCall)
                    {
                        currentCallState = voipCallState;
                        headsetState.Ringing();
                    }
                    else if (mobileCallState is CallStateIncomingCall)
                    {                    
                        currentCallState = mobileCallState;
                        headsetState.Ringing();
                    } 
                }

                SendNotification("Audio", "false");                                                
            }                                                                           
            else if (headsetState is DeviceStateOutOfRange)
            {                
                // Leaving range ends the mobile and VoIP calls and takes them off the ringing queue.
                // The desk-phone call is left as it is.
                RemoveFromQueue(ringingQueue, mobileCallState);
                mobileCallState.EndCall();               
                RemoveFromQueue(ringingQueue, voipCallState);
                voipCallState.EndCall();

                // If not going idle or reconnecting disallow any thing other than power and range change action.
                enableActionsGridDataView(false);
                // Every action is disabled first, then only RangeChange and PowerButtonPressed are
                // re-enabled; moving back into range re-enables all of them.
                List<String> actions = new List<string>();
                actions.Add("RangeChange");
                actions.Add("PowerButtonPressed");
                enableActionsGridDataView(actions);                
            }

            updateViews();
        }

    }
}
