/*
 * Checks that a category id stored on an item refers to an existing entry of one item kind in the
 * model's category dictionary, with the kind chosen when the validator is constructed. Work types,
 * projects, persons, collaboration types, hourly rates and leave types are each looked up in their
 * own dictionary list.
 */
using System;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Exceptions;
using FenteNor.Cafe.Model.Validation;

namespace FenteNor.Latte.Model.Validation
{
    public class ItemCategoryIdValidator : IModelPropertyValidator
    {
        #region private data

        /// <summary>
        /// Selects which dictionary list Validate searches.
        /// </summary>
        private LatteItemKind itemKind;
        /// <summary>
        /// When true, a null or empty id passes without lookup; when false, every value is looked
        /// up.
        /// </summary>
        private bool allowNull = true; 

        #endregion

        #region constructors

        public ItemCategoryIdValidator(LatteItemKind itemKind, bool allowNull)
        {
            this.itemKind = itemKind;
            this.allowNull = allowNull;
        }

        #endregion

        #region IModelPropertyValidator Members

        public ValidationResult Validate(object value, IModelProperty property, bool throwException)
        {
            ValidationResult result = null;

            string id = value as string;

            // Example: with allowNull true, an empty string skips the check and returns null; with
            // allowNull false it is looked up like any other id.
            if (!String.IsNullOrEmpty(id) || !allowNull)
            {
                IModelPropertyInternal propertyInternal = property as IModelPropertyInternal;
                IModelPropertyTypeInternal propertyTypeInternal = 
                    propertyInternal.PropertyType as IModelPropertyTypeInternal;

                ILatteModel model = propertyTypeInternal.Model as ILatteModel;
                ICategoryDictionary categoryDictionary = model.CategoryDictionary;

                switch (itemKind)
                {
                    case LatteItemKind.WorkType:
                        // A missing category dictionary is handled like an unknown id, so with no
                        // dictionary every checked id is reported as unknown.
                        if ((categoryDictionary == null) || (categoryDictionary.WorkTypes[id] == null))
                            result = new ValidationResult("ErrorUnknownWorkType", false);
                        break;

                    case LatteItemKind.Project:
                        if ((categoryDictionary == null) || (categoryDictionary.Projects[id] == null))
                            result = new ValidationResult("ErrorUnknownProject", false);
                        break;

                    case LatteItemKind.Person:
                        if ((categoryDictionary == null) || (categoryDictionary.Persons[id] == null))
                            result = new ValidationResult("ErrorUnknownPerson", false);
                        break;

                    case LatteItemKind.CollaborationType:
                        if ((categoryDictionary == null) || (categoryDictionary.CollaborationTypes[id] == null))
                            result = new ValidationResult("ErrorUnknownCollaborationType", false);
                        break;

                    case LatteItemKind.HourlyRate:
                        if ((categoryDictionary == null) || (categoryDictionary.HourlyRates[id] == null))
                            result = new ValidationResult("ErrorUnknownHourlyRate", false);
                        break;


                    case LatteItemKind.LeaveType:
                        if ((categoryDictionary == null) || (categoryDictionary.LeaveTypes[id] == null))
                            result = new ValidationResult("ErrorUnknownLeaveType", false);
                        break;
                }

                // Item kinds without a case leave result null and so pass; the exception is raised
                // only after the switch, giving every kind one shared throw path.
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
