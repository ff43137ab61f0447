/*
 * A single user-preference entry. Its value is kept in a variant value property, and its DataType
 * is a derived property that reads and writes the data type of that variant property, so the type
 * and the value cannot disagree.
 */
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Validation;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model
{
    /// <summary>
    /// Implement <see cref="ModelItem"/> for <see cref="IUserPreferencesEntry"/>.
    /// </summary>
    public class UserPreferencesEntry : ModelItem, IUserPreferencesEntry
    {
        /// <inheritdoc/>
        public UserPreferencesEntry(IModelProperty parentProperty, IModelItemType itemType)
            : base(parentProperty, itemType)
        {
        }

        #region IUserPreferencesEntry Members
        /// <inheritdoc/>
        public object Value
        {
            get { return GetPropertyValue(UserPreferencesEntryConstants.IdValue); }
            set { SetPropertyValue(UserPreferencesEntryConstants.IdValue, value); }
        }

        /// <inheritdoc/>
        public DataType DataType
        {
            // The cast unboxes whatever the derived getter below returns for the DataType id.
            get { return (DataType)GetPropertyValue(UserPreferencesEntryConstants.IdDataType); }
            set { SetPropertyValue(UserPreferencesEntryConstants.IdDataType, value); }
        }
        #endregion // IUserPreferencesEntry Members

        #region IModelItemInternal Members

        /// <inheritdoc/>
        public override object GetDerivedPropertyValue(IModelProperty property)
        {
            object result = null;
            // Only the DataType id is derived; for any other property the method returns null.
            if (property.Id == UserPreferencesEntryConstants.IdDataType)
            {
                ModelVariantValueProperty valueProperty =
                    GetProperty(UserPreferencesEntryConstants.IdValue, null, true) as ModelVariantValueProperty;
                object currentValue = valueProperty.Value;
                // The result is the variant value property's own data type, not a separately
                // stored field.
                result = valueProperty.DataType;
            }
            return result;
        }

        /// <inheritdoc/>
        public override void SetDerivedPropertyValue(IModelProperty property, object value)
        {
            if (property.Id == UserPreferencesEntryConstants.IdDataType)
            {
                ModelVariantValueProperty valueProperty =
                    GetProperty(UserPreferencesEntryConstants.IdValue, null, true) as ModelVariantValueProperty;
                // Changing DataType retypes the variant value property that holds Value;
                // UserPreferences sets the type before writing a value.
                valueProperty.DataType = (DataType)value;
            }
        }
        #endregion // IModelItemInternal Members

    }
}
