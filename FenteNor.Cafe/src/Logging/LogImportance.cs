/*
 * Category of a log entry, from protocol and exceptions through errors, warnings and tracing to
 * Info and Verbose.
 */
namespace FenteNor.Cafe.Logging
{
    public enum LogImportance
    {
        Unspecified = 0,
        Protocol = 1,
        ExceptionCaught = 2,
        ExceptionRethrown = 3,
        Error = 4,
        UserError = 5,
        Warning = 6,
        UserWarning = 7,
        Enter = 8,
        Leave = 9,
        Input = 10,
        Output = 11,
        Info = 12,
        Verbose = 13,
    }
}
