/*
 * Date granularity levels, numbered 1 to 6 from Day up to Year.
 */
namespace FenteNor.Cafe.DataTypes
{
    public enum DateSortableFormat
    {
        Unspecified = 0,
        Day = 1,
        Week = 2,
        Month = 3,
        Quarter = 4,
        HalfYear = 5,
        Year = 6
    }
}
