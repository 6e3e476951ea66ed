/*
 * Checks RFTUser validation, its fingerprint list, its conversion to RFTUserDTO, and two small DTO
 * helpers. The assembly-wide attribute above the namespace makes xUnit run the test classes one at
 * a time. This matters because other tests in this assembly share the CurrentConnection and
 * CurrentConfiguration singletons and fixed settings files.
 */
using System;
using System.Linq;
using System.Numerics;
using Dratara.Business.RFT;
using Dratara.Business.RFT.Objects;
using Dratara.Infrastructure.Data.Validation;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Dratara.Tests
{
    public class RFTUserTests
    {
        /// <summary>
        /// 2^88 is a 27-digit number and the largest card code the tests expect to pass; 2^88 + 1
        /// is expected to fail.
        /// </summary>
        private static readonly string MaxCardCode = BigInteger.Pow(2, 88).ToString();

        [Fact]
        public void ValidateCollectsEveryFailingPropertyAndCanRunAgain()
        {
            // An empty name and an over-range card code give two errors, reported in the order
            // Name, then CardCode.
            var user = RFTUser.CreateNew(1, "", (BigInteger.Pow(2, 88) + 1).ToString());

            var exception = Assert.Throws<ValidationException>(() => user.Validate());
            Assert.Equal(new[] { "Name", "CardCode" }, exception.Result.Select(info => info.PropertyName));
            Assert.All(exception.Result, info => Assert.Equal(ValidationInfoType.Error, info.ValidationInfoType));
            Assert.Equal("User name can not be empty.", exception.Result[0].Message);

            // After only the name is fixed, Validate reports only CardCode. So each call rebuilds
            // its result from the current values instead of keeping earlier failures.
            user.Name = "Anna";
            exception = Assert.Throws<ValidationException>(() => user.Validate());
            Assert.Equal("CardCode", exception.Result.Single().PropertyName);

            // A code that isn't numeric fails with a different message than an over-range one.
            user.CardCode = "12A4";
            exception = Assert.Throws<ValidationException>(() => user.Validate());
            Assert.Equal("Card code must be a number.", exception.Result.Single().Message);
        }

        [Fact]
        public void CardCodeUpToTwoToThe88IsValid()
        {
            RFTUser.CreateNew(1, "Anna", MaxCardCode).Validate();
            // A null card code passes validation.
            RFTUser.CreateNew(2, "Jan", null).Validate();
        }

        [Fact]
        public void FingerprintsAreAddedRemovedAndReadByIndex()
        {
            var user = RFTUser.CreateNew(1, "Anna", null);
            user.AddFingerprint("AQID");
            user.AddFingerprint("BAUG");
            user.RemoveFingerpriont("AQID");
            // RemoveFingerpriont is called with a value that was never added, and the count below
            // shows this is ignored.
            user.RemoveFingerpriont("missing");

            Assert.Equal(1, user.GetFingerprintsCount());
            Assert.Equal("BAUG", user.GetFingerprintByIndex(0));
            // An index past the end gives null instead of throwing.
            Assert.Null(user.GetFingerprintByIndex(1));
            Assert.Equal(new[] { "BAUG" }, user.GetFingerprints());
        }

        [Fact]
        public void ToDTODecodesTheBase64Patterns()
        {
            var user = RFTUser.CreateNew(7, "Anna", "42");
            // Fingerprints are stored as Base64 text, and ToDTO decodes each one into a byte array
            // in Patterns.
            user.AddFingerprint(Convert.ToBase64String(new byte[] { 1, 2, 3 }));

            var dto = user.ToDTO();

            Assert.Equal(7, dto.ID);
            Assert.Equal("Anna", dto.Name);
            Assert.Equal("42", dto.CardCode);
            Assert.Equal(new byte[] { 1, 2, 3 }, dto.Patterns.Single());
        }

        [Fact]
        public void OnlyARealCardCodeIsValid()
        {
            Assert.True(new RFTUserDTO { CardCode = "42" }.HasValidCardCode());
            // "0", empty and null all count as having no card code.
            Assert.False(new RFTUserDTO { CardCode = "0" }.HasValidCardCode());
            Assert.False(new RFTUserDTO { CardCode = "" }.HasValidCardCode());
            Assert.False(new RFTUserDTO().HasValidCardCode());
        }

        [Fact]
        public void NetworkDeviceGivesAddressAndPort()
        {
            // The address and port are joined with a colon.
            Assert.Equal("127.0.0.1:4001", new NetworkDeviceDTO { IPAddress = "127.0.0.1", Port = 4001 }.IPAddressAndPort);
        }
    }
}
