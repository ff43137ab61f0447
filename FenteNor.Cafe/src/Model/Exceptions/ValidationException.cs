/*
 * Validation failure in one of two shapes. The property constructor sets ErrorCode to
 * PropertyValidation and fills Property and PropertyValue, leaving Item null. The item constructor
 * sets ItemValidation and fills only Item. Both keep the ValidationResult, whose string ErrorCode
 * is separate from the numeric one.
 */
using System;
using FenteNor.Cafe.Model.Validation;

namespace FenteNor.Cafe.Model.Exceptions
{
    /// <summary>
    /// Exception for violations against model validations.
    /// </summary>
    public class ValidationException : ModelException
    {
        #region Constructor

        public ValidationException(IModelProperty property, object value, ValidationResult validationResult)
            : base(CafeModelErrorCodes.PropertyValidation)
        {
            Property = property;
            // value may be null, so a null PropertyValue doesn't by itself mean an item failure;
            // check Item or ErrorCode.
            PropertyValue = value;
            ValidationResult = validationResult;
        }

        public ValidationException(IModelItem item, ValidationResult validationResult)
            : base(CafeModelErrorCodes.ItemValidation)
        {
            Item = item;
            ValidationResult = validationResult;
        }

        #endregion

        #region Methods

        public IModelProperty Property { get; set; }
        public object PropertyValue { get; set; }
        public IModelItem Item { get; set; }
        public ValidationResult ValidationResult { get; set; }

        #endregion
    }
}
