using System;

namespace Dratara.Infrastructure.Data.Validation
{
    /// <summary>
    /// Thrown when an object is not valid
    /// </summary>
    public class ValidationException : Exception
    {
        public ValidationException(string message, ValidationResult result) : base(message)
        {
            Result = result;
        }

        /// <summary>
        /// Validation infos of the object
        /// </summary>
        public ValidationResult Result { get; private set; }
    }
}
