/*
 * Date display choices. Unspecified is -1, so default(DateFormat), which is 0, means SystemShort
 * rather than Unspecified.
 */
namespace FenteNor.Cafe.DataTypes
{
    public enum DateFormat
    {
        Unspecified = -1,
        SystemShort = 0,
        SystemLong = 1,
        ShortDayMonth = 2,
        ShortMonthDay = 3,
        ShortYearMonthDay = 4,
        Sortable = 5,
        MonthName = 6,
        QuarterNameAndYear = 7,
        HalfYearNameAndYear = 8,
        Year = 9,
        /// <summary>
        /// e.g. "2024.03.31"
        /// </summary>
        Year4DotMonth2DotDay2 = 10,
    }
}
