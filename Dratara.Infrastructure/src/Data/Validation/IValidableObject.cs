namespace Dratara.Infrastructure.Data.Validation
{
    /// <summary>
    /// Object that can validate itself
    /// </summary>
    public interface IValidableObject
    {
        /// <summary>
        /// Validate object, throws ValidationException when it is not valid
        /// </summary>
        void Validate();
    }
}
