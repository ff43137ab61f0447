namespace FenteNor.Cafe.DataTypes
{
    public static class DataTypeExtensions
    {
        public static bool IsNullable(this DataType dataType)
        {
            // Only these four types count as nullable; DateTimeNullable and DurationNullable also
            // carry the suffix but return false here.
            return dataType == DataType.StringNullable ||
                dataType == DataType.DateNullable ||
                dataType == DataType.DateTimeUtcNullable ||
                dataType == DataType.IntegerNullable;
        }
    }
}
