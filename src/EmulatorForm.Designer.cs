using System;
using System.Drawing;
using System.Windows.Forms;

namespace Norsafen.DeviceEmulator
{
    partial class EmulatorForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EmulatorForm));
			this.logContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.clearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.splitContainer = new System.Windows.Forms.SplitContainer();
			this.userPanel = new System.Windows.Forms.Panel();
			this.actionsPanel = new System.Windows.Forms.Panel();
			this.actionsListPanel = new System.Windows.Forms.Panel();
			this.actionsDataGridView = new System.Windows.Forms.DataGridView();
			this.emulateButtonPanel = new System.Windows.Forms.Panel();
			this.emulateButton = new System.Windows.Forms.Button();
			this.actionsLabelPanel = new System.Windows.Forms.Panel();
			this.actionsLabel = new System.Windows.Forms.Label();
			this.deviceSelectPanel = new System.Windows.Forms.Panel();
			this.deviceGraphicPanel = new System.Windows.Forms.Panel();
			this.devicePictureBox = new System.Windows.Forms.PictureBox();
			this.connectPanel = new System.Windows.Forms.Panel();
			this.connectPictureBox = new System.Windows.Forms.PictureBox();
			this.selectDeviceLabel = new System.Windows.Forms.Label();
			this.deviceComboBox = new System.Windows.Forms.ComboBox();
			this.connectButton = new System.Windows.Forms.Button();
			this.descriptionPanel = new System.Windows.Forms.Panel();
			this.aboutDeviceLinkLabel = new System.Windows.Forms.LinkLabel();
			this.bannerPanel = new System.Windows.Forms.Panel();
			this.bannerPictureBox = new System.Windows.Forms.PictureBox();
			this.stateAndPropertiesTabControl = new System.Windows.Forms.TabControl();
			this.monitorTabPage = new System.Windows.Forms.TabPage();
			this.monitorTabPagePanel = new System.Windows.Forms.Panel();
			this.logPanel = new System.Windows.Forms.Panel();
			this.logDataGridViewPanel = new System.Windows.Forms.Panel();
			this.logDataGridView = new System.Windows.Forms.DataGridView();
			this.logLabelPanel = new System.Windows.Forms.Panel();
			this.logLabel = new System.Windows.Forms.Label();
			this.statePanel = new System.Windows.Forms.Panel();
			this.stateDataGridViewPanel = new System.Windows.Forms.Panel();
			this.stateDataGridView = new System.Windows.Forms.DataGridView();
			this.stateLabelPanel = new System.Windows.Forms.Panel();
			this.deviceStateLabel = new System.Windows.Forms.Label();
			this.infoTabPage = new System.Windows.Forms.TabPage();
			this.infoDataGridView = new System.Windows.Forms.DataGridView();
			this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
			this.logContextMenuStrip.SuspendLayout();
			this.splitContainer.Panel1.SuspendLayout();
			this.splitContainer.Panel2.SuspendLayout();
			this.splitContainer.SuspendLayout();
			this.userPanel.SuspendLayout();
			this.actionsPanel.SuspendLayout();
			this.actionsListPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.actionsDataGridView)).BeginInit();
			this.emulateButtonPanel.SuspendLayout();
			this.actionsLabelPanel.SuspendLayout();
			this.deviceSelectPanel.SuspendLayout();
			this.deviceGraphicPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.devicePictureBox)).BeginInit();
			this.connectPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.connectPictureBox)).BeginInit();
			this.descriptionPanel.SuspendLayout();
			this.bannerPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bannerPictureBox)).BeginInit();
			this.stateAndPropertiesTabControl.SuspendLayout();
			this.monitorTabPage.SuspendLayout();
			this.monitorTabPagePanel.SuspendLayout();
			this.logPanel.SuspendLayout();
			this.logDataGridViewPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.logDataGridView)).BeginInit();
			this.logLabelPanel.SuspendLayout();
			this.statePanel.SuspendLayout();
			this.stateDataGridViewPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.stateDataGridView)).BeginInit();
			this.stateLabelPanel.SuspendLayout();
			this.infoTabPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.infoDataGridView)).BeginInit();
			this.SuspendLayout();
			// 
			// logContextMenuStrip
			// 
			this.logContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.selectAllToolStripMenuItem,
            this.copyToolStripMenuItem,
            this.clearToolStripMenuItem});
			this.logContextMenuStrip.Name = "contextMenuStrip1";
			this.logContextMenuStrip.Size = new System.Drawing.Size(141, 76);
			// 
			// selectAllToolStripMenuItem
			// 
			this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
			this.selectAllToolStripMenuItem.Size = new System.Drawing.Size(140, 24);
			this.selectAllToolStripMenuItem.Text = "Select All";
			this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.selectAllToolStripMenuItem_Click);
			// 
			// copyToolStripMenuItem
			// 
			this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
			this.copyToolStripMenuItem.Size = new System.Drawing.Size(140, 24);
			this.copyToolStripMenuItem.Text = "Copy";
			this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
			// 
			// clearToolStripMenuItem
			// 
			this.clearToolStripMenuItem.Name = "clearToolStripMenuItem";
			this.clearToolStripMenuItem.Size = new System.Drawing.Size(140, 24);
			this.clearToolStripMenuItem.Text = "Clear";
			this.clearToolStripMenuItem.Click += new System.EventHandler(this.clearToolStripMenuItem_Click);
			// 
			// splitContainer
			// 
			this.splitContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer.Location = new System.Drawing.Point(0, 0);
			this.splitContainer.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.splitContainer.MinimumSize = new System.Drawing.Size(499, 660);
			this.splitContainer.Name = "splitContainer";
			this.splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer.Panel1
			// 
			this.splitContainer.Panel1.BackColor = System.Drawing.Color.White;
			this.splitContainer.Panel1.Controls.Add(this.userPanel);
			this.splitContainer.Panel1.Controls.Add(this.bannerPanel);
			this.splitContainer.Panel1MinSize = 150;
			// 
			// splitContainer.Panel2
			// 
			this.splitContainer.Panel2.BackColor = System.Drawing.Color.White;
			this.splitContainer.Panel2.Controls.Add(this.stateAndPropertiesTabControl);
			this.splitContainer.Panel2.Padding = new System.Windows.Forms.Padding(6, 4, 6, 7);
			this.splitContainer.Panel2MinSize = 160;
			this.splitContainer.Size = new System.Drawing.Size(732, 697);
			this.splitContainer.SplitterDistance = 378;
			this.splitContainer.SplitterWidth = 5;
			this.splitContainer.TabIndex = 5;
			this.splitContainer.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer_SplitterMoved);
			// 
			// userPanel
			// 
			this.userPanel.Controls.Add(this.actionsPanel);
			this.userPanel.Controls.Add(this.deviceSelectPanel);
			this.userPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.userPanel.Location = new System.Drawing.Point(0, 34);
			this.userPanel.Name = "userPanel";
			this.userPanel.Size = new System.Drawing.Size(730, 342);
			this.userPanel.TabIndex = 9;
			// 
			// actionsPanel
			// 
			this.actionsPanel.Controls.Add(this.actionsListPanel);
			this.actionsPanel.Controls.Add(this.emulateButtonPanel);
			this.actionsPanel.Controls.Add(this.actionsLabelPanel);
			this.actionsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.actionsPanel.Location = new System.Drawing.Point(425, 0);
			this.actionsPanel.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
			this.actionsPanel.Name = "actionsPanel";
			this.actionsPanel.Padding = new System.Windows.Forms.Padding(7, 0, 13, 0);
			this.actionsPanel.Size = new System.Drawing.Size(305, 342);
			this.actionsPanel.TabIndex = 8;
			// 
			// actionsListPanel
			// 
			this.actionsListPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.actionsListPanel.Controls.Add(this.actionsDataGridView);
			this.actionsListPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.actionsListPanel.Location = new System.Drawing.Point(7, 39);
			this.actionsListPanel.Name = "actionsListPanel";
			this.actionsListPanel.Size = new System.Drawing.Size(285, 241);
			this.actionsListPanel.TabIndex = 7;
			// 
			// actionsDataGridView
			// 
			this.actionsDataGridView.AllowUserToAddRows = false;
			this.actionsDataGridView.AllowUserToDeleteRows = false;
			this.actionsDataGridView.AllowUserToResizeRows = false;
			this.actionsDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.actionsDataGridView.BackgroundColor = System.Drawing.Color.White;
			this.actionsDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle3.Font = new System.Drawing.Font("Arial", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.actionsDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
			this.actionsDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle5.Font = new System.Drawing.Font("Arial", 7.8F);
			dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.actionsDataGridView.DefaultCellStyle = dataGridViewCellStyle5;
			this.actionsDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.actionsDataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
			this.actionsDataGridView.Location = new System.Drawing.Point(0, 0);
			this.actionsDataGridView.MultiSelect = false;
			this.actionsDataGridView.Name = "actionsDataGridView";
			dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F);
			dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.actionsDataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle8;
			this.actionsDataGridView.RowTemplate.Height = 24;
			this.actionsDataGridView.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.actionsDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.actionsDataGridView.Size = new System.Drawing.Size(283, 239);
			this.actionsDataGridView.TabIndex = 0;
			this.actionsDataGridView.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.actionsDataGridView_CellMouseClick);
			this.actionsDataGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.actionsDataGridView_CellDoubleClick);
			// 
			// emulateButtonPanel
			// 
			this.emulateButtonPanel.Controls.Add(this.emulateButton);
			this.emulateButtonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.emulateButtonPanel.Location = new System.Drawing.Point(7, 280);
			this.emulateButtonPanel.MaximumSize = new System.Drawing.Size(284, 62);
			this.emulateButtonPanel.MinimumSize = new System.Drawing.Size(284, 62);
			this.emulateButtonPanel.Name = "emulateButtonPanel";
			this.emulateButtonPanel.Size = new System.Drawing.Size(284, 62);
			this.emulateButtonPanel.TabIndex = 5;
			// 
			// emulateButton
			// 
			this.emulateButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.emulateButton.Font = new System.Drawing.Font("Arial", 9F);
			this.emulateButton.Location = new System.Drawing.Point(160, 7);
			this.emulateButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.emulateButton.MaximumSize = new System.Drawing.Size(125, 26);
			this.emulateButton.MinimumSize = new System.Drawing.Size(125, 26);
			this.emulateButton.Name = "emulateButton";
			this.emulateButton.Size = new System.Drawing.Size(125, 26);
			this.emulateButton.TabIndex = 4;
			this.emulateButton.Text = "Emulate";
			this.emulateButton.UseVisualStyleBackColor = true;
			this.emulateButton.Click += new System.EventHandler(this.emulateButton_Click);
			// 
			// actionsLabelPanel
			// 
			this.actionsLabelPanel.Controls.Add(this.actionsLabel);
			this.actionsLabelPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.actionsLabelPanel.Location = new System.Drawing.Point(7, 0);
			this.actionsLabelPanel.Name = "actionsLabelPanel";
			this.actionsLabelPanel.Size = new System.Drawing.Size(285, 39);
			this.actionsLabelPanel.TabIndex = 6;
			// 
			// actionsLabel
			// 
			this.actionsLabel.AutoSize = true;
			this.actionsLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
			this.actionsLabel.Location = new System.Drawing.Point(-2, 21);
			this.actionsLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.actionsLabel.Name = "actionsLabel";
			this.actionsLabel.Size = new System.Drawing.Size(90, 18);
			this.actionsLabel.TabIndex = 4;
			this.actionsLabel.Text = "Actions List";
			// 
			// deviceSelectPanel
			// 
			this.deviceSelectPanel.Controls.Add(this.deviceGraphicPanel);
			this.deviceSelectPanel.Controls.Add(this.connectPanel);
			this.deviceSelectPanel.Controls.Add(this.descriptionPanel);
			this.deviceSelectPanel.Dock = System.Windows.Forms.DockStyle.Left;
			this.deviceSelectPanel.Location = new System.Drawing.Point(0, 0);
			this.deviceSelectPanel.MaximumSize = new System.Drawing.Size(425, 342);
			this.deviceSelectPanel.MinimumSize = new System.Drawing.Size(425, 342);
			this.deviceSelectPanel.Name = "deviceSelectPanel";
			this.deviceSelectPanel.Padding = new System.Windows.Forms.Padding(13, 0, 7, 0);
			this.deviceSelectPanel.Size = new System.Drawing.Size(425, 342);
			this.deviceSelectPanel.TabIndex = 7;
			// 
			// deviceGraphicPanel
			// 
			this.deviceGraphicPanel.Controls.Add(this.devicePictureBox);
			this.deviceGraphicPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.deviceGraphicPanel.Location = new System.Drawing.Point(13, 39);
			this.deviceGraphicPanel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.deviceGraphicPanel.MaximumSize = new System.Drawing.Size(405, 240);
			this.deviceGraphicPanel.MinimumSize = new System.Drawing.Size(405, 240);
			this.deviceGraphicPanel.Name = "deviceGraphicPanel";
			this.deviceGraphicPanel.Size = new System.Drawing.Size(405, 240);
			this.deviceGraphicPanel.TabIndex = 5;
			// 
			// devicePictureBox
			// 
			this.devicePictureBox.BackColor = System.Drawing.Color.White;
			this.devicePictureBox.BackgroundImage = global::Norsafen.DeviceEmulator.Properties.Resources.disconnected_image;
			this.devicePictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.devicePictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.devicePictureBox.InitialImage = global::Norsafen.DeviceEmulator.Properties.Resources.disconnected_image;
			this.devicePictureBox.Location = new System.Drawing.Point(0, 0);
			this.devicePictureBox.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.devicePictureBox.Name = "devicePictureBox";
			this.devicePictureBox.Size = new System.Drawing.Size(405, 240);
			this.devicePictureBox.TabIndex = 13;
			this.devicePictureBox.TabStop = false;
			this.devicePictureBox.Click += new System.EventHandler(this.devicePictureBox_Click);
			// 
			// connectPanel
			// 
			this.connectPanel.Controls.Add(this.connectPictureBox);
			this.connectPanel.Controls.Add(this.selectDeviceLabel);
			this.connectPanel.Controls.Add(this.deviceComboBox);
			this.connectPanel.Controls.Add(this.connectButton);
			this.connectPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.connectPanel.Location = new System.Drawing.Point(13, 0);
			this.connectPanel.MaximumSize = new System.Drawing.Size(405, 39);
			this.connectPanel.MinimumSize = new System.Drawing.Size(405, 39);
			this.connectPanel.Name = "connectPanel";
			this.connectPanel.Size = new System.Drawing.Size(405, 39);
			this.connectPanel.TabIndex = 6;
			// 
			// connectPictureBox
			// 
			this.connectPictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.connectPictureBox.InitialImage = global::Norsafen.DeviceEmulator.Properties.Resources.disconnect_icon2;
			this.connectPictureBox.Location = new System.Drawing.Point(218, 9);
			this.connectPictureBox.MaximumSize = new System.Drawing.Size(25, 25);
			this.connectPictureBox.MinimumSize = new System.Drawing.Size(25, 25);
			this.connectPictureBox.Name = "connectPictureBox";
			this.connectPictureBox.Size = new System.Drawing.Size(25, 25);
			this.connectPictureBox.TabIndex = 2;
			this.connectPictureBox.TabStop = false;
			// 
			// selectDeviceLabel
			// 
			this.selectDeviceLabel.AutoSize = true;
			this.selectDeviceLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.selectDeviceLabel.Location = new System.Drawing.Point(9, 9);
			this.selectDeviceLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.selectDeviceLabel.Name = "selectDeviceLabel";
			this.selectDeviceLabel.Size = new System.Drawing.Size(0, 17);
			this.selectDeviceLabel.TabIndex = 0;
			// 
			// deviceComboBox
			// 
			this.deviceComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.deviceComboBox.Font = new System.Drawing.Font("Arial", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.deviceComboBox.ForeColor = System.Drawing.SystemColors.WindowText;
			this.deviceComboBox.FormattingEnabled = true;
			this.deviceComboBox.Location = new System.Drawing.Point(2, 7);
			this.deviceComboBox.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.deviceComboBox.Name = "deviceComboBox";
			this.deviceComboBox.Size = new System.Drawing.Size(198, 24);
			this.deviceComboBox.TabIndex = 0;
			this.deviceComboBox.Text = "Select a device";
			this.deviceComboBox.SelectedIndexChanged += new System.EventHandler(this.deviceComboBox_SelectedIndexChanged);
			// 
			// connectButton
			// 
			this.connectButton.Font = new System.Drawing.Font("Arial", 9F);
			this.connectButton.Location = new System.Drawing.Point(244, 7);
			this.connectButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.connectButton.Name = "connectButton";
			this.connectButton.Size = new System.Drawing.Size(99, 24);
			this.connectButton.TabIndex = 1;
			this.connectButton.Text = "Connect";
			this.connectButton.UseVisualStyleBackColor = true;
			this.connectButton.Click += new System.EventHandler(this.connectButton_Click);
			// 
			// descriptionPanel
			// 
			this.descriptionPanel.Controls.Add(this.aboutDeviceLinkLabel);
			this.descriptionPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.descriptionPanel.Location = new System.Drawing.Point(13, 280);
			this.descriptionPanel.MaximumSize = new System.Drawing.Size(405, 62);
			this.descriptionPanel.MinimumSize = new System.Drawing.Size(405, 62);
			this.descriptionPanel.Name = "descriptionPanel";
			this.descriptionPanel.Size = new System.Drawing.Size(405, 62);
			this.descriptionPanel.TabIndex = 7;
			// 
			// aboutDeviceLinkLabel
			// 
			this.aboutDeviceLinkLabel.AutoSize = true;
			this.aboutDeviceLinkLabel.Font = new System.Drawing.Font("Arial", 7.8F);
			this.aboutDeviceLinkLabel.Location = new System.Drawing.Point(1, 9);
			this.aboutDeviceLinkLabel.Name = "aboutDeviceLinkLabel";
			this.aboutDeviceLinkLabel.Size = new System.Drawing.Size(123, 16);
			this.aboutDeviceLinkLabel.TabIndex = 3;
			this.aboutDeviceLinkLabel.TabStop = true;
			this.aboutDeviceLinkLabel.Text = "About This Device";
			this.aboutDeviceLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.aboutDeviceLinkLabel_LinkClicked);
			// 
			// bannerPanel
			// 
			this.bannerPanel.Controls.Add(this.bannerPictureBox);
			this.bannerPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.bannerPanel.Location = new System.Drawing.Point(0, 0);
			this.bannerPanel.MaximumSize = new System.Drawing.Size(740, 34);
			this.bannerPanel.MinimumSize = new System.Drawing.Size(730, 34);
			this.bannerPanel.Name = "bannerPanel";
			this.bannerPanel.Size = new System.Drawing.Size(730, 34);
			this.bannerPanel.TabIndex = 8;
			// 
			// bannerPictureBox
			// 
			this.bannerPictureBox.BackColor = System.Drawing.Color.DimGray;
			this.bannerPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.bannerPictureBox.Image = global::Norsafen.DeviceEmulator.Properties.Resources.header_graphic2;
			this.bannerPictureBox.InitialImage = global::Norsafen.DeviceEmulator.Properties.Resources.header_graphic2;
			this.bannerPictureBox.Location = new System.Drawing.Point(0, 0);
			this.bannerPictureBox.Name = "bannerPictureBox";
			this.bannerPictureBox.Size = new System.Drawing.Size(730, 34);
			this.bannerPictureBox.TabIndex = 0;
			this.bannerPictureBox.TabStop = false;
			// 
			// stateAndPropertiesTabControl
			// 
			this.stateAndPropertiesTabControl.Controls.Add(this.monitorTabPage);
			this.stateAndPropertiesTabControl.Controls.Add(this.infoTabPage);
			this.stateAndPropertiesTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.stateAndPropertiesTabControl.Font = new System.Drawing.Font("Arial", 7.8F, System.Drawing.FontStyle.Bold);
			this.stateAndPropertiesTabControl.Location = new System.Drawing.Point(6, 4);
			this.stateAndPropertiesTabControl.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.stateAndPropertiesTabControl.Name = "stateAndPropertiesTabControl";
			this.stateAndPropertiesTabControl.Padding = new System.Drawing.Point(3, 3);
			this.stateAndPropertiesTabControl.SelectedIndex = 0;
			this.stateAndPropertiesTabControl.Size = new System.Drawing.Size(718, 301);
			this.stateAndPropertiesTabControl.TabIndex = 0;
			// 
			// monitorTabPage
			// 
			this.monitorTabPage.Controls.Add(this.monitorTabPagePanel);
			this.monitorTabPage.Location = new System.Drawing.Point(4, 25);
			this.monitorTabPage.Name = "monitorTabPage";
			this.monitorTabPage.Padding = new System.Windows.Forms.Padding(0, 15, 0, 0);
			this.monitorTabPage.Size = new System.Drawing.Size(710, 272);
			this.monitorTabPage.TabIndex = 2;
			this.monitorTabPage.Text = "   Activity Monitor   ";
			this.monitorTabPage.UseVisualStyleBackColor = true;
			// 
			// monitorTabPagePanel
			// 
			this.monitorTabPagePanel.BackColor = System.Drawing.Color.White;
			this.monitorTabPagePanel.Controls.Add(this.logPanel);
			this.monitorTabPagePanel.Controls.Add(this.statePanel);
			this.monitorTabPagePanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.monitorTabPagePanel.Location = new System.Drawing.Point(0, 15);
			this.monitorTabPagePanel.Margin = new System.Windows.Forms.Padding(10, 10, 10, 10);
			this.monitorTabPagePanel.Name = "monitorTabPagePanel";
			this.monitorTabPagePanel.Size = new System.Drawing.Size(710, 257);
			this.monitorTabPagePanel.TabIndex = 0;
			// 
			// logPanel
			// 
			this.logPanel.BackColor = System.Drawing.Color.White;
			this.logPanel.Controls.Add(this.logDataGridViewPanel);
			this.logPanel.Controls.Add(this.logLabelPanel);
			this.logPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.logPanel.Location = new System.Drawing.Point(192, 0);
			this.logPanel.Name = "logPanel";
			this.logPanel.Padding = new System.Windows.Forms.Padding(6, 5, 6, 5);
			this.logPanel.Size = new System.Drawing.Size(518, 257);
			this.logPanel.TabIndex = 1;
			// 
			// logDataGridViewPanel
			// 
			this.logDataGridViewPanel.BackColor = System.Drawing.Color.White;
			this.logDataGridViewPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.logDataGridViewPanel.Controls.Add(this.logDataGridView);
			this.logDataGridViewPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.logDataGridViewPanel.Location = new System.Drawing.Point(6, 25);
			this.logDataGridViewPanel.Name = "logDataGridViewPanel";
			this.logDataGridViewPanel.Size = new System.Drawing.Size(506, 227);
			this.logDataGridViewPanel.TabIndex = 0;
			// 
			// logDataGridView
			// 
			this.logDataGridView.AllowUserToAddRows = false;
			this.logDataGridView.AllowUserToDeleteRows = false;
			this.logDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.logDataGridView.BackgroundColor = System.Drawing.Color.White;
			this.logDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.logDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.logDataGridView.ContextMenuStrip = this.logContextMenuStrip;
			dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle10.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle10.Font = new System.Drawing.Font("Arial", 7.8F);
			dataGridViewCellStyle10.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle10.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle10.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.logDataGridView.DefaultCellStyle = dataGridViewCellStyle10;
			this.logDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.logDataGridView.Location = new System.Drawing.Point(0, 0);
			this.logDataGridView.Name = "logDataGridView";
			this.logDataGridView.ReadOnly = true;
			this.logDataGridView.RowTemplate.Height = 24;
			this.logDataGridView.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.logDataGridView.Size = new System.Drawing.Size(504, 225);
			this.logDataGridView.TabIndex = 2;
			// 
			// logLabelPanel
			// 
			this.logLabelPanel.BackColor = System.Drawing.Color.White;
			this.logLabelPanel.Controls.Add(this.logLabel);
			this.logLabelPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.logLabelPanel.Location = new System.Drawing.Point(6, 5);
			this.logLabelPanel.Name = "logLabelPanel";
			this.logLabelPanel.Size = new System.Drawing.Size(506, 20);
			this.logLabelPanel.TabIndex = 0;
			// 
			// logLabel
			// 
			this.logLabel.AutoSize = true;
			this.logLabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.logLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
			this.logLabel.Location = new System.Drawing.Point(0, 0);
			this.logLabel.Name = "logLabel";
			this.logLabel.Size = new System.Drawing.Size(91, 18);
			this.logLabel.TabIndex = 0;
			this.logLabel.Text = "Actions Log";
			// 
			// statePanel
			// 
			this.statePanel.BackColor = System.Drawing.Color.White;
			this.statePanel.Controls.Add(this.stateDataGridViewPanel);
			this.statePanel.Controls.Add(this.stateLabelPanel);
			this.statePanel.Dock = System.Windows.Forms.DockStyle.Left;
			this.statePanel.Location = new System.Drawing.Point(0, 0);
			this.statePanel.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
			this.statePanel.Name = "statePanel";
			this.statePanel.Padding = new System.Windows.Forms.Padding(4, 5, 7, 5);
			this.statePanel.Size = new System.Drawing.Size(192, 257);
			this.statePanel.TabIndex = 0;
			// 
			// stateDataGridViewPanel
			// 
			this.stateDataGridViewPanel.BackColor = System.Drawing.Color.White;
			this.stateDataGridViewPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.stateDataGridViewPanel.Controls.Add(this.stateDataGridView);
			this.stateDataGridViewPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.stateDataGridViewPanel.Location = new System.Drawing.Point(4, 25);
			this.stateDataGridViewPanel.Name = "stateDataGridViewPanel";
			this.stateDataGridViewPanel.Size = new System.Drawing.Size(181, 227);
			this.stateDataGridViewPanel.TabIndex = 3;
			// 
			// stateDataGridView
			// 
			this.stateDataGridView.AllowUserToAddRows = false;
			this.stateDataGridView.AllowUserToDeleteRows = false;
			this.stateDataGridView.AllowUserToResizeRows = false;
			this.stateDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.stateDataGridView.BackgroundColor = System.Drawing.Color.White;
			this.stateDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle4.Font = new System.Drawing.Font("Arial", 7.8F, System.Drawing.FontStyle.Bold);
			dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.stateDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
			this.stateDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle6.Font = new System.Drawing.Font("Arial", 7.8F);
			dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.stateDataGridView.DefaultCellStyle = dataGridViewCellStyle6;
			this.stateDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.stateDataGridView.Location = new System.Drawing.Point(0, 0);
			this.stateDataGridView.MultiSelect = false;
			this.stateDataGridView.Name = "stateDataGridView";
			this.stateDataGridView.ReadOnly = true;
			this.stateDataGridView.RowTemplate.Height = 24;
			this.stateDataGridView.Size = new System.Drawing.Size(179, 225);
			this.stateDataGridView.TabIndex = 0;
			this.stateDataGridView.SelectionChanged += new System.EventHandler(this.stateDataGridView_SelectionChanged);
			// 
			// stateLabelPanel
			// 
			this.stateLabelPanel.BackColor = System.Drawing.Color.White;
			this.stateLabelPanel.Controls.Add(this.deviceStateLabel);
			this.stateLabelPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.stateLabelPanel.Location = new System.Drawing.Point(4, 5);
			this.stateLabelPanel.Name = "stateLabelPanel";
			this.stateLabelPanel.Size = new System.Drawing.Size(181, 20);
			this.stateLabelPanel.TabIndex = 2;
			// 
			// deviceStateLabel
			// 
			this.deviceStateLabel.AutoSize = true;
			this.deviceStateLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.deviceStateLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
			this.deviceStateLabel.Location = new System.Drawing.Point(0, 0);
			this.deviceStateLabel.Name = "deviceStateLabel";
			this.deviceStateLabel.Size = new System.Drawing.Size(99, 18);
			this.deviceStateLabel.TabIndex = 0;
			this.deviceStateLabel.Text = "Device State";
			// 
			// infoTabPage
			// 
			this.infoTabPage.Controls.Add(this.infoDataGridView);
			this.infoTabPage.Location = new System.Drawing.Point(4, 25);
			this.infoTabPage.Name = "infoTabPage";
			this.infoTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.infoTabPage.Size = new System.Drawing.Size(710, 272);
			this.infoTabPage.TabIndex = 3;
			this.infoTabPage.Text = "   Device Information   ";
			this.infoTabPage.UseVisualStyleBackColor = true;
			// 
			// infoDataGridView
			// 
			this.infoDataGridView.AllowUserToAddRows = false;
			this.infoDataGridView.AllowUserToDeleteRows = false;
			this.infoDataGridView.AllowUserToResizeRows = false;
			this.infoDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.infoDataGridView.BackgroundColor = System.Drawing.Color.White;
			this.infoDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle7.Font = new System.Drawing.Font("Arial", 7.8F);
			dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.infoDataGridView.DefaultCellStyle = dataGridViewCellStyle7;
			this.infoDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.infoDataGridView.Location = new System.Drawing.Point(3, 3);
			this.infoDataGridView.Name = "infoDataGridView";
			this.infoDataGridView.ReadOnly = true;
			this.infoDataGridView.RowTemplate.Height = 24;
			this.infoDataGridView.Size = new System.Drawing.Size(704, 266);
			this.infoDataGridView.TabIndex = 0;
			// 
			// notifyIcon1
			// 
			this.notifyIcon1.Text = "notifyIcon1";
			this.notifyIcon1.Visible = true;
			// 
			// EmulatorForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(732, 697);
			this.Controls.Add(this.splitContainer);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.MaximumSize = new System.Drawing.Size(750, 1467);
			this.MinimumSize = new System.Drawing.Size(750, 728);
			this.Name = "EmulatorForm";
			this.Text = "Norsafen Device Emulator";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.EmulatorForm_FormClosed);
			this.logContextMenuStrip.ResumeLayout(false);
			this.splitContainer.Panel1.ResumeLayout(false);
			this.splitContainer.Panel2.ResumeLayout(false);
			this.splitContainer.ResumeLayout(false);
			this.userPanel.ResumeLayout(false);
			this.actionsPanel.ResumeLayout(false);
			this.actionsListPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.actionsDataGridView)).EndInit();
			this.emulateButtonPanel.ResumeLayout(false);
			this.actionsLabelPanel.ResumeLayout(false);
			this.actionsLabelPanel.PerformLayout();
			this.deviceSelectPanel.ResumeLayout(false);
			this.deviceGraphicPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.devicePictureBox)).EndInit();
			this.connectPanel.ResumeLayout(false);
			this.connectPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.connectPictureBox)).EndInit();
			this.descriptionPanel.ResumeLayout(false);
			this.descriptionPanel.PerformLayout();
			this.bannerPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.bannerPictureBox)).EndInit();
			this.stateAndPropertiesTabControl.ResumeLayout(false);
			this.monitorTabPage.ResumeLayout(false);
			this.monitorTabPagePanel.ResumeLayout(false);
			this.logPanel.ResumeLayout(false);
			this.logDataGridViewPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.logDataGridView)).EndInit();
			this.logLabelPanel.ResumeLayout(false);
			this.logLabelPanel.PerformLayout();
			this.statePanel.ResumeLayout(false);
			this.stateDataGridViewPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.stateDataGridView)).EndInit();
			this.stateLabelPanel.ResumeLayout(false);
			this.stateLabelPanel.PerformLayout();
			this.infoTabPage.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.infoDataGridView)).EndInit();
			this.ResumeLayout(false);
        }
        #endregion

		private EmulatedDeviceView view;
		private EmulatedDeviceController controller;
		private ContextMenuStrip logContextMenuStrip;
		private ToolStripMenuItem selectAllToolStripMenuItem;
		private ToolStripMenuItem copyToolStripMenuItem;
		private ToolStripMenuItem clearToolStripMenuItem;
		private SplitContainer splitContainer;
		private Panel userPanel;
		private Panel actionsPanel;
		private LinkLabel aboutDeviceLinkLabel;
		private Panel deviceGraphicPanel;
		private PictureBox devicePictureBox;
		private Panel actionsListPanel;
		private Label selectDeviceLabel;
		private DataGridView actionsDataGridView;
		private ComboBox deviceComboBox;

		private Label actionsLabel;
		private Button emulateButton;
		private Button connectButton;
		private TabControl stateAndPropertiesTabControl;
		private TabPage monitorTabPage;
		private Panel monitorTabPagePanel;
		private Panel logPanel;
		private Panel statePanel;
		private Panel stateDataGridViewPanel;
		private Panel stateLabelPanel;
		private Label deviceStateLabel;
		private NotifyIcon notifyIcon1;
		private Panel logLabelPanel;
		private Label logLabel;
		private Panel logDataGridViewPanel;
		private DataGridView logDataGridView;
		private TabPage infoTabPage;
		private DataGridView stateDataGridView;
		private Panel deviceSelectPanel;

		private Panel connectPanel;
		private Panel emulateButtonPanel;
		private Panel descriptionPanel;
		private Panel actionsLabelPanel;
		private Panel bannerPanel;
		private PictureBox bannerPictureBox;
		private DataGridView infoDataGridView;
		private PictureBox connectPictureBox;
	}
}
