// Stand-in for the outside library's text formatter settings. In a configuration file a formatter
// names its data class in its type attribute.
namespace Microsoft.Practices.EnterpriseLibrary.Logging.Formatters
{
    using System.Configuration;
    using Microsoft.Practices.EnterpriseLibrary.Logging.Configuration;

    public class TextFormatterData : FormatterData
    {
        [ConfigurationProperty("template")]
        public string Template
        {
            get { return (string)this["template"]; }
        }
    }
}
