namespace Evdania.Basestructures
{
    // CmdLineHelper belongs in 067 (namespace Evdania.Basestructures), which does not hold it yet;
    // 056, 064 and 086 call it too. Internal here, so that it clashes with nothing once 067 has it:
    // then this file goes.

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
