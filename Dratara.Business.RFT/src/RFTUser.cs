using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using Dratara.Business.RFT.Localization;
using Dratara.Business.RFT.Objects;
using Dratara.Infrastructure.Data.Validation;
using Dratara.Infrastructure.Utils.Extensions;

namespace Dratara.Business.RFT
{
    /// <summary>
    /// RFTUser buisines object
    /// </summary>
    public class RFTUser : IValidableObject
    {
        /// <summary>
        /// User ID
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// User Name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// User card code
        /// </summary>
        public string CardCode { get; set; }

        /// <summary>
        /// ValidationReult
        /// </summary>
        private readonly ValidationResult _validationResult = new ValidationResult();

        /// <summary>
        /// Gets validated state
        /// </summary>
        private bool _validated;

        /// <summary>
        /// Collection of ingerprints
        /// </summary>
        private readonly IList<string> _fingerprints;

        /// <summary>
        /// Default constructor
        /// </summary>
        public RFTUser()
        {
            _fingerprints = new List<string>();
        }

        /// <summary>
        /// Validate object
        /// </summary>
        public void Validate()
        {
            // Both checks run before throwing, so every failing property is collected into one
            // result rather than stopping at the first.
            _validated = true;
            // Clearing lets Validate be called again on the same instance without earlier messages
            // lingering.
            _validationResult.Clear();

            ValidateName();
            ValidateCardCode();

            if(!_validated)
            {
                throw new ValidationException("RFTUser not valid", _validationResult);
            }
        }

        /// <summary>
        /// Validate name
        /// </summary>
        private void ValidateName()
        {
            if(Name.IsNullOrEmpty())
            {
                _validated = false;
                _validationResult.Add(new ValidationInfo { PropertyName = "Name", Message = UserValidationMessagesLocalization.UserNameCanNotBeEmptyValidationMessage, ValidationInfoType = ValidationInfoType.Error });
            }
        }

        /// <summary>
        /// Validate card code
        /// </summary>
        private void ValidateCardCode()
        {
            // An empty or null card code is allowed; only a present code is range-checked.
            if(!CardCode.IsNullOrEmpty())
            {
                // 2^88 = 309485009821345068724781056; an 88-bit code tops out at one less, yet the
                // check only rejects values strictly greater than this.
                var maxValue = BigInteger.Pow(new BigInteger(2), 88);
                // A code that is not a number is a validation error like any other.
                BigInteger value;
                if(!BigInteger.TryParse(CardCode, out value))
                {
                    _validated = false;
                    _validationResult.Add(new ValidationInfo { PropertyName = "CardCode", Message = UserValidationMessagesLocalization.CardCodeNotNumberValidationMessage, ValidationInfoType = ValidationInfoType.Error });
                }
                else if(value > maxValue)
                {
                    _validated = false;
                    _validationResult.Add(new ValidationInfo { PropertyName = "CardCode", Message = UserValidationMessagesLocalization.CardCodeToBigValidationMessage, ValidationInfoType = ValidationInfoType.Error });
                }
            }
        }

        /// <summary>
        /// Create new instance of RFTuser
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="cardCode"></param>
        /// <returns></returns>
        public static RFTUser CreateNew(int id, string name, string cardCode)
        {
            return new RFTUser {ID = id, Name = name, CardCode = cardCode};
        }

        /// <summary>
        /// Add pattern to collection
        /// </summary>
        /// <param name="fingerprint"></param>
        public void AddFingerprint(string fingerprint)
        {
            _fingerprints.Add(fingerprint);
        }

        /// <summary>
        /// Removes fingerprint
        /// </summary>
        /// <param name="fingerprint"></param>
        public void RemoveFingerpriont(string fingerprint)
        {
            // List.Remove already returns false when absent; duplicates are removed one occurrence
            // per call.
            if(_fingerprints.Any(fp=>fp.Equals(fingerprint)))
            {
                _fingerprints.Remove(fingerprint);
            }
        }

        /// <summary>
        /// Gets fingerprints collection
        /// </summary>
        /// <returns></returns>
        public IList<string> GetFingerprints()
        {
            // Returns the internal list itself, so callers can change the user's fingerprints
            // directly.
            return _fingerprints;
        }

        /// <summary>
        /// Gets fingerprint by index
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public string GetFingerprintByIndex(int index)
        {
            // A negative index is not guarded here and throws from the list indexer.
            if(_fingerprints.Count > index)
            {
                return _fingerprints[index];
            }
            return null;
        }

        /// <summary>
        /// Gets fingerprints count
        /// </summary>
        /// <returns></returns>
        public int GetFingerprintsCount()
        {
            return _fingerprints.Count;
        }

        /// <summary>
        /// Map object to DTO
        /// </summary>
        /// <returns></returns>
        public RFTUserDTO ToDTO()
        {
            // PatternsCount is left at zero; callers reading it get 0 regardless of how many
            // patterns were added.
            var userDTO = new RFTUserDTO();
            userDTO.ID = ID;
            userDTO.Name = Name;
            userDTO.CardCode = CardCode;
            userDTO.Patterns = new List<byte[]>();
            foreach (var fingerprint in _fingerprints)
            {
                // Fingerprints are stored as Base64 text; an invalid string throws FormatException
                // and aborts the whole mapping.
                userDTO.Patterns.Add(Convert.FromBase64String(fingerprint));
            }
            return userDTO;
        }
    }
}
