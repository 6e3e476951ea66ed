using System.Collections.Generic;
using Dratara.Infrastructure.Device;

namespace Dratara.Business.RFT.Device
{
    /// <summary>
    /// Makes RFT devices for the offline and UDP channels
    /// </summary>
    public class RFTDeviceFactory : IDrataraDeviceFactory, IDrataraDeviceExtendedInfo
    {
        public const string DeviceName = "RFT";

        public string Name
        {
            get { return DeviceName; }
        }

        public IEnumerable<CommunicationChannelType> SupportedCommunicationChannels
        {
            get { return new[] { CommunicationChannelType.Offline, CommunicationChannelType.UDP }; }
        }

        public IDrataraDeviceExtendedInfo DeviceInfo
        {
            get { return this; }
        }

        public IDrataraDevice Make(IConnectionParameters connectionParameters)
        {
            var udpConnectionParameters = connectionParameters as UdpConnectionParameters;
            if (udpConnectionParameters != null)
            {
                return new RFTUdpDevice(udpConnectionParameters);
            }
            return new RFTOfflineDevice();
        }
    }

    /// <summary>
    /// Configuration reported by the device
    /// </summary>
    public class RFTConfiguration
    {
        public string SerialNumber { get; set; }

        public string FirmwareVersion { get; set; }
    }

    /// <summary>
    /// Parameters of the offline channel, always valid
    /// </summary>
    public class OfflineConnectionParameters : IConnectionParameters
    {
        public void Validate()
        {
        }
    }

    /// <summary>
    /// RFT device without hardware
    /// </summary>
    public class RFTOfflineDevice : IDrataraDevice
    {
        public string Name
        {
            get { return RFTDeviceFactory.DeviceName; }
        }

        public bool Connect()
        {
            return true;
        }

        public object ReadConfiguration()
        {
            // Nothing is read from hardware, so the configuration stays empty.
            return new RFTConfiguration();
        }

        public void Close()
        {
        }
    }
}
