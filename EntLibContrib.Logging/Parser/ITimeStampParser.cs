namespace EntLibContrib.Logging.Parser
{
    using System;
    using System.Globalization;

    /// <summary>
    /// Reads the time stamp that a formatter wrote for an entry.
    /// </summary>
    public interface ITimeStampParser
    {
        DateTime Parse(string timeStamp);
    }

    /// <summary>
    /// Reads time stamps written in the current culture, as the text formatter writes them.
    /// </summary>
    public class DefaultTimeStampParser : ITimeStampParser
    {
        public DateTime Parse(string timeStamp)
        {
            return DateTime.Parse(timeStamp, CultureInfo.CurrentCulture);
        }
    }
}
