/*
 * Exercises the RFT user business objects on sample data and prints the results to the console. It
 * validates two users and, for any that fails, prints each collected validation info. It then adds
 * and removes fingerprints and turns the user into a DTO. Last, it checks card codes and formats a
 * network device's address and port.
 */
using System;
using System.Linq;
using Dratara.Business.RFT;
using Dratara.Business.RFT.Objects;
using Dratara.Infrastructure.Data.Validation;

namespace Example
{
    /// <summary>
    /// Short example of the RFT business objects on made-up data
    /// </summary>
    internal static class Program
    {
        private static void Main()
        {
            var good = RFTUser.CreateNew(1, "Anna Nowak", "123456789");
            Validate(good);
            // This user has an empty name and a 27-digit card code, so its output can be compared
            // with that of the first user.
            Validate(RFTUser.CreateNew(2, "", "309485009821345068724781057"));

            good.AddFingerprint(Convert.ToBase64String(new byte[] { 1, 2, 3, 4 }));
            good.AddFingerprint(Convert.ToBase64String(new byte[] { 5, 6 }));
            good.AddFingerprint("AAAA");
            good.RemoveFingerpriont("AAAA");
            Console.WriteLine("Fingerprints: {0}, first: {1}", good.GetFingerprintsCount(), good.GetFingerprintByIndex(0));

            var dto = good.ToDTO();
            Console.WriteLine("DTO {0} {1}: pattern lengths {2}, valid card code: {3}", dto.ID, dto.Name,
                string.Join(", ", dto.Patterns.Select(pattern => pattern.Length)), dto.HasValidCardCode());
            Console.WriteLine("Card code \"0\" valid: {0}", new RFTUserDTO { CardCode = "0" }.HasValidCardCode());

            Console.WriteLine("Network device: {0}", new NetworkDeviceDTO { IPAddress = "192.0.2.10", Port = 4001 }.IPAddressAndPort);
        }

        /// <summary>
        /// Validate reports failure by throwing ValidationException, so the catch prints the
        /// exception's joined message and then every ValidationInfo in its Result.
        /// </summary>
        private static void Validate(RFTUser user)
        {
            try
            {
                user.Validate();
                Console.WriteLine("User {0} is valid", user.ID);
            }
            catch (ValidationException exception)
            {
                Console.WriteLine("User {0}: {1}", user.ID, exception.Message);
                // Result is a list of ValidationInfo, so each entry gives one line with its type,
                // property and message.
                foreach (var info in exception.Result)
                {
                    Console.WriteLine("  {0} {1}: {2}", info.ValidationInfoType, info.PropertyName, info.Message);
                }
            }
        }
    }
}
