/*
 * Static front end that forwards tracing calls to one shared ILogWriter held in a settable
 * property. Each method first checks that a writer is set and otherwise does nothing, so the calls
 * can stay in code while no writer is configured. WriteEnter returns the writer's int result, and
 * WriteLeave and Write(Exception) take that value back as indentLevel and send it with
 * LogIndentChangeKind.Set.
 */
using System;
using System.Reflection;

namespace FenteNor.Cafe.Logging
{
    public static class Log
    {
        /// <summary>
        /// Static and so shared by all callers and threads; assigning null makes every method here
        /// a no-op.
        /// </summary>
        public static ILogWriter LogWriter
        {
            get; set;
        }

        public static bool Enabled
        {
            get
            {
                // False both when no writer is set and when the writer reports itself disabled.
                // The Write methods test only for null, not this flag, so they still call a
                // disabled writer.
                return LogWriter != null && LogWriter.Enabled;
            }
        }

        public static int WriteEnter(MethodBase methodBase)
        {
            // -1 is returned without a writer; it equals the indentLevel default of
            // ILogWriter.Write and of Write(Exception).
            int result = -1;
            if (LogWriter != null)
                result = LogWriter.Write(methodBase.DeclaringType.Name + "." + methodBase.Name, LogImportance.Enter, LogIndentChangeKind.Increment);
            return result;
        }

        /// <summary>
        /// Logs the same "Type.Method" text as WriteEnter, passing indentLevel with Set rather than
        /// Decrement.
        /// </summary>
        public static void WriteLeave(MethodBase methodBase, int indentLevel)
        {
            if (LogWriter != null)
                LogWriter.Write(methodBase.DeclaringType.Name + "." + methodBase.Name, LogImportance.Leave, LogIndentChangeKind.Set, indentLevel);
        }

        /// <summary>
        /// The value is quoted, e.g. name s with value abc logs s = "abc". isFirst picks the full
        /// Header over just MessageSeparator, and isLast adds NewLine, else None. For three
        /// parameters on one line, call with (true,false), then (false,false), then (false,true).
        /// </summary>
        public static void WriteInput(string parameterName, string value, bool isFirst = true, bool isLast = true)
        {
            if (LogWriter != null)
                LogWriter.Write(parameterName + " = \"" + value + "\"", LogImportance.Input, LogIndentChangeKind.Unchanged, -1, null,
                    (isFirst ? LogMessageFormat.Header : LogMessageFormat.MessageSeparator) | LogMessageFormat.Content | (isLast ? LogMessageFormat.NewLine : LogMessageFormat.None));
        }

        /// <summary>
        /// Same format flags as the string overload, but the value is unquoted, e.g. count = 3.
        /// </summary>
        public static void WriteInput(string parameterName, int value, bool isFirst = true, bool isLast = true)
        {
            if (LogWriter != null)
                LogWriter.Write(parameterName + " = " + value, LogImportance.Input, LogIndentChangeKind.Unchanged, -1, null,
                    (isFirst ? LogMessageFormat.Header : LogMessageFormat.MessageSeparator) | LogMessageFormat.Content | (isLast ? LogMessageFormat.NewLine : LogMessageFormat.None));
        }

        /// <summary>
        /// bool concatenation gives True or False, e.g. done = True.
        /// </summary>
        public static void WriteInput(string parameterName, bool value, bool isFirst = true, bool isLast = true)
        {
            if (LogWriter != null)
                LogWriter.Write(parameterName + " = " + value, LogImportance.Input, LogIndentChangeKind.Unchanged, -1, null,
                    (isFirst ? LogMessageFormat.Header : LogMessageFormat.MessageSeparator) | LogMessageFormat.Content | (isLast ? LogMessageFormat.NewLine : LogMessageFormat.None));
        }

        /// <summary>
        /// Uses Output importance and the writer's default format, e.g. Result = False.
        /// </summary>
        public static void WriteOutput(bool output)
        {
            if (LogWriter != null)
                LogWriter.Write("Result = " + output, LogImportance.Output);
        }

        /// <summary>
        /// Quoted like string inputs; a null output logs Result = "" because string concatenation
        /// treats null as empty.
        /// </summary>
        public static void WriteOutput(string output)
        {
            if (LogWriter != null)
                LogWriter.Write("Result = \"" + output + "\"", LogImportance.Output);
        }

        /// <summary>
        /// Plain passthrough using the writer's default indent change, indent level and format.
        /// </summary>
        public static void Write(LogImportance logImportance, string message)
        {
            if (LogWriter != null)
                LogWriter.Write(message, logImportance);
        }

        /// <summary>
        /// The message is null and the exception carries the content. A caught exception sends Set
        /// with indentLevel; a rethrow sends Set | Decrement (0x0C) under ExceptionRethrown.
        /// </summary>
        public static void Write(Exception exception, int indentLevel = -1, bool rethrowing = false)
        {
            if (LogWriter != null)
            {
                LogImportance logImportance = LogImportance.ExceptionCaught;
                LogIndentChangeKind logIndentChangeKind = LogIndentChangeKind.Set;
                if (rethrowing)
                {
                    logImportance = LogImportance.ExceptionRethrown;
                    // |= keeps the Set bit, so both bits reach the writer together.
                    logIndentChangeKind |= LogIndentChangeKind.Decrement;
                }
                LogWriter.Write(null, logImportance, logIndentChangeKind, indentLevel, exception);
            }
        }
    }
}
