using System.Collections.Generic;
using Dratara.Infrastructure.Device;

namespace Dratara.Vdm.Presentation.Core
{
    /// <summary>
    /// Editor of a device's connection parameters
    /// </summary>
    public interface IConnectionParametersEdit
    {
        IConnectionParameters ConnectionParameters { get; }
    }

    /// <summary>
    /// Makes the views of one kind of device
    /// </summary>
    public interface IDrataraDeviceViewFactory
    {
        IConnectionParametersEdit CreateConnectionParametersEdit(byte channel, string deviceName);
    }

    /// <summary>
    /// Registry of device view factories by device name
    /// </summary>
    public class DrataraDeviceViewFactories
    {
        public static readonly DrataraDeviceViewFactories Instance = new DrataraDeviceViewFactories();

        private readonly Dictionary<string, IDrataraDeviceViewFactory> _factories = new Dictionary<string, IDrataraDeviceViewFactory>();

        public void Register(string deviceName, IDrataraDeviceViewFactory factory)
        {
            _factories[deviceName] = factory;
        }

        public IDrataraDeviceViewFactory GetFactory(string deviceName)
        {
            return _factories[deviceName];
        }
    }
}
