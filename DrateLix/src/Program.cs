/*
 * Starts the DrateLix Windows Forms program. It fills the device, view and enum registries and
 * then shows the SelectDevice dialog. On OK it prints the connected device's name and the
 * configuration stored in CurrentConfiguration, and then closes the connection.
 */
using System;
using System.Windows.Forms;
using Dratara.Business.RFT.Device;
using Dratara.Infrastructure.Device;
using Dratara.Vdm.Application.Enumerations;
using Dratara.Vdm.Presentation.Core;
using DrateLix.RFT;

namespace DrateLix
{
    public static class Program
    {
        [STAThread]
        private static void Main()
        {
            System.Windows.Forms.Application.EnableVisualStyles();
            // Register runs before the dialog is created, so the registries are filled when it
            // opens.
            Register();
            using (var selectDevice = new SelectDevice())
            {
                if (selectDevice.ShowDialog() == DialogResult.OK)
                {
                    // Both RFT devices return an RFTConfiguration from ReadConfiguration; any
                    // other object in Original makes this cast throw InvalidCastException.
                    var configuration = (RFTConfiguration)CurrentConfiguration.Instance.Original;
                    Console.WriteLine("Connected to {0}: serial number {1}, firmware version {2}", CurrentConnection.Instance.Device.Name,
                        configuration.SerialNumber, configuration.FirmwareVersion);
                    // This closes the device and clears Device, so an RFTUdpDevice's socket is
                    // released.
                    CurrentConnection.Instance.CloseConnection();
                }
            }
        }

        /// <summary>
        /// Registers the RFT device, its views and the communication channels
        /// </summary>
        public static void Register()
        {
            var factory = new RFTDeviceFactory();
            DrataraDeviceFactories.Instance.Register(factory);
            // The view factory is keyed by factory.Name, which equals the DeviceInfo.Name the
            // device factory is filed under, so one device name finds both.
            DrataraDeviceViewFactories.Instance.Register(factory.Name, new RFTDeviceViewFactory());
            EnumCache.Instance.Register(EnumType.CommunicationChannelTypeEnumName, typeof(CommunicationChannelType));
        }
    }
}
