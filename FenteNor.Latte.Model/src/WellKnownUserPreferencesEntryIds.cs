namespace FenteNor.Latte.Model
{
    /// <summary>Well-known user preferences entry ids</summary>
    public static class WellKnownUserPreferencesEntryIds
    {
        #region Constants

        /// <summary>Directory1</summary>
        public const string Directory1 = "DataDirPathName";

        /// <summary>Directory2</summary>
        public const string Directory2 = "ConfigDataDirPathName";

        /// <summary>Directory3</summary>
        public const string Directory3 = "FavDirPathName";

        /// <summary>Directory4</summary>
        public const string Directory4 = "RepDefDirPathName";

        /// <summary>Directory5</summary>
        public const string Directory5 = "PrefDirPathName";

        /// <summary>TimeFormat</summary>
        public const string TimeFormat = "TimeFormat";

        /// <summary>DateFormat</summary>
        public const string DateFormat = "DateFormat";

        /// <summary>DurationFormat</summary>
        public const string DurationFormat = "DurationFormat";

        /// <summary>CurrencyFormat</summary>
        public const string CurrencyFormat = "CurrencyFormat";

        /// <summary>FirstDayOfWeek</summary>
        public const string FirstDayOfWeek = "FirstDayOfWeek";

        /// <summary>PersonDayInMinutes</summary>
        public const string PersonDayInMinutes = "PersonDayInMinutes";

        /// <summary>ActivityFlag1Name</summary>
        public const string ActivityFlag1Name = "FlagNameDayView1";

        /// <summary>ActivityFlag2Name</summary>
        public const string ActivityFlag2Name = "FlagNameDayView2";

        /// <summary>DayFlag1Name</summary>
        public const string DayFlag1Name = "FlagNameYearView1";

        /// <summary>DayFlag2Name</summary>
        public const string DayFlag2Name = "FlagNameYearView2";

        /// <summary>LanguageCode</summary>
        public const string LanguageCode = "LanguageCode";

        /// <summary>TimeAdjustmentMode</summary>
        public const string TimeAdjustmentMode = "ReverseAutoTimes";

        /// <summary>ThemeBackground</summary>
        public const string ThemeBackground = "ThemeBackground";

        /// <summary>CategoryLongNameSeparator</summary>
        public const string CategoryLongNameSeparator = "Separator";

        #endregion
    }
}
