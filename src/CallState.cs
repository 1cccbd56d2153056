/*
 * Models each phone call as a state machine, with one object per state (Idle, Ringing, Outgoing,
 * OnCall, OnHold) answering the same set of call commands. A state never changes itself: a command
 * is either refused, which logs at debug level and returns false, or builds the next state and
 * hands it to the CallStateChanged callback, returning true. Every successor gets the same device
 * and callback, so the chain of states continues through one delegate. The static lastCallID is
 * shared by all states in the process; only OnCall.EndCall writes it and only Idle.RedialCall
 * reads it.
 */
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.IO.Ports;

namespace Norsafen.DeviceEmulator
{
    /// <summary>
    /// Base for all call states; subclasses decide per command whether to move to a new state or
    /// refuse.
    /// </summary>
    internal abstract class CallState : ICallState
    {
        /// <summary>
        /// Handed unchanged to each successor state, so every state in one chain refers to the same
        /// device.
        /// </summary>
        protected IEmulatedDevice device;
        /// <summary>
        /// Invoked with the new state on each accepted command and passed on to that new state, so
        /// later transitions report through the same receiver.
        /// </summary>
        protected CallStateChanged callStateChanged;

        public delegate void CallStateChanged(ICallState callState);

        /// <summary>
        /// Each command returns true only when it produced a new state through the callback, and
        /// false when the current state refuses it.
        /// </summary>
        public abstract bool HoldCall();
        public abstract bool AnswerCall();
        public abstract bool EndCall();
        public abstract bool MakeCall(string callID);
        public abstract bool RedialCall();
        public abstract bool IncomingCall ();
        public abstract bool OutgoingCall ();

        /// <summary>
        /// Every constructor assigns CallID, so this initializer value is always replaced.
        /// </summary>
        protected string callID = "1-555-010-0000";
        /// <summary>
        /// Static, so one value is shared across every call state instance, whichever device or
        /// line created it. It starts empty, so a redial before any call has ended opens a call
        /// with an empty ID.
        /// </summary>
        protected static string lastCallID = "";

        public CallState(IEmulatedDevice device, CallStateChanged callback, string callID)
        {
            this.device = device;
            this.callStateChanged = callback;
            this.CallID = callID;
        }

        /// <summary>
        /// Not overridable and the same in every state: it only logs and returns true, with no
        /// state change.
        /// </summary>
        public bool MuteCall ()
        {
            Norsafen.Utility.LogWriter.Debug ("Received MuteCall command for muting mobile phone only.");
            return true;
        }

        public string CallID
        {
            get
            {
                return callID;
            }
            set
            {
                callID = value;
            }
        }
    }


    /// <summary>
    /// Resting state; the only one that accepts MakeCall and RedialCall.
    /// </summary>
    internal class CallStateIdle : CallState
    {
        public CallStateIdle(IEmulatedDevice device, CallStateChanged callback, string callID)
            : base(device, callback, callID)
        {
        }

        public override bool AnswerCall()
        {
            Norsafen.Utility.LogWriter.Debug("Received AnswerCall command while in Idle state.");
            return false;
        }

        public override bool EndCall()
        {
            Norsafen.Utility.LogWriter.Debug("Received EndCall command while in Idle state.");
            return false;
        }

        public override bool HoldCall()
        {
            Norsafen.Utility.LogWriter.Debug("Received HoldCall command while in Idle state.");
            return false;
        }

        /// <summary>
        /// The new ringing state ignores this state's ID and starts with its own fixed ID.
        /// </summary>
        public override bool IncomingCall()
        {
            this.callStateChanged(new CallStateIncomingCall (this.device, this.callStateChanged));
            return true;
        }

        public override bool OutgoingCall()
        {
            this.callStateChanged(new CallStateOutgoingCall (this.device, this.callStateChanged));
            return true;
        }

        /// <summary>
        /// The given ID becomes the call's ID. Example: MakeCall("42") gives OnCall with CallID
        /// "42"; its EndCall stores "42", and a later RedialCall from Idle opens OnCall with "42"
        /// again.
        /// </summary>
        public override bool MakeCall(string callID)
        {
            this.callStateChanged(new CallStateOnCall (this.device, this.callStateChanged, callID));
            return true;
        }

        public override bool RedialCall()
        {
            // Reads the shared redial ID at the moment of the call, not an ID kept by this
            // instance.
            this.callStateChanged(new CallStateOnCall(this.device, this.callStateChanged, lastCallID));
            return true;
        }

        /// <summary>
        /// Short label for the current state.
        /// </summary>
        public override string ToString()
        {
            return "Idle";
        }
    }

    /// <summary>
    /// Active call; it can only be held or ended.
    /// </summary>
    internal class CallStateOnCall : CallState
    {
        public CallStateOnCall(IEmulatedDevice device, CallStateChanged callback, string callID)
            : base(device, callback, callID)
        {
        }

        public override bool AnswerCall()
        {
            Norsafen.Utility.LogWriter.Debug("Received AnswerCall command while in OnCall state.");
            return false;
        }

        public override bool HoldCall()
        {
            // The held state keeps this call's ID, so answering from hold resumes the same call.
            this.callStateChanged(new CallStateOnHold(this.device, this.callStateChanged, callID));
            return true;
        }

        public override bool EndCall()
        {
            // Only a non-empty ID is kept for redial. A call resumed from hold keeps its ID, so
            // ending it records that number.
            if (callID.Length > 0)
                lastCallID = callID;
            // Idle keeps the ended call's ID, though none of Idle's commands read its own ID.
            this.callStateChanged(new CallStateIdle(this.device, this.callStateChanged, callID));
            return true;
        }

        /// <summary>
        /// A new call cannot be placed while one is active.
        /// </summary>
        public override bool MakeCall(string callID)
        {
            Norsafen.Utility.LogWriter.Debug("Received MakeCall command while in OnCall state: " + callID);
            return false;
        }

        public override bool IncomingCall()
        {
            Norsafen.Utility.LogWriter.Debug("Received IncomingCall command while in OnCall state.");
            return false;
        }

        public override bool OutgoingCall()
        {
            Norsafen.Utility.LogWriter.Debug("Received OutgoingCall command while in OnCall state.");
            return false;
        }

        public override bool RedialCall()
        {
            Norsafen.Utility.LogWriter.Debug("Received RedialCall command while in OnCall state: " + lastCallID);
            return false;
        }
        public override string ToString()
        {
            return "OnCall";
        }

    }

    /// <summary>
    /// Outgoing call in progress; it always starts with a fixed ID rather than a number passed in.
    /// </summary>
    internal class CallStateOutgoingCall : CallState
    {
        public CallStateOutgoingCall(IEmulatedDevice device, CallStateChanged callback)
            : base(device, callback, "1-555-010-0000")
        {
        }

        public override bool AnswerCall()
        {
            // The fixed ID carries into OnCall, so ending that call stores it for redial.
            this.callStateChanged(new CallStateOnCall(this.device, this.callStateChanged, this.callID));
            return true;
        }

        public override bool HoldCall()
        {
            this.callStateChanged(new CallStateOnHold(this.device, this.callStateChanged, this.callID));
            return true;
        }

        public override bool EndCall()
        {
            // Ending before the call is connected does not update the redial ID, because only
            // OnCall.EndCall writes it.
            this.callStateChanged(new CallStateIdle(this.device, this.callStateChanged, this.callID));
            return true;
        }

        public override bool IncomingCall()
        {
            Norsafen.Utility.LogWriter.Debug("Received IncomingCall command while in OutgoingCall state.");
            return false;
        }

        public override bool OutgoingCall()
        {
            Norsafen.Utility.LogWriter.Debug("Received OutgoingCall command while in OutgoingCall state.");
            return false;
        }

        public override bool MakeCall(string callID)
        {
            Norsafen.Utility.LogWriter.Debug("Received MakeCall command while in OutgoingCall state: " + callID);
            return false;
        }

        public override bool RedialCall()
        {
            Norsafen.Utility.LogWriter.Debug("Received RedialCall command while in OutgoingCall state: " + lastCallID);
            return false;
        }

        public override string ToString()
        {
            return "Outgoing";
        }

    }

    /// <summary>
    /// Ringing state for a call coming in, also given the fixed ID.
    /// </summary>
    internal class CallStateIncomingCall : CallState
    {
        public CallStateIncomingCall(IEmulatedDevice device, CallStateChanged callback)
            : base(device, callback, "1-555-010-0000")
        {

        }

        /// <summary>
        /// Answering moves to OnCall with the fixed ID.
        /// </summary>
        public override bool AnswerCall()
        {
            this.callStateChanged(new CallStateOnCall(this.device, this.callStateChanged, this.callID));
            return true;
        }

        /// <summary>
        /// A ringing call cannot be held; it must be answered first.
        /// </summary>
        public override bool HoldCall()
        {
            Norsafen.Utility.LogWriter.Debug("Received HoldCall command while in IncomingCall state.");
            return false;
        }

        public override bool EndCall()
        {
            // Rejecting a ringing call leaves the redial ID as it was.
            this.callStateChanged(new CallStateIdle(this.device, this.callStateChanged, this.callID));
            return true;
        }

        public override bool IncomingCall()
        {
            Norsafen.Utility.LogWriter.Debug("Received IncomingCall command while in IncomingCall state.");
            return false;
        }

        public override bool OutgoingCall()
        {
            Norsafen.Utility.LogWriter.Debug("Received OutgoingCall command while in IncomingCall state.");
            return false;
        }

        public override bool MakeCall(string callID)
        {
            Norsafen.Utility.LogWriter.Debug("Received AnswerCall command while in IncomingCall state: " + callID);
            return false;
        }

        public override bool RedialCall()
        {
            Norsafen.Utility.LogWriter.Debug("Received RedialCall command while in IncomingCall state: " + lastCallID);
            return false;
        }

        public override string ToString()
        {
            return "Ringing";
        }

    }

    /// <summary>
    /// Held call; it keeps the ID of the call it replaced.
    /// </summary>
    internal class CallStateOnHold : CallState
    {
        public CallStateOnHold(IEmulatedDevice device, CallStateChanged callback, string callID)
            :base (device, callback, callID)
        {
        }

        public override bool AnswerCall()
        {
            // Resumes with this state's ID, the ID of the call that was held.
            this.callStateChanged(new CallStateOnCall(this.device, this.callStateChanged, this.callID));
            return true;
        }

        public override bool HoldCall()
        {
            Norsafen.Utility.LogWriter.Debug("Received HoldCall command while in OnHold state.");
            return false;
        }

        /// <summary>
        /// Ending while held goes straight to Idle without storing the redial ID; only a call
        /// resumed to OnCall and ended there is recorded.
        /// </summary>
        public override bool EndCall()
        {
            this.callStateChanged(new CallStateIdle(this.device, this.callStateChanged, this.callID));
            return true;
        }

        public override bool IncomingCall()
        {
            Norsafen.Utility.LogWriter.Debug("Received IncomingCall command while in IncomingCall state.");
            return false;
        }

        /// <summary>
        /// Starts a new outgoing call with the fixed ID; the held call's ID is not carried into it.
        /// </summary>
        public override bool OutgoingCall()
        {
            this.callStateChanged(new CallStateOutgoingCall(this.device, this.callStateChanged));
            return true;
        }

        public override bool MakeCall(string callID)
        {
            Norsafen.Utility.LogWriter.Debug("Received AnswerCall command while in IncomingCall state: " + callID);
            return false;
        }

        public override bool RedialCall()
        {
            Norsafen.Utility.LogWriter.Debug("Received RedialCall command while in IncomingCall state: " + lastCallID);
            return false;
        }

        public override string ToString()
        {
            return "OnHold";
        }
    }

}
