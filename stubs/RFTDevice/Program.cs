// Stand-in for the RFT reader, hardware these machines lack: it plays the device on UDP so that
// DrateLix can connect to it. It listens on 127.0.0.1 at the port given and answers each
// configuration request with the serial number and firmware version given, on one line each.
// Usage: mono RFTDevice.exe <port> <serial number> <firmware version>
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace RFTDevice
{
    public static class Program
    {
        private const string ConfigurationRequest = "RFT?CONF";

        private static void Main(string[] args)
        {
            var listener = new UdpClient(new IPEndPoint(IPAddress.Loopback, int.Parse(args[0])));
            Console.WriteLine("RFT device stand-in listening on {0}", listener.Client.LocalEndPoint);
            Serve(listener, args[1], args[2]);
        }

        public static void Serve(UdpClient listener, string serialNumber, string firmwareVersion)
        {
            var reply = Encoding.ASCII.GetBytes(serialNumber + "\n" + firmwareVersion);
            while (true)
            {
                IPEndPoint sender = null;
                var request = listener.Receive(ref sender);
                if (Encoding.ASCII.GetString(request) == ConfigurationRequest)
                {
                    listener.Send(reply, reply.Length, sender);
                }
            }
        }
    }
}
