/*
 * A user-preference section whose entries live in a keyed list under IdEntries. CreateEntry builds
 * an entry with its id and data type already set, and UserPreferences then adds it to Entries.
 */
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Exceptions;
using FenteNor.Cafe.Model.Constants;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model
{
    /// <summary>
    /// Implement <see cref="ModelItem"/> for <see cref="IUserPreferencesSection"/>.
    /// </summary>
    public class UserPreferencesSection : ModelItem, IUserPreferencesSection
    {
        /// <inheritdoc/>
        public UserPreferencesSection(IModelProperty parentProperty, IModelItemType itemType)
            : base(parentProperty, itemType)
        {
        }

        #region IUserPreferencesSection Members

        /// <inheritdoc/>
        public IListMapModelItem<IUserPreferencesEntry> Entries
        {
            get { return GetPropertyValue(UserPreferencesSectionConstants.IdEntries) as IListMapModelItem<IUserPreferencesEntry>; }
        }

        /// <inheritdoc/>
        public IUserPreferencesEntry CreateEntry(string id, DataType dataType = DataType.String)
        {
            // The entry is returned without being added to Entries; the callers in UserPreferences
            // add it.
            IUserPreferencesEntry entry = CreateItem(UserPreferencesSectionConstants.IdEntries) as IUserPreferencesEntry;
            IModelPropertyInternal nameProperty = entry.GetProperty(CafeModelConstants.IdId, null,
                                                                    true) as IModelPropertyInternal;
            nameProperty.ValueInternal = id;
            // The data type is written through ValueInternal before any value exists, so the entry
            // is typed from the start; dataType defaults to String.
            IModelPropertyInternal dataTypeProperty = entry.GetProperty(UserPreferencesEntryConstants.IdDataType, 
                                                                        null, true) as IModelPropertyInternal;
            dataTypeProperty.ValueInternal = dataType;
            return entry;
        }
        #endregion // IUserPreferencesSection Members

    }
}
