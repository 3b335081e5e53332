using System;
using System.IO;
using System.IO.Pipes;
using System.Text;

namespace Extran.Data.Control
{
    /// <summary>
    /// Named-pipe pair to the control program for the file-based protocol (KommunikationMitControl):
    /// values are written in binary form through <see cref="Pipe"/>.
    /// </summary>
    public class NamedPipeBasis : IDisposable
    {
        private NamedPipeClientStream clientIn;

        private NamedPipeClientStream clientOut;

        protected PipeWriter Pipe { get; private set; }

        protected BinaryReader PipeIn { get; private set; }

        public void Connect(string strPipeIn, string strPipeOut)
        {
            clientOut = new NamedPipeClientStream(".", strPipeOut, PipeDirection.Out);
            clientIn = new NamedPipeClientStream(".", strPipeIn, PipeDirection.In);
            clientOut.Connect();
            clientIn.Connect();
            Pipe = new PipeWriter(clientOut);
            PipeIn = new BinaryReader(clientIn, Encoding.UTF8);
        }

        public void Dispose()
        {
            PipeIn?.Close();
            Pipe?.Close();
            clientIn?.Dispose();
            clientOut?.Dispose();
            PipeIn = null;
            Pipe = null;
            clientIn = null;
            clientOut = null;
        }

        /// <summary>
        /// Writes the values of the protocol to the outgoing pipe.
        /// </summary>
        protected class PipeWriter
        {
            private readonly BinaryWriter writer;

            public PipeWriter(Stream stream)
            {
                writer = new BinaryWriter(stream, Encoding.UTF8);
            }

            public void WriteDateTime(DateTime value)
            {
                writer.Write(value.ToBinary());
                writer.Flush();
            }

            public void WriteInt16(short value)
            {
                writer.Write(value);
                writer.Flush();
            }

            public void WriteString(string value)
            {
                writer.Write(value ?? string.Empty);
                writer.Flush();
            }

            public void Close()
            {
                writer.Close();
            }
        }
    }
}
