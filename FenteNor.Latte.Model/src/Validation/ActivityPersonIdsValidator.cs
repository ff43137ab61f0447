/*
 * Validates a list of person ids by running, for each entry, the validator registered on that
 * entry's own Id property.
 */
using System;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Exceptions;
using FenteNor.Cafe.Model.Validation;
using FenteNor.Cafe.Model.Constants;

namespace FenteNor.Latte.Model.Validation
{
    public class ActivityPersonIdsValidator : IModelPropertyValidator
    {
        #region IModelPropertyValidator Members

        public ValidationResult Validate(object value, IModelProperty property, bool throwException)
        {
            ValidationResult result = null;

            IListMapModelItem<IPersonId> collection = value as IListMapModelItem<IPersonId>;
            if (0 < collection.Count)
            {
                foreach (IPersonId personId in collection)
                {
                    // Delegating to each entry's Id property validator keeps the per-id rule in
                    // one place; the loop stops at the first non-null result, so only the first
                    // failing entry is reported, and an empty list yields null.
                    IModelProperty valueProperty = personId.GetProperty(CafeModelConstants.IdId, null, true);
                    IModelPropertyValidator validator = valueProperty.PropertyType.Validator;
                    result = validator.Validate(personId.Id, valueProperty, throwException);
                    if (result != null)
                        break;
                }
            }

            return result;
        }

        #endregion
    }
}
