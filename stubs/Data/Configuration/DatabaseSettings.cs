// Stand-in for the outside library's data access configuration section.
namespace Microsoft.Practices.EnterpriseLibrary.Data.Configuration
{
    using System.Configuration;

    /// <summary>
    /// The "dataConfiguration" section: the connection string that the default database uses.
    /// </summary>
    public class DatabaseSettings : ConfigurationSection
    {
        public const string SectionName = "dataConfiguration";

        [ConfigurationProperty("defaultDatabase", IsRequired = true)]
        public string DefaultDatabase
        {
            get { return (string)this["defaultDatabase"]; }
        }
    }
}
