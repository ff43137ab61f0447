/*
 * Checks a value for a property; ValidationResult.IsAssignable reports whether it may be stored.
 */
namespace FenteNor.Cafe.Model.Validation
{
    public interface IModelPropertyValidator
    {
        ValidationResult Validate(object value, IModelProperty property, bool throwException);
    }
}
