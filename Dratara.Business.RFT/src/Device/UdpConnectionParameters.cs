/*
 * Holds an RFT device's address and port as the raw text the user typed. Validate checks both
 * fields, adds one Error ValidationInfo for each bad field, and then throws a single
 * ValidationException if any were added, so a user sees every problem at once.
 */
using System;
using System.Linq;
using System.Net;
using Dratara.Business.RFT.Localization;
using Dratara.Infrastructure.Data.Validation;
using Dratara.Infrastructure.Device;

namespace Dratara.Business.RFT.Device
{
    /// <summary>
    /// IP address and port of an RFT device on the network
    /// </summary>
    public class UdpConnectionParameters : IConnectionParameters
    {
        public string IPAddress { get; set; }

        public string Port { get; set; }

        public void Validate()
        {
            var validationResult = new ValidationResult();
            System.Net.IPAddress address;
            // TryParse also fails on null or empty text, so an unset address counts as an error.
            if (!System.Net.IPAddress.TryParse(IPAddress, out address))
            {
                validationResult.Add(new ValidationInfo { PropertyName = "IPAddress", Message = ConnectionParametersValidationMessagesLocalization.IPAddressNotValidValidationMessage, ValidationInfoType = ValidationInfoType.Error });
            }
            int port;
            // The port must parse as an int from 1 (MinPort 0 plus one) to 65535 (MaxPort); for
            // example "0", "65536" and "abc" are errors, and RFTUdpDevice's constructor would
            // throw on the last of these from int.Parse.
            if (!int.TryParse(Port, out port) || port < IPEndPoint.MinPort + 1 || port > IPEndPoint.MaxPort)
            {
                validationResult.Add(new ValidationInfo { PropertyName = "Port", Message = ConnectionParametersValidationMessagesLocalization.PortNotValidValidationMessage, ValidationInfoType = ValidationInfoType.Error });
            }
            if (validationResult.Any())
            {
                // The messages are joined with new lines, so two bad fields give two lines in
                // Message.
                throw new ValidationException(string.Join(Environment.NewLine, validationResult.Select(info => info.Message)), validationResult);
            }
        }
    }
}
