/*
 * Reads a rolling log file through a filtered reader set up from the application's config file,
 * then prints each parsed entry's message and timestamp to the console.
 */
using System;

namespace ConsoleApplication5
{
    class Program
    {
        static void Main(string[] args)
        {
            System.Threading.Thread.CurrentThread.Name = "Das";
            ParseRollingFile();
        }

        public static void ParseRollingFile()
        {
            var r = new EntLibContrib.Logging.Parser.FilteredLogFileReader(@"C:\patemp\logs\Analyzer.Rolling.log", "ConsoleApplication5.exe.config");
            var f = new EntLibContrib.Logging.Parser.Filter();
            f.StopTime = DateTime.MinValue;
            // Each entry the parser returns for this filter produces one console line.
            foreach (var m in r.ParseLogFile(f))
            {
                Console.WriteLine("Got message: {0}, Date: {1}", m.Message, m.TimeStamp);
            }

        }
    }
}
