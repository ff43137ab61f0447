/*
 * Kinds of value a model property or serializer can hold. Most nullable variants directly follow
 * their base member, e.g. Date 2 and DateNullable 3.
 */
using System;

namespace FenteNor.Cafe.DataTypes
{
    public enum DataType
    {
        Unspecified = 0,
        Boolean = 1,
        Date = 2,
        DateNullable = 3,
        DateTime = 4,
        DateTimeNullable = 5,
        DateTimeUtc = 6,
        DateTimeUtcNullable = 7,
        Decimal = 8,
        Enum = 9,
        Integer = 10,
        IntegerNullable = 11,
        LocalizableString = 12,
        ModelItem = 13,
        Object = 14,
        String = 15,
        StringNullable = 16,
        Time = 17,
        Duration = 18,
        DurationNullable = 19,
        VersionNumber = 20,
        ModelItemListMap = 21,
        ListMapModelItem = 22
    }
}
