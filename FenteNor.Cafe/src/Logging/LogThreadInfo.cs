/*
 * Holds logging state for one thread: its id, a UTC last-use time first set at construction, and
 * an indent level that IndentText renders as four spaces per level.
 */
using System;

namespace FenteNor.Cafe.Logging
{
    public class LogThreadInfo
    {
        private const int IndentStep = 4;

        public LogThreadInfo(int threadId)
        {
            ThreadId = threadId;
            LastUsedTimeUtc = DateTime.UtcNow;
            IndentLevel = 0;
        }

        public int ThreadId { get; set; }
        public DateTime LastUsedTimeUtc { get; set; }
        public int IndentLevel { get; set; }

        public string IndentText
        {
            get
            {
                return new string(' ', IndentLevel * IndentStep);
            }
        }
    }
}
