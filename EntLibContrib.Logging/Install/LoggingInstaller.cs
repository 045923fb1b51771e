namespace EntLibContrib.Logging.Install
{
    using System;
    using System.Collections;
    using System.Configuration.Install;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Reflection;
    using System.Security.Permissions;

    /// <summary>
    /// Installers used in COM-based installations.
    /// </summary>
    public class LoggingInstaller : Installer
    {
        private string configPath_;

        /// <summary>
        /// Initializes a new instance of <see cref="LoggingInstaller"/>
        /// with the path to a configuration file.
        /// </summary>
        /// <param name="configPath">Path to the file containing the logging
        /// configuration. This is usually part of the installation
        /// script.</param>
        public LoggingInstaller(string configPath)
        {
            // Checking here makes a bad path fail when the installer is built, before any install
            // or uninstall step runs.
            if (configPath == null)
            {
                throw new ArgumentNullException("configPath");
            }

            if (!File.Exists(configPath))
            {
                throw new ArgumentException(
                    "The configuration file was not found.", "configPath");
            }

            configPath_ = configPath;
        }

        /// <summary>
        /// Installs the logging configuration.
        /// </summary>
        /// <param name="stateSaver">An <see cref="IDictionary"/> used to save
        /// information needed to perform a commit, rollback, or uninstall
        /// operation.</param>
        public override void Install(IDictionary stateSaver)
        {
            // Child installers must be added before the base call, because the base runs only the
            // installers present at that point.
            AddEventLogInstallers();
            base.Install(stateSaver);
        }

        /// <summary>
        /// Uninstalls the logging configuration.
        /// </summary>
        /// <param name="savedState">An <see cref="IDictionary"/> that contains
        /// the state of the computer taken at the beginning of the
        /// installation.</param>
        public override void Uninstall(IDictionary savedState)
        {
            // Uninstall rebuilds the same child installers from the configuration, so the sources
            // that configuration names are the ones removed.
            AddEventLogInstallers();
            base.Uninstall(savedState);
        }

        /// <summary>
        /// Adds an <see cref="Installer"/> for all Windows Event Logs
        /// described by the configuration for this component.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, ControlAppDomain = true)]
        protected virtual void AddEventLogInstallers()
        {
            Assembly currentAssembly = Assembly.GetExecutingAssembly();

            AppDomainSetup domainSetup = new AppDomainSetup();
            // The child domain reads configPath_ as its configuration file, so the loader sees the
            // target application's logging settings, not this process's. Its base directory is the
            // folder of that file.
            domainSetup.ApplicationBase = Path.GetDirectoryName(configPath_);
            domainSetup.ConfigurationFile = configPath_;

            AppDomain configLoader = AppDomain.CreateDomain(
                "TargetApplicationDomain", null, domainSetup);
            // Returns this assembly when the current domain must resolve it by full name, as when
            // unwrapping the loader created in the child domain. Any other name throws instead of
            // returning null. It is removed again once the loader's values are read.
            ResolveEventHandler resolve = delegate(
                object sender, ResolveEventArgs e)
            {
                if (e.Name == currentAssembly.FullName)
                {
                    return currentAssembly;
                }

                throw new InvalidOperationException(String.Format(
                    CultureInfo.CurrentCulture,
                    "No assembly resolution logic was defined for {0}",
                    e.Name));
            };
            AppDomain.CurrentDomain.AssemblyResolve += resolve;

            try
            {
                LoggingConfigurationLoader loader =
                    (LoggingConfigurationLoader)configLoader.CreateInstanceAndUnwrap(
                        typeof(LoggingConfigurationLoader).Assembly.FullName,
                        typeof(LoggingConfigurationLoader).FullName);

                // Each configured log and source pair gets its own child EventLogInstaller, which base
                // Install or Uninstall then runs.
                foreach (EventLogConfiguration log in loader.EventLogs)
                {
                    EventLogInstaller eventInstaller = new EventLogInstaller();
                    eventInstaller.Log = log.Log;
                    eventInstaller.Source = log.Source;
                    Installers.Add(eventInstaller);
                }
            }
            finally
            {
                // The log and source values are already copied into child installers, so the domain
                // can be unloaded here, as it is when reading them fails.
                AppDomain.CurrentDomain.AssemblyResolve -= resolve;
                AppDomain.Unload(configLoader);
            }
        }
    }
}
