namespace EntLibContrib.Logging.Install
{
    using System;
    using System.Collections.Generic;
    using EntLibContrib.Logging.Parser;
    using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
    using Microsoft.Practices.EnterpriseLibrary.Logging.Configuration;

    /// <summary>
    /// Reads the logging configuration of the AppDomain it is created in.
    /// </summary>
    public class LoggingConfigurationLoader : MarshalByRefObject
    {
        /// <summary>
        /// Gets the log and source of each event log listener in the configuration.
        /// </summary>
        public EventLogConfiguration[] EventLogs
        {
            get
            {
                LoggingSettings loggingSettings = CategoryLogFileReader.GetLoggingSettings(ConfigurationSourceFactory.Create());
                List<EventLogConfiguration> eventLogs = new List<EventLogConfiguration>();
                foreach (TraceListenerData theTraceListenerData in loggingSettings.TraceListeners)
                {
                    FormattedEventLogTraceListenerData eventLogData = theTraceListenerData as FormattedEventLogTraceListenerData;
                    if (eventLogData != null)
                    {
                        eventLogs.Add(new EventLogConfiguration(eventLogData.Log, eventLogData.Source));
                    }
                }
                return eventLogs.ToArray();
            }
        }
    }
}
