/*
 * A dialog where the user picks a device and a communication channel, fills in a parameter editor
 * that depends on both, and connects. FillControls records baseline heights and then loads
 * devices. Selecting the first device runs DeviceComboBoxSelectedIndexChanged, which rebinds the
 * channel list, refreshes the button and info labels, swaps in the editor from the device's view
 * factory and resizes the form to fit it. ConnectClick builds the device from the editor's
 * parameters and connects. On success it stores the device and its configuration in shared
 * singletons and closes with OK. Localized texts, including the button captions
 * UpdateConnectButton uses, come from UpdateResource.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO.Ports;
using System.Windows.Forms;
using NLog;
using Dratara.Infrastructure.Device;
using Dratara.Vdm.Application.Enumerations;
using Dratara.Vdm.Presentation.Core;
using DrateLix.Properties;
using DrateLix.Resources;

namespace DrateLix
{
    public class SelectDevice : BaseDialogForm
    {
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        private System.ComponentModel.IContainer components;

        #region Controls
        private System.Windows.Forms.Button btnConnect;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lblDevice;
        public System.Windows.Forms.ComboBox cmbCommunicationChannels;
        private System.Windows.Forms.Label lblCommunicationChannel;
        private System.Windows.Forms.GroupBox groupConnectionInfo;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label lblPortInfo;
        private System.Windows.Forms.Label lblSerialNumber;
        private System.Windows.Forms.Label lblDeviceInfo;
        private System.Windows.Forms.Label DeviceInfo;
        private System.Windows.Forms.Label PortInfo;
        private System.Windows.Forms.Label SerialNumberInfo;
        private System.Windows.Forms.GroupBox groupConnectionParameters;
        private System.Windows.Forms.Panel panelConnectionParametersEdit;
        private System.Windows.Forms.GroupBox groupDevice;
        private System.Windows.Forms.ComboBox cmbDevices;
        #endregion

        #region Private members
        /// <summary>
        /// Editor for the current device and channel. ConnectClick reads ConnectionParameters from
        /// it. It is replaced only when both a device and a channel are selected.
        /// </summary>
        private IConnectionParametersEdit _currentConnectionParametersEdit;
        /// <summary>
        /// The three caption fields are filled by UpdateResource and stay null until it runs.
        /// </summary>
        private string _connectButtonText;
        private string _offlineButtonText;
        private string _noneText;
        #endregion


        /// <summary>
        /// Form height before any editor is loaded. It is the baseline that
        /// MatchFormSizeToCurrentConnectionParametersEdit adjusts from.
        /// </summary>
        private int _initialHeight;

        /// <summary>
        /// Designer height of the editor panel, which is subtracted from the baseline when the form
        /// is resized.
        /// </summary>
        private int _initialPanelConnectionParametersHeight;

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
            this.btnConnect = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.groupConnectionParameters = new System.Windows.Forms.GroupBox();
            this.panelConnectionParametersEdit = new System.Windows.Forms.Panel();
            this.groupConnectionInfo = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblPortInfo = new System.Windows.Forms.Label();
            this.lblSerialNumber = new System.Windows.Forms.Label();
            this.lblDeviceInfo = new System.Windows.Forms.Label();
            this.DeviceInfo = new System.Windows.Forms.Label();
            this.PortInfo = new System.Windows.Forms.Label();
            this.SerialNumberInfo = new System.Windows.Forms.Label();
            this.groupDevice = new System.Windows.Forms.GroupBox();
            this.cmbDevices = new System.Windows.Forms.ComboBox();
            this.cmbCommunicationChannels = new System.Windows.Forms.ComboBox();
            this.lblCommunicationChannel = new System.Windows.Forms.Label();
            this.lblDevice = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupConnectionParameters.SuspendLayout();
            this.groupConnectionInfo.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupDevice.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnConnect
            // 
            this.btnConnect.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnConnect.Image = global::DrateLix.Properties.Resources.demo_connection_16x16;
            this.btnConnect.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnConnect.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnConnect.Location = new System.Drawing.Point(260, 3);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(101, 24);
            this.btnConnect.TabIndex = 2;
            this.btnConnect.Text = "Connect";
            this.btnConnect.UseVisualStyleBackColor = true;
            this.btnConnect.Click += new System.EventHandler(this.ConnectClick);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnConnect);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 266);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.panel1.Size = new System.Drawing.Size(366, 30);
            this.panel1.TabIndex = 3;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.groupConnectionParameters);
            this.panel2.Controls.Add(this.groupConnectionInfo);
            this.panel2.Controls.Add(this.groupDevice);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(5);
            this.panel2.Size = new System.Drawing.Size(366, 266);
            this.panel2.TabIndex = 4;
            // 
            // groupConnectionParameters
            // 
            this.groupConnectionParameters.Controls.Add(this.panelConnectionParametersEdit);
            this.groupConnectionParameters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupConnectionParameters.Location = new System.Drawing.Point(5, 82);
            this.groupConnectionParameters.Name = "groupConnectionParameters";
            this.groupConnectionParameters.Size = new System.Drawing.Size(356, 51);
            this.groupConnectionParameters.TabIndex = 4;
            this.groupConnectionParameters.TabStop = false;
            this.groupConnectionParameters.Text = "groupConnectionParameters";
            // 
            // panelConnectionParametersEdit
            // 
            this.panelConnectionParametersEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelConnectionParametersEdit.Location = new System.Drawing.Point(3, 16);
            this.panelConnectionParametersEdit.Name = "panelConnectionParametersEdit";
            this.panelConnectionParametersEdit.Size = new System.Drawing.Size(350, 32);
            this.panelConnectionParametersEdit.TabIndex = 0;
            // 
            // groupConnectionInfo
            // 
            this.groupConnectionInfo.Controls.Add(this.tableLayoutPanel1);
            this.groupConnectionInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupConnectionInfo.Location = new System.Drawing.Point(5, 133);
            this.groupConnectionInfo.Name = "groupConnectionInfo";
            this.groupConnectionInfo.Padding = new System.Windows.Forms.Padding(5);
            this.groupConnectionInfo.Size = new System.Drawing.Size(356, 128);
            this.groupConnectionInfo.TabIndex = 3;
            this.groupConnectionInfo.TabStop = false;
            this.groupConnectionInfo.Text = "groupConnectionInfo";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tableLayoutPanel1.Controls.Add(this.lblPortInfo, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblSerialNumber, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblDeviceInfo, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.DeviceInfo, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.PortInfo, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.SerialNumberInfo, 1, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(5, 18);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(5);
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(346, 105);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // lblPortInfo
            // 
            this.lblPortInfo.AutoSize = true;
            this.lblPortInfo.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblPortInfo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblPortInfo.Location = new System.Drawing.Point(107, 5);
            this.lblPortInfo.Name = "lblPortInfo";
            this.lblPortInfo.Size = new System.Drawing.Size(29, 31);
            this.lblPortInfo.TabIndex = 3;
            this.lblPortInfo.Text = "Port:";
            // 
            // lblSerialNumber
            // 
            this.lblSerialNumber.AutoSize = true;
            this.lblSerialNumber.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblSerialNumber.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblSerialNumber.Location = new System.Drawing.Point(60, 67);
            this.lblSerialNumber.Name = "lblSerialNumber";
            this.lblSerialNumber.Size = new System.Drawing.Size(76, 33);
            this.lblSerialNumber.TabIndex = 4;
            this.lblSerialNumber.Text = "Serial Number:";
            // 
            // lblDeviceInfo
            // 
            this.lblDeviceInfo.AutoSize = true;
            this.lblDeviceInfo.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblDeviceInfo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblDeviceInfo.Location = new System.Drawing.Point(92, 36);
            this.lblDeviceInfo.Name = "lblDeviceInfo";
            this.lblDeviceInfo.Size = new System.Drawing.Size(44, 31);
            this.lblDeviceInfo.TabIndex = 5;
            this.lblDeviceInfo.Text = "Device:";
            // 
            // DeviceInfo
            // 
            this.DeviceInfo.AutoSize = true;
            this.DeviceInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DeviceInfo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.DeviceInfo.Location = new System.Drawing.Point(142, 36);
            this.DeviceInfo.Name = "DeviceInfo";
            this.DeviceInfo.Size = new System.Drawing.Size(196, 31);
            this.DeviceInfo.TabIndex = 2;
            this.DeviceInfo.Text = "- None -";
            // 
            // PortInfo
            // 
            this.PortInfo.AutoSize = true;
            this.PortInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PortInfo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.PortInfo.Location = new System.Drawing.Point(142, 5);
            this.PortInfo.Name = "PortInfo";
            this.PortInfo.Size = new System.Drawing.Size(196, 31);
            this.PortInfo.TabIndex = 7;
            this.PortInfo.Text = "- None -";
            // 
            // SerialNumberInfo
            // 
            this.SerialNumberInfo.AutoSize = true;
            this.SerialNumberInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SerialNumberInfo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.SerialNumberInfo.Location = new System.Drawing.Point(142, 67);
            this.SerialNumberInfo.Name = "SerialNumberInfo";
            this.SerialNumberInfo.Size = new System.Drawing.Size(196, 33);
            this.SerialNumberInfo.TabIndex = 6;
            this.SerialNumberInfo.Text = "- None -";
            // 
            // groupDevice
            // 
            this.groupDevice.Controls.Add(this.cmbDevices);
            this.groupDevice.Controls.Add(this.cmbCommunicationChannels);
            this.groupDevice.Controls.Add(this.lblCommunicationChannel);
            this.groupDevice.Controls.Add(this.lblDevice);
            this.groupDevice.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupDevice.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupDevice.Location = new System.Drawing.Point(5, 5);
            this.groupDevice.Name = "groupDevice";
            this.groupDevice.Size = new System.Drawing.Size(356, 77);
            this.groupDevice.TabIndex = 5;
            this.groupDevice.TabStop = false;
            this.groupDevice.Text = "groupDevice";
            // 
            // cmbDevices
            // 
            this.cmbDevices.DisplayMember = "Name";
            this.cmbDevices.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDevices.FormattingEnabled = true;
            this.cmbDevices.Location = new System.Drawing.Point(147, 22);
            this.cmbDevices.Name = "cmbDevices";
            this.cmbDevices.Size = new System.Drawing.Size(201, 21);
            this.cmbDevices.TabIndex = 11;
            this.cmbDevices.ValueMember = "Name";
            this.cmbDevices.SelectedIndexChanged += new System.EventHandler(this.DeviceComboBoxSelectedIndexChanged);
            // 
            // cmbCommunicationChannels
            // 
            this.cmbCommunicationChannels.DisplayMember = "Name";
            this.cmbCommunicationChannels.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCommunicationChannels.FormattingEnabled = true;
            this.cmbCommunicationChannels.Items.AddRange(new object[] {
            "- None -"});
            this.cmbCommunicationChannels.Location = new System.Drawing.Point(147, 46);
            this.cmbCommunicationChannels.Name = "cmbCommunicationChannels";
            this.cmbCommunicationChannels.Size = new System.Drawing.Size(201, 21);
            this.cmbCommunicationChannels.TabIndex = 10;
            this.cmbCommunicationChannels.ValueMember = "Value";
            this.cmbCommunicationChannels.SelectionChangeCommitted += new System.EventHandler(this.PortComboBoxSelectionChangeCommitted);
            // 
            // lblCommunicationChannel
            // 
            this.lblCommunicationChannel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblCommunicationChannel.Location = new System.Drawing.Point(3, 44);
            this.lblCommunicationChannel.Name = "lblCommunicationChannel";
            this.lblCommunicationChannel.Size = new System.Drawing.Size(128, 23);
            this.lblCommunicationChannel.TabIndex = 9;
            this.lblCommunicationChannel.Text = "lblCommunicationChannel";
            this.lblCommunicationChannel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDevice
            // 
            this.lblDevice.AutoSize = true;
            this.lblDevice.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblDevice.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblDevice.Location = new System.Drawing.Point(3, 25);
            this.lblDevice.Name = "lblDevice";
            this.lblDevice.Size = new System.Drawing.Size(51, 13);
            this.lblDevice.TabIndex = 7;
            this.lblDevice.Text = "lblDevice";
            this.lblDevice.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SelectDevice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(366, 296);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectDevice";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select Device";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SelectDeviceFormClosing);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.groupConnectionParameters.ResumeLayout(false);
            this.groupConnectionInfo.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.groupDevice.ResumeLayout(false);
            this.groupDevice.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        public SelectDevice()
        {
            InitializeComponent();
            // Paired with UnregisterObserver in SelectDeviceFormClosing.
            DrataraCulture.Instace.RegisterObserver(this);
        }

        public string SelectedDeviceName
        {
            // Returns an empty string rather than null when no device is selected.
            get { return (SelectedDevice == null) ? string.Empty : SelectedDevice.Name; }
        }


        protected override void FillControls()
        {
            // Heights are captured before LoadDevices because selecting a device loads an editor
            // and resizes the form. Capturing them afterwards would bake the first editor's height
            // into the baseline.
            _initialHeight = Height;
            _initialPanelConnectionParametersHeight = panelConnectionParametersEdit.Height;

            LoadDevices();
        }

        private void LoadDevices()
        {
            var devices = DrataraDeviceFactories.Instance.GetDevicesInfo();
            // With no devices the list stays empty, no selection event fires, and no channels or
            // editor are loaded.
            if(devices.Any())
            {
                cmbDevices.BeginUpdate();
                cmbDevices.Items.AddRange(devices);
                cmbDevices.EndUpdate();
                // Setting the index raises SelectedIndexChanged, which drives channel, label and
                // editor loading for this first device.
                cmbDevices.SelectedIndex = 0;
            }
        }

        public override void UpdateResource()
        {
            try
            {
                Text = SelectDeviceViewLocalization.FormCaption;
                groupDevice.Text = SelectDeviceViewLocalization.GroupDeviceText;
                groupConnectionParameters.Text = SelectDeviceViewLocalization.GroupConnectionParametersText;
                groupConnectionInfo.Text = SelectDeviceViewLocalization.GroupConnectionInfo;
                lblDevice.Text = DrataraCulture.UpdateLabel(SelectDeviceViewLocalization.LabelDevice);
                lblCommunicationChannel.Text = DrataraCulture.UpdateLabel(SelectDeviceViewLocalization.LabelCommunicationChannel);
                // The info-table labels reuse the same localized strings as the selection labels
                // above them.
                lblPortInfo.Text = DrataraCulture.UpdateLabel(SelectDeviceViewLocalization.LabelCommunicationChannel);
                lblDeviceInfo.Text = DrataraCulture.UpdateLabel(SelectDeviceViewLocalization.LabelDevice);
                lblSerialNumber.Text = DrataraCulture.UpdateLabel(SelectDeviceViewLocalization.LabelSerialNumber);

                _connectButtonText = SelectDeviceViewLocalization.ButtonConnect;
                _offlineButtonText = SelectDeviceViewLocalization.ButtonOffLine;
                _noneText = SelectDeviceViewLocalization.NoneText;

                // The button caption depends on the fields just assigned, so it is refreshed here.
                UpdateConnectButton();
            }
            catch (Exception exception)
            {
                // Only the message is logged. Texts after the step that failed keep their previous
                // values.
                _logger.Error(exception.Message);
            }
        }


        private void DeviceComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            // Channels are rebound first because the button, port info and editor loading all read
            // the channel selection.
            LoadCommunicationChannels();

            UpdateConnectButton();
            UpdateDeviceInfo();
            UpdatePortInfo();

            LoadCurrentDeviceConnectionParametersEdit();
        }

        private void LoadCommunicationChannels()
        {
            IList<EnumItem> items = null;
            if (SelectedDevice != null)
            {
                // A channel entry is kept only if its value, parsed as a byte, equals one of the
                // device's supported channels. For example, an item with value "2" stays only if
                // some supported channel casts to 2.
                var all = EnumCache.Instance.Items(EnumType.CommunicationChannelTypeEnumName);
                items =
                    all.Where(item => SelectedDevice.SupportedCommunicationChannels.Any(
                        channel=> (byte)channel == byte.Parse(item.Value.ToString()) )).ToList();
            }

            cmbCommunicationChannels.BeginUpdate();
            // With no device, items is null and the channel list is cleared.
            cmbCommunicationChannels.DataSource = items;
            cmbCommunicationChannels.EndUpdate();
            cmbCommunicationChannels.Refresh();
            // Selecting in code does not raise SelectionChangeCommitted, so the caller refreshes
            // the views itself.
            cmbCommunicationChannels.SelectedIndex = 0;
        }

        private void PortComboBoxSelectionChangeCommitted(object sender, EventArgs e)
        {
            // Runs only for user-made channel changes. It repeats the device-change refresh
            // without reloading the channel list.
            if (SelectedDevice != null)
            {
                var item = cmbCommunicationChannels.SelectedItem as EnumItem;
                if (item != null)
                {
                    UpdateConnectButton();
                    UpdateDeviceInfo();
                    UpdatePortInfo();

                    LoadCurrentDeviceConnectionParametersEdit();
                }
            }
        }

        /// <summary>
        /// When selected device is changed - re-load the appropriate ConnectionParameters edit
        /// </summary>
        private void LoadCurrentDeviceConnectionParametersEdit()
        {
            // If either selection is missing, the previous editor stays in place.
            if (SelectedDevice != null && SelectedCommunicationChannel != null)
            {
                var viewFactory = DrataraDeviceViewFactories.Instance.GetFactory(SelectedDevice.Name);
                // The editor is chosen by the device's view factory from the channel value, parsed
                // as a byte, and the device name.
                _currentConnectionParametersEdit = viewFactory.CreateConnectionParametersEdit(
                            byte.Parse(SelectedCommunicationChannel.Value.ToString()), SelectedDevice.Name);

                LoadConnectionParametersEditPanel();
            }
        }

        private void LoadConnectionParametersEditPanel()
        {
            var connectionParametersEdit = _currentConnectionParametersEdit as UserControl;
            // When the editor is not a UserControl, the panel and the form height are left
            // unchanged.
            if (connectionParametersEdit != null)
            {
                // Only one parameter editor is kept in the panel at a time. Clearing the panel
                // first stops the old editor from staying docked next to the new one, and the old
                // editor is disposed, as nothing uses it again.
                var oldEdits = panelConnectionParametersEdit.Controls.Cast<Control>().ToList();
                panelConnectionParametersEdit.Controls.Clear();
                oldEdits.ForEach(oldEdit => oldEdit.Dispose());
                panelConnectionParametersEdit.Controls.Add(connectionParametersEdit);
                connectionParametersEdit.Dock = DockStyle.Fill;

                MatchFormSizeToCurrentConnectionParametersEdit();
            }
        }

        private void MatchFormSizeToCurrentConnectionParametersEdit()
        {
            var connectionParametersEdit = _currentConnectionParametersEdit as UserControl;

            // The form grows or shrinks by the difference between the editor's preferred height
            // and the designer panel height. For example, with a panel of 32 and an editor
            // preferring 80, the height becomes the initial height plus 48.
            var newHeight = _initialHeight - _initialPanelConnectionParametersHeight +
                            connectionParametersEdit.PreferredSize.Height;

            Height = newHeight;
        }

        private void UpdateDeviceInfo()
        {
            var device = cmbDevices.SelectedItem as IDrataraDeviceInfo;
            if(device != null)
            {
                DeviceInfo.Text = device.Name;
                // This method never fills in a serial number. It always shows the none text.
                SerialNumberInfo.Text = _noneText;
            }
            else
            {
                DeviceInfo.Text = _noneText;
                SerialNumberInfo.Text = _noneText;
            }
        }

        private void UpdatePortInfo()
        {
            var port = cmbCommunicationChannels.SelectedItem as EnumItem;
            if (port != null)
            {
                PortInfo.Text = port.Name;
            }
            else
            {
                PortInfo.Text = _noneText;
            }
        }

        private void UpdateConnectButton()
        {
            if (SelectedDevice != null)
            {
                btnConnect.Enabled = true;
                
                // A channel value of 0 gets the offline caption and image, and any other value
                // gets the connect caption. With a device selected the button stays enabled either
                // way.
                if (SelectedCommunicationChannel != null && (byte)SelectedCommunicationChannel.Value != 0)
                {
                    btnConnect.Text = _connectButtonText;
                    btnConnect.Image = Properties.Resources.connect_16x16;
                }
                else
                {
                    btnConnect.Text = _offlineButtonText;
                    btnConnect.Image = Properties.Resources.demo_connection_16x16;
                }
            }
            else
            {
                // With no device the button is disabled and shows the offline look.
                btnConnect.Enabled = false;
                btnConnect.Text = _offlineButtonText;
                btnConnect.Image = Properties.Resources.demo_connection_16x16;
            }
        }

        private void ConnectClick(object sender, EventArgs e)
        {
            if(SelectedDevice != null && SelectedCommunicationChannel != null)
            {
                try
                {
                    // The wait dialog is hidden in the finally block on every path: success, false
                    // from Connect, or an exception.
                    ShowWaitDialog(SelectDeviceViewLocalization.WaitDialogConnectingCaption, SelectDeviceViewLocalization.WaitDialogConnectingTitle);
                    
                    var connectionParameters = _currentConnectionParametersEdit.ConnectionParameters;
                    // Any exception from validation, the factory, Connect or ReadConfiguration
                    // lands in the catch below.
                    connectionParameters.Validate();

                    var factory = DrataraDeviceFactories.Instance.GetFactory(SelectedDevice.Name);
                    var drataraDevice = factory.Make(connectionParameters);

                    // When Connect returns false nothing is stored, no message is shown and the
                    // dialog stays open.
                    if (drataraDevice.Connect())
                    {
                        // The device is made current before its configuration is read. A failure
                        // in ReadConfiguration therefore leaves a current connection for the catch
                        // block to close.
                        CurrentConnection.Instance.SetCurrentDevice(drataraDevice);
                        var conf = drataraDevice.ReadConfiguration();
                        // The configuration read from the device is stored as Original.
                        CurrentConfiguration.Instance.Original = conf;
                       
                        DialogResult = DialogResult.OK;
                        Close();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, ex.Message, Dratara.Vdm.Presentation.Core.Localization.MessegesLocalization.CaptionError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    // Closes whatever connection is current, which may be the one set just above
                    // before a later step threw.
                    CurrentConnection.Instance.CloseConnection(); 
                }

                finally
                {
                   HideWaitDialog();
                }
            }
        }

        private void SelectDeviceFormClosing(object sender, FormClosingEventArgs e)
        {
            // Ends the culture-observer registration made in the constructor.
            DrataraCulture.Instace.UnregisterObserver(this);
        }
        #region Public properties

        public IDrataraDeviceExtendedInfo SelectedDevice
        {
            // Null when nothing is selected or the item does not implement
            // IDrataraDeviceExtendedInfo. UpdateDeviceInfo casts the same item to the narrower
            // IDrataraDeviceInfo.
            get { return cmbDevices.SelectedItem as IDrataraDeviceExtendedInfo; }
        }

        public EnumItem SelectedCommunicationChannel
        {
            // Null when nothing is selected or the channel list is unbound.
            get { return cmbCommunicationChannels.SelectedItem as EnumItem; }
        }
        #endregion

    }
}
