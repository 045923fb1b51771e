namespace EntLibContrib.Logging.Parser
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// The configuration holds no logging section.
    /// </summary>
    [Serializable]
    public class LoggingSectionNotDefinedException : Exception
    {
        public LoggingSectionNotDefinedException() : base("The logging configuration section is not defined.") { }

        protected LoggingSectionNotDefinedException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// The logging configuration holds no category of the requested name.
    /// </summary>
    [Serializable]
    public class LoggingCategoryNotDefinedException : Exception
    {
        public LoggingCategoryNotDefinedException() : base("The logging category is not defined.") { }

        protected LoggingCategoryNotDefinedException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// No file listener writes the requested category or file.
    /// </summary>
    [Serializable]
    public class LoggingFileTraceListenerNotFoundException : Exception
    {
        public LoggingFileTraceListenerNotFoundException() : base("No file trace listener was found.") { }

        protected LoggingFileTraceListenerNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// The file listener names no formatter.
    /// </summary>
    [Serializable]
    public class LoggingFormatterNotDefinedException : Exception
    {
        public LoggingFormatterNotDefinedException() : base("The file trace listener defines no formatter.") { }

        protected LoggingFormatterNotDefinedException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// The listener's formatter is missing or is not a text formatter.
    /// </summary>
    [Serializable]
    public class LoggingTextFormatterNotFoundException : Exception
    {
        public LoggingTextFormatterNotFoundException() : base("The text formatter was not found.") { }

        protected LoggingTextFormatterNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
