#nullable enable

using System;
using System.IO;
using System.IO.Pipes;
using System.Threading.Tasks;

namespace Fog.Project.HE7Flooding2D
{
    /// <summary>
    /// Writes messages to the pipe of the given name that the other process serves. The
    /// connection is made in the background; writing before it stands throws an IOException.
    /// </summary>
    public class NamedPipeClient
    {
        private const int ConnectTimeout = 30000;
        private readonly string name;
        private NamedPipeClientStream? stream;
        private Task? connecting;

        public NamedPipeClient(string name_) => name = name_;

        public void Start()
        {
            stream = new NamedPipeClientStream(".", name, PipeDirection.Out);
            NamedPipeClientStream s = stream;
            connecting = Task.Run(() => s.Connect(ConnectTimeout));
        }

        public void WriteMessage(byte[] data_)
        {
            if (stream == null || connecting == null)
            {
                throw new IOException("Pipe " + name + " is not started.");
            }
            try
            {
                connecting.Wait(ConnectTimeout);
            }
            catch (AggregateException e)
            {
                throw new IOException("Pipe " + name + " could not be connected.", e.InnerException);
            }
            if (!stream.IsConnected)
            {
                throw new IOException("Pipe " + name + " is not connected.");
            }
            stream.Write(data_, 0, data_.Length);
            stream.Flush();
        }

        public void Stop()
        {
            stream?.Dispose();
            stream = null;
        }
    }
}
