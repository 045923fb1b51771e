namespace EntLibContrib.Logging.Parser
{
    using System.IO;

    public static class FileIO
    {
        /// <summary>
        /// Reads a whole log file, sharing it with a logger that may still hold it open for writing.
        /// </summary>
        public static string ReadAllText(string path)
        {
            using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
            using (StreamReader reader = new StreamReader(stream))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
