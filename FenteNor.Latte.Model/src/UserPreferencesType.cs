using System;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;

namespace FenteNor.Latte.Model
{
    /// <summary>
    /// Item type for the user preferences root, holding a version number, a product code and its
    /// sections.
    /// </summary>
    public class UserPreferencesType : ModelItemType
    {
        #region constructor

        public UserPreferencesType()
            : base(typeof(UserPreferences), typeof(IUserPreferences))
        {
            // The inherited property with this id is not persisted, is read only, and always takes
            // the fixed default value set here.
            IModelPropertyType propertyType = GetPropertyType("C9E7033A-C611-4213-B6E0-3E1B7329C92B");
            propertyType.PersistenceMode = PersistenceMode.Transient;
            propertyType.DefaultValue = "1571F536-08ED-4536-9DD2-78097500C849";
            propertyType.Accessibility = Accessibility.AllowRead;

            AddVersionNumberPropertyType("14F4E90A-CA8F-488B-AE45-4B1C9643F6DA", 
                "VersionNumber", true);

            AddPropertyType("915654AF-712B-4213-B894-BE24FFAE6679", "ProductCodeNumber",
                DataType.Integer, true, null, null, Accessibility.AllowFullAccess, true, true, null);

            // ProductCode has no stored value of its own. It is derived at run time, presumably
            // from ProductCodeNumber.
            AddDerivedValuePropertyType("489DF4C5-52C4-4246-B00B-C1EC601FBCBA", "ProductCode",
                DataType.Enum, null);

            AddListMapModelItemPropertyType("183EF49F-2F2C-4DA1-8D4D-C624ED4725A2", "Sections",
                new UserPreferencesSectionType(), PersistenceMode.Owned, 
                PersistenceMode.Owned, false, null);
        }

        #endregion
    }

}
