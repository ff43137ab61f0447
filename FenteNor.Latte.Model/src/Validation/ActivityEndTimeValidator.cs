/*
 * Rejects an activity end time that lies before the start time of the activity owning the
 * property.
 */
using System;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Exceptions;
using FenteNor.Cafe.Model.Validation;

namespace FenteNor.Latte.Model.Validation
{
    public class ActivityEndTimeValidator : IModelPropertyValidator
    {
        #region IModelPropertyValidator Members

        public ValidationResult Validate(object value, IModelProperty property, bool throwException)
        {
            ValidationResult result = null;

            if (value is DateTime)
            {
                DateTime? endTime = (DateTime)value;
                if (endTime != null)
                {
                    // The start time is read from the parent activity of the property being
                    // validated, so the check compares two properties of the same item.
                    IModelPropertyInternal propertyInternal = property as IModelPropertyInternal;
                    IActivity activity = propertyInternal.ParentObject as IActivity;
                    DateTime? startTime = activity.StartTime;
                    // Equal times pass, and a missing start time or a value that is not a DateTime
                    // leaves the result null, which the caller treats as valid.
                    if (startTime != null)
                        if (endTime < startTime)
                        {
                            result = new ValidationResult("ErrorEndTimeLessThanStartTime", false);
                            if (throwException)
                                throw new ValidationException(property, value, result);
                        }
                }
            }

            return result;
        }

        #endregion
    }
}
