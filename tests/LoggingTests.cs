/*
 * Checks the category log-file reader, the log-text parser, the timestamp parser, the
 * configuration error exceptions and the logging installer against the test assembly's own
 * configuration file. Most tests name a category and let the reader resolve that category's
 * listener file and formatter template from the configuration. Log files are written to temporary
 * paths and parsed with a filter. Other tests build a template directly and parse text in memory.
 * The installer tests pass one state dictionary from Install to Uninstall, in that order.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using EntLibContrib.Logging.Install;
using EntLibContrib.Logging.Parser;
using Xunit;

namespace EntLibContrib.Logging.Tests
{
    /// <summary>
    /// EntLibContrib.Logging on the test assembly's own configuration, App.config.
    /// </summary>
    public class LoggingTests
    {
        /// <summary>
        /// The configuration is read from the output folder, where the test assembly's App.config
        /// is copied as Tests.dll.config.
        /// </summary>
        static readonly string ConfigurationFilepath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Tests.dll.config");

        /// <summary>
        /// Gives each test its own temporary file, so tests that write log or config text never
        /// share a path.
        /// </summary>
        static string WriteTempFile(string text)
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void ListsTheCategoryNamesOfAFileAndOfTheApplication()
        {
            string[] categories = { "Trace", "Trace Files", "Other", "Events", "Unformatted", "Misformatted" };
            // Both the named file and the running application must yield the same categories in
            // the same order.
            Assert.Equal(categories, CategoryLogFileReader.ConfigCatagoryNames(ConfigurationFilepath));
            Assert.Equal(categories, CategoryLogFileReader.AppCatagoryNames());
        }

        [Fact]
        public void FindsTheLogFileOfACategoryExactBeforePartialBeforeAny()
        {
            // The three categories show the lookup's precedence: an exact match wins over a
            // partial one, and a partial one wins over a catch-all listener.
            Assert.Equal("exact.log", CategoryLogFileReader.GetConfigTraceListenerFileName(ConfigurationFilepath, "Trace"));
            // This overload takes no configuration path, yet it is expected to resolve against the
            // same configuration the test runs on.
            Assert.Equal("partial.log", CategoryLogFileReader.GetConfigTraceListenerFileName("Trace Files"));
            Assert.Equal("any.log", CategoryLogFileReader.GetConfigTraceListenerFileName(ConfigurationFilepath, "Other"));
        }

        [Fact]
        public void ParsesACategorysLogFileUpToTheFiltersStopTime()
        {
            // The second entry carries two categories and a message over two lines, so the parse
            // must keep the inner newline and split the category list.
            string logFileName = WriteTempFile("[\n2026-12-01 10:00:00 | Trace: first\n]\n"
                + "[\n2026-12-02 10:00:00 | Trace, Audit: second\nline two\n]\n[\n2026-12-03 10:00:00 | Trace: third\n]\n");
            CategoryLogFileReader reader = new CategoryLogFileReader();

            // The stop time equals the second entry's timestamp, and that entry is still expected,
            // so the stop bound is inclusive.
            Filter filter = new Filter { StopTime = new DateTime(2026, 12, 2, 10, 0, 0) };
            var entries = reader.ParseLogFile(ConfigurationFilepath, "Trace", logFileName, filter).ToList();
            Assert.Equal(new[] { "first", "second\nline two" }, entries.Select(e => e.Message));
            Assert.Equal(new DateTime(2026, 12, 1, 10, 0, 0), entries[0].TimeStamp);
            Assert.Equal(new[] { "Trace", "Audit" }, entries[1].Categories);

            // An empty filter sets no bounds, so all three entries come back.
            Assert.Equal(3, reader.ParseLogFile(ConfigurationFilepath, "Trace", logFileName, new Filter()).Count());
        }

        [Fact]
        public void ReadsATimeStampInTheCultureThatWroteIt()
        {
            // Changing the thread culture would leak into later tests on the same thread, so the
            // finally block restores the saved culture.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                // Under de-DE the first field is the day, so reading the text in the current
                // culture gives the first of the month rather than January.
                Assert.Equal(new DateTime(2026, 12, 1, 8, 15, 0), new DefaultTimeStampParser().Parse("01.12.2026 08:15:00"));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void ParsesEveryKeptTokenAndAMessageOverTwoLines()
        {
            // The header and footer are joined around the body template to form the pattern that
            // marks one complete entry.
            string template = RegularExpressionBuilder.ConcatCompleteTemplate("BEGIN",
                "Title: {title}{newline}Severity: {severity} ({priority}/{eventid}) on {machine}{newline}{message}", "END");
            // The "noise" line between the footer and the next header must be skipped, and the
            // first message spans two CRLF lines.
            string text = "BEGIN\r\nTitle: Save\r\nSeverity: Error (2/42) on HOST\r\nNot saved:\r\ndisk full\r\nEND\r\nnoise\r\n"
                + "BEGIN\r\nTitle: Close\r\nSeverity: Information (1/7) on HOST\r\nClosed\r\nEND\r\n";

            // A null filter means no time bounds.
            var entries = new CategoryLogFileReader().ParseLogText(template, text, null).ToList();
            Assert.Equal(new[] { "Not saved:\r\ndisk full", "Closed" }, entries.Select(e => e.Message));
            Assert.Equal("Save", entries[0].Title);
            // Severity, priority and event id come back as typed values, not strings: "Error"
            // becomes the enum member, and "2/42" yields 2 and 42.
            Assert.Equal(TraceEventType.Error, entries[0].Severity);
            Assert.Equal(2, entries[0].Priority);
            Assert.Equal(42, entries[0].EventId);
        }

        [Fact]
        public void KeepsEveryLineOfAMessageThatEndsTheEntry()
        {
            // With a null footer, nothing but the next header or the end of the text can close an
            // entry, and the message sits last.
            string template = RegularExpressionBuilder.ConcatCompleteTemplate("==", "{title}{newline}{message}", null);
            // The first message must run up to the next "==", and the last one up to the end of
            // the text, keeping the newline inside it.
            string text = "==\nSave\nRefund failed:\ncard expired\n==\nClose\nClosed\n";

            var entries = new CategoryLogFileReader().ParseLogText(template, text, null).ToList();
            Assert.Equal(new[] { "Refund failed:\ncard expired", "Closed" }, entries.Select(e => e.Message));
            Assert.Equal("Close", entries[1].Title);
        }

        [Fact]
        public void ReportsWhatTheConfigurationLacks()
        {
            // An empty configuration element has no logging section.
            Assert.Throws<LoggingSectionNotDefinedException>(() => CategoryLogFileReader.GetLoggingSettings(WriteTempFile("<configuration/>")));
            // The installer's child domain loads this library from the configuration's folder.
            string noLogConfig = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "nolog.config");
            // The file has to sit in the base directory, next to this library, for the installer's
            // child domain to load it.
            File.WriteAllText(noLogConfig, "<configuration/>");
            Assert.Throws<LoggingSectionNotDefinedException>(() => new LoggingInstaller(noLogConfig).Install(new Hashtable()));
            // An unknown category name gets its own exception, distinct from a category whose
            // listener cannot be used.
            Assert.Throws<LoggingCategoryNotDefinedException>(() => CategoryLogFileReader.GetConfigTraceListenerFileName(ConfigurationFilepath, "Missing"));
            // "Events" is configured, but it has no file listener whose file could be read.
            Assert.Throws<LoggingFileTraceListenerNotFoundException>(() => CategoryLogFileReader.GetConfigTraceListenerFileName(ConfigurationFilepath, "Events"));
            // The reader is built from a file name that no file listener in the configuration
            // writes.
            Assert.Throws<LoggingFileTraceListenerNotFoundException>(() => new FilteredLogFileReader("other.log", ConfigurationFilepath).ParseLogFile(null));
            string logFileName = WriteTempFile("");
            // ToList forces the lazy sequence to be enumerated, so an exception raised during
            // iteration surfaces inside the assertion.
            Assert.Throws<LoggingFormatterNotDefinedException>(() => new CategoryLogFileReader().ParseLogFile(ConfigurationFilepath, "Unformatted", logFileName, null).ToList());
            Assert.Throws<LoggingTextFormatterNotFoundException>(() => new CategoryLogFileReader().ParseLogFile(ConfigurationFilepath, "Misformatted", logFileName, null).ToList());
        }

        [Fact]
        public void InstallsAndUninstallsTheConfiguredEventLogSources()
        {
            // Install records into this dictionary, and Uninstall reads the same instance back.
            IDictionary state = new Hashtable();
            LoggingInstaller installer = new LoggingInstaller(ConfigurationFilepath);
            installer.Install(state);
            // A fresh installer from the same configuration must rebuild the same child installers
            // before it can uninstall.
            LoggingInstaller uninstaller = new LoggingInstaller(ConfigurationFilepath);
            uninstaller.Uninstall(state);

            foreach (LoggingInstaller added in new[] { installer, uninstaller })
            {
                // Each installer carries exactly one child: an event log installer for the
                // configured source in the Application log.
                EventLogInstaller eventInstaller = Assert.IsType<EventLogInstaller>(Assert.Single(added.Installers.Cast<Installer>()));
                Assert.Equal("Application", eventInstaller.Log);
                Assert.Equal("Tests", eventInstaller.Source);
            }
        }
    }
}
