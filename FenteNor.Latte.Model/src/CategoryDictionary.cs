using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

using FenteNor.Cafe.Model;
using FenteNor.Cafe.Platform;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model
{
    /// <summary>
    /// Shared dictionary of categories. Every member reads or writes its value through a property
    /// id string, so each id here must match the id registered in CategoryDictionaryType.
    /// </summary>
    public class CategoryDictionary : ModelItem, ICategoryDictionary
    {
        #region Construction and destruction

        public CategoryDictionary(IModelProperty parentProperty, IModelItemType itemType)
            : base(parentProperty, itemType)
        {
        }
        #endregion // Construction and destruction


        #region ICategoryDictionary Members
        #region WorkType methods
        public IListMapModelItem<IWorkType> WorkTypes
        {
            get { return (this.GetPropertyValue(CategoryDictionaryConstants.IdWorkTypes) as IListMapModelItem<IWorkType>); }
        }
        public IWorkType CreateWorkType()
        {
            return (this.CreateItem(CategoryDictionaryConstants.IdWorkTypes) as IWorkType);
        }
        #endregion // WorkType methods

        #region Project methods
        public IListMapModelItem<IProject> Projects
        {
            get { return (this.GetPropertyValue(CategoryDictionaryConstants.IdProjects) as IListMapModelItem<IProject>); }
        }
        public IProject CreateProject()
        {
            return (this.CreateItem(CategoryDictionaryConstants.IdProjects) as IProject);
        }
        #endregion // Project methods

        #region CollaborationType methods
        public IListMapModelItem<ICollaborationType> CollaborationTypes
        {
            get { return (this.GetPropertyValue(CategoryDictionaryConstants.IdCollaborationTypes) as IListMapModelItem<ICollaborationType>); }
        }
        public ICollaborationType CreateCollaborationType()
        {
            return (this.CreateItem(CategoryDictionaryConstants.IdCollaborationTypes) as ICollaborationType);
        }
        #endregion // CollaborationType methods

        #region Person methods
        public IListMapModelItem<IPerson> Persons
        {
            get { return (this.GetPropertyValue(CategoryDictionaryConstants.IdPersons) as IListMapModelItem<IPerson>); }
        }
        public IPerson CreatePerson()
        {
            return (this.CreateItem(CategoryDictionaryConstants.IdPersons) as IPerson);
        }
        #endregion // Person methods

        #region LeaveType methods
        public IListMapModelItem<ILeaveType> LeaveTypes
        {
            get { return (this.GetPropertyValue(CategoryDictionaryConstants.IdLeaveTypes) as IListMapModelItem<ILeaveType>); }
        }
        public ILeaveType CreateLeaveType()
        {
            return (this.CreateItem(CategoryDictionaryConstants.IdLeaveTypes) as ILeaveType);
        }
        #endregion // LeaveType methods

        #region HourlyRate methods
        public IListMapModelItem<IHourlyRate> HourlyRates
        {
            get { return (this.GetPropertyValue(CategoryDictionaryConstants.IdHourlyRates) as IListMapModelItem<IHourlyRate>); }
        }
        public IHourlyRate CreateHourlyRate()
        {
            return (this.CreateItem(CategoryDictionaryConstants.IdHourlyRates) as IHourlyRate);
        }
        #endregion // HourlyRate methods

        #region ICategoryDictionary path methods
        /// <summary>
        /// Maps an item kind to its list so callers can walk the dictionary by kind. Weekday
        /// descriptors have no case here, so that kind and any other unlisted value throw
        /// NotSupportedException.
        /// </summary>
        public IListMapModelItem GetCategories(LatteItemKind itemKind)
        {
            IListMapModelItem categories = null;
            switch (itemKind)
            {
                case LatteItemKind.WorkType:
                    categories = this.WorkTypes as IListMapModelItem;
                    break;
                case LatteItemKind.Project:
                    categories = this.Projects as IListMapModelItem;
                    break;
                case LatteItemKind.Person:
                    categories = this.Persons as IListMapModelItem;
                    break;
                case LatteItemKind.CollaborationType:
                    categories = this.CollaborationTypes as IListMapModelItem;
                    break;
                case LatteItemKind.HourlyRate:
                    categories = this.HourlyRates as IListMapModelItem;
                    break;
                case LatteItemKind.LeaveType:
                    categories = this.LeaveTypes as IListMapModelItem;
                    break;
                default:
                    throw new NotSupportedException("Item kind '" + itemKind.ToString() + "' not supported.");
            }
            return categories;
        }
        #endregion // ICategoryDictionary path methods

        #region Weekday methods
        public IListMapModelItem<IWeekdayDescriptor> WeekdayDescriptors
        {
            get { return (this.GetPropertyValue(CategoryDictionaryConstants.IdWeekdayDescriptors) as IListMapModelItem<IWeekdayDescriptor>); }
        }
        public IWeekdayDescriptor CreateWeekdayDescriptor()
        {
            return (this.CreateItem(CategoryDictionaryConstants.IdWeekdayDescriptors) as IWeekdayDescriptor);
        }
        /// <summary>
        /// Uses the enum's integer value directly as a list index. Returns null for a negative
        /// value or one past the end, including when the list is still empty.
        /// </summary>
        public IWeekdayDescriptor GetWeekdayDescriptor(TipDayOfWeek dayOfWeek)
        {
            IWeekdayDescriptor weekdayDescriptor = null;
            int weekdayNumber = (int)dayOfWeek;
            IListMapModelItem<IWeekdayDescriptor> weekdayDescriptors = this.WeekdayDescriptors;
            if ((0 <= weekdayNumber) && 
                    (weekdayNumber < weekdayDescriptors.Count))
            {
                weekdayDescriptor = weekdayDescriptors[weekdayNumber];
            }
            return weekdayDescriptor;
        }
        /// <summary>
        /// Seeds seven descriptors only when the list is empty, so a second call adds nothing and
        /// returns false. Returns true only when this call added them.
        /// </summary>
        public bool CreateAndAddWeekdayDescriptors()
        {
            bool done = false;
            if (this.WeekdayDescriptors.Count == 0)
            {
                // Ids run from "1" to "7". The descriptor's own DayOfWeek is what decides the
                // weekend test below.
                for (int weekdayNumber = 1; weekdayNumber <= 7; weekdayNumber++)
                {
                    IWeekdayDescriptor weekday = this.CreateWeekdayDescriptor();
                    weekday.Id = weekdayNumber.ToString();
                    if (weekday.DayOfWeek != TipDayOfWeek.Saturday && weekday.DayOfWeek != TipDayOfWeek.Sunday)
                    {
                        // Weekdays get 480 minutes (8 × 60). Saturday and Sunday keep whatever the
                        // new descriptor starts with.
                        weekday.PlannedWorkingMinutes = (8 * 60); // Default entry.
                    }
                    this.WeekdayDescriptors.Add(weekday);
                }
                done = true;
            }
            return done;
        }
        #endregion // Weekday methods

        #region Model item property methods
        public IModelVersionNumber VersionNumber
        {
            get { return (this.GetPropertyValue(CategoryDictionaryConstants.IdVersionNumber) as IModelVersionNumber); }
            set { this.SetPropertyValue(CategoryDictionaryConstants.IdVersionNumber, value); }
        }
	    /// <summary>
	    /// Stored integer behind ProductCode; this is the value that gets persisted.
	    /// </summary>
	    public Int32 ProductCodeNumber 
        { 
            get { return (Int32)(this.GetPropertyValue(CategoryDictionaryConstants.IdProductCodeNumber)); }
            set { this.SetPropertyValue(CategoryDictionaryConstants.IdProductCodeNumber, value); } 
        }
        /// <summary>
        /// Derived value. Reading and writing go through GetDerivedPropertyValue and
        /// SetDerivedPropertyValue below.
        /// </summary>
        public TipProductCode ProductCode
        {
            get { return (TipProductCode)(this.GetPropertyValue(CategoryDictionaryConstants.IdProductCode)); }
            set { this.SetPropertyValue(CategoryDictionaryConstants.IdProductCode, value); }
        }
	    public IModelVersionNumber MinimumCompatibleVersionNumber
	    {
		    get { return (this.GetPropertyValue(CategoryDictionaryConstants.IdMinimumCompatibleVersionNumber) as IModelVersionNumber); }
		    set { this.SetPropertyValue(CategoryDictionaryConstants.IdMinimumCompatibleVersionNumber, value); }
	    }
        /// <summary>
        /// Any derived property other than ProductCode yields null.
        /// </summary>
        public override object GetDerivedPropertyValue(IModelProperty property)
        {
            object propertyValue = null;
            if (property.Id == CategoryDictionaryConstants.IdProductCode)
            {
                // Enum.ToObject accepts numbers with no named TipProductCode member, so an unknown
                // stored code still loads without throwing.
                propertyValue = Enum.ToObject(typeof(TipProductCode), this.ProductCodeNumber);
            }
            return propertyValue;
        }
        public override void SetDerivedPropertyValue(IModelProperty property, object value)
        {
            if (property.Id == CategoryDictionaryConstants.IdProductCode)
            {
                // Convert.ToInt32 accepts the enum or any convertible number. A value that is not
                // convertible throws here.
                this.ProductCodeNumber = Convert.ToInt32(value);
            }
        } 
        #endregion // Model item property methods

        #region Preprocessing methods
        /// <summary>
        /// Stamps version and product data just before a save, and only when this item is marked
        /// for commit.
        /// </summary>
        public override void PreprocessCommit()
        {
            base.PreprocessCommit();
            if (this.MarkedForCommit)
            {
                // Update version number information.
                IModelPropertyInternal prop = this.GetProperty(CategoryDictionaryConstants.IdVersionNumber) as IModelPropertyInternal;
                // A version number the caller already changed is kept. Otherwise the executing
                // assembly's file version is written into the existing version object.
                if (!prop.ModifiedRecursive)
                {
                    IModelInternal model = (this.ItemType as IModelItemTypeInternal).Model as IModelInternal;
                    IPlatformProvider platformProvider = model.PlatformProvider;
                    // Without a platform provider the version is left as it is and not marked for
                    // commit.
                    if (platformProvider != null)
                    {
                        IModelVersionNumber versionNumber = prop.Value as IModelVersionNumber;
                        platformProvider.ReadVersionNumberFromExecutingAssembly(AssemblyVersionKind.FileVersion, versionNumber);
                        prop.MarkedForCommit = true;
                    }
                }

                IModelPropertyInternal prodPr = this.GetProperty(CategoryDictionaryConstants.IdProductCodeNumber) as IModelPropertyInternal;
                // Fills the product code from the model only when the caller has not set it.
                if (!prodPr.ModifiedRecursive)
                {
                    ILatteModel model = (this.ItemType as IModelItemTypeInternal).Model as ILatteModel;
                    prodPr.Value = Convert.ToInt32(model.ProductCode);
                    prodPr.MarkedForCommit = true;
                }

                IModelPropertyInternal minPr = this.GetProperty(CategoryDictionaryConstants.IdMinimumCompatibleVersionNumber) as IModelPropertyInternal;
                // The minimum compatible version is reset to "5.0" on every commit unless the
                // caller changed it. Parse writes into the existing object rather than replacing
                // it.
                if (!minPr.ModifiedRecursive)
                {
                    IModelVersionNumber versionNumber = minPr.Value as IModelVersionNumber;
                    versionNumber.Parse("5.0");
                    minPr.MarkedForCommit = true;
                }
            }
        }
        #endregion // Preprocessing methods

        #region Initialization methods
        /// <summary>
        /// Seeds default work, collaboration and leave types. Nothing here checks for existing
        /// entries, so calling it again adds a second set with the same ids.
        /// </summary>
        public void Initialize()
        {
            IModelItemTypeInternal itemType = this.ItemType as IModelItemTypeInternal;
            ILatteModel model = itemType.Model as ILatteModel;
            ILatteLocalizationProvider localizationProvider = model.LocalizationProvider;
            // Use IDs from file "WorkTypesAndLeaveTypeIDs.txt".
            this.CreateAndAddWorkType("58", false, "Lemonade Glass", localizationProvider);
            this.CreateAndAddWorkType("55", true, "Laurel Wreath", localizationProvider);
            this.CreateAndAddWorkType("40", false, "Lemonade Glass", localizationProvider);
            this.CreateAndAddWorkType("52", true, "Messages", localizationProvider);
            this.CreateAndAddWorkType("38", true, "Lecture", localizationProvider);
            this.CreateAndAddWorkType("4", true, "Crystal Ball", localizationProvider);
            this.CreateAndAddWorkType("19", true, "Phone Conference", localizationProvider);
            this.CreateAndAddWorkType("43", true, "Debug", localizationProvider);
            this.CreateAndAddWorkType("23", true, "Presentation with Chart", localizationProvider);
            this.CreateAndAddWorkType("24", true, "Presentation", localizationProvider);
            this.CreateAndAddWorkType("20", true, "Businesspeople 2", localizationProvider);
            this.CreateAndAddWorkType("1", true, "Drawing Utensils", localizationProvider);
            this.CreateAndAddWorkType("3", true, "Command Line", localizationProvider);
            this.CreateAndAddWorkType("8", true, "Fountain Pen", localizationProvider);
            this.CreateAndAddWorkType("33", true, "Mug", localizationProvider);
            this.CreateAndAddWorkType("25", true, "Mail", localizationProvider);
            this.CreateAndAddWorkType("2", true, "Scales", localizationProvider);
            this.CreateAndAddWorkType("37", true, "ID Card", localizationProvider);
            this.CreateAndAddWorkType("61", false, "Lemonade Glass", localizationProvider);
            this.CreateAndAddWorkType("53", true, "Champagne Glass", localizationProvider);
            this.CreateAndAddWorkType("29", true, "Boxed Software", localizationProvider);
            this.CreateAndAddWorkType("49", true, "Gears", localizationProvider);
            this.CreateAndAddWorkType("47", true, "Questions and Answers", localizationProvider);
            this.CreateAndAddWorkType("39", false, "Banana", localizationProvider);
            this.CreateAndAddWorkType("48", true, "Truck", localizationProvider);
            this.CreateAndAddWorkType("50", true, "Cabinet", localizationProvider);
            this.CreateAndAddWorkType("57", false, "Lemonade Glass", localizationProvider);
            this.CreateAndAddWorkType("35", true, "Dumbbell", localizationProvider);
            this.CreateAndAddWorkType("42", true, "Checkered Flag", localizationProvider);
            this.CreateAndAddWorkType("12", true, "Marker", localizationProvider);
            this.CreateAndAddWorkType("31", true, "Binoculars", localizationProvider);
            this.CreateAndAddWorkType("59", false, "Lemonade Glass", localizationProvider);
            this.CreateAndAddWorkType("60", false, "Lemonade Glass", localizationProvider);
            this.CreateAndAddWorkType("22", true, "Office Building", localizationProvider);
            this.CreateAndAddWorkType("18", true, "Fire", localizationProvider);
            this.CreateAndAddWorkType("44", true, "Web", localizationProvider);
            this.CreateAndAddWorkType("45", true, "Web", localizationProvider);
            this.CreateAndAddWorkType("51", true, "Users 3", localizationProvider);
            this.CreateAndAddWorkType("21", true, "Users 2", localizationProvider);
            this.CreateAndAddWorkType("30", true, "Pylon", localizationProvider);
            this.CreateAndAddWorkType("14", true, "Crash Test Dummy", localizationProvider);
            this.CreateAndAddWorkType("13", true, "Clipboard Checked", localizationProvider);
            this.CreateAndAddWorkType("26", true, "Clock", localizationProvider);
            this.CreateAndAddWorkType("32", true, "Toilet Paper", localizationProvider);
            this.CreateAndAddWorkType("34", true, "Graduate", localizationProvider);
            this.CreateAndAddWorkType("56", true, "Airplane", localizationProvider);
            this.CreateAndAddWorkType("46", true, "Toolbox", localizationProvider);

            // Use IDs from file "WorkTypesAndLeaveTypeIDs.txt".
            this.CreateAndAddCollaborationType("0", true, false, localizationProvider);
            this.CreateAndAddCollaborationType("1", false, true, localizationProvider);
            this.CreateAndAddCollaborationType("2", false, true, localizationProvider);
            this.CreateAndAddCollaborationType("10", false, false, localizationProvider);
            this.CreateAndAddCollaborationType("3", false, true, localizationProvider);
            this.CreateAndAddCollaborationType("4", false, false, localizationProvider);
            this.CreateAndAddCollaborationType("5", false, true, localizationProvider);
            this.CreateAndAddCollaborationType("6", false, false, localizationProvider);
            this.CreateAndAddCollaborationType("7", false, true, localizationProvider);
            this.CreateAndAddCollaborationType("8", false, false, localizationProvider);
            this.CreateAndAddCollaborationType("9", false, true, localizationProvider);

            // Use IDs from file "WorkTypesAndLeaveTypeIDs.txt".
            this.CreateAndAddLeaveType("0", true, localizationProvider);
            this.CreateAndAddLeaveType("1", true, localizationProvider);
            this.CreateAndAddLeaveType("2", true, localizationProvider);
            this.CreateAndAddLeaveType("3", false, localizationProvider);
        }
        /// <summary>
        /// Creates one work type, names it in every supported language, and appends it. Without a
        /// localization provider the id is used as the name.
        /// </summary>
        private void CreateAndAddWorkType(string id, bool isChargeable, string iconName, ILatteLocalizationProvider localizationProvider)
        {
            IWorkType type = this.CreateWorkType();
            type.Id = id;
            type.IsChargeable = isChargeable;
            type.IconSourceType = IconSourceType.Resource;
            type.IconName = iconName;
            if (localizationProvider != null)
            {
                IList<string> currentLanguageCodes = localizationProvider.SupportedLanguageCodes;
                // The provider's current language is saved and restored after the loop, which
                // switches it once per language. An exception inside the loop would leave it
                // switched.
                string tempLanguageCode = localizationProvider.LanguageCode;
                foreach (string languageCode in currentLanguageCodes)
                {
                    localizationProvider.LanguageCode = languageCode;
                    type.Names.SetString(languageCode, localizationProvider.GetWorkTypeName(id));
                }
                localizationProvider.LanguageCode = tempLanguageCode;
            }
            else
            {
                type.Name = id;
            }
            this.WorkTypes.Add(type);
        }
        /// <summary>
        /// Same pattern as CreateAndAddWorkType, using collaboration-type names.
        /// </summary>
        private void CreateAndAddCollaborationType(string id, bool soloEffort, bool interrupting, ILatteLocalizationProvider localizationProvider)
        {
            ICollaborationType type = this.CreateCollaborationType();
            type.Id = id;
            type.IsSoloEffort = soloEffort;
            type.IsInterrupting = interrupting;
            if (localizationProvider != null)
            {
                IList<string> currentLanguageCodes = localizationProvider.SupportedLanguageCodes;
                string tempLanguageCode = localizationProvider.LanguageCode;
                foreach (string languageCode in currentLanguageCodes)
                {
                    localizationProvider.LanguageCode = languageCode;
                    type.Names.SetString(languageCode, localizationProvider.GetCollaborationTypeName(id));
                }
                localizationProvider.LanguageCode = tempLanguageCode;
            }
            else
            {
                type.Name = id;
            }
            this.CollaborationTypes.Add(type);
        }
        /// <summary>
        /// Same pattern as CreateAndAddWorkType, using leave-type names.
        /// </summary>
        private void CreateAndAddLeaveType(string id, bool isPaid, ILatteLocalizationProvider localizationProvider)
        {
            ILeaveType type = this.CreateLeaveType();
            type.Id = id;
            type.IsPaid = isPaid;
            if (localizationProvider != null)
            {
                IList<string> currentLanguageCodes = localizationProvider.SupportedLanguageCodes;
                string tempLanguageCode = localizationProvider.LanguageCode;
                foreach (string languageCode in currentLanguageCodes)
                {
                    localizationProvider.LanguageCode = languageCode;
                    type.Names.SetString(languageCode, localizationProvider.GetLeaveTypeName(id));
                }
                localizationProvider.LanguageCode = tempLanguageCode;
            }
            else
            {
                type.Name = id;
            }
            this.LeaveTypes.Add(type);
        }
        #endregion // Initialization methods
        #endregion // ICategoryDictionary Members
    }
}
