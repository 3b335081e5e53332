namespace Evdania.Basestructures
{
    /// <summary>
    /// Hilfen für Befehlszeilen, die die Programme für Rechenläufe zusammensetzen (057, 056, 064, 086).
    /// </summary>
    public static class CmdLineHelper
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
