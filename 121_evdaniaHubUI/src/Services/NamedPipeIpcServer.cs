/*
 * Serves update-search requests from other processes over a named pipe, answering each with the
 * result of HubDataService.GetUpdatesAsync. Start creates the pipe and runs a background loop that
 * waits for a client and handles one request. The loop repeats while _running is set. Dispose
 * clears that flag and releases the service and the pipe. The reply sequence written in
 * HandleCommunication is exactly what NamedPipeIpcClient reads back.
 */
using System;
using System.IO.Pipes;
using System.Threading.Tasks;
using Google.Protobuf;
using Serilog;
using InvalidOperationException = System.InvalidOperationException;

namespace evdania.Hub.UI.Services;

internal class NamedPipeIpcServer : IDisposable
{
    /// <summary>
    /// Read by the background loop and cleared by Dispose; the loop checks it only between
    /// connection attempts.
    /// </summary>
    private bool _running;
    private readonly HubDataService _service;
    private NamedPipeServerStream? _pipeServer;

    public NamedPipeIpcServer(HubDataService service)
    {
        _service = service;
        _running = true;
    }

    public void Start()
    {
        Log.Logger.Debug("Starting named pipe server");
        // The last argument allows up to 5 server instances of this pipe name, though this class
        // holds one at a time in _pipeServer.
        _pipeServer = new NamedPipeServerStream(
            "evdania.Hub.UI.Services.NamedPipeIpcServer",
            PipeDirection.InOut,
            5
        );
        Log.Logger.Debug("Named pipe server started");

        _ = Task.Run(async () =>
        {
            while (_running)
            {
                try
                {
                    Log.Logger.ForContext<NamedPipeIpcServer>().Debug("Waiting for connection");
                    await _pipeServer.WaitForConnectionAsync();
                    await HandleCommunication(_pipeServer);
                }
                catch (ObjectDisposedException)
                {
                    Log.Logger.Information("Named pipe server stopped. Restarting...");
                    // A disposed stream cannot accept connections, so it is replaced with a new
                    // one using the same name, direction and instance limit, and the loop
                    // continues.
                    _pipeServer.Dispose();
                    _pipeServer = new NamedPipeServerStream(
                        "evdania.Hub.UI.Services.NamedPipeIpcServer",
                        PipeDirection.InOut,
                        5
                    );
                }
                catch (InvalidOperationException)
                {
                    // InvalidOperationException is treated as the pipe still being connected; the
                    // 500 ms delay keeps the loop from spinning.
                    Log.Logger.Verbose("Already connected... waiting...");
                    await Task.Delay(500);
                }
                catch (Exception e)
                {
                    Log.Logger.Warning(e, "Exception in named pipe server");
                }
            }
        });
    }

    public void Stop()
    {
    }

    private async Task HandleCommunication(NamedPipeServerStream pipeServer)
    {
        try
        {
            // Missing read or write capability is only logged; processing continues and any
            // resulting error is caught below.
            if (!pipeServer.CanRead)
            {
                Log.Logger.Error("Could not read from pipe");
            }

            if (!pipeServer.CanWrite)
            {
                Log.Logger.Error("Could not write to pipe");
            }

            Log.Logger.Information("Client connected via named pipe");

            using var reader = new CodedInputStream(pipeServer);
            using var writer = new CodedOutputStream(pipeServer);
            var receivedRequest = new UpdateSearchRequest(
                reader.ReadString(),
                reader.ReadString(),
                reader.ReadBool()
            );
            Log.Logger.Debug("Received request: {@UpdateSearchRequest}", receivedRequest);
            // The acceptance flag is sent and flushed before the search runs, so the client learns
            // the request was read while the search is still going.
            writer.WriteBool(true);
            writer.Flush();
            
            var updateDetails = await _service.GetUpdatesAsync(receivedRequest);
            // A null result means the search failed; only a false success flag is written, and the
            // client stops reading at that point.
            if (updateDetails == null)
            {
                Log.Logger.Warning("Update search failed in named pipe server");
                writer.WriteBool(false);
                writer.Flush();
                return;
            }

            Log.Logger.Debug("Update search was successful in named pipe server");
            writer.WriteBool(true);
            writer.WriteInt32(updateDetails.ServiceUpdatesAvailable);
            writer.WriteInt32(updateDetails.FunctionUpdatesAvailable);
            // Final-success flag, which is true on this path.
            writer.WriteBool(true);
            writer.Flush();
            Log.Logger.Debug("Updates sent to client via named pipe");
        }
        catch (Exception e)
        {
            Log.Logger.Error(e, "Error handling IPC communication");
        }
    }

    public void Dispose()
    {
        _running = false;
        // The service given to the constructor is disposed here as well, so this server ends its
        // lifetime.
        _service.Dispose();
        _pipeServer?.Dispose();
        _pipeServer = null;
        Log.Logger.Information("Stopping named pipe server");
    }
}
