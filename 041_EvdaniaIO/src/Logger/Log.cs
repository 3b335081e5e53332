using System;
using System.Collections.Generic;
using System.IO;

namespace Evdania.IO.Logger
{
    /// <summary>
    /// Writes each message with a time stamp to the console and to the log files that
    /// Logger.AddConsole and Logger.AddFile have added. Without any added target nothing is written.
    /// </summary>
    public class Log
    {
        private static readonly object sync = new object();
        private static readonly List<string> files = new List<string>();
        private static bool toConsole;

        /// <summary>
        /// The first log file added, or null when no file was added.
        /// </summary>
        public static string Filename
        {
            get { lock (sync) { return files.Count > 0 ? files[0] : null; } }
        }

        public static void Message(string message)
        {
            string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + message;
            lock (sync)
            {
                if (toConsole)
                {
                    Console.WriteLine(line);
                }
                foreach (string file in files)
                {
                    try
                    {
                        File.AppendAllText(file, line + Environment.NewLine);
                    }
                    catch (IOException)
                    {
                        // A locked or unwritable log file must not stop the program.
                    }
                    catch (UnauthorizedAccessException)
                    {
                    }
                }
            }
        }

        public static void Message(Exception exception)
        {
            Message(exception.ToString());
        }

        internal static void AddConsole()
        {
            lock (sync) { toConsole = true; }
        }

        internal static void AddFile(string fileName)
        {
            string path = Path.GetFullPath(fileName);
            lock (sync)
            {
                if (!files.Contains(path))
                {
                    files.Add(path);
                }
            }
        }
    }
}
