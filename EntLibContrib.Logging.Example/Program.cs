using System;
using System.Collections;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;
using EntLibContrib.Logging.Install;
using EntLibContrib.Logging.Parser;

namespace EntLibContrib.Logging.Example
{
    /// <summary>
    /// Shows the log library on example.config: its categories, the Trace category's log file,
    /// that log's entries up to a stop time, and the event log installers it names.
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            // The installer loads the configuration in a domain based in the file's folder, so
            // it is given the full path.
            string configurationFilepath = Path.GetFullPath("example.config");

            foreach (string categoryName in CategoryLogFileReader.ConfigCatagoryNames(configurationFilepath))
                Console.WriteLine("Category: {0}", categoryName);
            Console.WriteLine("Log file of Trace: {0}",
                CategoryLogFileReader.GetConfigTraceListenerFileName(configurationFilepath, "Trace"));

            Filter filter = new Filter();
            filter.StopTime = new DateTime(2026, 12, 1, 23, 59, 59);
            foreach (var logEntry in new CategoryLogFileReader().ParseLogFile(configurationFilepath, "Trace", null, filter))
                Console.WriteLine("Entry: {0} {1} {2}: {3}", logEntry.TimeStamp, logEntry.Severity, logEntry.Title, logEntry.Message);

            IDictionary state = new Hashtable();
            LoggingInstaller installer = new LoggingInstaller(configurationFilepath);
            installer.Install(state);
            foreach (EventLogInstaller eventInstaller in installer.Installers)
                Console.WriteLine("Installed: log {0}, source {1}", eventInstaller.Log, eventInstaller.Source);
            LoggingInstaller uninstaller = new LoggingInstaller(configurationFilepath);
            uninstaller.Uninstall(state);
            foreach (EventLogInstaller eventInstaller in uninstaller.Installers)
                Console.WriteLine("Uninstalled: log {0}, source {1}", eventInstaller.Log, eventInstaller.Source);
        }
    }
}
