/*
 * Checks what the log writer puts in its file. It covers which importances each LogLevel lets
 * through, the line layout with ENTER and LEAVE indentation, exceptions, and a log file that
 * cannot be created. Each test installs a LogWriter named Test in Folder as the static
 * Log.LogWriter through StartLog. StopLog removes it again and returns the written lines.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;

using FenteNor.Cafe.Logging;
using FenteNor.Cafe.Platform;
using Xunit;

namespace FenteNor.Tests
{
    public class LoggingTests : ModelTestBase
    {
        private LogWriter writer;

        /// <summary>
        /// The file that the writer named Test uses under Folder, which StopLog reads back.
        /// </summary>
        private string LogFile { get { return Path.Combine(Folder, "Logging", "Test.log.txt"); } }

        private void StartLog(LogLevel level)
        {
            writer = new LogWriter("Test", Folder, new PlatformProvider());
            writer.Enabled = true;
            writer.LogLevel = level;
            Log.LogWriter = writer;
        }

        /// <summary>
        /// The static writer is cleared before it is disposed, so no entry reaches a disposed
        /// writer. When no file was written, the result is an empty array.
        /// </summary>
        private string[] StopLog()
        {
            Log.LogWriter = null;
            writer.Dispose();
            return File.Exists(LogFile) ? File.ReadAllLines(LogFile) : new string[0];
        }

        /// <summary>
        /// Clears the static writer even when a test fails before StopLog, so later tests do not
        /// write through it.
        /// </summary>
        public override void Dispose()
        {
            Log.LogWriter = null;
            base.Dispose();
        }

        [Fact]
        public void TheModelsOwnCallsAreLogged()
        {
            StartLog(LogLevel.EnterLeave | LogLevel.Info | LogLevel.Verbose);
            Open().Commit();
            string[] lines = StopLog();
            // A line is a date, a time, a number and the text, indented by two spaces. The VERBOSE
            // line inside Commit has four more spaces, and LEAVE returns to two.
            string enter = Array.Find(lines, line => line.EndsWith("ENTER LatteModel.Commit"));
            Assert.Matches(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d \d\d+  ENTER LatteModel\.Commit$", enter);
            Assert.Contains(lines, line => Regex.IsMatch(line, @"^\S+ \S+ \d+      VERBOSE PreprocessCommit"));
            Assert.Contains(lines, line => Regex.IsMatch(line, @"^\S+ \S+ \d+  LEAVE LatteModel\.Commit$"));
        }

        [Fact]
        public void EachLevelLetsThroughItsImportances()
        {
            // Errors with Info lets user errors through as ERROR and info as INFO. The warning,
            // the verbose entry and the enter call are left out, leaving exactly two lines.
            StartLog(LogLevel.Errors | LogLevel.Info);
            Log.Write(LogImportance.UserError, "user error");
            Log.Write(LogImportance.Info, "information");
            Log.Write(LogImportance.Warning, "warning");
            Log.Write(LogImportance.Verbose, "detail");
            Log.WriteEnter(System.Reflection.MethodBase.GetCurrentMethod());
            string[] lines = StopLog();
            Assert.Equal(2, lines.Length);
            Assert.EndsWith("ERROR user error", lines[0]);
            Assert.EndsWith("INFO information", lines[1]);

            StartLog(LogLevel.Warnings);
            // While Enabled is false the entry is dropped even though its level passes. Only the
            // last line is checked, which holds whether or not the first part's lines remain in
            // the same file.
            writer.Enabled = false;
            Log.Write(LogImportance.UserWarning, "hidden");
            writer.Enabled = true;
            Log.Write(LogImportance.UserWarning, "shown");
            lines = StopLog();
            Assert.EndsWith("WARNING shown", lines[lines.Length - 1]);
            Assert.DoesNotContain(lines, line => line.Contains("hidden"));
        }

        [Fact]
        public void AnEntryIsDroppedWhenTheLogFileCannotBeOpened()
        {
            // A file named Logging sits where the log file's folder must go, so the write fails
            // and the entry is dropped without an exception reaching the test.
            File.WriteAllText(Path.Combine(Folder, "Logging"), "");
            StartLog(LogLevel.Info);
            Log.Write(LogImportance.Info, "dropped");
            Assert.Empty(StopLog());
        }

        [Fact]
        public void AnExceptionIsWrittenWithItsMessage()
        {
            StartLog(LogLevel.Errors);
            try
            {
                throw new InvalidOperationException("boom");
            }
            catch (Exception exception)
            {
                // The exception's entry carries the ERROR (EXCEPTION CAUGHT) marker, its message,
                // and the name of the test method from its stack trace.
                Log.Write(exception);
            }
            string text = string.Join("\n", StopLog());
            Assert.Contains("ERROR (EXCEPTION CAUGHT)", text);
            Assert.Contains("boom", text);
            Assert.Contains("AnExceptionIsWrittenWithItsMessage", text);
        }

        [Fact]
        public void EachThreadKeepsItsOwnIndent()
        {
            StartLog(LogLevel.EnterLeave | LogLevel.Info);
            // The enter raises the indent for this thread only. The other thread's line has the
            // base two spaces, while a later line on this thread has six.
            Log.WriteEnter(System.Reflection.MethodBase.GetCurrentMethod());
            Thread other = new Thread(() => Log.Write(LogImportance.Info, "other thread"));
            other.Start();
            other.Join();
            Log.Write(LogImportance.Info, "same thread");
            string[] lines = StopLog();
            Assert.Contains(lines, line => Regex.IsMatch(line, @"^\S+ \S+ \d+  INFO other thread$"));
            Assert.Contains(lines, line => Regex.IsMatch(line, @"^\S+ \S+ \d+      INFO same thread$"));
        }
    }
}
