/*
 * Validates a list of report user references by passing each reference's Id to the validator
 * registered on that reference's Id property.
 */
using System;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Exceptions;
using FenteNor.Cafe.Model.Validation;
using FenteNor.Cafe.Model.Constants;

namespace FenteNor.Latte.Model.Validation
{
    public class ReportUserReferencesValidator : IModelPropertyValidator
    {
        #region IModelPropertyValidator Members

        public ValidationResult Validate(object value, IModelProperty property, bool throwException)
        {
            ValidationResult result = null;

            IListMapModelItem<IReportUserReference> collection = value as IListMapModelItem<IReportUserReference>;
            if (0 < collection.Count)
            {
                foreach (IReportUserReference userReference in collection)
                {
                    // The loop ends at the first reference whose validator returns a result, so a
                    // null return means every reference passed or the list was empty;
                    // throwException is passed through, leaving any throwing to the inner
                    // validator.
                    IModelProperty valueProperty = userReference.GetProperty(CafeModelConstants.IdId, null, true);
                    IModelPropertyValidator validator = valueProperty.PropertyType.Validator;
                    result = validator.Validate(userReference.Id, valueProperty, throwException);
                    if (result != null)
                        break;
                }
            }

            return result;
        }

        #endregion
    }
}
