namespace EntLibContrib.Logging.Parser
{
    using System;
    using Microsoft.Practices.EnterpriseLibrary.Logging;

    /// <summary>
    /// Decides which parsed entries are kept.
    /// </summary>
    public class Filter
    {
        /// <summary>
        /// Entries stamped later than this are dropped; DateTime.MinValue, the default, sets no bound.
        /// </summary>
        public DateTime StopTime { get; set; }

        public bool Match(LogEntry logEntry)
        {
            return StopTime == DateTime.MinValue || logEntry.TimeStamp <= StopTime;
        }
    }
}
