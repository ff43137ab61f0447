using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Validation;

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
            // Value is a variant property, so its stored type follows DataType and is not fixed.
            get { return GetPropertyValue("FC5AB966-80C0-4057-B729-CE9D3896F41B"); }
            set { SetPropertyValue("FC5AB966-80C0-4057-B729-CE9D3896F41B", value); }
        }

        /// <inheritdoc/>
        public DataType DataType
        {
            get { return (DataType)GetPropertyValue("93306764-AB4C-4B04-815B-1FFA09D5E70C"); }
            set { SetPropertyValue("93306764-AB4C-4B04-815B-1FFA09D5E70C", value); }
        }
        #endregion // IUserPreferencesEntry Members

        #region IModelItemInternal Members

        /// <inheritdoc/>
        public override object GetDerivedPropertyValue(IModelProperty property)
        {
            object result = null;
            // DataType is not stored by itself; it is read from the data type of the variant Value
            // property.
            if (property.Id == "93306764-AB4C-4B04-815B-1FFA09D5E70C")
            {
                ModelVariantValueProperty valueProperty =
                    GetProperty("FC5AB966-80C0-4057-B729-CE9D3896F41B", null, true) as ModelVariantValueProperty;
                object lala = valueProperty.Value;
                result = valueProperty.DataType;
            }
            return result;
        }

        /// <inheritdoc/>
        public override void SetDerivedPropertyValue(IModelProperty property, object value)
        {
            // Setting DataType changes the variant Value property's type, so callers set the type
            // before assigning a value of that type.
            if (property.Id == "93306764-AB4C-4B04-815B-1FFA09D5E70C")
            {
                ModelVariantValueProperty valueProperty =
                    GetProperty("FC5AB966-80C0-4057-B729-CE9D3896F41B", null, true) as ModelVariantValueProperty;
                valueProperty.DataType = (DataType)value;
            }
        }
        #endregion // IModelItemInternal Members

    }
}
