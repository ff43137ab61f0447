/*
 * Adds a nullability query to DataType values.
 */
namespace FenteNor.Cafe.DataTypes
{
    public static class DataTypeExtensions
    {
        /// <summary>
        /// Compares against six fixed members. Any other value, Unspecified and Object included,
        /// returns false, and a member added to DataType later counts as non-nullable until it is
        /// listed here.
        /// </summary>
        public static bool IsNullable(this DataType dataType)
        {
            // Every type with the Nullable suffix counts as nullable.
            return dataType == DataType.StringNullable ||
                dataType == DataType.DateNullable ||
                dataType == DataType.DateTimeNullable ||
                dataType == DataType.DateTimeUtcNullable ||
                dataType == DataType.IntegerNullable ||
                dataType == DataType.DurationNullable;
        }
    }
}
