namespace Dratara.Infrastructure.Device
{
    /// <summary>
    /// Channels a device can be connected through
    /// </summary>
    public enum CommunicationChannelType : byte
    {
        /// <summary>No hardware</summary>
        Offline = 0,

        /// <summary>UDP over the network</summary>
        UDP = 1
    }
}
