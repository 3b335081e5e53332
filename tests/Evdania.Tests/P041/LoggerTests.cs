using System;
using System.IO;
using Evdania.IO.Logger;
using Xunit;

namespace Evdania.Tests.P041
{
    public class LoggerTests
    {
        [Fact]
        public void MessagesGoToTheConsoleAndTheAddedFile()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".log");
            var console = new StringWriter();
            TextWriter old = Console.Out;
            Console.SetOut(console);
            try
            {
                Logger.AddConsole();
                Logger.AddFile(file);
                Log.Message("Berechnung gestartet");
                Logger.Log.Message(new InvalidOperationException("Knoten fehlt"));
            }
            finally
            {
                Console.SetOut(old);
            }

            Assert.Equal(file, Log.Filename);
            string text = File.ReadAllText(file);
            Assert.Contains("Berechnung gestartet", text);
            Assert.Contains("InvalidOperationException: Knoten fehlt", text);
            Assert.Contains("Berechnung gestartet", console.ToString());
        }
    }
}
