/*
 * Sends one update-search request to the local named pipe server and turns the reply into an
 * UpdateSearchResultWithError. The byte order must match NamedPipeIpcServer.HandleCommunication
 * exactly. Two strings and a bool go out, then an accepted flag, a search-success flag, two Int32
 * counts and a final-success flag come back. Failures are returned inside the result object rather
 * than thrown.
 */
using System;
using System.IO.Pipes;
using System.Text.Json;
using System.Threading.Tasks;
using Google.Protobuf;
using Serilog;
using InvalidOperationException = System.InvalidOperationException;
using TimeoutException = System.TimeoutException;

namespace evdania.Hub.UI.Services;

internal class NamedPipeIpcClient
{
    internal async Task<UpdateSearchResultWithError> SearchForUpdatesAsync(UpdateSearchRequest request)
    {
        // -1 marks a count not yet read; the ObjectDisposedException handler uses it to tell
        // whether both counts arrived before the connection closed.
        var serviceUpdatesAvailable = -1;
        var functionUpdatesAvailable = -1;
        try
        {
            var pipeClient = new NamedPipeClientStream(".", "evdania.Hub.UI.Services.NamedPipeIpcServer", PipeDirection.InOut);
            // Waits at most 1000 ms for the server; when that expires ConnectAsync throws
            // TimeoutException, handled below.
            await pipeClient.ConnectAsync(1000);
            using var writer = new CodedOutputStream(pipeClient);
            using var reader = new CodedInputStream(pipeClient);
            writer.WriteString(request.ProductName);
            writer.WriteString(request.Version);
            writer.WriteBool(request.Force);
            // Flush pushes the buffered request onto the pipe; the server replies only after
            // reading all three fields.
            writer.Flush();
            
            Log.Logger.Debug("Request sent to named pipe server: {@UpdateSearchRequest}", request);
            var wasAccepted = reader.ReadBool();
            if (!wasAccepted)
            {
                Log.Logger.Warning("Server rejected request");
                pipeClient.Dispose();
                return new UpdateSearchResultWithError(false, null, new ArgumentException("Server rejected request"));
            }
            var wasSearchSuccessful = reader.ReadBool();    
            if (!wasSearchSuccessful)
            {
                Log.Logger.Warning("Server failed to search for updates");
                pipeClient.Dispose();
                return new UpdateSearchResultWithError(false, null, new InvalidOperationException("Search failed"));
            }
            serviceUpdatesAvailable = reader.ReadInt32();
            functionUpdatesAvailable = reader.ReadInt32();
            // A false final flag is only logged; the counts already read are still returned as a
            // success.
            var wasFinalResultSuccessful = reader.ReadBool();
            writer.Dispose();
            if (!wasFinalResultSuccessful)
            {
                Log.Logger.Error("Server failed to search for updates. Final result was not successful");
            }

            Log.Logger.Debug("Returning result to client: {@UpdateSearchResult}", new UpdateSearchResult(
                serviceUpdatesAvailable,
                functionUpdatesAvailable));

            return new UpdateSearchResultWithError(true, new UpdateSearchResult(
                serviceUpdatesAvailable,
                functionUpdatesAvailable), null);
        }
        catch (ObjectDisposedException)
        {
            // Example: if counts 2 and 0 were both read before the pipe closed, the result is a
            // success carrying those counts plus the error; if either is still -1, it is a
            // failure.
            if (serviceUpdatesAvailable != -1 && functionUpdatesAvailable != -1)
            {
                return new UpdateSearchResultWithError(
                    true, 
                    new UpdateSearchResult(
                        serviceUpdatesAvailable, 
                        functionUpdatesAvailable),
                    new InvalidOperationException("Connection to server was closed"));
            }
            return new UpdateSearchResultWithError(false, null, new InvalidOperationException("Connection to server was closed"));
        }
        catch (TimeoutException ee)
        {
            Log.Logger.Warning("Timeout occured while waiting for named pipe server");
            return new UpdateSearchResultWithError(false, null, ee);
        }
        catch (Exception e)
        {
            Log.Logger.Error(e, "Error in named pipe communication");
            return new UpdateSearchResultWithError(false, null, e);
        }
    }
}
