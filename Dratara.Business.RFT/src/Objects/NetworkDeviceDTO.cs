using Dratara.Infrastructure.Utils.Extensions;

namespace Dratara.Business.RFT.Objects
{
    /// <summary>
    /// DTO for network devices
    /// </summary>
    public class NetworkDeviceDTO
    {
        /// <summary>
        /// IP Address
        /// </summary>
        public string IPAddress { get; set; }

        /// <summary>
        /// Port
        /// </summary>
        public ushort Port { get; set; }

        /// <summary>
        /// Firmware version
        /// </summary>
        public string FirmwareVersion { get; set; }

        /// <summary>
        /// Gets combined IP and port
        /// </summary>
        public string IPAddressAndPort
        {
            get { return "{0}:{1}".FormatWith(IPAddress, Port); }
        }
    }
}
