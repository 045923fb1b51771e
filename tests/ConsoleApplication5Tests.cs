/*
 * Runs the built ConsoleApplication5 under mono, with the sample rolling log in place, and checks
 * its exit code and each line it prints.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace EntLibContrib.Logging.Tests
{
    public class ConsoleApplication5Tests
    {
        [Fact]
        public void PrintsEachEntryOfTheSampleRollingLog()
        {
            // Run as its start command runs it: from its output folder, the log at the path it reads.
            string folder = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../ConsoleApplication5/bin/Debug"));
            // On Windows the second path is rooted, so Path.Combine returns it unchanged.
            // Elsewhere it is not rooted, so the copy lands in the output folder under that whole
            // string as its file name, which is the relative path the program opens from its
            // working directory.
            File.Copy(Path.Combine(folder, "Analyzer.Rolling.log"), Path.Combine(folder, @"C:\patemp\logs\Analyzer.Rolling.log"), true);
            ProcessStartInfo start = new ProcessStartInfo("mono", "ConsoleApplication5.exe")
            {
                WorkingDirectory = folder, RedirectStandardOutput = true, UseShellExecute = false
            };

            using (Process program = Process.Start(start))
            {
                string output = program.StandardOutput.ReadToEnd();
                program.WaitForExit();
                Assert.Equal(0, program.ExitCode);
                // {0} formats each date in the current culture. The second message spans two
                // lines, so one entry prints over two output lines.
                Assert.Equal(String.Format("Got message: Analyzer started, Date: {0}\n", new DateTime(2026, 12, 1, 8, 15, 0))
                    + String.Format("Got message: Input file could not be read:\ndata.csv is locked by another process, Date: {0}\n", new DateTime(2026, 12, 1, 8, 16, 30))
                    + String.Format("Got message: Analyzer stopped, Date: {0}\n", new DateTime(2026, 12, 1, 8, 20, 5)), output);
            }
        }
    }
}
