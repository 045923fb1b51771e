namespace EntLibContrib.Logging.Parser
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using EntLibContrib.Logging.Configuration;
    using Microsoft.Practices.EnterpriseLibrary.Logging;
    using Microsoft.Practices.EnterpriseLibrary.Logging.Configuration;

    /// <summary>
    /// Reads one log file with the template of the file listener that writes it.
    /// </summary>
    public class FilteredLogFileReader : CategoryLogFileReader
    {
        private string logFilePath;
        private string configurationFilepath;

        /// <param name="logFilePath">The log file to read.</param>
        /// <param name="configurationFilepath">The configuration whose file listener writes it.</param>
        public FilteredLogFileReader(string logFilePath, string configurationFilepath)
        {
            this.logFilePath = logFilePath;
            this.configurationFilepath = configurationFilepath;
        }

        public IEnumerable<LogEntry> ParseLogFile(Filter filter)
        {
            LoggingSettings loggingSettings = GetLoggingSettings(configurationFilepath);
            string template = ConcatCompleteTemplate(loggingSettings, GetLogFileTraceListener(loggingSettings));
            return ParseLogText(template, FileIO.ReadAllText(logFilePath), filter);
        }  // Function: ParseLogFile.

        /// <summary>
        /// Gets the file listener whose file name is the log file.
        /// </summary>
        private IFileTraceListenerData GetLogFileTraceListener(LoggingSettings loggingSettings)
        {
            foreach (TraceListenerData theTraceListenerData in loggingSettings.TraceListeners)
            {
                IFileTraceListenerData theFileTraceListenerData = FileTraceListenerData.GetFileData(theTraceListenerData);
                if (theFileTraceListenerData != null && String.Equals(Path.GetFullPath(theFileTraceListenerData.FileName),
                    Path.GetFullPath(logFilePath), StringComparison.OrdinalIgnoreCase))
                {
                    return theFileTraceListenerData;
                }
            }
            throw new LoggingFileTraceListenerNotFoundException();
        }  // Function: GetLogFileTraceListener.
    }
}
