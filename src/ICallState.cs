namespace Norsafen.DeviceEmulator
{
    /// <summary>
    /// The bool results say whether the call state accepted the transition. CallID
    /// identifies the current call.
    /// </summary>
    internal interface ICallState
    {
        bool AnswerCall();
        bool EndCall();
        bool MakeCall(string callID);
        bool RedialCall();
        bool IncomingCall();
        bool OutgoingCall();
        bool HoldCall();
        bool MuteCall();

        string CallID { get; set; }

    }
}
