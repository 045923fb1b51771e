// Stand-in for the outside library's log entry: the members that a written entry shows.
namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;

    public class LogEntry
    {
        private ICollection<string> categories = new List<string>();

        public string Message { get; set; }

        public string Title { get; set; }

        public DateTime TimeStamp { get; set; }

        public ICollection<string> Categories
        {
            get { return categories; }
            set { categories = value; }
        }

        public int Priority { get; set; }

        public int EventId { get; set; }

        public TraceEventType Severity { get; set; }
    }
}
