#nullable enable

using evdania.he2d;
using System;
using System.IO;
using System.IO.Pipes;
using System.Threading;

namespace Fog.Project.HE7Flooding2D
{
    /// <summary>
    /// Receives the messages a started process writes to the pipe of the given name. Each message
    /// is a process message header, whose Size gives the length of the payload that follows. A
    /// header without a size, or a closed pipe, ends the listening with an empty payload.
    /// </summary>
    public class NamedPipeServer
    {
        private readonly string name;
        private NamedPipeServerStream? stream;
        private Thread? thread;
        private volatile bool stopped;

        public event InterprocessDataReceivedEventHandler? InterprocessMessageReceived;

        public NamedPipeServer(string name_) => name = name_;

        public void Start()
        {
            stream = new NamedPipeServerStream(name, PipeDirection.In, 1, PipeTransmissionMode.Byte);
            thread = new Thread(Listen) { IsBackground = true, Name = "NamedPipeServer " + name };
            thread.Start();
        }

        public void Stop()
        {
            stopped = true;
            stream?.Dispose();
        }

        private void Listen()
        {
            try
            {
                stream!.WaitForConnection();
                while (!stopped)
                {
                    byte[] data = ReadMessage(stream);
                    InterprocessDataReceivedEventArgs args = new InterprocessDataReceivedEventArgs(data);
                    InterprocessMessageReceived?.Invoke(args);
                    if (args.Stop || data.Length == 0)
                    {
                        break;
                    }
                }
            }
            catch (ObjectDisposedException)
            {
                // stopped while waiting
            }
            catch (IOException)
            {
                // the peer is gone
            }
            finally
            {
                stream?.Dispose();
            }
        }

        private static byte[] ReadMessage(Stream stream_)
        {
            // A header with its Size set is the tag byte and four bytes of the fixed-size field.
            byte[]? headerBytes = ReadExactly(stream_, 5);
            if (headerBytes == null)
            {
                return Array.Empty<byte>();
            }

            ProcessMessage.Types.Header header = ProcessMessage.Types.Header.Parser.ParseFrom(headerBytes);
            if (header.Size <= 0)
            {
                return Array.Empty<byte>();
            }

            return ReadExactly(stream_, header.Size) ?? Array.Empty<byte>();
        }

        private static byte[]? ReadExactly(Stream stream_, int count_)
        {
            byte[] buffer = new byte[count_];
            int read = 0;
            while (read < count_)
            {
                int n = stream_.Read(buffer, read, count_ - read);
                if (n == 0)
                {
                    return null;
                }
                read += n;
            }
            return buffer;
        }
    }
}
