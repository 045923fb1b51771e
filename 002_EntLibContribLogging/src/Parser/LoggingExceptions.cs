namespace EntLibContrib.Logging.Parser
{
    using System;

    /// <summary>
    /// The configuration holds no logging section.
    /// </summary>
    public class LoggingSectionNotDefinedException : Exception
    {
        public LoggingSectionNotDefinedException() : base("The logging configuration section is not defined.") { }
    }

    /// <summary>
    /// The logging configuration holds no category of the requested name.
    /// </summary>
    public class LoggingCategoryNotDefinedException : Exception
    {
        public LoggingCategoryNotDefinedException() : base("The logging category is not defined.") { }
    }

    /// <summary>
    /// No file listener writes the requested category or file.
    /// </summary>
    public class LoggingFileTraceListenerNotFoundException : Exception
    {
        public LoggingFileTraceListenerNotFoundException() : base("No file trace listener was found.") { }
    }

    /// <summary>
    /// The file listener names no formatter.
    /// </summary>
    public class LoggingFormatterNotDefinedException : Exception
    {
        public LoggingFormatterNotDefinedException() : base("The file trace listener defines no formatter.") { }
    }

    /// <summary>
    /// The listener's formatter is missing or is not a text formatter.
    /// </summary>
    public class LoggingTextFormatterNotFoundException : Exception
    {
        public LoggingTextFormatterNotFoundException() : base("The text formatter was not found.") { }
    }
}
