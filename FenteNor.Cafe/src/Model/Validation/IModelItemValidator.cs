/*
 * Item-level validation returning a ValidationResult; the caller passes throwException.
 */
namespace FenteNor.Cafe.Model.Validation
{
    public interface IModelItemValidator
    {
        ValidationResult Validate(IModelItem item, bool throwException);
    }
}
