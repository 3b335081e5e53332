// Replacement for GrpcDotNetNamedPipes (not served): gRPC services bound to a named pipe.
// Only unary calls; one call per connection: the client writes the method name and the
// serialized request, the server answers with a status code, a message and the serialized reply.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Threading;
using System.Threading.Tasks;
using Grpc.Core;

namespace GrpcDotNetNamedPipes
{
    internal static class PipeFrame
    {
        public static void Write(Stream stream, byte[] data)
        {
            stream.Write(BitConverter.GetBytes(data.Length), 0, 4);
            stream.Write(data, 0, data.Length);
            stream.Flush();
        }

        public static byte[] Read(Stream stream)
        {
            byte[] length = ReadExactly(stream, 4);
            return ReadExactly(stream, BitConverter.ToInt32(length, 0));
        }

        private static byte[] ReadExactly(Stream stream, int count)
        {
            var buffer = new byte[count];
            for (int read = 0; read < count;)
            {
                int n = stream.Read(buffer, read, count - read);
                if (n <= 0) throw new EndOfStreamException();
                read += n;
            }
            return buffer;
        }

        public static byte[] Text(string text) => System.Text.Encoding.UTF8.GetBytes(text ?? "");

        public static string Text(byte[] data) => System.Text.Encoding.UTF8.GetString(data);

        public static byte[] Serialize<T>(Marshaller<T> marshaller, T message)
        {
            var context = new Serialization();
            marshaller.ContextualSerializer(message, context);
            return context.Payload;
        }

        public static T Deserialize<T>(Marshaller<T> marshaller, byte[] data) =>
            marshaller.ContextualDeserializer(new Deserialization(data));

        private class Serialization : SerializationContext, System.Buffers.IBufferWriter<byte>
        {
            private readonly MemoryStream buffer = new MemoryStream();
            private byte[] pending = new byte[0];

            public byte[] Payload { get; private set; }

            public override void Complete(byte[] payload) => Payload = payload;

            public override System.Buffers.IBufferWriter<byte> GetBufferWriter() => this;

            public override void SetPayloadLength(int payloadLength)
            {
            }

            public override void Complete() => Payload = buffer.ToArray();

            public void Advance(int count) => buffer.Write(pending, 0, count);

            public Memory<byte> GetMemory(int sizeHint = 0) => pending = new byte[Math.Max(sizeHint, 256)];

            public Span<byte> GetSpan(int sizeHint = 0) => GetMemory(sizeHint).Span;
        }

        private class Deserialization : DeserializationContext
        {
            private readonly byte[] payload;

            public Deserialization(byte[] payload)
            {
                this.payload = payload;
            }

            public override int PayloadLength => payload.Length;

            public override byte[] PayloadAsNewBuffer() => (byte[])payload.Clone();

            public override System.Buffers.ReadOnlySequence<byte> PayloadAsReadOnlySequence() => new System.Buffers.ReadOnlySequence<byte>(payload);
        }
    }

    /// <summary>A gRPC server listening on a named pipe.</summary>
    public class NamedPipeServer
    {
        private readonly string pipeName;
        private readonly Binder binder = new Binder();
        private volatile bool running;
        private Thread thread;
        private NamedPipeServerStream waiting;

        public NamedPipeServer(string pipeName)
        {
            this.pipeName = pipeName;
        }

        public ServiceBinderBase ServiceBinder => binder;

        public void Start()
        {
            running = true;
            thread = new Thread(Listen) { IsBackground = true, Name = "NamedPipeServer " + pipeName };
            thread.Start();
        }

        public void Kill()
        {
            running = false;
            try { waiting?.Dispose(); } catch (Exception) { }
        }

        private void Listen()
        {
            while (running)
            {
                var stream = new NamedPipeServerStream(pipeName, PipeDirection.InOut, NamedPipeServerStream.MaxAllowedServerInstances);
                waiting = stream;
                try
                {
                    stream.WaitForConnection();
                }
                catch (Exception)
                {
                    stream.Dispose();
                    continue;
                }
                ThreadPool.QueueUserWorkItem(_ => Serve(stream));
            }
        }

        private void Serve(NamedPipeServerStream stream)
        {
            using (stream)
            {
                try
                {
                    string method = PipeFrame.Text(PipeFrame.Read(stream));
                    byte[] request = PipeFrame.Read(stream);
                    StatusCode code = StatusCode.OK;
                    string detail = "";
                    byte[] reply = new byte[0];
                    if (!binder.Handlers.TryGetValue(method, out var handler))
                    {
                        code = StatusCode.Unimplemented;
                        detail = "Method not found: " + method;
                    }
                    else
                    {
                        try
                        {
                            reply = handler(request, new PipeCallContext(method)).GetAwaiter().GetResult();
                        }
                        catch (RpcException e)
                        {
                            code = e.StatusCode;
                            detail = e.Status.Detail;
                        }
                        catch (Exception e)
                        {
                            code = StatusCode.Unknown;
                            detail = e.Message;
                        }
                    }
                    PipeFrame.Write(stream, BitConverter.GetBytes((int)code));
                    PipeFrame.Write(stream, PipeFrame.Text(detail));
                    PipeFrame.Write(stream, reply);
                }
                catch (IOException)
                {
                }
            }
        }

        private class Binder : ServiceBinderBase
        {
            public readonly Dictionary<string, Func<byte[], ServerCallContext, Task<byte[]>>> Handlers =
                new Dictionary<string, Func<byte[], ServerCallContext, Task<byte[]>>>();

            public override void AddMethod<TRequest, TResponse>(Method<TRequest, TResponse> method, UnaryServerMethod<TRequest, TResponse> handler)
            {
                Handlers[method.FullName] = async (data, context) =>
                {
                    TResponse response = await handler(PipeFrame.Deserialize(method.RequestMarshaller, data), context).ConfigureAwait(false);
                    return PipeFrame.Serialize(method.ResponseMarshaller, response);
                };
            }
        }

        private class PipeCallContext : ServerCallContext
        {
            private readonly string method;
            private Status status;
            private WriteOptions writeOptions;

            public PipeCallContext(string method)
            {
                this.method = method;
            }

            protected override string MethodCore => method;
            protected override string HostCore => "localhost";
            protected override string PeerCore => "pipe";
            protected override DateTime DeadlineCore => DateTime.MaxValue;
            protected override Metadata RequestHeadersCore => new Metadata();
            protected override CancellationToken CancellationTokenCore => CancellationToken.None;
            protected override Metadata ResponseTrailersCore => new Metadata();
            protected override Status StatusCore { get => status; set => status = value; }
            protected override WriteOptions WriteOptionsCore { get => writeOptions; set => writeOptions = value; }
            protected override AuthContext AuthContextCore => new AuthContext(null, new Dictionary<string, List<AuthProperty>>());

            protected override ContextPropagationToken CreatePropagationTokenCore(ContextPropagationOptions options) =>
                throw new NotSupportedException();

            protected override Task WriteResponseHeadersAsyncCore(Metadata responseHeaders) => Task.CompletedTask;
        }
    }

    /// <summary>The client side: unary calls to a <see cref="NamedPipeServer"/>.</summary>
    public class NamedPipeChannel : CallInvoker
    {
        private readonly string serverName;
        private readonly string pipeName;

        public NamedPipeChannel(string serverName, string pipeName)
        {
            this.serverName = serverName;
            this.pipeName = pipeName;
        }

        public override TResponse BlockingUnaryCall<TRequest, TResponse>(Method<TRequest, TResponse> method, string host, CallOptions options, TRequest request)
        {
            using (var stream = new NamedPipeClientStream(serverName, pipeName, PipeDirection.InOut))
            {
                stream.Connect(10000);
                PipeFrame.Write(stream, PipeFrame.Text(method.FullName));
                PipeFrame.Write(stream, PipeFrame.Serialize(method.RequestMarshaller, request));
                var code = (StatusCode)BitConverter.ToInt32(PipeFrame.Read(stream), 0);
                string detail = PipeFrame.Text(PipeFrame.Read(stream));
                byte[] reply = PipeFrame.Read(stream);
                if (code != StatusCode.OK)
                {
                    throw new RpcException(new Status(code, detail));
                }
                return PipeFrame.Deserialize(method.ResponseMarshaller, reply);
            }
        }

        public override AsyncUnaryCall<TResponse> AsyncUnaryCall<TRequest, TResponse>(Method<TRequest, TResponse> method, string host, CallOptions options, TRequest request)
        {
            var call = Task.Run(() => BlockingUnaryCall(method, host, options, request));
            return new AsyncUnaryCall<TResponse>(call, Task.FromResult(new Metadata()), () => Status.DefaultSuccess, () => new Metadata(), () => { });
        }

        public override AsyncServerStreamingCall<TResponse> AsyncServerStreamingCall<TRequest, TResponse>(Method<TRequest, TResponse> method, string host, CallOptions options, TRequest request) =>
            throw new NotSupportedException();

        public override AsyncClientStreamingCall<TRequest, TResponse> AsyncClientStreamingCall<TRequest, TResponse>(Method<TRequest, TResponse> method, string host, CallOptions options) =>
            throw new NotSupportedException();

        public override AsyncDuplexStreamingCall<TRequest, TResponse> AsyncDuplexStreamingCall<TRequest, TResponse>(Method<TRequest, TResponse> method, string host, CallOptions options) =>
            throw new NotSupportedException();
    }
}
