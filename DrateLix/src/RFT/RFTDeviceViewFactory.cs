/*
 * Picks the connection editor for a channel of the RFT device. The UDP channel gets an address and
 * port editor, and any other channel gets an empty control whose parameters are offline ones.
 */
using System.Windows.Forms;
using Dratara.Business.RFT.Device;
using Dratara.Infrastructure.Device;
using Dratara.Vdm.Presentation.Core;

namespace DrateLix.RFT
{
    /// <summary>
    /// Views of the RFT device
    /// </summary>
    public class RFTDeviceViewFactory : IDrataraDeviceViewFactory
    {
        public IConnectionParametersEdit CreateConnectionParametersEdit(byte channel, string deviceName)
        {
            // channel is the byte value of CommunicationChannelType (UDP = 1), as EnumCache stores
            // it; any other value, not only Offline (0), gets the offline editor.
            if (channel == (byte)CommunicationChannelType.UDP)
            {
                return new UdpConnectionParametersEdit();
            }
            return new OfflineConnectionParametersEdit();
        }
    }

    /// <summary>
    /// The offline channel has no parameters to edit
    /// </summary>
    public class OfflineConnectionParametersEdit : UserControl, IConnectionParametersEdit
    {
        public IConnectionParameters ConnectionParameters
        {
            // Each read gives a new object; RFTDeviceFactory.Make turns anything other than
            // UdpConnectionParameters into an RFTOfflineDevice.
            get { return new OfflineConnectionParameters(); }
        }
    }
}
