/*
 * Describes the user preferences section item type: a section owns one list of preference entries,
 * each built from UserPreferencesEntryType, and is itself listed under UserPreferencesType's
 * Sections.
 */
using FenteNor.Cafe.Model;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model
{
    public class UserPreferencesSectionType : ModelItemType
    {
        #region constructor

        public UserPreferencesSectionType()
            : base(typeof(UserPreferencesSection), typeof(IUserPreferencesSection))
        {
            AddListMapModelItemPropertyType(UserPreferencesSectionConstants.IdEntries, "Entries",
                new UserPreferencesEntryType(), PersistenceMode.Owned, 
                PersistenceMode.Owned, false, null);
    }

        #endregion
    }
}
