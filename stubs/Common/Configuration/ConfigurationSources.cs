// Stand-in for the outside library's configuration sources: each reads a real .config file
// through System.Configuration.
namespace Microsoft.Practices.EnterpriseLibrary.Common.Configuration
{
    using System.Configuration;
    using System.IO;

    /// <summary>
    /// Gives configuration sections by name.
    /// </summary>
    public interface IConfigurationSource
    {
        ConfigurationSection GetSection(string sectionName);
    }

    /// <summary>
    /// The sections of the running application's own configuration file.
    /// </summary>
    public class SystemConfigurationSource : IConfigurationSource
    {
        public ConfigurationSection GetSection(string sectionName)
        {
            return ConfigurationManager.GetSection(sectionName) as ConfigurationSection;
        }
    }

    /// <summary>
    /// The sections of a given configuration file.
    /// </summary>
    public class FileConfigurationSource : IConfigurationSource
    {
        private readonly System.Configuration.Configuration configuration;

        public FileConfigurationSource(string configurationFilepath)
        {
            ExeConfigurationFileMap map = new ExeConfigurationFileMap();
            map.ExeConfigFilename = Path.GetFullPath(configurationFilepath);
            configuration = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
        }

        public ConfigurationSection GetSection(string sectionName)
        {
            return configuration.GetSection(sectionName);
        }
    }

    public static class ConfigurationSourceFactory
    {
        /// <summary>
        /// Creates the source of the application's own configuration.
        /// </summary>
        public static IConfigurationSource Create()
        {
            return new SystemConfigurationSource();
        }
    }
}
