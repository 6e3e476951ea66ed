/*
 * A user control with labelled text boxes for an RFT device's IP address and port;
 * ConnectionParameters copies their text into a new UdpConnectionParameters.
 */
using System.Windows.Forms;
using Dratara.Business.RFT.Device;
using Dratara.Infrastructure.Device;
using Dratara.Vdm.Presentation.Core;

namespace DrateLix.RFT
{
    /// <summary>
    /// Editor of the IP address and port of an RFT device on the network
    /// </summary>
    public class UdpConnectionParametersEdit : UserControl, IConnectionParametersEdit
    {
        #region Controls
        private System.Windows.Forms.Label lblIPAddress;
        private System.Windows.Forms.TextBox txtIPAddress;
        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.TextBox txtPort;
        #endregion

        public UdpConnectionParametersEdit()
        {
            InitializeComponent();
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblIPAddress = new System.Windows.Forms.Label();
            this.txtIPAddress = new System.Windows.Forms.TextBox();
            this.lblPort = new System.Windows.Forms.Label();
            this.txtPort = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lblIPAddress
            // 
            this.lblIPAddress.Location = new System.Drawing.Point(3, 6);
            this.lblIPAddress.Name = "lblIPAddress";
            this.lblIPAddress.Size = new System.Drawing.Size(128, 20);
            this.lblIPAddress.TabIndex = 0;
            this.lblIPAddress.Text = "IP address:";
            this.lblIPAddress.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtIPAddress
            // 
            this.txtIPAddress.Location = new System.Drawing.Point(144, 6);
            this.txtIPAddress.Name = "txtIPAddress";
            this.txtIPAddress.Size = new System.Drawing.Size(201, 20);
            this.txtIPAddress.TabIndex = 1;
            // 
            // lblPort
            // 
            this.lblPort.Location = new System.Drawing.Point(3, 32);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size(128, 20);
            this.lblPort.TabIndex = 2;
            this.lblPort.Text = "Port:";
            this.lblPort.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtPort
            // 
            this.txtPort.Location = new System.Drawing.Point(144, 32);
            this.txtPort.Name = "txtPort";
            this.txtPort.Size = new System.Drawing.Size(80, 20);
            this.txtPort.TabIndex = 3;
            // 
            // UdpConnectionParametersEdit
            // 
            this.Controls.Add(this.lblIPAddress);
            this.Controls.Add(this.txtIPAddress);
            this.Controls.Add(this.lblPort);
            this.Controls.Add(this.txtPort);
            this.Name = "UdpConnectionParametersEdit";
            this.Size = new System.Drawing.Size(350, 58);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        public IConnectionParameters ConnectionParameters
        {
            // The text is copied unchecked and rebuilt on every read;
            // UdpConnectionParameters.Validate is what reports a bad address or port.
            get { return new UdpConnectionParameters { IPAddress = txtIPAddress.Text, Port = txtPort.Text }; }
        }
    }
}
