/*
 * Integer codes stored in ModelException.ErrorCode to tell model failures apart.
 */
namespace FenteNor.Cafe.Model.Exceptions
{
    public class CafeModelErrorCodes
    {
        /// <summary>
        /// Codes run 0 to 18 without gaps. ValidationException uses PropertyValidation (11) and
        /// ItemValidation (12). Because these are const, their values are compiled into referencing
        /// assemblies, which need rebuilding if a number changes.
        /// </summary>
        public const int
            Unknown = 0,
            NoAllowWriteBeforeConnect = 1,
            NoAllowWriteAfterConnect = 2,
            NoAllowWriteAfterCommit = 3,
            NullValueNotAllowed = 4,
            UnsupportedXmlDataType = 5,
            IllegalPropertyValue = 6,
            IndexOutOfRange = 7,
            IllegalParameter = 8,
            IllegalOperation = 9,
            DataTypeMismatch = 10,
            PropertyValidation = 11,
            ItemValidation = 12,
            NoAllowWriteWhenNull = 13,
            NoAllowWrite = 14,
            LockFailed = 15,
            LoadItemFromFileFailed = 16,
            CreateDirectoryFailed = 17,
            CommitFailed = 18;
    }
}
