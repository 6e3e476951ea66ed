using System.Net.Sockets;
using System.Text;
using Dratara.Infrastructure.Device;

namespace Dratara.Business.RFT.Device
{
    /// <summary>
    /// RFT device answering over UDP. The device replies to the configuration request with its
    /// serial number and firmware version, separated by a new line, in one datagram.
    /// </summary>
    public class RFTUdpDevice : IDrataraDevice
    {
        public const string ConfigurationRequest = "RFT?CONF";

        private const int ReplyTimeoutMilliseconds = 1000;

        private readonly UdpClient _client = new UdpClient();

        public RFTUdpDevice(UdpConnectionParameters connectionParameters)
        {
            _client.Client.ReceiveTimeout = ReplyTimeoutMilliseconds;
            _client.Connect(connectionParameters.IPAddress, int.Parse(connectionParameters.Port));
        }

        public string Name
        {
            get { return RFTDeviceFactory.DeviceName; }
        }

        public bool Connect()
        {
            return RequestConfiguration() != null;
        }

        public object ReadConfiguration()
        {
            var reply = RequestConfiguration();
            if (reply == null)
            {
                throw new SocketException((int)SocketError.TimedOut);
            }
            var lines = reply.Split('\n');
            return new RFTConfiguration { SerialNumber = lines[0], FirmwareVersion = lines.Length > 1 ? lines[1] : null };
        }

        public void Close()
        {
            _client.Close();
        }

        /// <summary>
        /// Sends the configuration request, gives the reply or null when nothing answered in time
        /// </summary>
        private string RequestConfiguration()
        {
            var request = Encoding.ASCII.GetBytes(ConfigurationRequest);
            _client.Send(request, request.Length);
            try
            {
                System.Net.IPEndPoint sender = null;
                return Encoding.ASCII.GetString(_client.Receive(ref sender));
            }
            catch (SocketException)
            {
                return null;
            }
        }
    }
}
