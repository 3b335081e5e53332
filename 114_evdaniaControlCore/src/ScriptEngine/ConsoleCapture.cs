/*
 * Redirects Console.Out to an in-memory writer from construction until Dispose, which restores the
 * previous writer; GetOutput returns everything written in between. The redirect is process-wide,
 * so writes from other threads are captured too.
 */
using System.Text;

namespace evdania.Control.Core.ScriptEngine
{
    public class ConsoleCapture : IDisposable
    {
        private readonly TextWriter _originalOut;
        private readonly StringWriter _stringWriter;

        public ConsoleCapture()
        {
            _originalOut = Console.Out;
            _stringWriter = new StringWriter(new StringBuilder());
            Console.SetOut(_stringWriter);
        }

        public string GetOutput()
        {
            return _stringWriter.ToString();
        }

        public void Dispose()
        {
            Console.SetOut(_originalOut);
            _stringWriter.Dispose();
        }
    }
}
