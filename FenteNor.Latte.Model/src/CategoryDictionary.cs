/*
 * Holds a Latte model's category lists (work types, projects, collaboration types, persons, leave
 * types, hourly rates and weekday descriptors) as list-map properties in the base ModelItem
 * property store, each read and created through a constant property ID. Every list has a typed
 * getter and a Create method, and the helper methods here call Add after each Create. Initialize
 * seeds the work, collaboration and leave lists with built-in entries, naming them through the
 * model's localization provider when there is one. CreateAndAddWeekdayDescriptors fills the
 * weekday list once. PreprocessCommit stamps version and product metadata before a commit, but
 * only on properties a caller has not already changed.
 */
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
    /// Property storage and change tracking come from ModelItem; this class adds typed access keyed
    /// by CategoryDictionaryConstants IDs, which CategoryDictionaryType registers.
    /// </summary>
    public class CategoryDictionary : ModelItem, ICategoryDictionary
    {
        #region Construction and destruction

        /// <summary>
        /// The parent property and item type go straight to the base, which holds the property
        /// values read below.
        /// </summary>
        public CategoryDictionary(IModelProperty parentProperty, IModelItemType itemType)
            : base(parentProperty, itemType)
        {
        }
        #endregion // Construction and destruction


        #region ICategoryDictionary Members
        #region WorkType methods
        public IListMapModelItem<IWorkType> WorkTypes
        {
            // The as-cast yields null rather than throwing if the stored value is not a list of
            // IWorkType.
            get { return (this.GetPropertyValue(CategoryDictionaryConstants.IdWorkTypes) as IListMapModelItem<IWorkType>); }
        }
        public IWorkType CreateWorkType()
        {
            // The new item is built from the list property's element type; CreateAndAddWorkType
            // follows this call with WorkTypes.Add.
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
        /// Returns the list for a kind in untyped form, so callers can treat any category list
        /// alike. Weekday descriptors cannot be reached this way.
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
                // Any kind without a case here, including future enum members, raises
                // NotSupportedException instead of returning null.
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
        /// Looks up by position in the list, not by Id: the numeric value of dayOfWeek is used as
        /// the index. With seven entries, values 0 to 6 return a descriptor, while 7, a negative
        /// value or an empty list returns null.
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
        /// Returns true only when the list was empty and has now been filled; a list holding any
        /// entry is left unchanged and false is returned, so repeated calls add nothing.
        /// </summary>
        public bool CreateAndAddWeekdayDescriptors()
        {
            bool done = false;
            if (this.WeekdayDescriptors.Count == 0)
            {
                // Creates seven descriptors whose Ids are the strings "1" through "7".
                for (int weekdayNumber = 1; weekdayNumber <= 7; weekdayNumber++)
                {
                    IWeekdayDescriptor weekday = this.CreateWeekdayDescriptor();
                    weekday.Id = weekdayNumber.ToString();
                    // The check reads DayOfWeek after the Id has been set. Days reported as
                    // Saturday or Sunday keep whatever planned minutes a new descriptor has.
                    if (weekday.DayOfWeek != TipDayOfWeek.Saturday && weekday.DayOfWeek != TipDayOfWeek.Sunday)
                    {
                        // 8 * 60 = 480 minutes for every other day.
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
        /// <summary>
        /// The version number is an object the commit step updates in place through its Value, not
        /// a plain value type.
        /// </summary>
        public IModelVersionNumber VersionNumber
        {
            get { return (this.GetPropertyValue(CategoryDictionaryConstants.IdVersionNumber) as IModelVersionNumber); }
            set { this.SetPropertyValue(CategoryDictionaryConstants.IdVersionNumber, value); }
        }
	    public Int32 ProductCodeNumber 
        { 
            // The unboxing cast throws if the stored value is null or not an Int32.
            get { return (Int32)(this.GetPropertyValue(CategoryDictionaryConstants.IdProductCodeNumber)); }
            set { this.SetPropertyValue(CategoryDictionaryConstants.IdProductCodeNumber, value); } 
        }
        /// <summary>
        /// This is the enum view of ProductCodeNumber; setting it writes through to the integer via
        /// SetDerivedPropertyValue.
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
        /// Only ProductCode is derived here; any other property ID gets null. Enum.ToObject accepts
        /// numbers without a named member, so ProductCodeNumber 42 yields a TipProductCode holding
        /// 42.
        /// </summary>
        public override object GetDerivedPropertyValue(IModelProperty property)
        {
            object propertyValue = null;
            if (property.Id == CategoryDictionaryConstants.IdProductCode)
            {
                propertyValue = Enum.ToObject(typeof(TipProductCode), this.ProductCodeNumber);
            }
            return propertyValue;
        }
        /// <summary>
        /// Convert.ToInt32 on a TipProductCode value stores its underlying number, so a get after a
        /// set returns the same code. Other property IDs are ignored.
        /// </summary>
        public override void SetDerivedPropertyValue(IModelProperty property, object value)
        {
            if (property.Id == CategoryDictionaryConstants.IdProductCode)
            {
                this.ProductCodeNumber = Convert.ToInt32(value);
            }
        } 
        #endregion // Model item property methods

        #region Preprocessing methods
        /// <summary>
        /// Runs the base preprocessing first, then acts only if this item is marked for commit.
        /// Each of the three metadata properties is refreshed only when it has not been modified,
        /// including nested changes, so a value set explicitly by a caller survives the commit.
        /// </summary>
        public override void PreprocessCommit()
        {
            base.PreprocessCommit();
            if (this.MarkedForCommit)
            {
                // Update version number information.
                IModelPropertyInternal prop = this.GetProperty(CategoryDictionaryConstants.IdVersionNumber) as IModelPropertyInternal;
                if (!prop.ModifiedRecursive)
                {
                    // The platform provider is reached through the model that owns this item's
                    // type.
                    IModelInternal model = (this.ItemType as IModelItemTypeInternal).Model as IModelInternal;
                    IPlatformProvider platformProvider = model.PlatformProvider;
                    // Without a platform provider the version number is left as is and not marked
                    // for commit.
                    if (platformProvider != null)
                    {
                        IModelVersionNumber versionNumber = prop.Value as IModelVersionNumber;
                        // Fills the existing version-number object in place from the executing
                        // assembly's file version, then marks the property so the new value is
                        // committed.
                        platformProvider.ReadVersionNumberFromExecutingAssembly(AssemblyVersionKind.FileVersion, versionNumber);
                        prop.MarkedForCommit = true;
                    }
                }

                IModelPropertyInternal prodPr = this.GetProperty(CategoryDictionaryConstants.IdProductCodeNumber) as IModelPropertyInternal;
                if (!prodPr.ModifiedRecursive)
                {
                    ILatteModel model = (this.ItemType as IModelItemTypeInternal).Model as ILatteModel;
                    // Copies the model's product code as its integer value, the same form the
                    // ProductCode setter stores.
                    prodPr.Value = Convert.ToInt32(model.ProductCode);
                    prodPr.MarkedForCommit = true;
                }

                IModelPropertyInternal minPr = this.GetProperty(CategoryDictionaryConstants.IdMinimumCompatibleVersionNumber) as IModelPropertyInternal;
                if (!minPr.ModifiedRecursive)
                {
                    IModelVersionNumber versionNumber = minPr.Value as IModelVersionNumber;
                    // Parses the fixed string "5.0" into the existing version object rather than
                    // replacing it.
                    versionNumber.Parse("5.0");
                    minPr.MarkedForCommit = true;
                }
            }
        }
        #endregion // Preprocessing methods

        #region Initialization methods
        /// <summary>
        /// Appends 47 work types, 11 collaboration types and 4 leave types without checking for
        /// existing entries. A null localization provider is allowed; each entry then takes its Id
        /// as its name.
        /// </summary>
        public void Initialize()
        {
            IModelItemTypeInternal itemType = this.ItemType as IModelItemTypeInternal;
            ILatteModel model = itemType.Model as ILatteModel;
            ILatteLocalizationProvider localizationProvider = model.LocalizationProvider;
            // Use IDs from file "WorkTypesAndLeaveTypeIDs.txt".
            this.CreateAndAddWorkType(WellKnownWorkTypeIds.AnnualLeave, false, WellKnownIconNames.LemonadeGlass, localizationProvider);
            this.CreateAndAddWorkType(WellKnownWorkTypeIds.AppraisalInterview, true, WellKnownIconNames.LaurelWreath, localizationProvider);
            this.CreateAndAddWorkType(WellKnownWorkTypeIds.Break, false, WellKnownIconNames.LemonadeGlass, localizationProvider);
            this.CreateAndAddWorkType(WellKnownWorkTypeIds.Chat, true, WellKnownIconNames.Messages, localizationProvider);
            this.CreateAndAddWorkType(WellKnownWorkTypeIds.Conference, true, WellKnownIconNames.Lecture, localizationProvider);
            this.CreateAndAddWorkType(WellKnownWorkTypeIds.CostAndEffortEstimation, true, WellKnownIconNames.CrystalBall, localizationProvider);
            this.CreateAndAddWorkType(WellKnownWorkTypeIds.CustomerCare, true, WellKnownIconNames.PhoneConference, localizationProvider);
            this.CreateAndAddWorkType(WellKnownWorkTypeIds.Debugging, true, WellKnownIconNames.Debug, localizationProvider);
            this.CreateAndAddWorkType(WellKnownWorkTypeIds.Demo, true, WellKnownIconNames.PresentationWithChart, localizationProvider);
            this.CreateAndAddWorkType(WellKnownWorkTypeIds.DemoPreparation, true, WellKnownIconNames.Presentation, localizationProvider);
            this.CreateAndAddWorkType(WellKnownWorkTypeIds.DepartmentMeeting, true, WellKnownIconNames.Businesspeople2, localizationProvider);
            this.CreateAndAddWorkType(WellKnownWorkTypeIds.Design, true, WellKnownIconNames.DrawingUtensils, localizationProvider);
            this.CreateAndAddWorkType(WellKnownWorkTypeIds.Development, true, WellKnownIconNames.CommandLine, localizationProvider);
            this.CreateAndAddWorkType(WellKnownWorkTypeIds.Documentation, true, WellKnownIconNames.FountainPen, localizationProvider);
            this.CreateAndAddWorkType(WellKnownWorkTypeIds.Drink, true, WellKnownIconNames.Mug, localizationProvider);
            this.CreateAndAddWorkType(WellKnownWorkTypeIds.Email, true, WellKnownIconNames.Mail, localizationProvider);
            this.CreateAndAddWorkType(WellKnownWorkTypeIds.Evaluation, true, WellKnownIconNames.Scales, localizationProvider);
            this.CreateAndAddWorkType(WellKnownWorkTypeIds.Fair, true, WellKnownIconNames.IdCard, localizationProvider);
            this.CreateAndAddWorkType(WellKnownWorkTypeIds.Flexitime, false, WellKnownIconNames.LemonadeGlass, localizationProvider);
            this.CreateAndAddWorkType(WellKnownWorkTypeIds.HappyHour, true, WellKnownIconNames.ChampagneGlass, localizationProvider);
            this.CreateAndAddWorkType(WellKnownWorkTypeIds.Installation, true, WellKnownIconNames.BoxedSoftware, localizationProvider);
            this.CreateAndAddWorkType(WellKnownWorkTypeIds.Integration, true, WellKnownIconNames.Gears, localizationProvider);
            this.CreateAndAddWorkType(WellKnownWorkTypeIds.JobInterview, true, WellKnownIconNames.QuestionsAndAnswers, localizationProvider);
            this.CreateAndAddWorkType(WellKnownWorkTypeIds.LunchBreak, false, WellKnownIconNames.Banana, localizationProvider);
            this.CreateAndAddWorkType(WellKnownWorkTypeIds.Move, true, WellKnownIconNames.Truck, localizationProvider);
            this.CreateAndAddWorkType(WellKnownWorkTypeIds.Organization, true, WellKnownIconNames.Cabinet, localizationProvider);
            this.CreateAndAddWorkType(WellKnownWorkTypeIds.PlannedBreak, false, WellKnownIconNames.LemonadeGlass, localizationProvider);
            this.CreateAndAddWorkType(WellKnownWorkTypeIds.ProcessImprovement, true, WellKnownIconNames.Dumbbell, localizationProvider);
            this.CreateAndAddWorkType(WellKnownWorkTypeIds.ProjectManagement, true, WellKnownIconNames.CheckeredFlag, localizationProvider);
            this.CreateAndAddWorkType(WellKnownWorkTypeIds.Review, true, WellKnownIconNames.Marker, localizationProvider);
            this.CreateAndAddWorkType(WellKnownWorkTypeIds.Search, true, WellKnownIconNames.Binoculars, localizationProvider);
            this.CreateAndAddWorkType(WellKnownWorkTypeIds.SickLeave, false, WellKnownIconNames.LemonadeGlass, localizationProvider);
            this.CreateAndAddWorkType(WellKnownWorkTypeIds.SpecialLeave, false, WellKnownIconNames.LemonadeGlass, localizationProvider);
            this.CreateAndAddWorkType(WellKnownWorkTypeIds.StaffMeeting, true, WellKnownIconNames.OfficeBuilding, localizationProvider);
            this.CreateAndAddWorkType(WellKnownWorkTypeIds.Support, true, WellKnownIconNames.Fire, localizationProvider);
            this.CreateAndAddWorkType(WellKnownWorkTypeIds.SurfingBusiness, true, WellKnownIconNames.Web, localizationProvider);
            this.CreateAndAddWorkType(WellKnownWorkTypeIds.SurfingPrivate, true, WellKnownIconNames.Web, localizationProvider);
            this.CreateAndAddWorkType(WellKnownWorkTypeIds.TeamMeeting, true, WellKnownIconNames.Users3, localizationProvider);
            this.CreateAndAddWorkType(WellKnownWorkTypeIds.TechnicalMeeting, true, WellKnownIconNames.Users2, localizationProvider);
            this.CreateAndAddWorkType(WellKnownWorkTypeIds.TechnicalProblem, true, WellKnownIconNames.Pylon, localizationProvider);
            this.CreateAndAddWorkType(WellKnownWorkTypeIds.Test, true, WellKnownIconNames.CrashTestDummy, localizationProvider);
            this.CreateAndAddWorkType(WellKnownWorkTypeIds.TestPlan, true, WellKnownIconNames.ClipboardChecked, localizationProvider);
            this.CreateAndAddWorkType(WellKnownWorkTypeIds.TimeTracking, true, WellKnownIconNames.Clock, localizationProvider);
            this.CreateAndAddWorkType(WellKnownWorkTypeIds.Toilet, true, WellKnownIconNames.ToiletPaper, localizationProvider);
            this.CreateAndAddWorkType(WellKnownWorkTypeIds.Training, true, WellKnownIconNames.Graduate, localizationProvider);
            this.CreateAndAddWorkType(WellKnownWorkTypeIds.Travel, true, WellKnownIconNames.Airplane, localizationProvider);
            this.CreateAndAddWorkType(WellKnownWorkTypeIds.Workshop, true, WellKnownIconNames.Toolbox, localizationProvider);

            // Use IDs from file "WorkTypesAndLeaveTypeIDs.txt".
            this.CreateAndAddCollaborationType(WellKnownCollaborationTypeIds.IndividualWork, true, false, localizationProvider);
            this.CreateAndAddCollaborationType(WellKnownCollaborationTypeIds.Teamwork, false, true, localizationProvider);
            this.CreateAndAddCollaborationType(WellKnownCollaborationTypeIds.ScheduledMeeting, false, true, localizationProvider);
            this.CreateAndAddCollaborationType(WellKnownCollaborationTypeIds.ImpromptuMeeting, false, false, localizationProvider);
            this.CreateAndAddCollaborationType(WellKnownCollaborationTypeIds.ImpromptuMeetingExternal, false, true, localizationProvider);
            this.CreateAndAddCollaborationType(WellKnownCollaborationTypeIds.ImpromptuMeetingSelf, false, false, localizationProvider);
            this.CreateAndAddCollaborationType(WellKnownCollaborationTypeIds.PhoneCallIncoming, false, true, localizationProvider);
            this.CreateAndAddCollaborationType(WellKnownCollaborationTypeIds.PhoneCallOutgoing, false, false, localizationProvider);
            this.CreateAndAddCollaborationType(WellKnownCollaborationTypeIds.PhoneCallElse, false, true, localizationProvider);
            this.CreateAndAddCollaborationType(WellKnownCollaborationTypeIds.InstantMessaging, false, false, localizationProvider);
            this.CreateAndAddCollaborationType(WellKnownCollaborationTypeIds.InstantMessagingIncoming, false, true, localizationProvider);

            // Use IDs from file "WorkTypesAndLeaveTypeIDs.txt".
            this.CreateAndAddLeaveType(WellKnownLeaveTypeIds.AnnualLeave, true, localizationProvider);
            this.CreateAndAddLeaveType(WellKnownLeaveTypeIds.SickLeave, true, localizationProvider);
            this.CreateAndAddLeaveType(WellKnownLeaveTypeIds.SpecialLeave, true, localizationProvider);
            this.CreateAndAddLeaveType(WellKnownLeaveTypeIds.Flexitime, false, localizationProvider);
        }
        /// <summary>
        /// Builds one work type with a resource icon and adds it to WorkTypes. The name is
        /// localized per language when a provider exists; otherwise the Id is used as the name.
        /// </summary>
        private void CreateAndAddWorkType(string id, bool isChargeable, string iconName, ILatteLocalizationProvider localizationProvider)
        {
            IWorkType type = this.CreateWorkType();
            type.Id = id;
            type.IsChargeable = isChargeable;
            type.IconSourceType = IconSourceType.Resource;
            type.IconName = iconName;
            // With a provider, Names holds one entry per supported language code, and Name is not
            // set directly.
            if (localizationProvider != null)
            {
                IList<string> currentLanguageCodes = localizationProvider.SupportedLanguageCodes;
                // The provider's current language is saved so the loop can switch languages and
                // then restore it for later callers.
                string tempLanguageCode = localizationProvider.LanguageCode;
                foreach (string languageCode in currentLanguageCodes)
                {
                    // GetWorkTypeName takes only the id, so the language is selected by setting
                    // LanguageCode before each lookup.
                    localizationProvider.LanguageCode = languageCode;
                    type.Names.SetString(languageCode, localizationProvider.GetWorkTypeName(id));
                }
                localizationProvider.LanguageCode = tempLanguageCode;
            }
            else
            {
                type.Name = id;
            }
            // The item is added only after all its properties are set.
            this.WorkTypes.Add(type);
        }
        /// <summary>
        /// Follows the same naming pattern as CreateAndAddWorkType, setting the solo and
        /// interrupting flags and adding the result to CollaborationTypes.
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
                // Restores the language saved before the loop.
                localizationProvider.LanguageCode = tempLanguageCode;
            }
            else
            {
                type.Name = id;
            }
            this.CollaborationTypes.Add(type);
        }
        /// <summary>
        /// Follows the same naming pattern as CreateAndAddWorkType, setting IsPaid and adding the
        /// result to LeaveTypes.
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
                // Restores the language saved before the loop.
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
