namespace FenteNor.Latte.Model.Constants
{
    /// <summary>CalendarDay table</summary>
    /// <remarks>DO NOT modify or change naming without making corresponding changes in the
    /// database schema.</remarks>
    public static class CalendarDayConstants
    {
        #region Constants

        /// <summary>Id of DayOfYear</summary>
        public const string IdDayOfYear = "DB73C599-41A6-4251-AAAA-14FF5C1DCD2D";

        /// <summary>Id of DayKindInternal</summary>
        public const string IdDayKindInternal = "E22F26EF-FB5C-4A65-BB52-F115079C6E3D";

        /// <summary>Id of Comment</summary>
        public const string IdComment = "7FCD5E62-16E7-4505-ADB4-77D3AB0EF005";

        /// <summary>Id of LeaveTypeId</summary>
        public const string IdLeaveTypeId = "B9CD213C-C5D2-423A-B168-24498C29E0C0";

        /// <summary>Id of LeaveComment</summary>
        public const string IdLeaveComment = "F8179663-EED3-4FE6-92B7-FA00B9B84803";

        /// <summary>Id of HolidayNames</summary>
        public const string IdHolidayNames = "689536A6-6712-46BA-BB2E-D6E505A3BB00";

        /// <summary>Id of HolidayDescriptions</summary>
        public const string IdHolidayDescriptions = "4866D195-216B-446B-B66C-8AA12C6B5C5B";

        /// <summary>Id of AnnualLeaveYear</summary>
        public const string IdAnnualLeaveYear = "0EE7FB02-4543-4CE4-88D9-97DAB65451D9";

        /// <summary>Id of HolidayDurationUnitInternal</summary>
        public const string IdHolidayDurationUnitInternal = "8B73924F-6B86-42F8-B9EA-3FDFFEFF3E55";

        /// <summary>Id of HolidayDurationInternal</summary>
        public const string IdHolidayDurationInternal = "55D6CBC2-1616-48ED-BF21-7CC77C1AC9F4";

        /// <summary>Id of LeaveDayDurationUnitInternal</summary>
        public const string IdLeaveDayDurationUnitInternal = "3AFAE581-FBAE-4750-AF01-9FC1DCE27E6A";

        /// <summary>Id of LeaveDayDurationInternal</summary>
        public const string IdLeaveDayDurationInternal = "B8172AD1-8231-4411-87DA-C758B6C7F7DE";

        /// <summary>Id of IsHoliday</summary>
        public const string IdIsHoliday = "1934D35C-1884-42EE-8DE9-BBA70DE48441";

        /// <summary>Id of IsLeaveDay</summary>
        public const string IdIsLeaveDay = "C7FD9671-5D10-42E7-8514-17AA8DBDCBD7";

        /// <summary>Id of HolidayDurationUnit</summary>
        public const string IdHolidayDurationUnit = "DF7F8029-6EEE-4CA5-8049-1DA84BD39B1C";

        /// <summary>Id of HolidayDuration</summary>
        public const string IdHolidayDuration = "868FED98-4330-499D-82A6-9DBEDC0C6E3B";

        /// <summary>Id of LeaveDayDurationUnit</summary>
        public const string IdLeaveDayDurationUnit = "6361B6C7-A760-4E5F-B0F9-78E92D13D368";

        /// <summary>Id of LeaveDayDuration</summary>
        public const string IdLeaveDayDuration = "F51D5595-7216-4851-AFB4-EFE060D9A52E";

        /// <summary>Id of Flags</summary>
        public const string IdFlags = "81483CBF-BB72-47AB-9D68-4F1847818E9C";

        /// <summary>Id of Flag1</summary>
        public const string IdFlag1 = "A4F44322-03DB-4888-BE8A-674F3B3916E8";

        /// <summary>Id of Flag2</summary>
        public const string IdFlag2 = "E7487F1A-C2DA-403E-8059-7CC50B15B7C1";

        /// <summary>Id of Date</summary>
        public const string IdDate = "3994C84C-6043-4FE5-B7AE-42C6B2A28E1D";

        /// <summary>Name of DayOfYear</summary>
        public const string NameDayOfYear = "DayOfYear";

        /// <summary>Name of DayKindInternal</summary>
        public const string NameDayKindInternal = "DayKindInternal";

        /// <summary>Name of Comment</summary>
        public const string NameComment = "Comment";

        /// <summary>Name of LeaveTypeId</summary>
        public const string NameLeaveTypeId = "LeaveTypeId";

        /// <summary>Name of LeaveComment</summary>
        public const string NameLeaveComment = "LeaveComment";

        /// <summary>Name of HolidayNames</summary>
        public const string NameHolidayNames = "HolidayNames";

        /// <summary>Name of HolidayDescriptions</summary>
        public const string NameHolidayDescriptions = "HolidayDescriptions";

        /// <summary>Name of AnnualLeaveYear</summary>
        public const string NameAnnualLeaveYear = "AnnualLeaveYear";

        /// <summary>Name of HolidayDurationUnitInternal</summary>
        public const string NameHolidayDurationUnitInternal = "HolidayDurationUnitInternal";

        /// <summary>Name of HolidayDurationIntern</summary>
        public const string NameHolidayDurationInternal = "HolidayDurationInternal";

        /// <summary>Name of LeaveDayDurationUnitInternal</summary>
        public const string NameLeaveDayDurationUnitInternal = "LeaveDayDurationUnitInternal";

        /// <summary>Name of LeaveDayDurationInternal</summary>
        public const string NameLeaveDayDurationInternal = "DayLeaveDurationInternal";

        /// <summary>Name of IsHoliday</summary>
        public const string NameIsHoliday = "IsHoliday";

        /// <summary>Name of IsLeaveDay</summary>
        public const string NameIsLeaveDay = "IsLeaveDay";

        /// <summary>Name of HolidayDurationUnit</summary>
        public const string NameHolidayDurationUnit = "HolidayDurationUnit";

        /// <summary>Name of HolidayDuration</summary>
        public const string NameHolidayDuration = "HolidayDuration";

        /// <summary>Name of LeaveDayDurationUnit</summary>
        public const string NameLeaveDayDurationUnit = "LeaveDayDurationUnit";

        /// <summary>Name of LeaveDayDuration</summary>
        public const string NameLeaveDayDuration = "LeaveDayDuration";

        /// <summary>Name of Flags</summary>
        public const string NameFlags = "Flags";

        /// <summary>Name of Flag1</summary>
        public const string NameFlag1 = "Flag1";

        /// <summary>Name of Flag2</summary>
        public const string NameFlag2 = "Flag2";

        /// <summary>Name of Date</summary>
        public const string NameDate = "Date";

        #endregion
    }
}
