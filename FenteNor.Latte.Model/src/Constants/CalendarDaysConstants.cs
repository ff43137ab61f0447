namespace FenteNor.Latte.Model.Constants
{
    /// <summary>CalendarDays aggregate</summary>
    /// <remarks>DO NOT modify or change naming without making corresponding changes in the
    /// database schema.</remarks>
    public static class CalendarDaysConstants
    {
        #region Constants

        /// <summary>Id of CalendarYear</summary>
        public const string IdCalendarYear = "21BC8563-DB43-48CC-8F32-A67408E1DD9F";

        /// <summary>Name of CalendarYear</summary>
        public const string NameCalendarYear = "CalendarYear";

        #endregion
    }
}
