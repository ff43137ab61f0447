/*
 * Stores user settings as a two-level map: sections keyed by id, each holding entries keyed by id
 * that carry a typed value. Get methods return a default when the section or the entry is missing
 * and throw ModelException when an entry exists with another data type. Set methods create the
 * section and the entry as needed, and RemoveEntry drops a section once its last entry goes. Typed
 * properties map onto fixed section and entry ids. ProductCode is derived from the stored
 * ProductCodeNumber, and PreprocessCommit stamps the version and product code before a commit.
 */
using System;
using System.Collections.Generic;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Exceptions;
using FenteNor.Cafe.Model.Validation;
using FenteNor.Cafe.Platform;
using FenteNor.Cafe.Model.Constants;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model
{
    /// <summary>
    /// Implement <see cref="ModelItem"/> for <see cref="IUserPreferences"/>.
    /// </summary>
    public class UserPreferences : ModelItem, IUserPreferences
    {
        /// <inheritdoc/>
        public UserPreferences(IModelProperty parentProperty, IModelItemType itemType)
            : base(parentProperty, itemType)
        {
        }

        #region IUserPreferences Members
        /// <inheritdoc/>
        public IListMapModelItem<IUserPreferencesSection> Sections
        {
            get { return GetPropertyValue(UserPreferencesConstants.IdSections) as IListMapModelItem<IUserPreferencesSection>; }
        }

        /// <inheritdoc/>
        public IUserPreferencesSection CreateSection(string id)
        {
            IUserPreferencesSection section = CreateItem(UserPreferencesConstants.IdSections) as IUserPreferencesSection;
            // The id is written through ValueInternal on the Id property; the section is returned
            // without being added, so callers add it to Sections.
            IModelPropertyInternal nameProperty = section.GetProperty(CafeModelConstants.IdId, null, 
                                                                      true) as IModelPropertyInternal;
            nameProperty.ValueInternal = id;
            return section;
        }

        /// <inheritdoc/>
        public string GetStringValue(string sectionId, string entryId, string defaultValue = null)
        {
            // The default is returned when the section or entry is missing, or when the indexer
            // returns a null entry.
            string result = defaultValue;
            if (Sections.ContainsId(sectionId))
            {
                IUserPreferencesSection section = Sections[sectionId];
                if (section.Entries.ContainsId(entryId))
                {
                    IUserPreferencesEntry entry = section.Entries[entryId];
                    if (entry != null)
                    {
                        if (entry.DataType == DataType.String)
                        {
                            result = entry.Value as string;
                        }
                        else
                        {
                            // An entry of another data type is never converted. For example,
                            // reading a string from an entry stored as Integer throws
                            // DataTypeMismatch.
                            throw new ModelException(CafeModelErrorCodes.DataTypeMismatch, entry.DataType, DataType.String);
                        }
                    }
                }
            }
            return result;
        }

        /// <inheritdoc/>
        public void SetStringValue(string sectionId, string entryId, string value)
        {
            IUserPreferencesSection section = null;
            IUserPreferencesEntry entry = null;
            if (Sections.ContainsId(sectionId))
            {
                section = Sections[sectionId];
            }
            else
            {
                // A missing section is created and added to Sections before the entry is handled,
                // so the section stays even if a later step fails.
                section = CreateSection(sectionId);
                Sections.Add(section);
            }
            if (section != null)
            {
                entry = null;
                if (section.Entries.ContainsId(entryId))
                {
                    entry = section.Entries[entryId];
                    // An existing entry of another data type is rejected before anything is
                    // changed.
                    if (entry.DataType != DataType.String)
                    {
                        throw new ModelException(CafeModelErrorCodes.DataTypeMismatch, entry.DataType, DataType.String);
                    }
                }
                else
                {
                    entry = section.CreateEntry(entryId, DataType.String);
                    section.Entries.Add(entry);
                }
            }
            if (entry != null)
            {
                // The data type is set before the value, so the entry is typed as String when the
                // value is stored.
                entry.DataType = DataType.String;
                entry.Value = value;
            }
        }

        /// <inheritdoc/>
        public int GetIntegerValue(string sectionId, string entryId, int defaultValue = 0)
        {
            int result = defaultValue;
            if (Sections.ContainsId(sectionId))
            {
                IUserPreferencesSection section = Sections[sectionId];
                if (section.Entries.ContainsId(entryId))
                {
                    IUserPreferencesEntry entry = section.Entries[entryId];
                    if (entry != null)
                    {
                        if (entry.DataType == DataType.Integer)
                        {
                            result = (int)entry.Value;
                        }
                        else
                        {
                            throw new ModelException(CafeModelErrorCodes.DataTypeMismatch, entry.DataType, DataType.Integer);
                        }
                    }
                }
            }
            return result;
        }

        /// <inheritdoc/>
        public void SetIntegerValue(string sectionId, string entryId, int value)
        {
            IUserPreferencesSection section = null;
            IUserPreferencesEntry entry = null;
            if (Sections.ContainsId(sectionId))
            {
                section = Sections[sectionId];
            }
            else
            {
                section = CreateSection(sectionId);
                Sections.Add(section);
            }
            if (section != null)
            {
                entry = null;
                if (section.Entries.ContainsId(entryId))
                {
                    entry = section.Entries[entryId];
                    if (entry.DataType != DataType.Integer)
                    {
                        throw new ModelException(CafeModelErrorCodes.DataTypeMismatch, entry.DataType, DataType.Integer);
                    }
                }
                else
                {
                    // The new entry is added to the section here, and its data type and value are
                    // set below.
                    entry = section.CreateEntry(entryId, DataType.String);
                    section.Entries.Add(entry);
                }
            }
            if (entry != null)
            {
                // This sets the data type to Integer before the value is stored, whether the entry
                // was found or just created.
                entry.DataType = DataType.Integer;
                entry.Value = value;
            }
        }

        /// <inheritdoc/>
        public void RemoveEntry(string sectionId, string entryId)
        {
            if (Sections.ContainsId(sectionId))
            {
                IUserPreferencesSection section = Sections[sectionId];
                if (section.Entries.ContainsId(entryId))
                {
                    IUserPreferencesEntry entry = section.Entries[entryId];
                    if (entry != null)
                    {
                        section.Entries.Remove(entry);
                        // Removing the last entry also removes its section. For example, removing
                        // the only entry of Flags leaves no Flags section at all.
                        if (section.Entries.Count == 0)
                        {
                            Sections.Remove(section);
                        }
                    }
                }
            }
        }

        /// <inheritdoc/>
        public string LanguageCode
        {
            get { return GetStringValue(WellKnownUserPreferencesSectionIds.Options, 
                                        WellKnownUserPreferencesEntryIds.LanguageCode, ""); }
            set { SetStringValue(WellKnownUserPreferencesSectionIds.Options, 
                                 WellKnownUserPreferencesEntryIds.LanguageCode, value); }
        }

        /// <inheritdoc/>
        public string ThemeBackground
        {
            get { return GetStringValue(WellKnownUserPreferencesSectionIds.Options, 
                                        WellKnownUserPreferencesEntryIds.ThemeBackground, WellKnownThemeBackgrounds.Default);  }
            set { SetStringValue(WellKnownUserPreferencesSectionIds.Options,
                                 WellKnownUserPreferencesEntryIds.ThemeBackground, value);  }
        }

        /// <inheritdoc/>
        public DateFormat DateFormat
        {
            // When the entry is absent the getter yields DateFormat cast from -1; Initialize
            // writes a real format value.
            get { return (DateFormat)GetIntegerValue(WellKnownUserPreferencesSectionIds.Options,
                                                     WellKnownUserPreferencesEntryIds.DateFormat, -1);  }
            set { SetIntegerValue(WellKnownUserPreferencesSectionIds.Options, 
                                  WellKnownUserPreferencesEntryIds.DateFormat, (int)value); }
        }

        /// <inheritdoc/>
        public TimeFormat TimeFormat
        {
            get { return (TimeFormat)GetIntegerValue(WellKnownUserPreferencesSectionIds.Options,
                                                     WellKnownUserPreferencesEntryIds.TimeFormat, 0); }
            set { SetIntegerValue(WellKnownUserPreferencesSectionIds.Options,
                                  WellKnownUserPreferencesEntryIds.TimeFormat, (int)value); }
        }

        /// <inheritdoc/>
        public DurationFormat DurationFormat
        {
            get { return (DurationFormat)GetIntegerValue(WellKnownUserPreferencesSectionIds.Options,
                                                         WellKnownUserPreferencesEntryIds.DurationFormat, 
                                                         0); }
            set { SetIntegerValue(WellKnownUserPreferencesSectionIds.Options,
                                  WellKnownUserPreferencesEntryIds.DurationFormat, (int)value); }
        }

        /// <inheritdoc/>
        public CurrencyFormat CurrencyFormat
        {
            get { return (CurrencyFormat)GetIntegerValue(WellKnownUserPreferencesSectionIds.Options,
                                                         WellKnownUserPreferencesEntryIds.CurrencyFormat, 
                                                         0); }
            set { SetIntegerValue(WellKnownUserPreferencesSectionIds.Options,
                                  WellKnownUserPreferencesEntryIds.CurrencyFormat, (int)value); }
        }

        /// <inheritdoc/>
        public int PersonDayInMinutes
        {
            // The default of 480 minutes equals 8 hours.
            get { return GetIntegerValue(WellKnownUserPreferencesSectionIds.Options,
                                         WellKnownUserPreferencesEntryIds.PersonDayInMinutes, 480); }
            set { SetIntegerValue(WellKnownUserPreferencesSectionIds.Options,
                                  WellKnownUserPreferencesEntryIds.PersonDayInMinutes, value); }
        }

        /// <inheritdoc/>
        public TimeAdjustmentMode TimeAdjustmentMode
        {
            get
            {
                // The stored value is offset by one from the enum value. A missing entry reads as
                // 0 and returns enum value 1; setting enum value 3 stores 2.
                int value = GetIntegerValue(WellKnownUserPreferencesSectionIds.Options, WellKnownUserPreferencesEntryIds.TimeAdjustmentMode, 0);
                return (TimeAdjustmentMode)(value + 1);
            }
            set
            {
                // This is the inverse of the getter: the enum's numeric value minus one is stored,
                // so a set followed by a get returns the same enum value.
                int newValue = Convert.ToInt32(value) - 1;
                SetIntegerValue(WellKnownUserPreferencesSectionIds.Options, WellKnownUserPreferencesEntryIds.TimeAdjustmentMode, newValue);
            }
        }

        /// <inheritdoc/>
        public string CategoryLongNameSeparator
        {
            // This lives in the ManageProjects section rather than Options, and defaults to "."
            // when it has not been set.
            get { return GetStringValue(WellKnownUserPreferencesSectionIds.ManageProjects, WellKnownUserPreferencesEntryIds.CategoryLongNameSeparator, "."); }
            set { SetStringValue(WellKnownUserPreferencesSectionIds.ManageProjects, WellKnownUserPreferencesEntryIds.CategoryLongNameSeparator, value); }
        }

        /// <inheritdoc/>
        public IModelVersionNumber VersionNumber
        {
            get { return GetPropertyValue(UserPreferencesConstants.IdVersionNumber) as IModelVersionNumber; }
            set { SetPropertyValue(UserPreferencesConstants.IdVersionNumber, value); }
        }

        /// <inheritdoc/>
        public int ProductCodeNumber
        {
            get { return (int)GetPropertyValue(UserPreferencesConstants.IdProductCodeNumber); }
            set { SetPropertyValue(UserPreferencesConstants.IdProductCodeNumber, value); }
        }

        /// <inheritdoc/>
        public TipProductCode ProductCode
        {
            // ProductCode is a derived property; its value comes from GetDerivedPropertyValue
            // below, which builds it from ProductCodeNumber.
            get { return (TipProductCode)GetPropertyValue(UserPreferencesConstants.IdProductCode); }
            set { SetPropertyValue(UserPreferencesConstants.IdProductCode, value); }
        }

        #endregion // IUserPreferences Members

        #region IModelItemInternal Members

        /// <inheritdoc/>
        public override object GetDerivedPropertyValue(IModelProperty property)
        {
            object result = null;
            if (property.Id == UserPreferencesConstants.IdProductCode)
            {
                // Enum.ToObject returns the number as a TipProductCode even when no named member
                // matches it.
                result = Enum.ToObject(typeof(TipProductCode), ProductCodeNumber);
            }
            return result;
        }

        /// <inheritdoc/>
        public override void SetDerivedPropertyValue(IModelProperty property, object value)
        {
            if (property.Id == UserPreferencesConstants.IdProductCode)
            {
                // Writing ProductCode stores only its integer form in ProductCodeNumber.
                ProductCodeNumber = Convert.ToInt32(value);
            }
        }
        #endregion // IModelItemInternal Members

        #region IModelObject Members

        /// <inheritdoc/>
        public override void PreprocessCommit()
        {
            base.PreprocessCommit();
            // Stamping happens only when this item is marked for commit, and only for properties
            // the caller has not modified.
            if (MarkedForCommit == true)
            {
                IModelPropertyInternal prop = GetProperty(UserPreferencesConstants.IdVersionNumber, null, true) as IModelPropertyInternal;
                if (prop.ModifiedRecursive == false)
                {
                    IModelInternal model = (ItemType as IModelItemTypeInternal).Model as IModelInternal;
                    IPlatformProvider platformProvider = model.PlatformProvider;
                    // Without a platform provider, the version number is left unchanged and is not
                    // marked for commit.
                    if (platformProvider != null)
                    {
                        IModelVersionNumber version = prop.Value as IModelVersionNumber;
                        // The existing version object from the property is filled in place with
                        // the executing assembly's informational version.
                        platformProvider.ReadVersionNumberFromExecutingAssembly(AssemblyVersionKind.InformationalVersion, version);
                        prop.MarkedForCommit = true;
                    }
                }
                prop = GetProperty(UserPreferencesConstants.IdProductCodeNumber, null, true) as IModelPropertyInternal;
                if (prop.ModifiedRecursive == false)
                {
                    ILatteModel model = (ItemType as IModelItemTypeInternal).Model as ILatteModel;
                    // ProductCodeNumber takes the model's current ProductCode, so a value set
                    // earlier by the caller is kept.
                    prop.Value = Convert.ToInt32(model.ProductCode);
                    prop.MarkedForCommit = true;
                }
            }
        }

        #endregion // IModelObject Members
        #region Public Methods
        /// <inheritdoc/>
        public void Initialize()
        {
            IModelItemTypeInternal modelItemType = ItemType as IModelItemTypeInternal;
            ILatteModel model = modelItemType.Model as ILatteModel;
            ILatteLocalizationProvider localizationProvider = model.LocalizationProvider;

            // Each Set call overwrites any existing value for its key, so Initialize resets these
            // keys to defaults.
            SetStringValue(WellKnownUserPreferencesSectionIds.Options, WellKnownUserPreferencesEntryIds.LanguageCode, "");
            // Flag names are written only when a localization provider is set; otherwise the Flags
            // section is not created here.
            if (localizationProvider != null)
            {
                SetStringValue(WellKnownUserPreferencesSectionIds.Flags, WellKnownUserPreferencesEntryIds.ActivityFlag1Name,
                               localizationProvider.DefaultActivityFlag1Name);
                SetStringValue(WellKnownUserPreferencesSectionIds.Flags, WellKnownUserPreferencesEntryIds.ActivityFlag2Name,
                               localizationProvider.DefaultActivityFlag2Name);
                SetStringValue(WellKnownUserPreferencesSectionIds.Flags, WellKnownUserPreferencesEntryIds.DayFlag1Name,
                               localizationProvider.DefaultDayFlag1Name);
                SetStringValue(WellKnownUserPreferencesSectionIds.Flags, WellKnownUserPreferencesEntryIds.DayFlag2Name,
                               localizationProvider.DefaultDayFlag2Name);
            }
            SetIntegerValue(WellKnownUserPreferencesSectionIds.Options, WellKnownUserPreferencesEntryIds.DateFormat, (int)DateFormat.Year4DotMonth2DotDay2);
            SetIntegerValue(WellKnownUserPreferencesSectionIds.Options, WellKnownUserPreferencesEntryIds.DurationFormat,
                            (int)DurationFormat.OptionStandard);
            SetIntegerValue(WellKnownUserPreferencesSectionIds.Options, WellKnownUserPreferencesEntryIds.TimeFormat,
                            (int)TimeFormat.OptionStandard);
            // Only the language code "EN" puts the currency symbol in front of the value; every
            // other language, and a missing provider, puts it after the value.
            if (localizationProvider != null && localizationProvider.LanguageCode == WellKnownLanguageCodes.English)
            {
                SetIntegerValue(WellKnownUserPreferencesSectionIds.Options, WellKnownUserPreferencesEntryIds.CurrencyFormat, (int)CurrencyFormat.OptionCurrencySymbolInFrontOfValue);
            }
            else
            {
                SetIntegerValue(WellKnownUserPreferencesSectionIds.Options, WellKnownUserPreferencesEntryIds.CurrencyFormat, (int)CurrencyFormat.OptionCurrencySymbolAfterOfValue);
            }
            // The first day of the week is stored as 0 and the person-day length as 480 minutes,
            // the same as the PersonDayInMinutes getter default.
            SetIntegerValue(WellKnownUserPreferencesSectionIds.Options, WellKnownUserPreferencesEntryIds.FirstDayOfWeek, 0);
            SetIntegerValue(WellKnownUserPreferencesSectionIds.Options, WellKnownUserPreferencesEntryIds.PersonDayInMinutes,
                            480);
        }
        #endregion // Public Methods
    }
}
