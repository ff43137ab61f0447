/*
 * Model object for Latte data. Most of its data is kept as model properties keyed by
 * LatteModelConstants ids: user preferences, category dictionaries, day collections, side-pane
 * descriptors, report configuration and draft items. Three plain fields hold settings outside that
 * property store. Each CreateX method builds an item through CreateItem and can optionally
 * initialize it, and Initialize uses these methods to fill in user preferences, the category
 * dictionary and the day-view side pane when they are absent. Weekday lookups choose between the
 * model's own dictionary and the user category dictionary according to IsSharedCategoryDictionary.
 * Commit passes the parent property through its serializer in preprocess, commit, postprocess
 * order.
 */
using System;
using System.Reflection;
using FenteNor.Cafe.Logging;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Model.Constants;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model
{
    /// <summary>
    /// Implementation of <see cref="ILatteModel"/>.
    /// </summary>
    public class LatteModel : AbstractModel, ILatteModel
    {
        /// <summary>
        /// Kept in a plain field rather than a model property; UserPreferences.Initialize and
        /// CreateReportConfiguration read it through ILatteModel to obtain localized default names.
        /// </summary>
        private ILatteLocalizationProvider localizationProvider = null;
        private bool autoDeleteEmptyParentFolders = false;
        /// <summary>
        /// Plain-field product code, defaulting to FenteNorForWindows;
        /// UserPreferences.PreprocessCommit copies it as an integer into ProductCodeNumber when
        /// that property has not been modified.
        /// </summary>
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
            // The id returned here is passed to both the exception log and the leave log so they
            // pair with this entry.
            int logId = Log.WriteEnter(MethodInfo.GetCurrentMethod());
            try
            {
                IModelPropertySerializerInternal serializer = ParentProperty.PropertyType.PropertySerializer as IModelPropertySerializerInternal;
                // PreprocessCommit decides whether anything is written; when it returns false,
                // neither Commit nor PostprocessCommit runs.
                if (serializer.PreprocessCommit(ParentProperty))
                {
                    serializer.Commit(ParentProperty);
                    serializer.PostprocessCommit(ParentProperty);
                }
            }
            catch (Exception ex)
            {
                Log.Write(ex, logId);
                // A bare throw rethrows the original exception with its stack trace, so the leave
                // log below is written only on success.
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
            get { return GetPropertyValue(LatteModelConstants.IdUserPreferences) as IUserPreferences; }
            set { SetPropertyValue(LatteModelConstants.IdUserPreferences, value); }
        }

        /// <inheritdoc/>
        public IUserPreferences CreateUserPreferences(bool initialize)
        {
            // The new item is returned without being assigned here; callers such as Initialize
            // store it through the UserPreferences setter.
            UserPreferences userPreferences = CreateItem(LatteModelConstants.IdUserPreferences) as UserPreferences;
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
            get { return GetPropertyValue(LatteModelConstants.IdCategoryDictionary) as ICategoryDictionary; }
            set { SetPropertyValue(LatteModelConstants.IdCategoryDictionary, value); }
        }

        /// <inheritdoc/>
        public ICategoryDictionary CreateCategoryDictionary(bool initialize)
        {
            CategoryDictionary categoryDictionary = CreateItem(LatteModelConstants.IdCategoryDictionary) as CategoryDictionary;
            if (initialize)
            {
                categoryDictionary.Initialize();
            }
            return categoryDictionary;
        }

        /// <inheritdoc/>
        public bool IsSharedCategoryDictionary
        {
            get { return (bool)GetPropertyValue(LatteModelConstants.IdIsSharedCategoryDictionary); }
            set { SetPropertyValue(LatteModelConstants.IdIsSharedCategoryDictionary, value); }
        }

        /// <inheritdoc/>
        public IActivityDays ActivityDays
        {
            get { return GetPropertyValue(LatteModelConstants.IdActivityDays) as IActivityDays; }
        }

        /// <inheritdoc/>
        public ICalendarDays CalendarDays
        {
            get { return GetPropertyValue(LatteModelConstants.IdCalendarDays) as ICalendarDays; }
        }

        /// <inheritdoc/>
        public IDay GetDay(DateTime date, bool getActivityDay = true, bool getCalendarDay = true, 
                           bool createActivityDayIfNull = false, bool createCalendarDayIfNull = false)
        {
            // The result stays null unless at least one of the two lookups returns a day. For
            // example, when both get flags are false, or when neither day exists and neither
            // create flag is set, GetDay returns null.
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
                // Either half may be null here, for instance when only getActivityDay is true.
                result = new Day(activityDay, calendarDay);
            }
            return result;
        }

        /// <inheritdoc/>
        public IWeekdayDescriptor GetWeekdayDescriptor(TipDayOfWeek dayOfWeek)
        {
            IWeekdayDescriptor weekdayDescriptor = null;
            CategoryDictionary categoryDictionary = null;
            // When the shared flag is set, the user category dictionary is used in place of the
            // model's own one; CreateAndAddWeekdayDescriptors below makes the same choice.
            if (IsSharedCategoryDictionary)
            {
                categoryDictionary = UserCategoryDictionary as CategoryDictionary;
            }
            else
            {
                categoryDictionary = CategoryDictionary as CategoryDictionary;
            }
            // The as-cast yields null if the chosen dictionary is absent or is not the concrete
            // CategoryDictionary class, and in both cases the method returns null.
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
            if (IsSharedCategoryDictionary)
            {
                categoryDictionary = UserCategoryDictionary as CategoryDictionary;
            }
            else
            {
                categoryDictionary = CategoryDictionary as CategoryDictionary;
            }
            // Returns false when no usable dictionary was found; otherwise it returns whatever the
            // dictionary reports.
            if (categoryDictionary != null)
            {
                result = categoryDictionary.CreateAndAddWeekdayDescriptors(); 
            }
            return result;
        }

        /// <inheritdoc/>
        public IDayViewSidePaneDescriptor DayViewSidePaneDescriptor
        {
            get { return GetPropertyValue(LatteModelConstants.IdDayViewSidePaneDescriptor) as IDayViewSidePaneDescriptor; }
            set { SetPropertyValue(LatteModelConstants.IdDayViewSidePaneDescriptor, value); }
        }

        /// <inheritdoc/>
        public IDayViewSidePaneDescriptor CreateDayViewSidePaneDescriptor(bool initialize)
        {
            DayViewSidePaneDescriptor dayViewSidepaneDescriptor = 
                CreateItem(LatteModelConstants.IdDayViewSidePaneDescriptor) as DayViewSidePaneDescriptor;
            if (initialize)
            {
                dayViewSidepaneDescriptor.Initialize();
            }
            return dayViewSidepaneDescriptor;
        }

        /// <inheritdoc/>
        public IReportViewSidePaneDescriptor ReportViewSidePaneDescriptor
        {
            get { return GetPropertyValue(LatteModelConstants.IdReportViewSidePaneDescriptor) as IReportViewSidePaneDescriptor; }
            set { SetPropertyValue(LatteModelConstants.IdReportViewSidePaneDescriptor, value); }
        }

        /// <inheritdoc/>
        public IReportViewSidePaneDescriptor CreateReportViewSidePaneDescriptor(bool initialize)
        {
            ReportViewSidePaneDescriptor reportViewSidepaneDescriptor =
                CreateItem(LatteModelConstants.IdReportViewSidePaneDescriptor) as ReportViewSidePaneDescriptor;
            if (initialize)
            {
                reportViewSidepaneDescriptor.Initialize();
            }
            return reportViewSidepaneDescriptor;
        }

        /// <inheritdoc/>
        public IReportConfiguration ReportConfiguration
        {
            get { return GetPropertyValue(LatteModelConstants.IdReportConfiguration) as IReportConfiguration; }
            set { SetPropertyValue(LatteModelConstants.IdReportConfiguration, value); }
        }

        /// <inheritdoc/>
        public IReportConfiguration CreateReportConfiguration(bool initialize = true)
        {
            // With initialize true, the new configuration gets one user group: the all-users
            // group, with its well-known id and a localized name.
            IReportConfiguration reportConfiguration = CreateItem(LatteModelConstants.IdReportConfiguration) as ReportConfiguration;
            if (initialize)
            {
                IModelItemTypeInternal  itemType = ItemType as IModelItemTypeInternal;
                ILatteModel model = itemType.Model as ILatteModel;
                ILatteLocalizationProvider latteLocalizationProvider = model.LocalizationProvider;
                IReportUserGroup allUsersReportUserGroup = reportConfiguration.CreateReportUserGroup();
                
                allUsersReportUserGroup.Id = WellKnownReportUserGroupIds.AllUsersGroup;
                allUsersReportUserGroup.Name = latteLocalizationProvider.AllUsersReportUserGroupName;
                // The group is added only after its id and name are assigned.
                reportConfiguration.ReportUserGroups.Add(allUsersReportUserGroup);
            }
            return reportConfiguration;
        }

        /// <inheritdoc/>
        public IDraftItemRepository DraftItemRepository
        {
            get { return GetPropertyValue(LatteModelConstants.IdDraftItemRepository) as IDraftItemRepository; }
            set { SetPropertyValue(LatteModelConstants.IdDraftItemRepository, value); }
        }

        /// <inheritdoc/>
        public IDraftItemRepository CreateDraftItemRepository()
        {
            return CreateItem(LatteModelConstants.IdDraftItemRepository) as IDraftItemRepository;
        }

        /// <inheritdoc/>
        public void Initialize()
        {
            // User preferences are created only when absent, so an existing set is kept as it is.
            if (UserPreferences == null)
            {
                UserPreferences = CreateUserPreferences(true);
            }
            // For a file-based property, a missing file triggers creation of a new dictionary. For
            // any other property, a null value does. Either way an existing dictionary is left
            // alone.
            IModelItemPropertyInternal itemProperty = GetProperty(LatteModelConstants.IdCategoryDictionary, null, true) as IModelItemPropertyInternal;
            if ((itemProperty.IsFileBased && itemProperty.FileInfo.Exists == false) ||
                (itemProperty.IsFileBased == false && CategoryDictionary == null))
            {
                CategoryDictionary = CreateCategoryDictionary(true);
            }
            // Same rule for the day-view side pane. The report-view pane, report configuration and
            // draft repository are not created by Initialize.
            itemProperty = GetProperty(LatteModelConstants.IdDayViewSidePaneDescriptor, null, true) as IModelItemPropertyInternal;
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
            get { return GetPropertyValue(LatteModelConstants.IdUserCategoryDictionary) as ICategoryDictionary; }
            set { SetPropertyValue(LatteModelConstants.IdUserCategoryDictionary, value); }
        }

        /// <inheritdoc/>
        public ICategoryDictionary CreateUserCategoryDictionary()
        {
            // Unlike CreateCategoryDictionary, this writes the item's Id property directly to the
            // IdUserCategoryDictionary constant, so the user dictionary carries that fixed id.
            ICategoryDictionary categoryDictionary = CreateItem(LatteModelConstants.IdUserCategoryDictionary) as ICategoryDictionary;
            IModelPropertyInternal nameProperty = categoryDictionary.GetProperty(CafeModelConstants.IdId, null, true) as IModelPropertyInternal;
            nameProperty.ValueInternal = LatteModelConstants.IdUserCategoryDictionary;
            return categoryDictionary;
        }
    }
}
