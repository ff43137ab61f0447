using System;
using System.Reflection;
using FenteNor.Cafe.Logging;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;

namespace FenteNor.Latte.Model
{
    /// <summary>
    /// Implementation of <see cref="ILatteModel"/>.
    /// </summary>
    public class LatteModel : AbstractModel, ILatteModel
    {
        private ILatteLocalizationProvider localizationProvider = null;
        private bool autoDeleteEmptyParentFolders = false;
        private TipProductCode productCode = TipProductCode.FenteNorForWindows;

        /// <summary>
        /// Initializes a new instance of the <see cref="LatteModel"/> class.
        /// </summary>
        /// <param name="parentProperty">The parent model property.</param>
        /// <param name="itemType">The model item type.</param>
        public LatteModel(IModelProperty parentProperty, IModelItemType itemType)
            : base(parentProperty, itemType)
        {
        }

        #region ILatteModel Members

        /// <inheritdoc/>
        public override void Commit()
        {
            // Commit only writes when PreprocessCommit on the parent property's serializer returns
            // true; PostprocessCommit runs only after a successful Commit, so a failed write never
            // reaches postprocessing.
            int logId = Log.WriteEnter(MethodInfo.GetCurrentMethod());
            try
            {
                IModelPropertySerializerInternal serializer = ParentProperty.PropertyType.PropertySerializer as IModelPropertySerializerInternal;
                // The serializer is cast with "as", so a serializer that does not implement the
                // internal interface gives null here and fails on this call.
                if (serializer.PreprocessCommit(ParentProperty))
                {
                    serializer.Commit(ParentProperty);
                    serializer.PostprocessCommit(ParentProperty);
                }
            }
            catch (Exception ex)
            {
                Log.Write(ex, logId);
                // Any exception is logged against the enter id before it leaves this method, and
                // WriteLeave is reached only when no exception occurs.
                throw;
            }
            Log.WriteLeave(MethodInfo.GetCurrentMethod(), logId);
        }

        /// <inheritdoc/>
        public bool AutoDeleteEmptyParentFolders 
        {
            get { return autoDeleteEmptyParentFolders; }
            set { autoDeleteEmptyParentFolders = value; }
        }

        /// <inheritdoc/>
        public TipProductCode ProductCode 
        {
            get { return productCode; }
            set { productCode = value; }
        }

        /// <inheritdoc/>
        public IUserPreferences UserPreferences
        {
            // The GUID strings are property ids registered in LatteModelType; a getter and its
            // setter must use the same id as the registration, or the lookup targets a different
            // property.
            get { return GetPropertyValue("1571F536-08ED-4536-9DD2-78097500C849") as IUserPreferences; }
            set { SetPropertyValue("1571F536-08ED-4536-9DD2-78097500C849", value); }
        }

        /// <inheritdoc/>
        public IUserPreferences CreateUserPreferences(bool initialize)
        {
            UserPreferences userPreferences = CreateItem("1571F536-08ED-4536-9DD2-78097500C849") as UserPreferences;
            if (initialize)
            {
                userPreferences.Initialize();
            }
            return userPreferences;
        }

        /// <inheritdoc/>
        public ILatteLocalizationProvider LocalizationProvider
        {
            get { return localizationProvider; }
            set { localizationProvider = value; }
        }

        /// <inheritdoc/>
        public ICategoryDictionary CategoryDictionary
        {
            get { return GetPropertyValue("EB1F7C27-D3BE-4476-AB84-014AC87459B7") as ICategoryDictionary; }
            set { SetPropertyValue("EB1F7C27-D3BE-4476-AB84-014AC87459B7", value); }
        }

        /// <inheritdoc/>
        public ICategoryDictionary CreateCategoryDictionary(bool initialize)
        {
            CategoryDictionary categoryDictionary = CreateItem("EB1F7C27-D3BE-4476-AB84-014AC87459B7") as CategoryDictionary;
            if (initialize)
            {
                categoryDictionary.Initialize();
            }
            return categoryDictionary;
        }

        /// <inheritdoc/>
        public bool IsSharedCategoryDictionary
        {
            // The value is unboxed directly, so this getter depends on the registered property
            // holding a Boolean.
            get { return (bool)GetPropertyValue("8F0843DF-75B4-4BD8-9E4A-B8FD20152BD2"); }
            set { SetPropertyValue("8F0843DF-75B4-4BD8-9E4A-B8FD20152BD2", value); }
        }

        /// <inheritdoc/>
        public IActivityDays ActivityDays
        {
            get { return GetPropertyValue("87767E57-C5DD-4809-B86B-036488713195") as IActivityDays; }
        }

        /// <inheritdoc/>
        public ICalendarDays CalendarDays
        {
            get { return GetPropertyValue("9010E4A5-0073-427E-B1F3-69D3CF8D4AC9") as ICalendarDays; }
        }

        /// <inheritdoc/>
        public IDay GetDay(DateTime date, bool getActivityDay = true, bool getCalendarDay = true, 
                           bool createActivityDayIfNull = false, bool createCalendarDayIfNull = false)
        {
            // Returns null only when neither day is requested or neither exists and creation was
            // not asked for; otherwise the Day may hold just one of the two parts.
            IDay result = null;
            IActivityDay activityDay = null;
            if (getActivityDay)
            {
                activityDay = ActivityDays.CreateOrGetActivityDay(date, createActivityDayIfNull);
            }
            ICalendarDay calendarDay = null;
            if (getCalendarDay)
            {
                calendarDay = CalendarDays.CreateOrGetCalendarDay(date, createCalendarDayIfNull);
            }
            if (activityDay != null || calendarDay != null)
            {
                result = new Day(activityDay, calendarDay);
            }
            return result;
        }

        /// <inheritdoc/>
        public IWeekdayDescriptor GetWeekdayDescriptor(TipDayOfWeek dayOfWeek)
        {
            IWeekdayDescriptor weekdayDescriptor = null;
            CategoryDictionary categoryDictionary = null;
            // When the dictionary is shared, weekday settings come from the user dictionary
            // instead of the model's own one; if the chosen dictionary is missing, the result is
            // null.
            if (IsSharedCategoryDictionary)
            {
                categoryDictionary = UserCategoryDictionary as CategoryDictionary;
            }
            else
            {
                categoryDictionary = CategoryDictionary as CategoryDictionary;
            }
            if (categoryDictionary != null)
            {
                weekdayDescriptor = categoryDictionary.GetWeekdayDescriptor(dayOfWeek);
            }
            return weekdayDescriptor;
        }

        /// <inheritdoc/>
        public bool CreateAndAddWeekdayDescriptors()
        {
            bool result = false;
            CategoryDictionary categoryDictionary = null;
            // This uses the same choice of dictionary as GetWeekdayDescriptor, so descriptors are
            // created in the dictionary that lookups read from; without a dictionary it returns
            // false.
            if (IsSharedCategoryDictionary)
            {
                categoryDictionary = UserCategoryDictionary as CategoryDictionary;
            }
            else
            {
                categoryDictionary = CategoryDictionary as CategoryDictionary;
            }
            if (categoryDictionary != null)
            {
                result = categoryDictionary.CreateAndAddWeekdayDescriptors(); 
            }
            return result;
        }

        /// <inheritdoc/>
        public IDayViewSidePaneDescriptor DayViewSidePaneDescriptor
        {
            get { return GetPropertyValue("68D7D7A9-E846-4BF0-81A8-37582CA9EEEB") as IDayViewSidePaneDescriptor; }
            set { SetPropertyValue("68D7D7A9-E846-4BF0-81A8-37582CA9EEEB", value); }
        }

        /// <inheritdoc/>
        public IDayViewSidePaneDescriptor CreateDayViewSidePaneDescriptor(bool initialize)
        {
            DayViewSidePaneDescriptor dayViewSidepaneDescriptor = 
                CreateItem("68D7D7A9-E846-4BF0-81A8-37582CA9EEEB") as DayViewSidePaneDescriptor;
            if (initialize)
            {
                dayViewSidepaneDescriptor.Initialize();
            }
            return dayViewSidepaneDescriptor;
        }

        /// <inheritdoc/>
        public IReportViewSidePaneDescriptor ReportViewSidePaneDescriptor
        {
            get { return GetPropertyValue("CA9CFD98-E93C-4523-9E19-2CF370AA3FDB") as IReportViewSidePaneDescriptor; }
            set { SetPropertyValue("CA9CFD98-E93C-4523-9E19-2CF370AA3FDB", value); }
        }

        /// <inheritdoc/>
        public IReportViewSidePaneDescriptor CreateReportViewSidePaneDescriptor(bool initialize)
        {
            ReportViewSidePaneDescriptor reportViewSidepaneDescriptor =
                CreateItem("CA9CFD98-E93C-4523-9E19-2CF370AA3FDB") as ReportViewSidePaneDescriptor;
            if (initialize)
            {
                reportViewSidepaneDescriptor.Initialize();
            }
            return reportViewSidepaneDescriptor;
        }

        /// <inheritdoc/>
        public IReportConfiguration ReportConfiguration
        {
            get { return GetPropertyValue("2CD4937B-5773-4A3E-AF14-A6D075BAD2C3") as IReportConfiguration; }
            set { SetPropertyValue("2CD4937B-5773-4A3E-AF14-A6D075BAD2C3", value); }
        }

        /// <inheritdoc/>
        public IReportConfiguration CreateReportConfiguration(bool initialize = true)
        {
            IReportConfiguration reportConfiguration = CreateItem("2CD4937B-5773-4A3E-AF14-A6D075BAD2C3") as ReportConfiguration;
            if (initialize)
            {
                // The localization provider is taken from the owning model via the item type, not
                // from this instance, so the model must have its provider set before a
                // configuration is initialized.
                IModelItemTypeInternal  itemType = ItemType as IModelItemTypeInternal;
                ILatteModel model = itemType.Model as ILatteModel;
                ILatteLocalizationProvider latteLocalizationProvider = model.LocalizationProvider;
                IReportUserGroup allUsersReportUserGroup = reportConfiguration.CreateReportUserGroup();
                
                // The all-users group always gets this fixed id, so every initialized
                // configuration starts with a group that has the same identity.
                allUsersReportUserGroup.Id = "{52D738B2-43BF-4236-996B-8C01A8CA2288}";
                allUsersReportUserGroup.Name = latteLocalizationProvider.AllUsersReportUserGroupName;
                reportConfiguration.ReportUserGroups.Add(allUsersReportUserGroup);
            }
            return reportConfiguration;
        }

        /// <inheritdoc/>
        public IDraftItemRepository DraftItemRepository
        {
            get { return GetPropertyValue("C8FF8C22-CBAC-4A1C-9A31-AF59A940E288") as IDraftItemRepository; }
            set { SetPropertyValue("C8FF8C22-CBAC-4A1C-9A31-AF59A940E288", value); }
        }

        /// <inheritdoc/>
        public IDraftItemRepository CreateDraftItemRepository()
        {
            return CreateItem("C8FF8C22-CBAC-4A1C-9A31-AF59A940E288") as IDraftItemRepository;
        }

        /// <inheritdoc/>
        public void Initialize()
        {
            // Defaults are created only for parts that are absent, so a second call leaves
            // existing settings unchanged.
            if (UserPreferences == null)
            {
                UserPreferences = CreateUserPreferences(true);
            }
            IModelItemPropertyInternal itemProperty = GetProperty("EB1F7C27-D3BE-4476-AB84-014AC87459B7", null, true) as IModelItemPropertyInternal;
            // A file-based property counts as absent when its file does not exist; any other
            // property counts as absent when its value is null.
            if ((itemProperty.IsFileBased && itemProperty.FileInfo.Exists == false) ||
                (itemProperty.IsFileBased == false && CategoryDictionary == null))
            {
                CategoryDictionary = CreateCategoryDictionary(true);
            }
            itemProperty = GetProperty("68D7D7A9-E846-4BF0-81A8-37582CA9EEEB", null, true) as IModelItemPropertyInternal;
            if ((itemProperty.IsFileBased && itemProperty.FileInfo.Exists == false) ||
                (itemProperty.IsFileBased == false && DayViewSidePaneDescriptor == null))
            {
                DayViewSidePaneDescriptor = CreateDayViewSidePaneDescriptor(true);
            }
        }
        #endregion // ILatteModel Members

        /// <inheritdoc/>
        public ICategoryDictionary UserCategoryDictionary
        {
            get { return GetPropertyValue("F3BE3B0D-1C4F-4735-ACB6-4893691D5440") as ICategoryDictionary; }
            set { SetPropertyValue("F3BE3B0D-1C4F-4735-ACB6-4893691D5440", value); }
        }

        /// <inheritdoc/>
        public ICategoryDictionary CreateUserCategoryDictionary()
        {
            // The created dictionary's name property is set to its own property id, which sets
            // this user dictionary apart from the model's regular dictionary.
            ICategoryDictionary categoryDictionary = CreateItem("F3BE3B0D-1C4F-4735-ACB6-4893691D5440") as ICategoryDictionary;
            IModelPropertyInternal nameProperty = categoryDictionary.GetProperty("C9E7033A-C611-4213-B6E0-3E1B7329C92B", null, true) as IModelPropertyInternal;
            nameProperty.ValueInternal = "F3BE3B0D-1C4F-4735-ACB6-4893691D5440";
            return categoryDictionary;
        }
    }
}
