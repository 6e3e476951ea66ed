using System.Collections.Generic;
using Dratara.Infrastructure.Data.Validation;

namespace Dratara.Infrastructure.Device
{
    /// <summary>
    /// Device as listed for selection
    /// </summary>
    public interface IDrataraDeviceInfo
    {
        string Name { get; }
    }

    /// <summary>
    /// Device info with its communication channels
    /// </summary>
    public interface IDrataraDeviceExtendedInfo : IDrataraDeviceInfo
    {
        IEnumerable<CommunicationChannelType> SupportedCommunicationChannels { get; }
    }

    /// <summary>
    /// Parameters a device is connected with
    /// </summary>
    public interface IConnectionParameters : IValidableObject
    {
    }

    /// <summary>
    /// Connected device
    /// </summary>
    public interface IDrataraDevice
    {
        string Name { get; }

        bool Connect();

        object ReadConfiguration();

        void Close();
    }

    /// <summary>
    /// Makes the devices of one kind
    /// </summary>
    public interface IDrataraDeviceFactory
    {
        IDrataraDeviceExtendedInfo DeviceInfo { get; }

        IDrataraDevice Make(IConnectionParameters connectionParameters);
    }
}
