/*
 * Declares the entry's shape: a variant-typed Value property and a derived enum DataType property,
 * which UserPreferencesEntry computes from Value.
 */
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Exceptions;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model
{
    public class UserPreferencesEntryType : ModelItemType
    {
        /// <inheritdoc/>
        public UserPreferencesEntryType()
            : base(typeof(UserPreferencesEntry), typeof(IUserPreferencesEntry))
        {
            AddVariantValuePropertyType(UserPreferencesEntryConstants.IdValue, "Value", true);
            AddDerivedValuePropertyType(UserPreferencesEntryConstants.IdDataType, "DataType", 
                                        DataType.Enum, null);
        }
    }
}
