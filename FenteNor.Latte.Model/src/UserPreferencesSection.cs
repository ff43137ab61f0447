using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Exceptions;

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
            get { return GetPropertyValue("0AAC6999-A4B9-4469-B660-B6544439276C") as IListMapModelItem<IUserPreferencesEntry>; }
        }

        /// <inheritdoc/>
        public IUserPreferencesEntry CreateEntry(string id, DataType dataType = DataType.String)
        {
            // The name property is set to the given id, which is the key that Entries.ContainsId
            // and the indexer look up.
            IUserPreferencesEntry entry = CreateItem("0AAC6999-A4B9-4469-B660-B6544439276C") as IUserPreferencesEntry;
            IModelPropertyInternal nameProperty = entry.GetProperty("C9E7033A-C611-4213-B6E0-3E1B7329C92B", null,
                                                                    true) as IModelPropertyInternal;
            nameProperty.ValueInternal = id;
            // The data type is set through ValueInternal, which passes to SetDerivedPropertyValue
            // in UserPreferencesEntry.
            IModelPropertyInternal dataTypeProperty = entry.GetProperty("93306764-AB4C-4B04-815B-1FFA09D5E70C", 
                                                                        null, true) as IModelPropertyInternal;
            dataTypeProperty.ValueInternal = dataType;
            return entry;
        }
        #endregion // IUserPreferencesSection Members

    }
}
