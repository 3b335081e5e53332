/*
 * A log record holding severity, message and an optional exception, kept in a List subclass. Its
 * Add overloads build the record, append it and return it so the caller can still adjust it.
 */
using System;
using System.Collections.Generic;

namespace C1.Document
{
    public class LogEntry
    {
        public LogEntrySeverity Severity { get; set; }
        public string Message { get; set; }
        public Exception Exception { get; set; }
    }

    public class LogEntryList : List<LogEntry>
    {
        public LogEntry Add(LogEntrySeverity severity, System.Exception ex, string message)
        {
            var res = new LogEntry
            {
                Severity = severity,
                Exception = ex,
                Message = message
            };
            this.Add(res);
            return res;
        }

        public LogEntry Add(string message)
        {
            // Message-only entries are logged at Info severity with no exception.
            return this.Add(LogEntrySeverity.Info, null, message);
        }
    }
}
