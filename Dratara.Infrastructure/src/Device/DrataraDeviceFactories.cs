/*
 * Keeps one process-wide map from device name to factory: Register files a factory under its
 * DeviceInfo.Name, GetDevicesInfo lists those registered, and GetFactory looks one up by that
 * name.
 */
using System.Collections.Generic;
using System.Linq;

namespace Dratara.Infrastructure.Device
{
    /// <summary>
    /// Registry of device factories by device name
    /// </summary>
    public class DrataraDeviceFactories
    {
        public static readonly DrataraDeviceFactories Instance = new DrataraDeviceFactories();

        private readonly Dictionary<string, IDrataraDeviceFactory> _factories = new Dictionary<string, IDrataraDeviceFactory>();

        public void Register(IDrataraDeviceFactory factory)
        {
            // Assigning through the indexer means a second factory with the same name replaces the
            // first instead of throwing.
            _factories[factory.DeviceInfo.Name] = factory;
        }

        public IDrataraDeviceInfo[] GetDevicesInfo()
        {
            return _factories.Values.Select(factory => (IDrataraDeviceInfo)factory.DeviceInfo).ToArray();
        }

        public IDrataraDeviceFactory GetFactory(string deviceName)
        {
            // A name that was never registered throws KeyNotFoundException.
            return _factories[deviceName];
        }
    }
}
