using System.Collections.Generic;

namespace Dratara.Infrastructure.Data.Validation
{
    /// <summary>
    /// Type of validation info
    /// </summary>
    public enum ValidationInfoType
    {
        Information,
        Warning,
        Error
    }

    /// <summary>
    /// One validation message for a property
    /// </summary>
    public class ValidationInfo
    {
        public string PropertyName { get; set; }

        public string Message { get; set; }

        public ValidationInfoType ValidationInfoType { get; set; }
    }

    /// <summary>
    /// Validation infos collected by Validate
    /// </summary>
    public class ValidationResult : List<ValidationInfo>
    {
    }
}
