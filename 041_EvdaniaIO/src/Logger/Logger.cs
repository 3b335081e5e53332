namespace Evdania.IO.Logger
{
    /// <summary>
    /// Sets up where Log writes: the console and any number of files.
    /// </summary>
    public static class Logger
    {
        public static void AddConsole()
        {
            IO.Logger.Log.AddConsole();
        }

        /// <summary>
        /// A relative name is taken from the current directory.
        /// </summary>
        public static void AddFile(string fileName)
        {
            IO.Logger.Log.AddFile(fileName);
        }

        /// <summary>
        /// Logger.Log reaches the same messages as Log.
        /// </summary>
        public class Log : IO.Logger.Log { }
    }
}
