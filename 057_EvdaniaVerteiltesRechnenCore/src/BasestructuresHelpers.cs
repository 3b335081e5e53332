using System.Reflection;

namespace Evdania.Basestructures
{
    // AssemblyHelper and CmdLineHelper belong in 067 (namespace Evdania.Basestructures), which does
    // not hold them yet; 056, 064, 077, 086 and 103 call them too. Internal here, so that they
    // clash with nothing once 067 has them: then this file goes.

    internal static class AssemblyHelper
    {
        /// <summary>
        /// The folder the program's libraries lie in.
        /// </summary>
        public static string GetAssemblyDirectory()
        {
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }
    }

    internal static class CmdLineHelper
    {
        /// <summary>
        /// Makes a value safe to stand inside a quoted command-line argument: an embedded quote is
        /// escaped, so that it does not end the argument.
        /// </summary>
        public static string PrepareStringForBatch(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            return value.Replace("\"", "\\\"");
        }
    }
}
