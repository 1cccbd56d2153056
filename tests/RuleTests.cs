/*
 * Checks the call and device state rules and the pipe plumbing with xUnit. The call tests drive
 * call state objects directly. Changed stores each state it is handed, and the tests read the
 * state reached from current. The device tests give host commands and device actions to emulated
 * devices and read back their boolean and string states. The last two tests check the XML messages
 * and a live server end whose peer is SdkEnd.
 */
using System;
using Norsafen.DeviceEmulator.Savi700;
using Norsafen.DeviceEmulator.VPro;
using Norsafen.Utility;
using Xunit;

namespace Norsafen.DeviceEmulator.Tests
{
    /// <summary>
    /// The rules that the window and the pipes rest on: call and headset state transitions and
    /// their refusals, and the pipe messages and ends.
    /// </summary>
    public class RuleTests
    {
        /// <summary>
        /// xUnit makes a new RuleTests object for each test, so current starts null in every test.
        /// </summary>
        private ICallState current;

        private void Changed(ICallState state)
        {
            current = state;
        }

        [Fact]
        public void A_call_moves_only_where_its_state_allows()
        {
            ICallState idle = new CallStateIdle(null, Changed, "");
            // Each call returns false for a refused move. With all three false, || evaluates every
            // one of them, so each refusal is checked.
            Assert.False(idle.AnswerCall() || idle.EndCall() || idle.HoldCall());
            // Current is still null here, so the test requires that refused moves hand no state to
            // Changed.
            Assert.Null(current);

            Assert.True(idle.IncomingCall());
            ICallState ringing = current;
            Assert.Equal("Ringing", ringing.ToString());
            // The states are taken from current after each move, so the refusals are checked on
            // the state object that the previous move handed over.
            Assert.False(ringing.HoldCall() || ringing.MakeCall("555-0100") || ringing.IncomingCall());
            Assert.True(ringing.AnswerCall());
            // The test expects the answered incoming call to carry the id shown, although no
            // number was given.
            Assert.Equal(new[] { "OnCall", "1-555-010-0000" }, new[] { current.ToString(), current.CallID });

            ICallState onCall = current;
            Assert.False(onCall.AnswerCall() || onCall.MakeCall("555-0100") || onCall.RedialCall());
            Assert.True(onCall.HoldCall());
            // Holding keeps the same call id.
            Assert.Equal(new[] { "OnHold", "1-555-010-0000" }, new[] { current.ToString(), current.CallID });
            Assert.True(current.OutgoingCall());
            Assert.Equal("Outgoing", current.ToString());
            // Current is read again after HoldCall, so AnswerCall acts on whatever state the hold
            // produced. Because && stops at the first false, a refused hold would fail here
            // without trying to answer.
            Assert.True(current.HoldCall() && current.AnswerCall());
            Assert.Equal(new[] { "OnCall", "1-555-010-0000" }, new[] { current.ToString(), current.CallID });
            Assert.True(current.EndCall());
            Assert.Equal("Idle", current.ToString());
        }

        [Fact]
        public void Redial_calls_the_last_call_that_ended_on_call()
        {
            // Each line starts from a new idle state. The test still expects the later redial to
            // dial 555-0199, the number of the first call, after an outgoing call that had no
            // number has ended.
            new CallStateIdle(null, Changed, "").MakeCall("555-0199");
            current.EndCall();
            new CallStateIdle(null, Changed, "").OutgoingCall();
            current.EndCall();
            Assert.True(current.RedialCall());
            Assert.Equal(new[] { "OnCall", "555-0199" }, new[] { current.ToString(), current.CallID });
        }

        [Fact]
        public void A_Voyager_that_is_off_takes_only_power()
        {
            using (EmulatedVoyagerProUC device = new EmulatedVoyagerProUC())
            {
                device.PowerUp(true);
                // A call is placed before powering off, so the test can check that power-off ends
                // it.
                device.handleHostCommand(new DevicePipeMessage { selector = "MakeMobileCall", value = "555-0100" });
                device.handleDeviceAction("Power");
                // Powering off must both clear Power and return the mobile line to Idle.
                Assert.False(device.getBooleanState("Power"));
                Assert.Equal("Idle", device.getStringState("MobilePhone"));

                // While the device is off, these host commands must change nothing.
                device.handleHostCommand(new DevicePipeMessage { selector = "Ringing", value = "On" });
                device.handleHostCommand(new DevicePipeMessage { selector = "Mute", value = "On" });
                Assert.False(device.getBooleanState("Ringing") || device.getBooleanState("Mute"));

                device.handleDeviceAction("Power");
                Assert.True(device.getBooleanState("Power"));
                device.handleHostCommand(new DevicePipeMessage { selector = "Ringing", value = "On" });
                // After power returns, the same command is accepted.
                Assert.True(device.getBooleanState("Ringing"));
            }
        }

        [Fact]
        public void A_Voyager_answers_when_donned_while_ringing_and_ends_its_calls_out_of_range()
        {
            using (EmulatedVoyagerProUC device = new EmulatedVoyagerProUC())
            {
                device.PowerUp(true);
                device.handleDeviceAction("MobileInComing");
                device.handleDeviceAction("DonDoffChange");
                // Donning the headset while it rings must answer the call.
                Assert.True(device.getBooleanState("Donned") && device.getBooleanState("ActiveCall"));
                Assert.Equal("OnCall", device.getStringState("MobilePhone"));

                device.handleDeviceAction("RangeChange");
                // Going out of range must end the call and clear ActiveCall.
                Assert.False(device.getBooleanState("InRange") || device.getBooleanState("ActiveCall"));
                Assert.Equal("Idle", device.getStringState("MobilePhone"));
                // Audio must be refused while out of range.
                device.handleHostCommand(new DevicePipeMessage { selector = "Audio", value = "On" });
                Assert.False(device.getBooleanState("Audio"));

                device.handleDeviceAction("RangeChange");
                // Returning to range keeps the headset donned, so Audio is then accepted.
                Assert.True(device.getBooleanState("InRange") && device.getBooleanState("Donned"));
                device.handleHostCommand(new DevicePipeMessage { selector = "Audio", value = "On" });
                Assert.True(device.getBooleanState("Audio"));
            }
        }

        [Fact]
        public void Ending_the_mobile_call_keeps_the_radio_up_for_a_soft_call()
        {
            using (EmulatedVoyagerProUC device = new EmulatedVoyagerProUC())
            {
                device.PowerUp(true);
                device.handleDeviceAction("VOIPPhoneCallOutgoing");
                device.handleHostCommand(new DevicePipeMessage { selector = "MakeMobileCall", value = "555-0100" });
                device.handleHostCommand(new DevicePipeMessage { selector = "EndMobileCall", value = "" });
                // Ending the mobile call leaves the soft phone's call up.
                Assert.Equal(new[] { "Idle", "OnCall" }, new[] { device.getStringState("MobilePhone"), device.getStringState("VOIPPhone") });
                // ActiveCall stays true because the soft phone call remains.
                Assert.True(device.getBooleanState("ActiveCall"));

                device.handleDeviceAction("VOIPPhoneCallEnded");
                Assert.False(device.getBooleanState("ActiveCall"));
            }
        }

        [Fact]
        public void A_Savi_700_answers_the_oldest_ringing_line_first_and_no_ended_one()
        {
            using (EmulatedSavi700 device = new EmulatedSavi700())
            {
                // The Savi 700 is used here without PowerUp, and the VOIP line rings before the
                // mobile line.
                device.handleDeviceAction("VOIPCallIncoming");
                device.handleDeviceAction("MobileInComing");
                Assert.True(device.getBooleanState("Ringing"));
                device.handleDeviceAction("Talk");
                // Talk answers the line that rang first and leaves the other ringing.
                Assert.Equal(new[] { "OnCall", "Ringing" }, new[] { device.getStringState("VOIPPhone"), device.getStringState("MobilePhone") });
                Assert.True(device.getBooleanState("Audio"));

                // Talk ends the call, and the headset rings for the line still ringing.
                device.handleDeviceAction("Talk");
                Assert.Equal("Idle", device.getStringState("VOIPPhone"));
                Assert.True(device.getBooleanState("Ringing"));

                // A line that ended while ringing, out of range or by its own end, is not answered.
                device.handleDeviceAction("RangeChange");
                device.handleDeviceAction("RangeChange");
                device.handleDeviceAction("VOIPCallIncoming");
                device.handleDeviceAction("VOIPCallEnded");
                device.handleDeviceAction("Talk");
                // Neither line may be answered, since each ended before Talk.
                Assert.Equal(new[] { "Idle", "Idle" }, new[] { device.getStringState("VOIPPhone"), device.getStringState("MobilePhone") });
            }
        }

        [Fact]
        public void A_device_message_is_not_read_as_a_base_message()
        {
            // The Indirect alias must be written as MSG_NOTIFICATION.
            string xml = BasePipeMessage.toXml(new DevicePipeMessage { selector = "Mute", value = "On", messageType = BasePipeMessage.PipeMessageType.Indirect }, typeof(DevicePipeMessage));
            Assert.Contains("MSG_NOTIFICATION", xml);
            // The root element is DevicePipeMessage, so reading the XML as the base class throws.
            Assert.Throws<InvalidOperationException>(() => BasePipeMessage.createFromXml(xml, typeof(BasePipeMessage)));
            DevicePipeMessage message = (DevicePipeMessage)BasePipeMessage.createFromXml(xml, typeof(DevicePipeMessage));
            Assert.Equal(new[] { "Mute", "On" }, new[] { message.selector, message.value });
        }

        [Fact]
        public void A_server_end_reports_a_client_that_left_and_waits_for_the_next()
        {
            System.Collections.Concurrent.BlockingCollection<string> received = new System.Collections.Concurrent.BlockingCollection<string>();
            NamedPipeStreamEndPoint server = new NamedPipeStreamEndPoint(SdkEnd.DevicePipe, NamedPipeStreamEndPoint.PipeEnd.server);
            server.NamedPipeMessageReceivedHandler += received.Add;
            server.Start();
            // The test expects this peer's arrival and departure to reach the server as a single
            // MSG_CLOSED message.
            new SdkEnd(SdkEnd.DevicePipe).Dispose();
            string xml;
            // TryTake waits up to 10 seconds for the reader thread to deliver a message.
            Assert.True(received.TryTake(out xml, 10000));
            Assert.Equal(BasePipeMessage.PipeMessageType.MSG_CLOSED, ((BasePipeMessage)BasePipeMessage.createFromXml(xml, typeof(BasePipeMessage))).messageType);
            // With no peer connected, this send does nothing, so the next message received must be
            // MSG_RESTART, not "dropped".
            server.SendMessage("dropped");

            // The new peer reaches the server instance that was made before the old one was
            // dropped.
            using (SdkEnd client = new SdkEnd(SdkEnd.DevicePipe))
            {
                client.Send(BasePipeMessage.PipeMessageType.MSG_RESTART);
                Assert.True(received.TryTake(out xml, 10000));
                Assert.Equal(BasePipeMessage.PipeMessageType.MSG_RESTART, ((BasePipeMessage)BasePipeMessage.createFromXml(xml, typeof(BasePipeMessage))).messageType);
            }
            // The server is closed at the end of the test, so its reader thread stops listening on
            // the pipe.
            server.Close();
        }
    }
}
