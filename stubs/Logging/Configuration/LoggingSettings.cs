// Stand-in for the outside library's logging configuration section and its parts, read from a real
// .config file. A listener names its data class in its listenerDataType attribute.
namespace Microsoft.Practices.EnterpriseLibrary.Logging.Configuration
{
    using System.Configuration;
    using Microsoft.Practices.EnterpriseLibrary.Common;

    /// <summary>
    /// The library's loggingConfiguration section also carries settings such as its default
    /// category and its filters; this stub declares only its listeners, formatters and category
    /// sources.
    /// </summary>
    public class LoggingSettings : ConfigurationSection
    {
        public const string SectionName = "loggingConfiguration";

        [ConfigurationProperty("listeners")]
        public TraceListenerDataCollection TraceListeners
        {
            get { return (TraceListenerDataCollection)this["listeners"]; }
        }

        [ConfigurationProperty("formatters")]
        public FormatterDataCollection Formatters
        {
            get { return (FormatterDataCollection)this["formatters"]; }
        }

        [ConfigurationProperty("categorySources")]
        public NamedElementCollection<TraceSourceData> TraceSources
        {
            get { return (NamedElementCollection<TraceSourceData>)this["categorySources"]; }
        }
    }

    public class TraceListenerDataCollection : PolymorphicElementCollection<TraceListenerData>
    {
        public TraceListenerDataCollection() : base("listenerDataType") { }
    }

    public class FormatterDataCollection : PolymorphicElementCollection<FormatterData>
    {
        public FormatterDataCollection() : base("type") { }
    }

    /// <summary>
    /// A category and the listeners it writes to.
    /// </summary>
    public class TraceSourceData : NamedConfigurationElement
    {
        [ConfigurationProperty("listeners")]
        public NamedElementCollection<TraceListenerReferenceData> TraceListeners
        {
            get { return (NamedElementCollection<TraceListenerReferenceData>)this["listeners"]; }
        }
    }

    public class TraceListenerReferenceData : NamedConfigurationElement
    {
    }

    /// <summary>
    /// The library's listener data also has the listener's type, its trace output options and its
    /// filter; this stub declares only the listenerDataType attribute beside the name.
    /// </summary>
    public class TraceListenerData : NamedConfigurationElement
    {
        [ConfigurationProperty("listenerDataType")]
        public string ListenerDataType
        {
            get { return (string)this["listenerDataType"]; }
        }
    }

    public class FlatFileTraceListenerData : TraceListenerData
    {
        [ConfigurationProperty("fileName")]
        public string FileName
        {
            get { return (string)this["fileName"]; }
        }

        [ConfigurationProperty("header")]
        public string Header
        {
            get { return (string)this["header"]; }
        }

        [ConfigurationProperty("footer")]
        public string Footer
        {
            get { return (string)this["footer"]; }
        }

        [ConfigurationProperty("formatter")]
        public string Formatter
        {
            get { return (string)this["formatter"]; }
        }
    }

    public class RollingFlatFileTraceListenerData : FlatFileTraceListenerData
    {
    }

    public class FormattedEventLogTraceListenerData : TraceListenerData
    {
        [ConfigurationProperty("log")]
        public string Log
        {
            get { return (string)this["log"]; }
        }

        [ConfigurationProperty("source")]
        public string Source
        {
            get { return (string)this["source"]; }
        }
    }

    public class FormatterData : NamedConfigurationElement
    {
        [ConfigurationProperty("type")]
        public string Type
        {
            get { return (string)this["type"]; }
        }
    }
}
