using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Exceptions;

namespace FenteNor.Latte.Model
{
    public class UserPreferencesEntryType : ModelItemType
    {
        /// <inheritdoc/>
        public UserPreferencesEntryType()
            : base(typeof(UserPreferencesEntry), typeof(IUserPreferencesEntry))
        {
            // Value is registered as a variant, and DataType as a derived property backed by
            // Value's type.
            AddVariantValuePropertyType("FC5AB966-80C0-4057-B729-CE9D3896F41B", "Value", true);
            AddDerivedValuePropertyType("93306764-AB4C-4B04-815B-1FFA09D5E70C", "DataType", 
                                        DataType.Enum, null);
        }
    }
}
