namespace EntLibContrib.Logging.Install
{
    using System;

    /// <summary>
    /// An event log and source named by the configuration; it is copied across AppDomains.
    /// </summary>
    [Serializable]
    public class EventLogConfiguration
    {
        public EventLogConfiguration(string log, string source)
        {
            Log = log;
            Source = source;
        }

        public string Log { get; private set; }

        public string Source { get; private set; }
    }
}
