/*
 * Converts values between the model's data types through one fixed, culture-invariant text form
 * per type. ToValue handles a text target or text source directly, maps between a time of day and
 * a duration, and sends any other pair through ToText and back through FromText.
 * ToTechnicalDataType wraps ToValue: an XmlString source is first parsed into its data type, and
 * an XmlString target is formatted as text at the end. ToText and FromText must stay in step,
 * since each text one writes is read back by the other.
 */
using System;
using System.Globalization;
using System.Xml;

using FenteNor.Cafe.Model;

namespace FenteNor.Cafe.DataTypes
{
    /// <summary>
    /// Converts values between the data types, culture-invariant. The text form of each data type
    /// is the one that the XML files hold.
    /// </summary>
    public static class CafeConvert
    {
        private const string DateFormatText = "yyyy-MM-dd";
        private const string DateTimeFormatText = "yyyy-MM-dd'T'HH:mm:ss";
        private const string DateTimeUtcFormatText = "yyyy-MM-dd'T'HH:mm:ss'Z'";

        /// <summary>
        /// Converts a value of the source data type into the target data type. Null stays null,
        /// and Object takes any value as it is; an empty text gives null for nullable and
        /// reference types and the type's default value otherwise.
        /// </summary>
        public static object ToValue(object value, DataType sourceDataType, DataType targetDataType)
        {
            object result = value;
            // A null value, equal source and target types, or an Object target returns the value
            // unchanged, so no empty-text defaulting happens in those cases.
            if (value != null && sourceDataType != targetDataType && targetDataType != DataType.Object)
            {
                if (IsText(targetDataType))
                {
                    result = ToText(value, sourceDataType);
                }
                else if (IsText(sourceDataType))
                {
                    // A value that is not a string becomes null here, which FromText treats like
                    // empty text and turns into the target's default.
                    result = FromText(value as string, targetDataType);
                }
                else if (value is TimeSpan && IsDateTime(targetDataType))
                {
                    // A time of day is kept as that time on the first day.
                    result = DateTime.MinValue + (TimeSpan)value;
                }
                else if (value is DateTime && (targetDataType == DataType.Duration || targetDataType == DataType.DurationNullable))
                {
                    // Only the clock part is kept: 2024-03-05 09:30 becomes 09:30:00.
                    result = ((DateTime)value).TimeOfDay;
                }
                else
                {
                    // Remaining pairs go through text. For example, Integer 5 to Decimal: ToText
                    // gives "5" and decimal.Parse gives 5m; an enum becomes its number and then an
                    // int.
                    result = FromText(ToText(value, sourceDataType), targetDataType);
                }
            }
            return result;
        }

        /// <summary>
        /// Converts between technical forms: XmlString holds the text form of its data type, any
        /// other technical type the value itself.
        /// </summary>
        public static object ToTechnicalDataType(object value, TechnicalDataType sourceTechnicalDataType, TechnicalDataType targetTechnicalDataType,
            DataType sourceDataType, DataType targetDataType)
        {
            object result = value;
            // Parsing first lets ToValue work on a typed value; with XmlString on both sides the
            // text is parsed and written again in the fixed format.
            if (sourceTechnicalDataType == TechnicalDataType.XmlString)
            {
                result = FromText(value as string, sourceDataType);
            }
            result = ToValue(result, sourceDataType, targetDataType);
            if (targetTechnicalDataType == TechnicalDataType.XmlString)
            {
                result = ToText(result, targetDataType);
            }
            return result;
        }

        private static bool IsText(DataType dataType)
        {
            return dataType == DataType.String || dataType == DataType.StringNullable;
        }

        private static bool IsDateTime(DataType dataType)
        {
            // Time counts as a date-time because FromText reads it as a DateTime; Duration is left
            // out.
            return dataType == DataType.Date || dataType == DataType.DateNullable || dataType == DataType.DateTime
                || dataType == DataType.DateTimeNullable || dataType == DataType.DateTimeUtc || dataType == DataType.DateTimeUtcNullable
                || dataType == DataType.Time;
        }

        private static string ToText(object value, DataType dataType)
        {
            CultureInfo invariant = CultureInfo.InvariantCulture;
            string text = null;
            if (value is string)
            {
                text = (string)value;
            }
            else if (value is bool)
            {
                text = XmlConvert.ToString((bool)value);
            }
            else if (value is DateTime)
            {
                DateTime dateTime = (DateTime)value;
                // Date types drop the time of day in the text; every other data type, Time
                // included, gets the full date-time form.
                switch (dataType)
                {
                    case DataType.Date:
                    case DataType.DateNullable:
                        text = dateTime.ToString(DateFormatText, invariant);
                        break;
                    case DataType.DateTimeUtc:
                    case DataType.DateTimeUtcNullable:
                        text = dateTime.ToString(DateTimeUtcFormatText, invariant);
                        break;
                    default:
                        text = dateTime.ToString(DateTimeFormatText, invariant);
                        break;
                }
            }
            else if (value is TimeSpan)
            {
                // The constant "c" format: 1 h 30 min gives 01:30:00 and 26 h gives 1.02:00:00,
                // which TimeSpan.Parse in FromText reads back.
                text = ((TimeSpan)value).ToString("c", invariant);
            }
            else if (value is Enum)
            {
                // Enums are written as their number, so an underlying value of 2 gives "2";
                // FromText reads Enum back with int.Parse.
                text = Convert.ToInt64(value, invariant).ToString(invariant);
            }
            else if (value is IFormattable)
            {
                text = ((IFormattable)value).ToString(null, invariant);
            }
            else if (value != null)
            {
                text = value.ToString();
            }
            return text;
        }

        private static object FromText(string text, DataType dataType)
        {
            CultureInfo invariant = CultureInfo.InvariantCulture;
            // For null or empty text, non-nullable value types get their default and String
            // returns the text as given, so null and empty stay apart; nullable and remaining
            // types get null.
            if (string.IsNullOrEmpty(text))
            {
                switch (dataType)
                {
                    case DataType.Boolean: return false;
                    case DataType.Date:
                    case DataType.DateTime:
                    case DataType.DateTimeUtc:
                    case DataType.Time: return DateTime.MinValue;
                    case DataType.Decimal: return 0m;
                    case DataType.Integer: return 0;
                    case DataType.Duration: return TimeSpan.Zero;
                    case DataType.String: return text;
                    default: return null;
                }
            }
            switch (dataType)
            {
                case DataType.Boolean:
                    // Lowering the case lets "True" or "FALSE" pass, since XmlConvert.ToBoolean
                    // takes only lower-case true and false, or 1 and 0.
                    return XmlConvert.ToBoolean(text.ToLowerInvariant());
                case DataType.Date:
                case DataType.DateNullable:
                    // .Date drops any time part: "2024-03-05T09:30:00" gives 2024-03-05 00:00.
                    return DateTime.Parse(text, invariant, DateTimeStyles.AllowWhiteSpaces).Date;
                case DataType.DateTime:
                case DataType.DateTimeNullable:
                case DataType.Time:
                    // RoundtripKind takes the kind from the text: a trailing Z gives a Utc value,
                    // and no suffix gives an Unspecified one.
                    return DateTime.Parse(text, invariant, DateTimeStyles.AllowWhiteSpaces | DateTimeStyles.RoundtripKind);
                case DataType.DateTimeUtc:
                case DataType.DateTimeUtcNullable:
                    // Text without a zone is taken as UTC, text with an offset is shifted to UTC,
                    // and the result is of kind Utc.
                    return DateTime.Parse(text, invariant, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
                case DataType.Decimal:
                    // NumberStyles.Number allows a sign, thousands separators and a decimal point,
                    // so "1,234.50" gives 1234.50m.
                    return decimal.Parse(text, NumberStyles.Number, invariant);
                case DataType.Integer:
                case DataType.IntegerNullable:
                case DataType.Enum:
                    return int.Parse(text, NumberStyles.Integer, invariant);
                case DataType.Duration:
                case DataType.DurationNullable:
                    return TimeSpan.Parse(text, invariant);
                case DataType.VersionNumber:
                    return new ModelVersionNumber(text);
                default:
                    return text;
            }
        }
    }
}
