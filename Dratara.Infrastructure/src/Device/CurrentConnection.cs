namespace Dratara.Infrastructure.Device
{
    /// <summary>
    /// Device the program is connected to
    /// </summary>
    public class CurrentConnection
    {
        public static readonly CurrentConnection Instance = new CurrentConnection();

        public IDrataraDevice Device { get; private set; }

        public void SetCurrentDevice(IDrataraDevice device)
        {
            Device = device;
        }

        /// <summary>
        /// Closes the current device and forgets it
        /// </summary>
        public void CloseConnection()
        {
            if (Device != null)
            {
                Device.Close();
                Device = null;
            }
        }
    }

    /// <summary>
    /// Configuration read from the current device
    /// </summary>
    public class CurrentConfiguration
    {
        public static readonly CurrentConfiguration Instance = new CurrentConfiguration();

        public object Original { get; set; }
    }
}
