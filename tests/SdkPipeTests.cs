/*
 * Tests the emulator's pipe traffic, with the test acting as the SDK through SdkEnd. Some tests
 * run a scenario inside a started program and steer the window through Window. Others build an
 * emulated device directly and open its pipe with createPipe. On the device pipe the test is the
 * client, so the device must be connected or its pipe created before the SdkEnd is made. On the
 * connection pipe the test is the server and the emulator connects to it. Replies are compared as
 * "selector value" strings built by Answer and Received, in arrival order.
 */
using System.Linq;
using System.Windows.Forms;
using Norsafen.DeviceEmulator.Savi700;
using Norsafen.DeviceEmulator.VPro;
using Norsafen.Utility;
using Xunit;
using Type = Norsafen.Utility.BasePipeMessage.PipeMessageType;

namespace Norsafen.DeviceEmulator.Tests
{
    /// <summary>
    /// What the emulator does over its pipes, with the test as the SDK's end of each pipe.
    /// </summary>
    public class SdkPipeTests
    {
        /// <summary>
        /// The scenario is named with nameof, so renaming a scenario method keeps the test pointing
        /// at it.
        /// </summary>
        static void InProgram(string scenario) => WindowTests.InProgram(typeof(SdkPipeTests), scenario);

        [Fact]
        public void Connect_and_disconnect_reach_the_SDK() => InProgram(nameof(ConnectAndDisconnect));

        static void ConnectAndDisconnect(Window w)
        {
            w.Click("connectButton");
            using (SdkEnd sdk = new SdkEnd(SdkEnd.ConnectionPipe))
            {
                // Started after Connect, the SDK asks for the connect again.
                sdk.Send(Type.LAST_USER_MESSAGE);
                DeviceConnectionPipeMessage connect = sdk.Next<DeviceConnectionPipeMessage>();
                Assert.True(connect.connect);
                // The ids are boxed as ushort on purpose: a boxed int never equals a boxed ushort,
                // so these expected values must match the field type.
                Assert.Equal(new object[] { (ushort)0x047F, (ushort)0x0415, "Savi 700 <emulated>", "0123456789ABCDEF0123456789ABCDEF", "norsafen_virtual_device.savi_700" },
                    new object[] { connect.deviceDescription.vendorId, connect.deviceDescription.productId, connect.deviceDescription.productName, connect.deviceDescription.serialNumber, connect.deviceDescription.devicePath });
                Assert.Equal(new[] { "VirtualHostCommandSavi", "VirtualBaseDeviceEvent" }, new[] { connect.hostCommandInterfaceName, connect.deviceEventInterfaceName });

                // A second click disconnects, which the SDK sees as a connect flag of false.
                w.Click("connectButton");
                Assert.False(sdk.Next<DeviceConnectionPipeMessage>().connect);

                // Although the device is already disconnected, choosing another device still sends
                // one more disconnect message.
                w.Choose("Voyager Pro UC");
                Assert.False(sdk.Next<DeviceConnectionPipeMessage>().connect);
                w.Click("connectButton");
                connect = sdk.Next<DeviceConnectionPipeMessage>();
                Assert.Equal(new[] { "Voyager Pro UC <emulated>", "VirtualHostCommandAdt", "VirtualDeviceEventExt" },
                    new[] { connect.deviceDescription.productName, connect.hostCommandInterfaceName, connect.deviceEventInterfaceName });
            }
        }

        [Fact]
        public void Every_emulated_action_reaches_the_SDK() => InProgram(nameof(EveryAction));

        static void EveryAction(Window w)
        {
            foreach (string device in new[] { "Savi 700", "Voyager Pro UC" })
            {
                w.Choose(device);
                w.Click("connectButton");
                // Counted before the device pipe opens, so only rows logged from here on are
                // compared with what the SDK receives.
                int logged = w.Rows("logDataGridView").Length;
                using (SdkEnd sdk = new SdkEnd(SdkEnd.DevicePipe))
                {
                    // An answer shows that the device's end is ready to send too.
                    Answer(sdk, "HeadsetType");
                    // Out of range or off, the other actions are greyed, so those two go last.
                    string[] actions = w.Rows("actionsDataGridView").Select(r => r[0]).ToArray();
                    // Where keeps duplicates, so each of these that is present is emulated twice:
                    // out of range and back, off and on again. A device without Power gets just
                    // the two RangeChange entries.
                    string[] last = new[] { "RangeChange", "RangeChange", "Power", "Power" }.Where(actions.Contains).ToArray();
                    // Except works as a set, so it also drops repeats among the other actions
                    // before the saved ones are appended.
                    foreach (string action in actions.Except(last).Concat(last))
                    {
                        w.Emulate(action);
                        if (action == "ProximityChange")
                        {
                            // ProximityChange opens an Attention dialog, and Emulate returns while
                            // that dialog waits. This closes it so the next action can run.
                            w.Answer("OK");
                        }
                    }
                    // Only rows whose source column reads Device are kept, each formatted as name
                    // and value, the same way Received formats messages.
                    string[] fromDevice = w.Rows("logDataGridView").Skip(logged).Where(r => r[2] == "Device").Select(r => r[0] + " " + r[1]).ToArray();
                    // Guards against an empty or short log letting the equality check below pass
                    // trivially.
                    Assert.True(fromDevice.Length > 20);
                    // Every device-sourced log row must reach the SDK in the same order, and Quiet
                    // then shows that nothing more followed.
                    Assert.Equal(fromDevice, Received(sdk, fromDevice.Length));
                    Assert.True(sdk.Quiet());
                }
                // Disconnects before the next device is chosen; choosing while connected would
                // open an Attention dialog, as ChooseDevice shows.
                w.Click("connectButton");
            }
        }

        [Fact]
        public void Host_commands_change_the_device_and_show_in_its_log() => InProgram(nameof(HostCommands));

        static void HostCommands(Window w)
        {
            w.Choose("Voyager Pro UC");
            w.Click("connectButton");
            using (SdkEnd sdk = new SdkEnd(SdkEnd.DevicePipe))
            {
                // Commands take effect asynchronously, so each one is followed by polling the
                // state grid rather than by an immediate read.
                sdk.Send(Type.CMD_CHANGE_DEVICE, "Ringing", "On");
                Window.WaitFor(() => w.States()["Ringing"] == "Yes");
                // The command is logged with Host as its source.
                Assert.Equal(new[] { "Ringing", "On", "Host" }, w.LastLogRow().Take(3));
                sdk.Send(Type.CMD_CHANGE_DEVICE, "Ringing", "Off");
                Window.WaitFor(() => w.States()["Ringing"] == "No");
                sdk.Send(Type.CMD_CHANGE_DEVICE, "Audio", "On");
                Window.WaitFor(() => w.States()["Active Call"] == "Yes");
                sdk.Send(Type.CMD_CHANGE_DEVICE, "Audio", "Off");
                Window.WaitFor(() => w.States()["Active Call"] == "No");
                sdk.Send(Type.CMD_CHANGE_DEVICE, "Mute", "On");
                Window.WaitFor(() => w.States()["Mute"] == "On");
                sdk.Send(Type.CMD_CHANGE_DEVICE, "EnableProximity", "On");
                Window.WaitFor(() => w.States()["Proximity"] == "Near");
                sdk.Send(Type.CMD_CHANGE_DEVICE, "MakeMobileCall", "555-0123");
                Window.WaitFor(() => w.States()["Mobile Phone"] == "OnCall");
                // The value defaults to an empty string for commands that carry none.
                sdk.Send(Type.CMD_CHANGE_DEVICE, "EndMobileCall");
                Window.WaitFor(() => w.States()["Mobile Phone"] == "Idle");
                sdk.Send(Type.CMD_CHANGE_DEVICE, "RedialMobileCall");
                Window.WaitFor(() => w.States()["Mobile Phone"] == "OnCall");
                sdk.Send(Type.CMD_CHANGE_DEVICE, "GetSerialNumberHeadset");
                // Of twelve messages from these commands, only the last seven are checked. Each
                // call start or end brings an Audio message followed by the mobile one, and the
                // serial number reply comes last.
                Assert.Equal(new[] { "Audio true", "MobileOnCall ", "Audio false", "MobileCallEnded ", "Audio true", "MobileOnCall ", "SerialNumberHeadset 0123456789ABCDEF0123456789ABCDEF" },
                    Received(sdk, 12).Skip(5));

                // Off, the device refuses the command, though its log shows it.
                w.Emulate("Power");
                sdk.Send(Type.CMD_CHANGE_DEVICE, "Ringing", "On");
                // A refused command changes no state, so the test waits for the log row with Host
                // as its source before checking Ringing.
                Window.WaitFor(() => w.LastLogRow()[2] == "Host");
                Assert.Equal("No", w.States()["Ringing"]);
            }
        }

        [Fact]
        public void Host_queries_are_answered_with_their_message_id()
        {
            using (EmulatedVoyagerProUC device = new EmulatedVoyagerProUC())
            {
                // The device is powered up before its pipe opens; the Savi 700 test makes no such
                // call.
                device.PowerUp(true);
                device.createPipe();
                using (SdkEnd sdk = new SdkEnd(SdkEnd.DevicePipe))
                {
                    string[][] queries =
                    {
                        new[] { "Mute", "", "Mute False" }, new[] { "Audio", "", "Audio False" },
                        new[] { "Version", "USBFirmware", "Version 2115" }, new[] { "Version", "BaseFirmware", "Version 8000" },
                        new[] { "Version", "RemoteFirmware", "Version 4000" }, new[] { "Version", "BluetoothFirmware", "Version 0" },
                        new[] { "Version", "Other", "Version 65535" }, new[] { "IsSupported", "Dongle", "IsSupported True" },
                        new[] { "HeadsetType", "", "HeadsetType Unknown" }, new[] { "HeadsetState", "", "WearingState Doff" },
                        new[] { "MobileCallerID", "", "MobileCallerID " }, new[] { "HeadsetsInConference", "", "HeadsetsInConference 0" },
                    };
                    for (int i = 0; i < queries.Length; i++)
                    {
                        // Each query carries its own id, 100 plus its index. For example, the
                        // third query, Version with USBFirmware, goes out as 102 and must come
                        // back as a MSG_RESPONSE with id 102 and value 2115.
                        sdk.Send(Type.MSG_QUERY, queries[i][0], queries[i][1], 100 + i);
                        DevicePipeMessage answer = sdk.Next<DevicePipeMessage>();
                        Assert.Equal(new object[] { Type.MSG_RESPONSE, queries[i][2], 100 + i }, new object[] { answer.messageType, answer.selector + " " + answer.value, answer.messageId });
                    }

                    // Driven directly on the device, without a window, the range change reaches
                    // the SDK unasked.
                    device.handleDeviceAction("RangeChange");
                    Assert.Equal(new[] { "RangeChange OutOfRange" }, Received(sdk, 1));
                    // While out of range, a Mute query is answered with NotInRange True instead of
                    // the mute state.
                    Assert.Equal("NotInRange True", Answer(sdk, "Mute"));
                    device.handleDeviceAction("Power");
                    // The power action brings two messages: the range message again, then PowerOff
                    // True.
                    Assert.Equal(new[] { "RangeChange OutOfRange", "PowerOff True" }, Received(sdk, 2));
                    // When the device is both off and out of range, the answer is PowerOff True.
                    Assert.Equal("PowerOff True", Answer(sdk, "Audio"));
                }
            }
        }

        [Fact]
        public void Savi_700_answers_its_own_queries()
        {
            using (EmulatedSavi700 device = new EmulatedSavi700())
            {
                device.createPipe();
                using (SdkEnd sdk = new SdkEnd(SdkEnd.DevicePipe))
                {
                    Assert.Equal("Version 8000", Answer(sdk, "Version", "BaseFirmware"));
                    // Unlike the Voyager Pro UC, the Savi 700 reports the dongle as not supported.
                    Assert.Equal("IsSupported False", Answer(sdk, "IsSupported", "Dongle"));
                    Assert.Equal("HeadsetType Unknown", Answer(sdk, "HeadsetType"));
                    sdk.Send(Type.MSG_QUERY, "HeadsetState");
                    // The Savi 700 gives no answer to HeadsetState, and Quiet confirms nothing
                    // arrives within 300 ms.
                    Assert.True(sdk.Quiet());
                    device.handleDeviceAction("RangeChange");
                    // The range message is drained so that the next read gets the query's answer.
                    Received(sdk, 1);
                    Assert.Equal("NotInRange True", Answer(sdk, "Mute"));
                }
            }
        }

        [Fact]
        public void Restart_reopens_the_device_pipe()
        {
            using (EmulatedVoyagerLegendUC device = new EmulatedVoyagerLegendUC())
            {
                device.PowerUp(true);
                device.createPipe();
                using (SdkEnd sdk = new SdkEnd(SdkEnd.DevicePipe))
                {
                    sdk.Send(Type.MSG_RESTART);
                    // Restart closes the device pipe, which the SDK sees as a MSG_CLOSED message.
                    Assert.Equal(Type.MSG_CLOSED, sdk.Next<BasePipeMessage>().messageType);
                    // Waits for the pipe to be connected again before the next query.
                    sdk.WaitConnected();
                    // Version 291 is the Voyager Legend UC's USB firmware, matching the
                    // VersionNumber shown in its window.
                    Assert.Equal("Version 291", Answer(sdk, "Version", "USBFirmware"));
                }
            }
        }

        [Fact]
        public void Reinit_makes_the_connection_pipe_anew() => InProgram(nameof(Reinit));

        static void Reinit(Window w)
        {
            using (SdkEnd sdk = new SdkEnd(SdkEnd.ConnectionPipe))
            {
                // With the SDK end already listening, the connect message arrives without a
                // LAST_USER_MESSAGE request.
                w.Click("connectButton");
                Assert.True(sdk.Next<DeviceConnectionPipeMessage>().connect);
                sdk.Send(Type.REINITIALIZE_EMULATOR);
                // Reinitialising first disconnects the device, then closes the connection pipe,
                // after which the emulator connects anew.
                Assert.False(sdk.Next<DeviceConnectionPipeMessage>().connect);
                Assert.Equal(Type.MSG_CLOSED, sdk.Next<BasePipeMessage>().messageType);
                sdk.WaitConnected();
                // Asked for again on the new connection, the connect state is still true and the
                // Connect button stays enabled.
                sdk.Send(Type.LAST_USER_MESSAGE);
                Assert.True(sdk.Next<DeviceConnectionPipeMessage>().connect);
                Assert.True(w.Ui(() => w.Control<Button>("connectButton").Enabled));
            }
        }

        [Fact]
        public void When_the_SDK_goes_the_device_is_disconnected_until_a_new_SDK_reinitializes() => InProgram(nameof(SdkGoes));

        static void SdkGoes(Window w)
        {
            // Disposing this SdkEnd closes the connection pipe right after connecting, as if the
            // SDK had exited.
            using (new SdkEnd(SdkEnd.ConnectionPipe))
            {
                w.Click("connectButton");
            }
            Window.WaitFor(() => !w.Connected);
            // While the SDK is gone, the Connect button is disabled.
            Assert.False(w.Ui(() => w.Control<Button>("connectButton").Enabled));
            using (SdkEnd sdk = new SdkEnd(SdkEnd.ConnectionPipe))
            {
                sdk.Send(Type.REINITIALIZE_EMULATOR);
                // Only a reinitialize from a new SDK end enables the button again.
                Window.WaitFor(() => w.Ui(() => w.Control<Button>("connectButton").Enabled));
            }
        }

        [Fact]
        public void Closing_the_window_disconnects() => InProgram(nameof(Closing));

        static void Closing(Window w)
        {
            using (SdkEnd sdk = new SdkEnd(SdkEnd.ConnectionPipe))
            {
                w.Click("connectButton");
                Assert.True(sdk.Next<DeviceConnectionPipeMessage>().connect);
                // Close is queued on the window's thread through Later, and closing the window
                // sends a disconnect.
                w.Later(w.Form.Close);
                Assert.False(sdk.Next<DeviceConnectionPipeMessage>().connect);
            }
        }

        /// <summary>
        /// Sends one query and reads the next message as its answer, so any unread message queued
        /// before it would be taken instead.
        /// </summary>
        static string Answer(SdkEnd sdk, string query, string value = "")
        {
            sdk.Send(Type.MSG_QUERY, query, value);
            DevicePipeMessage answer = sdk.Next<DevicePipeMessage>();
            return answer.selector + " " + answer.value;
        }

        static string[] Received(SdkEnd sdk, int count)
        {
            // Reads count device messages in order, each waiting up to 10 s, and formats them as
            // selector and value.
            return Enumerable.Range(0, count).Select(i => sdk.Next<DevicePipeMessage>()).Select(m => m.selector + " " + m.value).ToArray();
        }
    }
}
