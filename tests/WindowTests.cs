/*
 * Checks the emulator window as a user sees it. Each fact passes a static scenario, by name, to
 * InProgram, which runs it in a new EmulatorProgram and disposes the program afterwards. Scenarios
 * act through Window, whose Choose, Click and Emulate queue steps on the UI thread, and read
 * results back from the grids with Rows and States. Test parallelization is off for the assembly,
 * so only one program and its fixed-name pipes exist at a time.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Norsafen.DeviceEmulator.Tests
{
    /// <summary>
    /// What the window does, each test in a program started for it.
    /// </summary>
    public class WindowTests
    {
        /// <summary>
        /// Also used by the pipe tests; the using block disposes the program even when the scenario
        /// fails.
        /// </summary>
        internal static void InProgram(Type type, string scenario)
        {
            using (EmulatorProgram program = new EmulatorProgram())
            {
                program.Run(type, scenario);
            }
        }

        [Fact]
        public void Start_lists_the_devices_and_chooses_the_first() => InProgram(GetType(), nameof(Start));

        static void Start(Window w)
        {
            ComboBox devices = w.Control<ComboBox>("deviceComboBox");
            // The first entry is a placeholder, not a device.
            Assert.Equal(new[] { "Select Device", "Savi 700", "Voyager Pro UC", "Voyager Legend UC" }, w.Ui(() => devices.Items.Cast<string>().ToArray()));
            // At start, the first real device is chosen.
            Assert.Equal("Savi 700", w.Ui(() => devices.SelectedItem));
            Assert.True(w.Ui(() => w.Control<PictureBox>("bannerPictureBox").Image != null && w.Control<PictureBox>("devicePictureBox").Image != null));
            Assert.True(w.Ui(() => w.Control<LinkLabel>("aboutDeviceLinkLabel").Visible && w.Control<Button>("connectButton").Enabled));
        }

        [Fact]
        public void Choosing_a_device_and_cancelling_a_switch() => InProgram(GetType(), nameof(ChooseDevice));

        static void ChooseDevice(Window w)
        {
            // Choosing the placeholder disables Connect and clears the device picture.
            w.Choose("Select Device");
            Assert.False(w.Ui(() => w.Control<Button>("connectButton").Enabled));
            Assert.Null(w.Ui(() => w.Control<PictureBox>("devicePictureBox").Image));

            w.Choose("Voyager Pro UC");
            Assert.True(w.Ui(() => w.Control<Button>("connectButton").Enabled));
            w.Click("connectButton");
            // Switching device while connected asks for confirmation in an Attention dialog.
            w.Choose("Voyager Legend UC");
            Assert.Equal("Attention", w.Dialog().Text);
            // Cancel keeps the connection and restores the earlier selection and product info.
            w.Answer("Cancel");
            Assert.True(w.Connected);
            Assert.Equal("Voyager Pro UC", w.Ui(() => w.Control<ComboBox>("deviceComboBox").SelectedItem));
            Assert.Equal("Voyager Pro UC <emulated>", w.Rows("infoDataGridView").Single(r => r[0] == "ProductName")[1]);

            w.Choose("Voyager Legend UC");
            // OK disconnects and empties the state grid.
            w.Answer("OK");
            Assert.False(w.Connected);
            Assert.Empty(w.Rows("stateDataGridView"));
        }

        [Fact]
        public void About_shows_the_chosen_device() => InProgram(GetType(), nameof(About));

        static void About(Window w)
        {
            w.Choose("Voyager Legend UC");
            // The link's click handler is reached through the protected OnLinkClicked with no link
            // given, and Dialog then waits for the About dialog it opens.
            w.Later(() => typeof(LinkLabel).GetMethod("OnLinkClicked", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(w.Control<LinkLabel>("aboutDeviceLinkLabel"), new object[] { new LinkLabelLinkClickedEventArgs(null) }));
            // One of the dialog's labels begins with the chosen device's name.
            Assert.Contains(Window.Controls(w.Dialog()).OfType<Label>(), l => l.Text.StartsWith("Voyager Legend UC"));
            w.Answer("OK");
        }

        [Fact]
        public void Connect_fills_the_grids_and_disconnect_empties_them() => InProgram(GetType(), nameof(Connect));

        static void Connect(Window w)
        {
            w.Click("connectButton");
            DataGridView actions = w.Control<DataGridView>("actionsDataGridView");
            Assert.Equal(new[] { "Action", "Type" }, w.Ui(() => actions.Columns.Cast<DataGridViewColumn>().Select(c => c.Name).ToArray()));
            // The default device, Savi 700, offers thirty actions.
            Assert.Equal(30, w.Rows("actionsDataGridView").Length);
            Assert.Contains(new[] { "SoftPhonePressed", "Base" }, w.Rows("actionsDataGridView"));
            Assert.Equal("Idle", w.States()["Mobile Phone"]);
            // The serial number is shown in Guid.ToString form, lowercase with hyphens in
            // 8-4-4-4-12 groups, not as 32 plain digits.
            Assert.Equal(new Guid("0123456789ABCDEF0123456789ABCDEF").ToString(), w.Rows("infoDataGridView").Single(r => r[0] == "SerialNumber")[1]);
            // While connected, the button reads Disconnect.
            Assert.Equal("Disconnect", w.Ui(() => w.Control<Button>("connectButton").Text));

            w.Click("connectButton");
            Assert.Empty(w.Rows("actionsDataGridView"));
            Assert.Empty(w.Rows("stateDataGridView"));
        }

        [Fact]
        public void Savi_700_actions_change_its_state_and_are_logged() => InProgram(GetType(), nameof(Savi700Actions));

        static void Savi700Actions(Window w)
        {
            w.Click("connectButton");
            DataGridView actions = w.Control<DataGridView>("actionsDataGridView");
            // A left click on the third row goes through the protected OnCellMouseClick, then the
            // row is selected and Emulate is pressed. This takes the mouse-and-button path, unlike
            // the double click that Window.Emulate uses.
            w.Ui(() => typeof(DataGridView).GetMethod("OnCellMouseClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(actions, new object[] { new DataGridViewCellMouseEventArgs(0, 2, 1, 1, new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0)) }));
            w.Ui(() => actions.Rows[2].Selected = true);
            w.Click("emulateButton");
            Assert.Equal(new[] { "Mute", "On", "Device" }, w.LastLogRow().Take(3));
            Assert.Equal("On", w.States()["Mute"]);
            DataGridView states = w.Control<DataGridView>("stateDataGridView");
            Func<Color> muteColour = () => w.Ui(() => states.Rows.Cast<DataGridViewRow>().Single(r => "Mute".Equals(r.Cells[0].Value)).Cells[1].Style.BackColor);
            // The changed state is highlighted in SpringGreen at once.
            Assert.Equal(Color.SpringGreen, muteColour());
            // The highlight is reset on the window's thread, so not while that thread is busy.
            Assert.Equal(Color.SpringGreen, w.Ui(() => { System.Threading.Thread.Sleep(2500); return muteColour(); }));
            // Once the thread is free, the highlight returns to white within the poll's 10 s.
            Window.WaitFor(() => muteColour() == Color.White);

            w.Emulate("MobileInComing");
            // A VOIP call rings while the mobile call is still incoming; Talk then answers the
            // mobile call and turns audio on.
            w.Emulate("VOIPCallIncoming");
            Assert.Equal("Ringing", w.States()["VOIP Phone"]);
            w.Emulate("Talk");
            Assert.Equal("OnCall", w.States()["Mobile Phone"]);
            Assert.Equal("Yes", w.States()["Audio"]);
            w.Emulate("PSTNCallOutgoing");
            // An outgoing PSTN call puts the mobile call on hold.
            Assert.Equal(new[] { "OnHold", "OnCall" }, new[] { w.States()["Mobile Phone"], w.States()["PSTN Phone"] });
            w.Emulate("DockChange");
            w.Emulate("BatteryInfo");
            Assert.Equal(new[] { "BatteryInfo", "Full:500:NotConnected", "Device" }, w.LastLogRow().Take(3));
            w.Emulate("SoftPhonePressed");
            Assert.Equal("SoftPhonePressed", w.LastLogRow()[0]);

            w.Emulate("RangeChange");
            // Out of range, the mobile call drops to Idle while the PSTN call stays OnCall, and
            // other actions, such as the fourth row, are greyed in DarkGray.
            Assert.Equal(new[] { "No", "Idle", "OnCall" }, new[] { w.States()["In Range"], w.States()["Mobile Phone"], w.States()["PSTN Phone"] });
            Assert.Equal(Color.DarkGray, w.Ui(() => actions.Rows[3].Cells[0].Style.ForeColor));
            w.Emulate("VolumeUp");
            // Double-clicking a greyed action logs nothing, so the last log row is still the range
            // change.
            Assert.Equal("RangeChange", w.LastLogRow()[0]);
            // A greyed row chosen with the keyboard is refused with an alert.
            w.Ui(() => actions.Rows[3].Selected = true);
            w.Click("emulateButton");
            Assert.Equal("Attention", w.Dialog().Text);
            w.Answer("OK");
            Assert.Equal("RangeChange", w.LastLogRow()[0]);
            // Going back in range shows In Range as Yes again.
            w.Emulate("RangeChange");
            Assert.Equal("Yes", w.States()["In Range"]);
        }

        [Fact]
        public void Voyager_actions_change_their_state_and_are_logged() => InProgram(GetType(), nameof(VoyagerActions));

        static void VoyagerActions(Window w)
        {
            w.Choose("Voyager Pro UC");
            w.Click("connectButton");
            w.Emulate("Power");
            // Power off is logged as PowerOff True.
            Assert.Equal("Off", w.States()["Powered"]);
            Assert.Equal(new[] { "PowerOff", "True", "Device" }, w.LastLogRow().Take(3));
            // The position still changes while the headset is off.
            w.Emulate("DonDoffChange");
            Assert.Equal("Off Ear", w.States()["Position"]);
            w.Emulate("Power");
            Assert.Equal("On", w.States()["Powered"]);

            w.Emulate("DonDoffChange");
            Assert.Equal("On Ear", w.States()["Position"]);
            w.Emulate("ProximityChange");
            // ProximityChange asks for confirmation before it goes on.
            Assert.Equal("Attention", w.Dialog().Text);
            w.Answer("OK");
            w.Emulate("MobileInComing");
            Assert.Equal("Yes", w.States()["Ringing"]);
            w.Emulate("Talk");
            Assert.Equal(new[] { "OnCall", "Yes" }, new[] { w.States()["Mobile Phone"], w.States()["Active Call"] });
            w.Emulate("MobileCallerID");
            // The caller ID is logged as the action's value.
            Assert.Equal(new[] { "MobileCallerID", "1-555-010-0000" }, w.LastLogRow().Take(2));
            w.Emulate("MobileCallEnded");
            Assert.Equal(new[] { "Idle", "No" }, new[] { w.States()["Mobile Phone"], w.States()["Active Call"] });
            w.Emulate("VOIPPhoneCallOutgoing");
            Assert.Equal("OnCall", w.States()["VOIP Phone"]);
            w.Emulate("VOIPPhoneCallEnded");
            Assert.Equal("Idle", w.States()["VOIP Phone"]);

            w.Choose("Voyager Legend UC");
            // Switching while connected needs OK; after that, the Legend is connected and its don
            // is logged.
            w.Answer("OK");
            w.Click("connectButton");
            w.Emulate("DonDoffChange");
            Assert.Equal(new[] { "DonDoffChange", "Don", "Device" }, w.LastLogRow().Take(3));
            // Its version number shows as 291.
            Assert.Equal("291", w.Rows("infoDataGridView").Single(r => r[0] == "VersionNumber")[1]);
        }

        [Fact]
        public void Log_menu_selects_copies_and_clears() => InProgram(GetType(), nameof(LogMenu));

        static void LogMenu(Window w)
        {
            w.Click("connectButton");
            w.Emulate("Mute");
            w.LogMenu("selectAllToolStripMenuItem");
            // The menu step is polled until two log rows are selected.
            Window.WaitFor(() => w.Ui(() => w.Control<DataGridView>("logDataGridView").SelectedRows.Count) == 2);
            w.LogMenu("copyToolStripMenuItem");
            // Copy puts the rows on the clipboard with cells separated by tabs.
            Assert.Contains("Mute\tOn\tDevice", w.Ui(() => Clipboard.GetText()));
            w.LogMenu("clearToolStripMenuItem");
            // Clear empties the log grid.
            Assert.Empty(w.Rows("logDataGridView"));
        }
    }
}
