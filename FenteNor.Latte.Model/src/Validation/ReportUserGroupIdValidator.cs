/*
 * Checks that a report user group id names a group in the model's report configuration, optionally
 * letting null or empty ids pass.
 */
using System;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Exceptions;
using FenteNor.Cafe.Model.Validation;

namespace FenteNor.Latte.Model.Validation
{
    public class ReportUserGroupIdValidator : IModelPropertyValidator
    {
        #region private data

        /// <summary>
        /// When true, null or empty ids skip the lookup and validate as null; it is set only
        /// through the constructor.
        /// </summary>
        private bool allowNull = true;

        #endregion

        #region constructors

        public ReportUserGroupIdValidator(bool allowNull)
        {
            this.allowNull = allowNull;
        }

        #endregion

        #region IModelPropertyValidator Members

        public ValidationResult Validate(object value, IModelProperty property, bool throwException)
        {
            ValidationResult result = null;

            string id = value as string;

            if (!String.IsNullOrEmpty(id) || !allowNull)
            {
                IModelPropertyInternal propertyInternal = property as IModelPropertyInternal;
                IModelPropertyTypeInternal propertyTypeInternal = 
                    propertyInternal.PropertyType as IModelPropertyTypeInternal;

                ILatteModel model = propertyTypeInternal.Model as ILatteModel;
                IReportConfiguration reportConfiguration = model.ReportConfiguration;

                // A missing report configuration is treated like an unknown id, so both produce
                // ErrorUnknownReportUserGroup; a non-string value becomes null through the as cast
                // and then follows the null rule.
                if ((reportConfiguration == null) || (reportConfiguration.ReportUserGroups[id] == null))
                    result = new ValidationResult("ErrorUnknownReportUserGroup", false);

                if (result != null)
                {
                    if (throwException)
                        throw new ValidationException(property, value, result);
                }
            }

            return result;
        } 

        #endregion
    }
}
