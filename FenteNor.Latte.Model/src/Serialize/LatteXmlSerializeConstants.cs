/*
 * Collects the string names used for XML serialization of the Latte model, one public constant per
 * name, with no behavior of its own. Many come in plural and singular pairs, such as Projects and
 * Project, and several member names differ from the text they hold, so a search for a stored name
 * must use the string value. As C# constants, the values are copied into each referencing assembly
 * at compile time, so changing one takes effect there only after that assembly is rebuilt.
 */
using System;

namespace FenteNor.Latte.Model.Serialize
{
    /// <summary>
    /// Constants are reached through the class name; no instance is needed.
    /// </summary>
    public class LatteXmlSerializeConstants
    {
        public const string XmlNameVersionInfo = "tipVersion";

        public const string XmlNameProductCode = "productCode";
        public const string XmlNameMinimumCompatibleVersionNumber = "tipMinCompatibleVersion";
        /// <summary>
        /// "Name" differs only in case from the lowercase "name" of XmlNameSectionName and
        /// XmlNameEntryName; XML names are case-sensitive, so these stay distinct.
        /// </summary>
        public const string XmlNameName = "Name";
        public const string XmlNameModificationDateUtc = "ModificationDateUTC";
        public const string XmlNameIconName = "IconName";

        /// <summary>
        /// The member is called CategoryDictionary but the stored text is "TipConfiguration";
        /// compare XmlNameReportConfiguration further down.
        /// </summary>
        public const string XmlNameCategoryDictionary = "TipConfiguration";

        public const string XmlNameProject = "Project";
        public const string XmlNameProjects = "Projects";

        public const string XmlNameWorkType = "WorkType";
        public const string XmlNameWorkTypes = "WorkTypes";

        public const string XmlNameCollaborationType = "Teamwork";
        public const string XmlNameCollaborationTypes = "Teamworks";

        public const string XmlNamePerson = "Person";
        public const string XmlNamePersons = "Persons";

        public const string XmlNameLeaveType = "LeaveType";
        public const string XmlNameLeaveTypes = "LeaveTypes";

        public const string XmlNameHourlyRate = "HourlyRate";
        public const string XmlNameHourlyRates = "HourlyRates";

        public const string XmlNameWeekdayDescriptors = "DayOfWeekDescriptors";
        public const string XmlNameWeekdayDescriptor = "DayOfWeekDescriptor";

        public const string XmlNameId = "Id";
        /// <summary>
        /// "Visible" is also the display name given to the tab descriptor's visibility property in
        /// ReportViewSidePaneTabDescriptorType.
        /// </summary>
        public const string XmlNameIsVisible = "Visible";
        public const string XmlNameCreationDate = "CreationDate";
        public const string XmlNameComment = "Comment";
        public const string XmlNameUseCount = "UseCount";

        public const string XmlNameParentId = "ParentId";

        /// <summary>
        /// XmlNameIsSoloEffortHint and XmlNameIsSoloEffort below hold the same text, "SoloEffort",
        /// so either constant produces the same name.
        /// </summary>
        public const string XmlNameIsSoloEffortHint = "SoloEffort";
        public const string XmlNameIsChargeable = "Chargeable";

        public const string XmlNameIconFileFullName = "IconFileFullName";
        public const string XmlNameIconSource = "IconSource";
        public const string XmlNameNormalImageId = "NormalImageId";
        public const string XmlNameFocusImageId = "FocusImageId";
        public const string XmlNameImageType = "ImageType";

        public const string XmlNameCostCenter = "CostCenter";
        public const string XmlNameHourlyRateId = "HourlyRateId";

        public const string XmlNameFirstName = "FirstName";
        public const string XmlNameLastName = "LastName";

        public const string XmlNameIsSoloEffort = "SoloEffort";

        public const string XmlNameIsInterrupting = "Interrupting";
        public const string XmlNameIsPaid = "Paid";

        public const string XmlNameDescription = "Description";

        public const string XmlNameRate = "Rate";
        public const string XmlNameCurrencySymbol = "CurrencySymbol";

        public const string XmlNameHourlyRateExceptions = "HourlyRateExceptions";
        public const string XmlNameHourlyRateException = "HourlyRateException";

        public const string XmlNameStartDayOfWeek = "StartDayOfWeek";
        public const string XmlNameEndDayOfWeek = "EndDayOfWeek";

        /// <summary>
        /// The value is the singular "ActivityFlag" although the member name is plural.
        /// </summary>
        public const string XmlNameActivityFlags = "ActivityFlag";

        public const string XmlNameIdIsPublicHoliday = "IsPublicHoliday";

        /// <summary>
        /// Lowercase first letter, unlike the neighbouring PascalCase names; the case must be kept
        /// as written.
        /// </summary>
        public const string XmlNameDayOfWeekNumber = "dayOfWeek";
        public const string XmlNamePlannedWorkingMinutes = "PlannedWorkingMinutes";
        public const string XmlNamePlannedBreakStartTime = "PlannedBreakStartTime";
        public const string XmlNamePlannedBreakEndTime = "PlannedBreakEndTime";

        /// <summary>
        /// Activity days, lists and entries are stored under Rec-prefixed names, and
        /// XmlNameActivityId below holds "JobId".
        /// </summary>
        public const string XmlNameActivityDay = "RecDay";
        public const string XmlNameActivities = "RecJobs";
        public const string XmlNameActivity = "RecJob";

        public const string XmlNameStartTime = "StartTime";
        public const string XmlNameEndTime = "EndTime";

        public const string XmlNameWorkTypeId = "WorkTypeId";
        public const string XmlNameProjectId = "ProjectId";
        public const string XmlNameCollaborationTypeId = "TeamworkId";

        public const string XmlNamePersonIds = "RecPersonIds";
        public const string XmlNamePersonId = "RecPersonId";

        public const string XmlNameTitle = "Title";
        /// <summary>
        /// "Flag" (singular) is distinct from XmlNameSidePaneTabDescriptorFlags, which holds
        /// "Flags".
        /// </summary>
        public const string XmlNameFlags = "Flag";

        public const string XmlNameActivityId = "JobId";
        
        public const string XmlNameIndex = "Index";
        public const string XmlNameDurationSeconds = "DurationSeconds";
        public const string XmlNameFixedCostCents = "FixedCostCents";
        public const string XmlNameFixedCostCurrencySymbol = "FixedCostCurrencySymbol";
        /// <summary>
        /// The member says Hundredth while the stored text ends in Hundredths.
        /// </summary>
        public const string XmlNameFixedCostQuantityHundredth = "FixedCostQuantityHundredths";
        public const string XmlNameFixedCostQuantityUnit = "FixedCostQuantityUnit";
        public const string XmlNameEntryType = "EntryType";
        public const string XmlNameKeyboardShortcut = "KeyboardShortcut";

        /// <summary>
        /// Breaks the XmlName prefix pattern, as FileAttributeLastWriteTimeUtc does further down.
        /// </summary>
        public const string XmlIgnoreCurrentProject = "IgnoreCurrentProject";

        /// <summary>
        /// Lowercase "year", like "dayOfWeek" and "dayOfYear".
        /// </summary>
        public const string XmlNameYear = "year";
        
        public const string XmlNameCalendarYear = "Calendar";
        
        public const string XmlNameCalendarDays = "Days";
        public const string XmlNameCalendarDay = "Day";
        public const string XmlNameDate = "Date";
        public const string XmlNameDayOfYear = "dayOfYear";
        /// <summary>
        /// The members ending in Internal map to shorter stored names such as "Type" and
        /// "LeaveTime".
        /// </summary>
        public const string XmlNameDayKindInternal = "Type";
        public const string XmlNameHolidayDurationUnitInternal = "PublicHolidayTimeUnit";
        public const string XmlNameHolidayDurationInternal = "PublicHolidayTime";
        public const string XmlNameLeaveDayDurationUnitInternal = "LeaveTimeUnit";
        public const string XmlNameLeaveDayDurationInternal = "LeaveTime";
        public const string XmlNameLeaveTypeId = "LeaveTypeId";
        public const string XmlNameLeaveComment = "LeaveComment";
        /// <summary>
        /// Singular stored names even though the members are plural.
        /// </summary>
        public const string XmlNameHolidayNames = "PublicHolidayName";
        public const string XmlNameHolidayDescriptions = "PublicHolidayDescription";

        public const string XmlNameAnnualLeaveYear = "AnnualLeaveYear";

        public const string FileAttributeLastWriteTimeUtc = "LastWriteTimeUtc";

        /// <summary>
        /// Side pane tabs are stored under PaneDescriptor and PaneDescriptors, without the
        /// SidePaneTab wording of the member names.
        /// </summary>
        public const string XmlNameSidePaneTabDescriptor = "PaneDescriptor";
        public const string XmlNameSidePaneTabDescriptors = "PaneDescriptors";
        public const string XmlNameFileName = "FileName";

        public const string XmlNameIsExpanded = "Expanded";
        public const string XmlNameSidePaneTabDescriptorFlags = "Flags";

        public const string XmlNameMaxCount = "MaxCount";

        public const string XmlNameCurrentProjectId = "CurrentProjectId";

        public const string XmlNameReportDescriptor = "ReportDescriptor";
        public const string XmlNameReportDescriptors = "ReportDescriptors";

        public const string XmlNameReportUserGroupId = "UserGroupId";

        public const string XmlNameSections = "Sections";
        public const string XmlNameSection = "Section";
        public const string XmlNameEntry = "Entry";
        /// <summary>
        /// XmlNameSectionName and XmlNameEntryName share the value "name", so the two constants are
        /// interchangeable as strings.
        /// </summary>
        public const string XmlNameSectionName = "name";
        public const string XmlNameEntryName = "name";

        public const string XmlNameDraftItemRepository = "DraftItemRepository";

        public const string XmlNameFavoriteActivities = "FavoriteActivities";
        public const string XmlNameFavoriteActivity = "FavoriteActivity";

        /// <summary>
        /// Holds "TipRepConfiguration", distinct from the "TipConfiguration" of
        /// XmlNameCategoryDictionary.
        /// </summary>
        public const string XmlNameReportConfiguration = "TipRepConfiguration";

        public const string XmlNameUserDescriptors = "UserDescriptors";
        public const string XmlNameUserDescriptor = "UserDescriptor";

        /// <summary>
        /// User group names are stored as GroupDescriptors and GroupDescriptor, without the User
        /// part.
        /// </summary>
        public const string XmlNameUserGroupDescriptors = "GroupDescriptors";
        public const string XmlNameUserGroupDescriptor = "GroupDescriptor";

        /// <summary>
        /// The member says DataFolderFullName while the stored text is "DataDirPathName".
        /// </summary>
        public const string XmlNameDataFolderFullName = "DataDirPathName";

        /// <summary>
        /// Report user references follow the plural and singular pair pattern of the other
        /// collections.
        /// </summary>
        public const string XmlNameReportUserReferences = "UserReferences";
        public const string XmlNameReportUserReference = "UserReference";
    }
}
