namespace EntLibContrib.Logging.Configuration
{
    using System.Configuration;
    using System.Diagnostics;
    using Microsoft.Practices.EnterpriseLibrary.Logging.Configuration;

    /// <summary>
    /// Configuration values for a <see cref="FileTraceListener"/>.
    /// </summary>
    public class FileTraceListenerData : IFileTraceListenerData
    {
        /// <summary>
        /// Values are copied once when the object is built, so later changes to the source
        /// configuration object are not seen here.
        /// </summary>
        private string dataFileName;
        private string dataFooter;
        private string dataFormatter;
        private string dataHeader;
        private string dataName;

        /// <summary>
        /// Gets the file name used to store log entries.
        /// </summary>
        public string FileName
        {
            get { return dataFileName; }
        }

        /// <summary>
        /// Gets the footer used to mark the end of a file.
        /// </summary>
        public string Footer
        {
            get { return dataFooter; }
        }

        /// <summary>
        /// Gets the formatter for the listener.
        /// </summary>
        public string Formatter
        {
            get { return dataFormatter; }
        }

        /// <summary>
        /// Gets the header used to mark the beginning of a file.
        /// </summary>
        public string Header
        {
            get { return dataHeader; }
        }

        /// <summary>
        /// Gets the name of the listener.
        /// </summary>
        public string Name
        {
            get { return dataName; }
        }

        /// <summary>
        /// Initializes a new instance of <see cref="FileTraceListenerData"/>
        /// from a <see cref="FlatFileTraceListenerData"/>.
        /// </summary>
        /// <param name="traceData">The configuration data for the trace listener.</param>
        public FileTraceListenerData(FlatFileTraceListenerData traceData)
        {
            // A null traceData throws NullReferenceException on the first property read.
            this.dataFileName = traceData.FileName;
            this.dataFooter = traceData.Footer;
            this.dataFormatter = traceData.Formatter;
            this.dataHeader = traceData.Header;
            this.dataName = traceData.Name;
        }

        /// <summary>
        /// Initializes a new instance of <see cref="FileTraceListenerData"/>
        /// from a <see cref="RollingFlatFileTraceListenerData"/>.
        /// </summary>
        /// <param name="traceData">The configuration data for the trace listener.</param>
        public FileTraceListenerData(RollingFlatFileTraceListenerData traceData)
        {
            // Only the five shared settings are taken, so the rolling-specific settings are not
            // part of this view.
            this.dataFileName = traceData.FileName;
            this.dataFooter = traceData.Footer;
            this.dataFormatter = traceData.Formatter;
            this.dataHeader = traceData.Header;
            this.dataName = traceData.Name;
        }

        /// <summary>
        /// Adds <see cref="IFileTraceListenerData"/> to the provided data
        /// configuration if possible.
        /// </summary>
        /// <param name="traceData">The configuration data provided.</param>
        /// <param name="fileData">The trace data as a <see cref="IFileTraceListenerData"/>.</param>
        private static void AsFlatFileTraceListenerData(TraceListenerData traceData, ref IFileTraceListenerData fileData)
        {
            // When an earlier step has already set fileData, it is left unchanged, so the first
            // match wins.
            if (fileData == null)
            {
                FlatFileTraceListenerData flatData = traceData as FlatFileTraceListenerData;
                if (flatData != null)
                {
                    fileData = new FileTraceListenerData(flatData);
                }
            }
        }

        /// <summary>
        /// Adds <see cref="IFileTraceListenerData"/> to the provided data
        /// configuration if possible.
        /// </summary>
        /// <param name="traceData">The configuration data provided.</param>
        /// <param name="fileData">The trace data as a <see cref="IFileTraceListenerData"/>.</param>
        private static void AsRollingFlatFileTraceListenerData(TraceListenerData traceData, ref IFileTraceListenerData fileData)
        {
            if (fileData == null)
            {
                RollingFlatFileTraceListenerData flatData = traceData as RollingFlatFileTraceListenerData;
                if (flatData != null)
                {
                    fileData = new FileTraceListenerData(flatData);
                }
            }
        }

        /// <summary>
        /// Gets file trace listener data from a generic data configuration.
        /// </summary>
        /// <param name="traceData">Trace data from configuration containing
        /// trace listener information.</param>
        /// <returns>The strongly typed <see cref="IFileTraceListenerData"/>
        /// for the given trace data configuration.</returns>
        public static IFileTraceListenerData GetFileData(TraceListenerData traceData)
        {
            // An object that already implements the interface is used as is. Otherwise the
            // flat-file type is tried before the rolling type, so an object matching both gets the
            // flat-file view.
            IFileTraceListenerData fileData = traceData as IFileTraceListenerData;
            AsFlatFileTraceListenerData(traceData, ref fileData);
            AsRollingFlatFileTraceListenerData(traceData, ref fileData);

            // This is null for a null traceData, because 'as' on null gives null, and for any
            // listener type other than these.
            return fileData;
        }
    }
}
