using System;
using System.Collections.Generic;
using System.Linq;

using System.IO;
using System.Text.RegularExpressions;                // For RegEx.
using Microsoft.Practices.EnterpriseLibrary.Common;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Practices.EnterpriseLibrary.Logging.Configuration; // For LoggingSettings.
using Microsoft.Practices.EnterpriseLibrary.Logging.Formatters;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;  // For IConfigurationSource.
using EntLibContrib.Logging.Configuration; // For ITemplateData.
using EntLibContrib.Logging.Parser;





namespace EntLibContrib.Logging.Parser
{
    /// <summary>
    /// The CategoryLogFileReader class reads the log file defined by the category file location.
    /// </summary>
    public class CategoryLogFileReader : LogEntryParser
    {
        public CategoryLogFileReader() { }

        /// <param name="theTimeStampParser"></param>
        public CategoryLogFileReader(ITimeStampParser theTimeStampParser) : base(theTimeStampParser) { }

        /// <summary>
        /// Get log category names from app.config
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<string> AppCatagoryNames()
        {
            // This reads the application's own configuration file, unlike the path-based
            // overloads, which read a given file.
            IConfigurationSource configurationSource = ConfigurationSourceFactory.Create();
            LoggingSettings loggingSettings = GetLoggingSettings(configurationSource);

            // Names are produced lazily, but the settings are loaded when enumeration starts. A
            // missing logging section therefore throws on the first MoveNext, not when this method
            // is called.
            foreach (string theTraceSourceDataName in LogCatagoryNames(loggingSettings))
                yield return theTraceSourceDataName;
        }  // Function: AppCatagoryNames.

        /// <summary>
        /// Get log category names from configurationFilepath
        /// </summary>
        /// <param name="configurationFilepath"></param>
        /// <returns></returns>
        public static IEnumerable<string> ConfigCatagoryNames(string configurationFilepath)
        {
            LoggingSettings loggingSettings = GetLoggingSettings(configurationFilepath);

            foreach (TraceSourceData theTraceSourceData in loggingSettings.TraceSources)
                yield return theTraceSourceData.Name;
        }  // Function: ConfigCatagoryNames.

        private static IEnumerable<string> LogCatagoryNames(LoggingSettings loggingSettings)
        {
            foreach (TraceSourceData theTraceSourceData in loggingSettings.TraceSources)
                yield return theTraceSourceData.Name;
        }  // Function: LogCatagoryNames

        /// <summary>
        /// Get file name from configurationFilepath and categoryName.
        /// </summary>
        /// <param name="configurationFilepath"></param>
        /// <param name="categoryName"></param>
        /// <returns></returns>
        public static string GetConfigTraceListenerFileName(string configurationFilepath, string categoryName)
        {
            LoggingSettings loggingSettings = GetLoggingSettings(configurationFilepath);
            TraceSourceData categoryTraceSourceData = GetConfigTraceSourceData(loggingSettings, categoryName);
            return GetFileTraceListener(loggingSettings, categoryTraceSourceData).FileName;
        }  // Static Function:  GetConfigTraceListenerFileName.


        /// <summary>
        /// Get file name from the application configuration and categoryName.
        /// </summary>
        /// <param name="categoryName"></param>
        /// <returns></returns>
        public static string GetConfigTraceListenerFileName(string categoryName)
        {
            IConfigurationSource configurationSource = ConfigurationSourceFactory.Create();
            LoggingSettings loggingSettings = GetLoggingSettings(configurationSource);
            TraceSourceData categoryTraceSourceData = GetConfigTraceSourceData(loggingSettings, categoryName);
            return GetFileTraceListener(loggingSettings, categoryTraceSourceData).FileName;
        }  // Static Function:  GetConfigTraceListenerFileName.

        /// <summary>
        /// Calls GetLoggingSettings with FileConfigurationSource.
        /// </summary>
        /// <param name="configurationFilepath"></param>
        /// <returns></returns>
        public static LoggingSettings GetLoggingSettings(string configurationFilepath) {
            return GetLoggingSettings(new FileConfigurationSource(configurationFilepath));
        }  // Function:  GetLoggingSettings.


        /// <summary>
        /// Gets the logging settings section from the configuration source.
        /// </summary>
        /// <param name="configurationSource"></param>
        /// <returns></returns>
        public static LoggingSettings GetLoggingSettings(IConfigurationSource configurationSource) {
            // The "as" cast turns both a missing section and a section of the wrong type into
            // null, so both are reported as LoggingSectionNotDefinedException.
            LoggingSettings loggingSettings = configurationSource.GetSection(LoggingSettings.SectionName) as LoggingSettings;
            if (loggingSettings == null)
            {
                throw new LoggingSectionNotDefinedException();
            }
            return loggingSettings;
        }  // Function: GetLoggingSettings.


        /// <summary>
        /// Gets the TraceSourceData.
        /// </summary>
        /// <param name="loggingSettings"></param>
        /// <param name="categoryName"></param>
        /// <returns></returns>
        public static TraceSourceData GetConfigTraceSourceData(LoggingSettings loggingSettings, string categoryName)
        {
            // Categories are looked up by name. An unknown name gives null here, which is reported
            // as LoggingCategoryNotDefinedException instead of letting a null reference travel on.
            TraceSourceData categoryTraceSourceData = loggingSettings.TraceSources.Get(categoryName);
            if (categoryTraceSourceData == null)
            {
                // The requested category has not been found in the configuration.
                throw new LoggingCategoryNotDefinedException();
            }
            return categoryTraceSourceData;
        }  // Function: GetConfigTraceSourceData.

        /// <summary>
        /// Gets a list of TraceListeners.
        /// </summary>
        /// <param name="loggingSettings"></param>
        /// <param name="categoryTraceSourceData"></param>
        /// <returns></returns>
        public static IEnumerable<TraceListenerData> GetTraceListeners(LoggingSettings loggingSettings, TraceSourceData categoryTraceSourceData)
        {
            // The outer loop runs over the configured listeners, so results follow their
            // configuration order, not the category's reference order. A listener referenced twice
            // by the category is yielded twice, and a reference naming no configured listener is
            // silently skipped.
            foreach (TraceListenerData theTraceListenerData in loggingSettings.TraceListeners)
                foreach (TraceListenerReferenceData theTraceListenerReferenceData in categoryTraceSourceData.TraceListeners)
                    if (theTraceListenerReferenceData.Name == theTraceListenerData.Name)
                        yield return theTraceListenerData; 
        }  // Function: GetTraceListeners.

        /// <summary>
        /// Gets a TraceListenerData.
        /// </summary>
        /// <param name="loggingSettings"></param>
        /// <param name="categoryTraceSourceData"></param>
        /// <returns></returns>
        public static IFileTraceListenerData GetFileTraceListener(LoggingSettings loggingSettings, TraceSourceData categoryTraceSourceData)
        {
            // We want the complete match!
            IFileTraceListenerData exactMatchFileTraceListener = null;
            // We want the partial match!
            IFileTraceListenerData partialMatchFileTraceListener = null;
            // We want any match!
            IFileTraceListenerData anyMatchFileTraceListener = null;

            // NOTE Complicated steps to find a FileTraceListener -- FileTraceListenerData
            // Done this way because we read configuration information without creating objects
            // i.e. we don't instantiate or call construtors.
            IFileTraceListenerData theFileTraceListenerData;
            
            foreach (var theTraceListenerData in GetTraceListeners(loggingSettings, categoryTraceSourceData))
            {
                // GetFileData returns null for listener data it cannot treat as a file listener.
                // Those listeners are skipped, so they never compete for the match.
                if ((theFileTraceListenerData = FileTraceListenerData.GetFileData(theTraceListenerData)) != null)
                {
                    // Each referenced file listener is ranked by how its name relates to the
                    // category name. If several land in the same rank, the last one enumerated
                    // wins, since later matches overwrite earlier ones. For category "Trace", a
                    // listener "Trace" is exact, "Trace File" is partial and "Flat" is any.
                    if (categoryTraceSourceData.Name == theTraceListenerData.Name)
                        exactMatchFileTraceListener = theFileTraceListenerData; 
                    else if (categoryTraceSourceData.Name.Contains(theTraceListenerData.Name)
                        || theTraceListenerData.Name.Contains(categoryTraceSourceData.Name))
                        partialMatchFileTraceListener = theFileTraceListenerData;
                    else
                        anyMatchFileTraceListener = theFileTraceListenerData;
                }
            }

            // Ranks are checked in order, so an exact name match beats a partial one, which beats
            // any other file listener, whatever the order in configuration.
            if (exactMatchFileTraceListener != null) {
                return exactMatchFileTraceListener;
            }
            if (partialMatchFileTraceListener != null) {
                return partialMatchFileTraceListener;
            }
            if (anyMatchFileTraceListener != null) {
                return anyMatchFileTraceListener;
            }
            // Reached only when no listener referenced by the category yields file data through
            // FileTraceListenerData.GetFileData; a category whose listeners are all non-file
            // listeners ends here.
            throw new LoggingFileTraceListenerNotFoundException() ;
        }  // Function: GetFileTraceListener.



        /// <param name="loggingSettings"></param>
        /// <param name="fileTraceListenerData"></param>
        /// <returns></returns>
        public static string ConcatCompleteTemplate(LoggingSettings loggingSettings, IFileTraceListenerData fileTraceListenerData) {
            ITemplateTextFormatterData theFormatter = GetTextFormatterData(loggingSettings, fileTraceListenerData);
            // The file holds the header, the formatted entry and the footer for each write, so the
            // pattern has to span all three for the matches to line up with whole entries.
            return RegularExpressionBuilder.ConcatCompleteTemplate(fileTraceListenerData.Header, theFormatter.Template, fileTraceListenerData.Footer);
        }  // Static Function: ConcatCompleteTemplate.

        /// <summary>
        /// Gets the template text formatter data of the formatter used by the file trace listener.
        /// </summary>
        /// <param name="loggingSettings"></param>
        /// <param name="fileTraceListenerData"></param>
        /// <returns></returns>
        public static ITemplateTextFormatterData GetTextFormatterData(LoggingSettings loggingSettings, IFileTraceListenerData fileTraceListenerData) {
            // A listener with no formatter has no template to build a pattern from, so it is
            // rejected before any lookup.
            if (fileTraceListenerData.Formatter == null || fileTraceListenerData.Formatter == "")
            {
                throw new LoggingFormatterNotDefinedException();
            }
            // The formatter is looked up by the name the listener references. A name that is not
            // in the Formatters collection passes a null into the overload below.
            FormatterData theFormatter = loggingSettings.Formatters.Get(fileTraceListenerData.Formatter);
            
            ITemplateTextFormatterData theTemplateTextFormatterData = GetTextFormatterData(theFormatter);
            
            if (theTemplateTextFormatterData == null) {
                throw new LoggingTextFormatterNotFoundException();
            }
            return theTemplateTextFormatterData;
        }  // Static Function: GetTextFormatterData.


        /// <param name="theFormatter"></param>
        /// <returns></returns>
        public static ITemplateTextFormatterData GetTextFormatterData(FormatterData theFormatter) {
            // A formatter that already exposes its template is used as is. A plain
            // TextFormatterData is wrapped so that it does. Any other formatter type gives null,
            // which the caller turns into LoggingTextFormatterNotFoundException.
            ITemplateTextFormatterData theTemplateTextFormatterData = theFormatter as ITemplateTextFormatterData;
            if (theTemplateTextFormatterData == null) {
                if (theFormatter is TextFormatterData)
                    theTemplateTextFormatterData = new ExposeTextFormatterData(theFormatter as TextFormatterData);
            }
            return theTemplateTextFormatterData;
        }  // Static Function: GetTextFormatterData.


        /// <summary>
        /// Use ParseLogText to parse the log file.
        /// To configure the path and filename of the log file logFileName argument to null.
        /// </summary>
        /// <param name="configurationFilepath"></param>
        /// <param name="categoryName"></param>
        /// <param name="logFileName"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        public IEnumerable<LogEntry> ParseLogFile(string configurationFilepath, string categoryName, string logFileName, Filter filter) {
            LoggingSettings loggingSettings = GetLoggingSettings(configurationFilepath);
            TraceSourceData categoryTraceSourceData = GetConfigTraceSourceData(loggingSettings, categoryName);
            IFileTraceListenerData theFileTraceListenerData = GetFileTraceListener(loggingSettings, categoryTraceSourceData);
            // Null means "use the configured file name". Any other value, including an empty
            // string, overrides it. The configuration is still loaded and validated either way,
            // because the template comes from it.
            if (logFileName == null) {
                logFileName = theFileTraceListenerData.FileName;
            }

            string template = ConcatCompleteTemplate(loggingSettings, theFileTraceListenerData);
            // The whole file is read into memory before any entry is produced. Because this is an
            // iterator, the read and every configuration exception above are deferred until
            // enumeration begins.
            string logFileText = FileIO.ReadAllText(logFileName);
            foreach (LogEntry logEntry in ParseLogText(template, logFileText, filter)) {
                yield return logEntry;
            }
        }  //  Function: ParseLogFile.


        /// <param name="template"></param>
        /// <param name="logFileText"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        public IEnumerable<LogEntry> ParseLogText(string template, string logFileText, Filter filter) {
            var theRegularExpressionBuilder = RegularExpressionBuilder.DoBuildRegularExpressionFromTemplate(template);
            // Each regex match is one entry. Text between matches that does not fit the template
            // is skipped without any error.
            foreach (Match match in theRegularExpressionBuilder.Matches(logFileText)) {
                LogEntry anotherLogEntry = DeseralizeLogEntry(match);
                // Test across filters before displaying.  Called from log file listview.
                if (filter != null) {
                    if (!filter.Match(anotherLogEntry)) {
                        continue;
                    }
                }
                yield return anotherLogEntry;
            }
        }  // Function: ParseLogText.


        

        /// <summary>
        /// Expose fileData.Template by building from theFormatterData.Template.
        /// </summary>
        private class ExposeTextFormatterData:ITemplateTextFormatterData, ITemplateText
        {
            /// <summary>
            /// The wrapper keeps a reference and reads Name and Template on each access, so it
            /// reflects the wrapped data rather than a copy.
            /// </summary>
            private TextFormatterData myData;
            public ExposeTextFormatterData(TextFormatterData theData) {
                this.myData = theData;
            }
            public string Name {
                get { return myData.Name; }
            }
            public string Template {
                get { return myData.Template; }
            }
        }  // Class: ExposeTextFormatterData.
    }
}
