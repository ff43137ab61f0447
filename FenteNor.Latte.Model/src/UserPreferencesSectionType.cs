using FenteNor.Cafe.Model;

namespace FenteNor.Latte.Model
{
    /// <summary>
    /// Item type for one preferences section, whose only registered content is the list of entries.
    /// </summary>
    public class UserPreferencesSectionType : ModelItemType
    {
        #region constructor

        public UserPreferencesSectionType()
            : base(typeof(UserPreferencesSection), typeof(IUserPreferencesSection))
        {
            // Entries are kept in memory on both sides and are built by UserPreferencesEntryType.
            AddListMapModelItemPropertyType("0AAC6999-A4B9-4469-B660-B6544439276C", "Entries",
                new UserPreferencesEntryType(), PersistenceMode.Owned, 
                PersistenceMode.Owned, false, null);
    }

        #endregion
    }
}
