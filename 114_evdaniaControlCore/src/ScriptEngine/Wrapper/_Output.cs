/*
 * Collects script output lines in one static buffer shared by every caller. Get returns everything
 * written since the last Clear or Get and empties the buffer.
 */
using System.Text;

namespace evdania.Control.Core.ScriptEngine.Wrapper
{
    public static class _Output
    {
        private static readonly StringBuilder _sb = new();

        public static void Clear() => _sb.Clear();

        public static void Write(string text, params object[] args)
        {
            _sb.AppendLine(string.Format(text, args));
        }

        public static void Write(string text)
        {
            _sb.AppendLine(text);
        }

        public static string Get()
        {
            string result = _sb.ToString();
            _sb.Clear();
            return result;
        }
    }
}
