/*
 * Requires a category name to be non-blank and unique among the categories of the same item kind
 * in the model's category dictionary.
 */
using System;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Exceptions;
using FenteNor.Cafe.Model.Validation;

namespace FenteNor.Latte.Model.Validation
{
    public class CategoryNameValidator : IModelPropertyValidator
    {
        #region IModelPropertyValidator Members

        public ValidationResult Validate(object value, IModelProperty property, bool throwException)
        {
            ValidationResult result = null;

            string name = value as string;
            // Null, empty and whitespace-only names all fail with ErrorNameEmpty before any
            // dictionary lookup.
            if (String.IsNullOrWhiteSpace(name))
            {
                result = new ValidationResult("ErrorNameEmpty", false);
                if (throwException)
                    throw new ValidationException(property, value, result);
            }
            else
            {
                IModelPropertyInternal propertyInternal = property as IModelPropertyInternal;
                ICategory at = propertyInternal.ParentObject as ICategory;

                IModelPropertyTypeInternal propertyTypeInternal = property.PropertyType as IModelPropertyTypeInternal;
                ILatteModel model = propertyTypeInternal.Model as ILatteModel;
                ICategoryDictionary dictionary = model.CategoryDictionary;
                if (dictionary != null)
                {
                    // Only categories of the edited category's item kind are searched, so the same
                    // name may be used under another kind.
                    IListMapModelItem itemKindDictionary = dictionary.GetCategories(at.ItemKind);
                    foreach (ICategory category in itemKindDictionary)
                        if ((category.Id != at.Id) && 
                            (category.Name == name))
                        {
                            result = new ValidationResult("ErrorNameAlreadyInUse", false);
                            if (!throwException)
                                break;

                            throw new ValidationException(property, value, result);
                        }
                }
            }

            return result;
        }

        #endregion
    }
}
