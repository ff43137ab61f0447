/*
 * Defines the item type of the user preferences root, which carries a version number, a numeric
 * product code with a derived enum form, and an owned list of sections whose entries are in turn
 * defined by UserPreferencesSectionType.
 */
using System;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Constants;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model
{
    public class UserPreferencesType : ModelItemType
    {
        #region constructor

        public UserPreferencesType()
            : base(typeof(UserPreferences), typeof(IUserPreferences))
        {
            // The inherited Id property is made transient, given the fixed user preferences id as
            // its default and limited to read access, so the root's id comes from the type rather
            // than from persisted data.
            IModelPropertyType propertyType = GetPropertyType(CafeModelConstants.IdId);
            propertyType.PersistenceMode = PersistenceMode.Transient;
            propertyType.DefaultValue = LatteModelConstants.IdUserPreferences;
            propertyType.Accessibility = Accessibility.AllowRead;

            AddVersionNumberPropertyType(UserPreferencesConstants.IdVersionNumber, 
                "VersionNumber", true);

            AddPropertyType(UserPreferencesConstants.IdProductCodeNumber, "ProductCodeNumber",
                DataType.Integer, true, null, null, Accessibility.AllowFullAccess, true, true, null);

            AddDerivedValuePropertyType(UserPreferencesConstants.IdProductCode, "ProductCode",
                DataType.Enum, null);

            AddListMapModelItemPropertyType(UserPreferencesConstants.IdSections, "Sections",
                new UserPreferencesSectionType(), PersistenceMode.Owned, 
                PersistenceMode.Owned, false, null);
        }

        #endregion
    }

}
