/*
 * Drives the SelectDevice dialog by reflection on its private fields and its selection handler.
 * The constructor registers the program and shows a fresh form. Dispose closes the form and resets
 * the shared CurrentConnection, so each test starts with no device. The UDP connect test runs
 * RFTDevice.Program.Serve on a background thread at a port chosen by the OS, then expects the
 * dialog to read that responder's serial number and firmware. The last test checks that only forms
 * registered with DrataraCulture get updated when the culture changes.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Dratara.Business.RFT.Device;
using Dratara.Infrastructure.Data.Validation;
using Dratara.Infrastructure.Device;
using Dratara.Vdm.Application.Enumerations;
using Dratara.Vdm.Presentation.Core;
using DrateLix;
using Xunit;

namespace Dratara.Tests
{
    public class SelectDeviceTests : IDisposable
    {
        private readonly SelectDevice _form;

        public SelectDeviceTests()
        {
            // Runs before the form is built; the listing test expects the RFT device to be present
            // afterwards.
            Program.Register();
            _form = new SelectDevice();
            // Show is needed because PerformClick raises Click only on a button that can be
            // selected, which requires a visible form.
            _form.Show();
        }

        public void Dispose()
        {
            // A form shown without ShowDialog is disposed once it closes, for example after a
            // successful connect, so it isn't closed a second time.
            if (!_form.IsDisposed)
            {
                _form.Close();
            }
            // Resets the shared connection; the test with nothing listening expects Device to be
            // null.
            CurrentConnection.Instance.CloseConnection();
        }

        /// <summary>
        /// Reads a non-public instance field declared on the runtime type. A misspelt name makes
        /// GetField return null, so the call throws NullReferenceException.
        /// </summary>
        private static T Private<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }

        private UdpConnectionParametersEditFields ChooseUdp()
        {
            // Index 1 is UDP, given the channel order Offline, UDP. Setting SelectedIndex in code
            // does not raise SelectionChangeCommitted, so the handler is invoked by hand.
            _form.cmbCommunicationChannels.SelectedIndex = 1;
            typeof(SelectDevice).GetMethod("PortComboBoxSelectionChangeCommitted", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(_form, new object[] { _form.cmbCommunicationChannels, EventArgs.Empty });
            // The handler swaps _currentConnectionParametersEdit for the UDP editor; its text
            // boxes are then fetched from that control.
            return new UdpConnectionParametersEditFields(Private<Control>(_form, "_currentConnectionParametersEdit"));
        }

        private void ClickConnect()
        {
            Private<Button>(_form, "btnConnect").PerformClick();
        }

        [Fact]
        public void ListsTheRFTDeviceWithItsChannelsAndOfflineSelected()
        {
            Assert.Equal("RFT", _form.SelectedDeviceName);
            Assert.Equal(new[] { "Offline", "UDP" }, _form.cmbCommunicationChannels.Items.Cast<EnumItem>().Select(item => item.Name));
            Assert.Equal("Offline", Private<Button>(_form, "btnConnect").Text);
            Assert.Equal("Device:", Private<Label>(_form, "lblDevice").Text);
            Assert.Equal("RFT", Private<Label>(_form, "DeviceInfo").Text);
            Assert.Equal("- None -", Private<Label>(_form, "SerialNumberInfo").Text);
            // The panel reaches exactly to the bottom of the client area.
            Assert.Equal(_form.ClientSize.Height, Private<Panel>(_form, "panel1").Bottom);
        }

        [Fact]
        public void ConnectingOfflineSetsTheCurrentDeviceAndClosesWithOK()
        {
            // Offline is preselected, so this connects without any network.
            ClickConnect();

            Assert.Equal(DialogResult.OK, _form.DialogResult);
            Assert.IsType<RFTOfflineDevice>(CurrentConnection.Instance.Device);
            var configuration = Assert.IsType<RFTConfiguration>(CurrentConfiguration.Instance.Original);
            Assert.Null(configuration.SerialNumber);
            Assert.False(_form.Visible);
        }

        [Fact]
        public void ChoosingUdpDocksItsEditorAndFitsTheForm()
        {
            // Form height minus the editor's preferred height gives the part of the form that
            // doesn't change. For example, 300 − 40 = 260; with a 90-pixel UDP editor the form
            // should then be 350.
            var offlineHeight = _form.Height - Private<Control>(_form, "_currentConnectionParametersEdit").PreferredSize.Height;

            var edit = ChooseUdp();

            Assert.Equal("Connect", Private<Button>(_form, "btnConnect").Text);
            Assert.Same(edit.Control, Private<Panel>(_form, "panelConnectionParametersEdit").Controls.Cast<Control>().Single());
            Assert.Equal(offlineHeight + edit.Control.PreferredSize.Height, _form.Height);
        }

        [Fact]
        public void ConnectingOverUdpReadsTheStandInsConfiguration()
        {
            // Port 0 lets the OS choose a free port, which is read back from LocalEndPoint.
            var standIn = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
            // Serve never returns, so it runs on a background thread that won't keep the test
            // process alive.
            new Thread(() => RFTDevice.Program.Serve(standIn, "SN-1234", "2.07")) { IsBackground = true }.Start();
            var edit = ChooseUdp();
            edit.IPAddress.Text = "127.0.0.1";
            edit.Port.Text = ((IPEndPoint)standIn.Client.LocalEndPoint).Port.ToString();

            ClickConnect();

            Assert.Equal(DialogResult.OK, _form.DialogResult);
            Assert.IsType<RFTUdpDevice>(CurrentConnection.Instance.Device);
            var configuration = Assert.IsType<RFTConfiguration>(CurrentConfiguration.Instance.Original);
            // Both values come from the two lines of the reply, "SN-1234\n2.07".
            Assert.Equal("SN-1234", configuration.SerialNumber);
            Assert.Equal("2.07", configuration.FirmwareVersion);
        }

        [Fact]
        public void WithNothingListeningTheDialogStaysOpen()
        {
            int port;
            // Binds and then releases a port, which gives a port number with nothing listening on
            // it.
            using (var free = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                port = ((IPEndPoint)free.Client.LocalEndPoint).Port;
            }
            var edit = ChooseUdp();
            edit.IPAddress.Text = "127.0.0.1";
            edit.Port.Text = port.ToString();

            ClickConnect();

            // A failed connect leaves the dialog open and sets no device.
            Assert.NotEqual(DialogResult.OK, _form.DialogResult);
            Assert.True(_form.Visible);
            Assert.Null(CurrentConnection.Instance.Device);
        }

        [Theory]
        [InlineData("", "0", new[] { "IPAddress", "Port" })]
        [InlineData("127.0.0.1", "70000", new[] { "Port" })]
        [InlineData("127.0.0.1", "", new[] { "Port" })]
        public void InvalidUdpParametersNameEachFailingField(string address, string port, string[] failing)
        {
            var parameters = new UdpConnectionParameters { IPAddress = address, Port = port };

            var exception = Assert.Throws<ValidationException>(() => parameters.Validate());

            Assert.Equal(failing, exception.Result.Select(info => info.PropertyName));
            // The port rule is part of the exception text in all three cases.
            Assert.Contains("Port must be a number from 1 to 65535.", exception.Message);
        }

        [Fact]
        public void ACultureChangeUpdatesOnlyTheRegisteredForms()
        {
            // The original culture is kept and restored, so later tests don't run in Polish.
            var culture = DrataraCulture.Instace.UICulture;
            using (var registered = new CountingForm())
            using (var unregistered = new CountingForm())
            {
                DrataraCulture.Instace.RegisterObserver(registered);
                DrataraCulture.Instace.UICulture = new CultureInfo("pl-PL");
                DrataraCulture.Instace.UnregisterObserver(registered);
                // This change comes after unregistering and must not reach the form, so Updates
                // stays at exactly 1.
                DrataraCulture.Instace.UICulture = culture;

                Assert.Equal(1, registered.Updates);
                Assert.Equal(0, unregistered.Updates);
                // By the time UpdateResource runs, the current thread's UI culture is already the
                // new one.
                Assert.Equal("pl-PL", registered.Culture);
            }
        }

        /// <summary>
        /// Counts UpdateResource calls and records the UI culture seen during the last one.
        /// </summary>
        private class CountingForm : BaseDialogForm
        {
            public int Updates;
            public string Culture;

            public override void UpdateResource()
            {
                Updates++;
                Culture = Thread.CurrentThread.CurrentUICulture.Name;
            }
        }

        /// <summary>
        /// Exposes the UDP editor's private address and port text boxes so tests can type into
        /// them.
        /// </summary>
        private class UdpConnectionParametersEditFields
        {
            public readonly Control Control;
            public readonly TextBox IPAddress;
            public readonly TextBox Port;

            public UdpConnectionParametersEditFields(Control control)
            {
                Control = control;
                IPAddress = Private<TextBox>(control, "txtIPAddress");
                Port = Private<TextBox>(control, "txtPort");
            }
        }
    }
}
