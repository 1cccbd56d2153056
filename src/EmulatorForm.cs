/*
 * Runs the emulator's main window: the user picks an emulated device, connects it and fires its
 * actions, while a client named pipe carries messages to and from the SDK. The constructor builds
 * the view and controller, opens the pipe, styles the four grids and selects the first available
 * device. Selecting a device fills modelInWaiting; connecting powers it up and moves it into
 * model, which setModel hands to both controller and view. reconfigureUIForDevice redraws buttons,
 * icons and lists from modelInWaiting and deviceIsConnected, so it must run after either one
 * changes. Restart and disconnect requests from the pipe are queued onto the UI thread with
 * BeginInvoke.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using System.Text;
using System.Reflection;
using System.Xml.Serialization;
using Norsafen.Utility;

namespace Norsafen.DeviceEmulator
{
	public partial class EmulatorForm : Form
	{
		/// <summary>
		/// Device chosen in the combo box, kept whether or not it is connected; null when the
		/// chosen name matches no available device.
		/// </summary>
		private IEmulatedDevice modelInWaiting;
		/// <summary>
		/// Device currently connected and shared with controller and view; null while disconnected.
		/// </summary>
		private IEmulatedDevice model;
		/// <summary>
		/// Product name of the last accepted selection, used to skip repeated selections and to put
		/// the combo box back after a cancelled switch.
		/// </summary>
		private string selectedDeviceName;
		private bool deviceIsConnected;
		private NamedPipeStreamEndPoint mainPipeEndPoint;
		/// <summary>
		/// Public delegates wrap private methods so that they can be queued with BeginInvoke.
		/// </summary>
		public ReconfigureUIForDevice reconfigureUIForDeviceDelegate;
		public DisconnectDelegate disconnectDelegate;

		public EmulatorForm()
		{
			InitializeComponent();

			view = new EmulatedDeviceView();
			view.setMonitorTabPage(monitorTabPage);
			view.setLogGridDataView(logDataGridView);
			view.setStatusGridDataView(stateDataGridView);
			view.setInfoGridDataView(infoDataGridView);
			view.setActionsGridDataView(actionsDataGridView);

			controller = new EmulatedDeviceController();
			controller.setActionsGridDataView(actionsDataGridView);
			
			//the emulator itself is the client of the connection pipe
			createConnectionPipe();

			// Built before the first pipe message can ask for a restart, because RestartPipe
			// queues this delegate.
			reconfigureUIForDeviceDelegate = new ReconfigureUIForDevice(this.reconfigureUIForDevice);

			SetupLogDataGridView(this.logDataGridView);
			SetupStateDataGridView(this.stateDataGridView);
			SetupInfoDataGridView(this.infoDataGridView);
			SetupActionsDataGridView(this.actionsDataGridView);

		
			disconnectDelegate = new DisconnectDelegate(this.Disconnect);

			// Starts with no connected device, so controller and view get a null model before the
			// first UI pass.
			setModel(null);

			reconfigureUIForDevice();

			// Index 0 is a placeholder that matches no device, so choosing it leads SelectDevice
			// to clear modelInWaiting and show the no-device UI.
			this.deviceComboBox.Items.Add("Select Device");
			//add the list of devices to the device combobox
			foreach (IEmulatedDevice device in EmulatedDeviceFactory.getInstance().getAvailableDevices())
			{
				this.deviceComboBox.Items.Add(device.getActualDeviceProductName());
			}
			// Setting the index raises SelectedIndexChanged, which already selects the first
			// device; the SelectDevice call below then finds the same name and returns at once.
			this.deviceComboBox.SelectedIndex = 1;
            SelectDevice(EmulatedDeviceFactory.getInstance().getAvailableDevices().ElementAt(0).getActualDeviceProductName());


        }

        /// <summary>
        /// Internal so that it can be called from elsewhere in the assembly as well as by the
        /// constructor and RestartPipe.
        /// </summary>
        internal void createConnectionPipe()
		{

			mainPipeEndPoint = new NamedPipeStreamEndPoint("plt_connection_pipe", NamedPipeStreamEndPoint.PipeEnd.Client);
			// The handler is attached before Start so that no message is missed.
			mainPipeEndPoint.NamedPipeMessageReceivedHandler += pipe_NamedPipeMessageReceivedHandler;

			mainPipeEndPoint.Start();
			// The constructor creates controller before calling this, and RestartPipe runs later,
			// so controller is set on both paths and the check only guards other callers.
			if (controller != null)
			{
				controller.setConnectionPipe(mainPipeEndPoint);
			}
		}

		/// <summary>
		/// Messages come in on the main pipe. LAST_USER_MESSAGE, REINITIALIZE_EMULATOR and
		/// MSG_CLOSED are acted on; any other type is logged and ignored.
		/// </summary>
		private void pipe_NamedPipeMessageReceivedHandler(string message)
		{
			try
			{
				// A malformed message makes the XML deserializer throw InvalidOperationException,
				// which the catch below logs instead of letting it escape the pipe callback.
				BasePipeMessage msg = BasePipeMessage.createFromXml(message, typeof(BasePipeMessage)) as BasePipeMessage;
				LogWriter.Debug("Emulator main pipe received message: " + msg.messageType);
				if (msg.messageType.Equals(BasePipeMessage.PipeMessageType.LAST_USER_MESSAGE))
				{
					// With no connected model or controller, nothing is sent.
					if ((this.model != null) && (this.controller != null))
					{
						//send a CONNECT_DEVICE msg and
						//let the client know that there might be another connection request
						this.controller.sendConnectMsgToSdk();
					}
				}
				else if (msg.messageType.Equals(BasePipeMessage.PipeMessageType.REINITIALIZE_EMULATOR))
				{
					// The restart is queued on the UI thread instead of running inside this handler,
					// because this handler is called by the same endpoint that ClosePipe unsubscribes
					// and closes, and the UI thread also closes and replaces mainPipeEndPoint.
					this.BeginInvoke(new MethodInvoker(this.RestartPipe));
				}
				else if (msg.messageType.Equals(BasePipeMessage.PipeMessageType.MSG_CLOSED))
				{
					// The SDK went away, so the device is disconnected on the UI thread.
					this.BeginInvoke(disconnectDelegate);
				}
			}
			catch (InvalidOperationException e)
			{
				Norsafen.Utility.LogWriter.Error("Emulator main pipe received unsupported message type: " + e.Message);
			}

		}

        private void SetupStateDataGridView(DataGridView dataGridView)
        {
            // Value takes the width left over after State and a 3-pixel border; a 179-pixel grid
            // leaves 86.
            dataGridView.ColumnCount = 2;
            dataGridView.ColumnHeadersDefaultCellStyle.BackColor = Color.Navy;
            dataGridView.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
            dataGridView.ColumnHeadersDefaultCellStyle.Font =
                new Font(dataGridView.Font, FontStyle.Bold);
            dataGridView.Name = "stateDataViewGrid";
            dataGridView.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
            dataGridView.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridView.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            dataGridView.GridColor = Color.LightGray;
            dataGridView.RowHeadersVisible = false;

            DataGridViewCellStyle NoBorderStyle = new DataGridViewCellStyle();
            NoBorderStyle.Font = new Font(dataGridView.Font, FontStyle.Bold);

            // Only the State column is bold, so names stand out from their values.
            dataGridView.Columns[0].DefaultCellStyle = NoBorderStyle;
            dataGridView.Columns[0].Name = "State";
            dataGridView.Columns[0].Width = 90;
            dataGridView.Columns[1].Name = "Value";
            dataGridView.Columns[1].Width = dataGridView.Width - dataGridView.Columns[0].Width - 3; //3 pixels for the border,

            dataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView.MultiSelect = true;
            dataGridView.Dock = DockStyle.Fill;
            dataGridView.AllowUserToAddRows = false;
        }

        private void SetupLogDataGridView(DataGridView dataGridView)
		{
			// Time takes whatever width the other three columns and the border leave; a 504-pixel
			// grid gives 504 - 150 - 170 - 60 - 3 = 121.
			dataGridView.ColumnCount = 4;
            dataGridView.ColumnHeadersDefaultCellStyle.BackColor = Color.Navy;
            dataGridView.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
            dataGridView.ColumnHeadersDefaultCellStyle.Font =
				new Font(dataGridView.Font, FontStyle.Bold);
			dataGridView.Name = "logDataViewGrid";
			dataGridView.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
			dataGridView.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
			dataGridView.CellBorderStyle = DataGridViewCellBorderStyle.Single;
			dataGridView.GridColor = Color.LightGray;
			dataGridView.RowHeadersVisible = false;

			dataGridView.Columns[0].Name = "Event";
			dataGridView.Columns[0].Width = 150;
			dataGridView.Columns[1].Name = "Value";
			dataGridView.Columns[1].Width = 170;
			dataGridView.Columns[2].Name = "Source";
			dataGridView.Columns[2].Width = 60;
			dataGridView.Columns[3].Name = "Time";
			dataGridView.Columns[3].Width = dataGridView.Width - dataGridView.Columns[0].Width - dataGridView.Columns[1].Width - dataGridView.Columns[2].Width - 3; //3 pixels for the border,

			//prevent sorting
			for (int i = 0; i < dataGridView.Columns.Count; i++)
			{
				dataGridView.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
				dataGridView.Columns[i].ReadOnly = true;
			}
			dataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			dataGridView.MultiSelect = true;
			dataGridView.Dock = DockStyle.Fill;
			dataGridView.AllowUserToAddRows = false;
		}

		private void SetupInfoDataGridView(DataGridView dataGridView)
		{
			// Value fills the rest after Property; a 704-pixel grid leaves 554.
			dataGridView.ColumnCount = 2;
            dataGridView.ColumnHeadersDefaultCellStyle.BackColor = Color.Navy;
            dataGridView.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
            dataGridView.ColumnHeadersDefaultCellStyle.Font =
				new Font(dataGridView.Font, FontStyle.Bold);
			dataGridView.Name = "infoDataViewGrid";
			dataGridView.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
			dataGridView.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
			dataGridView.CellBorderStyle = DataGridViewCellBorderStyle.Single;
			dataGridView.GridColor = Color.LightGray;
			dataGridView.RowHeadersVisible = false;

			dataGridView.Columns[0].Name = "Property";
			dataGridView.Columns[0].Width = 150;
			dataGridView.Columns[1].Name = "Value";
			dataGridView.Columns[1].Width = dataGridView.Width - dataGridView.Columns[0].Width;

			dataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			dataGridView.MultiSelect = true;
			dataGridView.Dock = DockStyle.Fill;
			dataGridView.AllowUserToAddRows = false;
		}

		private void SetupActionsDataGridView(DataGridView dataGridView)
		{
			// Type fills the rest after Action; a 283-pixel grid leaves 83.
			dataGridView.ColumnCount = 2;
            dataGridView.ColumnHeadersDefaultCellStyle.BackColor = Color.Navy;
            dataGridView.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
            dataGridView.ColumnHeadersDefaultCellStyle.Font =
				new Font(dataGridView.Font, FontStyle.Bold);
			dataGridView.Name = "actionsDataViewGrid";
			dataGridView.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
			dataGridView.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
			dataGridView.CellBorderStyle = DataGridViewCellBorderStyle.Single;
			dataGridView.GridColor = Color.LightGray;
			dataGridView.RowHeadersVisible = false;

			dataGridView.Columns[0].Name = "Action";
			dataGridView.Columns[0].Width = 200;
			dataGridView.Columns[1].Name = "Type";
			dataGridView.Columns[1].Width = dataGridView.Width - dataGridView.Columns[0].Width;

			dataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			// Only one row may be selected because the controller emulates a single chosen action.
			dataGridView.MultiSelect = false;
			dataGridView.Dock = DockStyle.Fill;
			dataGridView.AllowUserToAddRows = false;
		}

		private void deviceComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			string chosenName = this.deviceComboBox.SelectedItem as string;
			SelectDevice(chosenName);
		}

		/// <summary>
		/// Switching away from a connected device needs the user's confirmation; on consent the
		/// connection is dropped, the new name is stored, and modelInWaiting is looked up by
		/// product name among the available devices.
		/// </summary>
		private void SelectDevice(string chosenName)
		{
            if (chosenName.Equals(this.selectedDeviceName))
            {
                return; //it's the same name, nothing to do
            }

            if (this.deviceIsConnected)
            {
                // Cancelling restores the old combo entry; that raises SelectedIndexChanged again
                // with the stored name, which the equality check above turns into a no-op.
                if (verifyThatUserReallyWantsToSwitch())
                {
                    //it is connected, and they want to switch.. fall through
                }
                else
				{
					//no, leave the same device selected
					restoreComboBoxToChosenDevice();
					return;
				}
            }

            // The flag is cleared and the model released before the new name is stored, so the UI
            // pass at the end shows the new device as disconnected.
            this.deviceIsConnected = false;
            setModel(null);

            //then save the new device as the selected one
            this.selectedDeviceName = chosenName;
            setPictureForSelectedName();

            bool isFound = false;
            foreach (IEmulatedDevice device in EmulatedDeviceFactory.getInstance().getAvailableDevices())
            {
                if (this.selectedDeviceName.Equals(device.getActualDeviceProductName()))
                {
                    setModelInWaiting(device);
                    isFound = true;
                    break;
                }
            }
            if (!isFound)
            {
                setModelInWaiting(null);
            }

			//finally, reconfigure the UI for the current state
			reconfigureUIForDevice();
		}

		/// <summary>
		/// Shows the image of the device whose product name matches the selection, or blanks the
		/// picture and hides the About link when nothing matches, so the link never opens for a
		/// missing device.
		/// </summary>
		private void setPictureForSelectedName()
		{
			this.aboutDeviceLinkLabel.Visible = true;
			bool isFound = false;
			foreach (IEmulatedDevice device in EmulatedDeviceFactory.getInstance().getAvailableDevices())
			{
				if (this.selectedDeviceName.Equals(device.getActualDeviceProductName()))
				{
					setPictureForResourceName(device.GetImageResourceFilename());
					isFound = true;
					break;
				}
			}
			if (!isFound)
			{
				devicePictureBox.Image = null;
				aboutDeviceLinkLabel.Visible = false;
			}
		}

		private void setPictureForResourceName(string resourceName)
		{
			Assembly Asm = Assembly.GetEntryAssembly();
			string defaultNamespace = "Norsafen.DeviceEmulator";
			string qualifiedName = string.Format("{0}.{1}", defaultNamespace, resourceName);
			// The resource must be embedded in the entry assembly under the default namespace. For
			// example, "Resources.a.png" becomes "Norsafen.DeviceEmulator.Resources.a.png".
			Bitmap bmp = new Bitmap(Asm.GetManifestResourceStream(qualifiedName));
			devicePictureBox.Image = bmp;
		}

		private void restoreComboBoxToChosenDevice()
		{
			this.deviceComboBox.SelectedItem = this.selectedDeviceName;
		}

		/// <summary>
		/// Returns true only when the user presses OK; Cancel or closing the dialog keeps the
		/// current device.
		/// </summary>
		private bool verifyThatUserReallyWantsToSwitch()
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("You currently have a device connected (")
				.Append(this.selectedDeviceName).Append(").");
			builder.Append(Environment.NewLine).Append(Environment.NewLine);
			builder.Append("Switching to another device will disconnect the current device.");
			string text = builder.ToString();
			string caption = "Attention";
			MessageBoxButtons buttons = MessageBoxButtons.OKCancel;
			MessageBoxIcon icon = MessageBoxIcon.Exclamation;
			DialogResult result = MessageBox.Show(this, text, caption, buttons, icon);
			return result.Equals(DialogResult.OK);
		}


		private void connectButton_Click(object sender, EventArgs e)
		{
			ToggleConnect();
		}

        /// <summary>
        /// Flips between connected and disconnected; the flag is inverted only after the model
        /// work, and the UI pass reads the new value.
        /// </summary>
        private void ToggleConnect()
        {
            if (this.deviceIsConnected)
            {
                this.model.removePipe();
                setModel(null);
            }
            else
			{
                // On connect, the chosen device is powered up before it becomes the model and gets
                // its pipe.
                modelInWaiting.PowerUp(true /* returning */);
                setModel(modelInWaiting);
                this.model.createPipe();
			}
			// setConnectedUI picks the icon and button text from this flag, so it must be flipped
			// before reconfigureUIForDevice runs.
			this.deviceIsConnected = !this.deviceIsConnected;
			reconfigureUIForDevice();
		}

        //Manually disconnects when the connection is lost
        private void Disconnect()
        {
            if(this.deviceIsConnected)
            {
                // Going through ToggleConnect reuses its pipe removal and UI refresh; the button
                // is then disabled afterwards so that the refresh cannot turn it back on.
                ToggleConnect();
            }
            this.connectButton.Enabled = false;
        }

		/// <summary>
		/// Replaces the main pipe with a fresh one and then queues a UI pass; when a device is
		/// chosen, that pass enables the connect button again after a Disconnect had disabled it.
		/// </summary>
		private void RestartPipe()
		{
			ClosePipe();
			createConnectionPipe();
			this.BeginInvoke(reconfigureUIForDeviceDelegate);
		}

        private void emulateButton_Click(object sender, EventArgs e)
        {
            controller.emulate();
        }

       

		private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.logDataGridView.SelectAll();
		}

		private void copyToolStripMenuItem_Click(object sender, EventArgs e)
		{
			DataObject content = this.logDataGridView.GetClipboardContent();
			if (content != null)
			{
				Clipboard.SetDataObject(content);
			}
		}

		private void clearToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Clears only the displayed log rows.
			this.logDataGridView.Rows.Clear();
		}

		public delegate void DisconnectDelegate();

		public delegate void ReconfigureUIForDevice();

		/// <summary>
		/// Both tab pages are redrawn after the splitter moves so that their grids repaint at the
		/// new size.
		/// </summary>
		private void splitContainer_SplitterMoved(object sender, SplitterEventArgs e)
		{
			monitorTabPage.Refresh();
			infoTabPage.Refresh();
		}

		private void reconfigureUIForDevice()
		{
			//instructions for configuring the UI for the various scenarios
			//1. a device has not yet been chosen.
			//2. a device is chosen, but is not yet connected.
			//3. a device has been connected.

			if (modelInWaiting == null)
			{
				showBlankGraphicAndDescription();
				reconfigureEmulateTabForNoDevice();
			}
			else
			{
				showGraphicAndDescription();
				if (deviceIsConnected)
				{
					reconfigureEmulateTabForConnectedDevice();
				}
				else
				{
					reconfigureEmulateTabForDisconnectedDevice();
				}
			}
		}

		/// <summary>
		/// Disposes the previous waiting device before replacing it, including when the new value
		/// is null.
		/// </summary>
		private void setModelInWaiting(IEmulatedDevice dev)
		{
			if (modelInWaiting != null)
			{
				modelInWaiting.Dispose();
			}

			modelInWaiting = dev;
		}

		/// <summary>
		/// Removes the pipe of the previous model and disposes it before the swap, then gives the
		/// new model, which may be null, to both controller and view so that they always point at
		/// the same device.
		/// </summary>
		private void setModel(IEmulatedDevice dev)
		{
			if (model != null)
			{
				model.removePipe();
				model.Dispose();
			}

			model = dev;
			controller.setModel(model);
			view.setModel(model);
		}

		private void showBlankGraphicAndDescription()
		{
			//empty image
			devicePictureBox.Image = null;
		}

		private void reconfigureEmulateTabForNoDevice()
		{
			setConnectedUI(enableConnectionButton: false);
			controller.setEmptyActionList("No device selected");
			emulateButton.Enabled = false;
			// The info grid shows the reason text in place of device properties.
			view.clearInfoList("No device selected");
		}

		private void showGraphicAndDescription()
		{
			this.devicePictureBox.Visible = true;
		}

		private void reconfigureEmulateTabForDisconnectedDevice()
		{
			setConnectedUI(enableConnectionButton: true);
			controller.setEmptyActionList("No device connected");
			emulateButton.Enabled = false;
			view.configureForDisconnectedDevice();
		}

		private void reconfigureEmulateTabForConnectedDevice()
		{
			setConnectedUI(enableConnectionButton: true);
			// Unlike the disconnected case, the Emulate button is left unchanged here and is
			// enabled later by clicking an action row.
			controller.configureForConnectedDevice();
			view.populateInfoListForConnectedDevice();
		}

		/// <summary>
		/// Loads both connection icons from embedded resources on each call and shows the one that
		/// matches deviceIsConnected.
		/// </summary>
		private void setConnectedUI(bool enableConnectionButton)
		{
			//connect images
			Assembly Asm = Assembly.GetEntryAssembly();

			string disconnectImageNameQualifier = string.Format("{0}.{1}", "Norsafen.DeviceEmulator", "Resources.disconnect_icon2.png");
			Bitmap disconnectImage = new Bitmap(Asm.GetManifestResourceStream(disconnectImageNameQualifier));

			string connectImageNameQualifier = string.Format("{0}.{1}", "Norsafen.DeviceEmulator", "Resources.connect_icon2.png");
			Bitmap connectImage = new Bitmap(Asm.GetManifestResourceStream(connectImageNameQualifier));

			Image replacedImage = connectPictureBox.Image;
			connectPictureBox.Image = (deviceIsConnected ? connectImage : disconnectImage);
			// The image not shown and the one replaced are disposed, so each call keeps one bitmap.
			(deviceIsConnected ? disconnectImage : connectImage).Dispose();
			if (replacedImage != null)
			{
				replacedImage.Dispose();
			}
			// The button text also follows deviceIsConnected, while its enabled state comes from
			// the caller.
			connectButton.Text = (deviceIsConnected ? "Disconnect" : "Connect");

			connectButton.Enabled = enableConnectionButton;
		}

		private void EmulatorForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			// The pipe is closed first, while controller still exists, because ClosePipe uses the
			// controller to notify the SDK.
			ClosePipe();
			if (controller != null)
			{
				controller.Dispose();
			}
			if (model != null)
			{
				model.Dispose();
			}
			if (modelInWaiting != null)
			{
				modelInWaiting.Dispose();
			}
		}

		/// <summary>
		/// Does nothing once the pipe field is null, so later calls are harmless until
		/// createConnectionPipe builds a new endpoint.
		/// </summary>
		private void ClosePipe()
		{
			if (this.mainPipeEndPoint != null)
			{
				// The disconnect message is sent while the controller still holds the pipe, then
				// the controller is detached from it.
				this.controller.sendDisconnectMsgToSdk();
				this.controller.setConnectionPipe(null);
				// Unsubscribing before Close means the old endpoint delivers no more messages to
				// this form.
				this.mainPipeEndPoint.NamedPipeMessageReceivedHandler -= pipe_NamedPipeMessageReceivedHandler;
				this.mainPipeEndPoint.Close();
				this.mainPipeEndPoint = null;
			}
		}

		private void actionsDataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
      // A negative row index is the header row, which is ignored.
      if (e.RowIndex >= 0)
			{
				if (actionsDataGridView.Rows[e.RowIndex].Tag == null)
				//this makes sure top level nodes are no selectable
				{
					emulateButton.Enabled = true;
					// A double-click enables Emulate and runs the selected action at once, without
					// a separate button press.
					controller.emulate();
				}
			}
		}

		private void devicePictureBox_Click(object sender, EventArgs e)
		{

		}

		private void aboutDeviceLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Uses the chosen device even when it is not connected; the link is hidden when no
			// device matches the selection.
			AboutDeviceDialog.ShowBox(this, this.modelInWaiting.getDeviceDescription());
		}

		private void actionsDataGridView_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{

			// Only untagged rows can be emulated; clicking a header or a tagged row disables the
			// Emulate button.
			if ((e.RowIndex >= 0) && (actionsDataGridView.Rows[e.RowIndex].Tag == null))
			{
				emulateButton.Enabled = true;
			}
			else
			{
				emulateButton.Enabled = false;
			}
		}

        private void stateDataGridView_SelectionChanged(object sender, EventArgs e)
        {
            // Clears the current row's highlight as soon as it is selected, so the state grid
            // shows no selection.
            if (this.stateDataGridView.CurrentRow != null)
            {
                this.stateDataGridView.CurrentRow.Selected = false;
            }
        }
    }

}
