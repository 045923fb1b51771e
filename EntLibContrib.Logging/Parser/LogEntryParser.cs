namespace EntLibContrib.Logging.Parser
{
    using System;
    using System.Diagnostics;
    using System.Globalization;
    using System.Text.RegularExpressions;
    using Microsoft.Practices.EnterpriseLibrary.Logging;

    /// <summary>
    /// Builds log entries from the matches of a template's regular expression.
    /// </summary>
    public class LogEntryParser
    {
        private ITimeStampParser timeStampParser;

        public LogEntryParser() : this(new DefaultTimeStampParser()) { }

        /// <param name="theTimeStampParser">Reads the text of the {timestamp} token.</param>
        public LogEntryParser(ITimeStampParser theTimeStampParser)
        {
            this.timeStampParser = theTimeStampParser;
        }

        /// <summary>
        /// Fills a log entry from the named groups of a match; a token the template lacks leaves its
        /// member at its default.
        /// </summary>
        /// <param name="match"></param>
        /// <returns></returns>
        protected LogEntry DeseralizeLogEntry(Match match)
        {
            LogEntry logEntry = new LogEntry();
            string text;
            if (TryGetGroup(match, "timestamp", out text))
                logEntry.TimeStamp = timeStampParser.Parse(text);
            if (TryGetGroup(match, "message", out text))
                logEntry.Message = text;
            if (TryGetGroup(match, "title", out text))
                logEntry.Title = text;
            if (TryGetGroup(match, "category", out text))
            {
                // The category token writes the entry's categories separated by commas.
                foreach (string category in text.Split(','))
                    logEntry.Categories.Add(category.Trim());
            }
            if (TryGetGroup(match, "priority", out text))
                logEntry.Priority = int.Parse(text, CultureInfo.InvariantCulture);
            if (TryGetGroup(match, "eventid", out text))
                logEntry.EventId = int.Parse(text, CultureInfo.InvariantCulture);
            if (TryGetGroup(match, "severity", out text))
                logEntry.Severity = (TraceEventType)Enum.Parse(typeof(TraceEventType), text, true);
            return logEntry;
        }  // Function: DeseralizeLogEntry.

        private static bool TryGetGroup(Match match, string name, out string text)
        {
            Group group = match.Groups[name];
            text = group.Value;
            return group.Success;
        }
    }
}
