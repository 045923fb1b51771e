namespace EntLibContrib.Logging.Configuration
{
    /// <summary>
    /// The settings that a listener writing to a file shares, whatever its kind.
    /// </summary>
    public interface IFileTraceListenerData
    {
        /// <summary>
        /// Gets the file name used to store log entries.
        /// </summary>
        string FileName { get; }

        /// <summary>
        /// Gets the footer used to mark the end of a file.
        /// </summary>
        string Footer { get; }

        /// <summary>
        /// Gets the formatter for the listener.
        /// </summary>
        string Formatter { get; }

        /// <summary>
        /// Gets the header used to mark the beginning of a file.
        /// </summary>
        string Header { get; }

        /// <summary>
        /// Gets the name of the listener.
        /// </summary>
        string Name { get; }
    }
}
