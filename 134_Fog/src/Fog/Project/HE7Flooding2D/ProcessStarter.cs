#nullable enable

using Fog.Project.HE7Flooding2D.Properties;
using Google.Protobuf;
using evdania.he2d;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Fog.Project.HE7Flooding2D
{
    /// <summary>
    /// Base class for starting and managing external processes with IPC (inter-process communication).
    /// </summary>
    public abstract class ProcessStarter : IProcessStarter
    {
        /// <summary>
        /// The process is started and managed by this class.
        /// </summary>
        protected Process process;

        /// <summary>
        /// Named pipe client for sending messages to the started process.
        /// </summary>
        private NamedPipeClient? pipeClient;

        /// <summary>
        /// Named pipe server for receiving messages from the started process.
        /// </summary>
        private NamedPipeServer? pipeServer;

        /// <summary>
        /// Event triggered when the process reports a progress update.
        /// </summary>
        public event ProgressEventHandler? ProgressChanged;

        /// <summary>
        /// Event triggered when the process reports a state change.
        /// </summary>
        public event MessageEventHandler? StateChanged;

        /// <summary>
        /// Event triggered when the process reports an error.
        /// </summary>
        public event MessageEventHandler? ErrorOccured;

        /// <summary>
        /// Event triggered when the process reports a warning.
        /// </summary>
        public event MessageEventHandler? WarningOccured;

        /// <summary>
        /// Event triggered when geospatial data is received from the process.
        /// </summary>
        public event GisEventHandler? GisData;

        /// <summary>
        /// Event triggered when the process finishes execution.
        /// </summary>
        public event MessageEventHandler? Finished;

        /// <summary>
        /// Event triggered when the process exits (either with success or error).
        /// </summary>
        public event MessageEventHandler? Exited;

        /// <summary>
        /// Gets the type of the process (to be implemented by derived classes).
        /// </summary>
        public abstract EProcessType ProcessType { get; }

        /// <summary>
        /// Gets the name of the executable file (to be implemented by derived classes).
        /// </summary>
        protected abstract string ExeName { get; }

        /// <summary>
        /// Initializes a new instance of the ProcessStarter class with specified arguments.
        /// </summary>
        /// <param name="args">The command-line arguments for the process.</param>
        protected ProcessStarter(string[] args) : this() => Arguments = EscapeCommandLineArguments(args);

        /// <summary>
        /// Escapes the command-line arguments to ensure they are properly formatted for execution.
        /// </summary>
        /// <param name="args">The command-line arguments to escape.</param>
        /// <returns>A string representing the escaped arguments.</returns>
        private static string EscapeCommandLineArguments(string[] args)
        {
            StringBuilder sb = new ();

            foreach (string arg in args)
            {
                // Each argument is quoted and has its quotes, and any backslashes before a quote or
                // the closing quote, escaped, so that spaces survive. For example, C:\a b becomes
                // "C:\a b", which produces a leading space before each argument.
                string escaped = Regex.Replace(Regex.Replace(arg, @"(\\*)""", @"$1$1\"""), @"(\\+)$", @"$1$1");
                sb.Append(" \"" + escaped + "\"");
            }

            return sb.ToString();
        }

        /// <summary>
        /// Initializes a new instance of the ProcessStarter class without arguments.
        /// </summary>
        protected ProcessStarter()
        {
            HasPipeClient = false;
            // A fresh Process is created here but not started; derived constructors configure it
            // before Start is called.
            process = new Process();
        }

        /// <summary>
        /// Initializes the pipe client using the default name.
        /// </summary>
        protected void StartPipeClient() => StartPipeClient(string.Empty);

        /// <summary>
        /// Initializes the pipe client with a specific name.
        /// </summary>
        /// <param name="name_">The name of the pipe.</param>
        protected void StartPipeClient(string name_)
        {
            if (string.IsNullOrEmpty(name_))
            {
                // The default client name is this process's own id, whereas the server's default
                // name is the child's id, so each side listens on a pipe named after a different
                // process.
                name_ = Process.GetCurrentProcess().Id.ToString();
            }

            pipeClient = new NamedPipeClient(name_);
            pipeClient.Start();
            HasPipeClient = true;
        }

        /// <summary>
        /// Stops the pipe client and sends a stop message to the server.
        /// </summary>
        protected void StopPipeClient()
        {
            if (pipeClient != null)
            {
                // A header with no fields set serialises to zero bytes. The peer receives an empty
                // message, which OnProcessMessage treats as a stop request.
                ProcessMessage.Types.Header header = new ProcessMessage.Types.Header();
                using MemoryStream? ms = new MemoryStream();
                header.WriteTo(ms);
                byte[] bytes = ms.ToArray();

                try
                {
                    pipeClient.WriteMessage(bytes);
                }
                catch (IOException)
                {
                    // probably no server running
                }
                finally
                {
                    // The client is stopped in all cases, even when the stop message could not be
                    // delivered, and HasPipeClient is reset to match.
                    pipeClient.Stop();
                    HasPipeClient = false;
                }
            }
        }

        /// <summary>
        /// Initializes the pipe server using the default name.
        /// </summary>
        protected void StartPipeServer() => StartPipeServer(string.Empty);

        /// <summary>
        /// Initializes the pipe server with a specific name.
        /// </summary>
        /// <param name="name_">The name of the pipe.</param>
        protected void StartPipeServer(string name_)
        {
            // With no name given, the pipe is named after the child's process id, which only
            // exists once the child has started. If the child is not running, the empty name is
            // passed on unchanged.
            if (string.IsNullOrEmpty(name_) && IsRunning)
            {
                name_ = process.Id.ToString();
            }

            pipeServer = new NamedPipeServer(name_);
            pipeServer.InterprocessMessageReceived += InterprocessMessageReceived;
            pipeServer.Start();
        }

        /// <summary>
        /// Handles the reception of an interprocess message.
        /// </summary>
        /// <param name="args">The event arguments containing the message data.</param>
        protected void InterprocessMessageReceived(InterprocessDataReceivedEventArgs args)
        {
            // A true return from OnProcessMessage asks the server to stop listening; the base
            // implementation returns true only for an empty payload, which is the stop header a
            // client sends on shutdown.
            args.Stop = OnProcessMessage(args.Data);

            // send acknowledge to client
            if (pipeClient != null)
            {
                ProcessMessage.Types.Header header = new ProcessMessage.Types.Header();
                if (args.Data.Length != 0)
                {
                    header.Size = args.Data.Length;
                }
                else
                {
                    // Size -1 marks an empty acknowledgement so the peer can tell it apart from a
                    // header whose Size was simply left at zero; no payload follows it.
                    header.Size = -1;
                }
                using MemoryStream ms = new MemoryStream();
                header.WriteTo(ms);

                try
                {
                    // The header goes first and the echoed payload second, so the peer can read
                    // Size bytes after the header. Swapping the two writes would break that
                    // framing.
                    pipeClient.WriteMessage(ms.ToArray());
                    if (args.Data.Length != 0)
                    {
                        pipeClient.WriteMessage(args.Data);
                    }
                }
                catch (IOException)
                {
                    // A write failure means the peer has closed its end; stopping the client
                    // avoids repeating the failing write on every later message.
                    pipeClient.Stop();
                }
            }
        }

        /// <summary>
        /// Initializes the process output redirection for standard output and error.
        /// </summary>
        protected void StartConsoleRedirector()
        {
            // This must run before Start, because the redirect flags in StartInfo are read when
            // the process launches.
            if (process != null)
            {
                process.StartInfo.RedirectStandardError = true;
                process.StartInfo.RedirectStandardOutput = true;
                process.OutputDataReceived += ConsoleDataReceived;
                process.ErrorDataReceived += ConsoleDataReceived;
            }
        }

        /// <summary>
        /// Handles the reception of console data.
        /// </summary>
        /// <param name="sender">The source of the data.</param>
        /// <param name="e">The event arguments containing the data.</param>
        private void ConsoleDataReceived(object sender, DataReceivedEventArgs e)
        {
            // Only lines a derived class recognises as interprocess messages are forwarded. All
            // other console output is dropped, because the base check always returns false.
            if (IsInterProcessMessage(e.Data))
            {
                InterprocessMessageReceived(new InterprocessDataReceivedEventArgs(e));
            }
        }

        /// <summary>
        /// Starts the process (with full visibility).
        /// </summary>
        /// <returns>True if the process starts successfully, false otherwise.</returns>
        public bool Start() => Start(true);

        /// <summary>
        /// Starts the process (b/c IProcessStarter interface)
        /// </summary>
        /// <param name="visible_">Whether the console should be visible.</param>
        /// <returns>True if successfully started, false otherwise.</returns>
        public bool Start(bool visible_) => Start(visible_, true);

        /// <summary>
        /// Starts the process with specific visibility and server settings
        /// </summary>
        /// <param name="visible_">Whether the console should be visible.</param>
        /// <param name="pipe_server_">Whether to start the pipe server.</param>
        /// <returns>True if the process starts successfully, false otherwise.</returns>
        public bool Start(bool visible_, bool pipe_server_)
        {
            process.StartInfo.FileName = ExeName;
            process.StartInfo.Arguments = Arguments;
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.ErrorDialog = false;
            process.StartInfo.CreateNoWindow = !visible_;
            process.EnableRaisingEvents = true;
            process.Exited += ProcessExited;

            bool result = process.Start();

            // The server is created after process.Start() because its default name needs the
            // child's id. The child therefore runs briefly before the pipe exists and has to
            // tolerate connecting late.
            if (pipe_server_)
            {
                StartPipeServer();
            }
            // Asynchronous reading may only begin after Start, and only for streams that
            // StartConsoleRedirector switched to redirection. Calling BeginOutputReadLine on a
            // stream that is not redirected throws.
            if (process.StartInfo.RedirectStandardOutput)
            {
                process.BeginOutputReadLine();
            }
            if (process.StartInfo.RedirectStandardError)
            {
                process.BeginErrorReadLine();
            }

            return result;
        }

        /// <summary>
        /// Kills the running process, stops the pipe client and server.
        /// Wraps Process.Kill().
        /// </summary>
        public void Kill()
        {
            if (process != null)
            {
                // The pipes are stopped before the kill so that neither pipe is left waiting on a
                // peer that has vanished.
                StopPipes();
                process.Kill();
            }
        }

        /// <summary>
        /// Gets a value indicating whether the process is running.
        /// </summary>
        public bool IsRunning => process == null ? false : (process.HasExited ? false : true);

        /// <summary>
        /// Handles the process exit event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event arguments.</param>
        private void ProcessExited(object sender, EventArgs e)
        {
            // Only exit code 0 counts as success, and every other code, including a killed
            // process, is reported with the error message. This handler runs on a thread-pool
            // thread, not on the UI thread.
            if (process.ExitCode == 0)
            {
                FireExitEvent(ExitMessage, true);
            }
            else
            {
                FireExitEvent(ExitErrorMessage, false);
            }
        }

        /// <summary>
        /// Determines whether the specified data is an interprocess message.
        /// </summary>
        /// <param name="data_">The data to check.</param>
        /// <returns>Always returns false; should be overridden in derived classes.</returns>
        protected virtual bool IsInterProcessMessage(string data_) => false;

        /// <summary>
        /// Processes an incoming interprocess message by parsing and handling it.
        /// </summary>
        /// <param name="data_">The raw data of the message.</param>
        /// <returns>True if the message should stop further processing, false otherwise.</returns>
        protected virtual bool OnProcessMessage(byte[] data_)
        {
            // An empty payload means the peer has stopped, so nothing is parsed and the caller is
            // told to stop.
            if (data_.Length == 0)
            {
                return true;
            }

            using MemoryStream ms = new MemoryStream(data_);
            ProcessMessage message = ProcessMessage.Parser.ParseFrom(ms);

            // Any geometry attached to a warning or error sends it out as a GIS event instead of a
            // plain message.
            bool bin_data_given = message.Points.Count > 0 || message.Lines.Count > 0 || message.Polylines.Count > 0;
            // The numeric value of the protobuf enum is cast straight to ShowFlags, so both enums
            // must keep the same numbering.
            MessageEventArgs.ShowFlags show = (MessageEventArgs.ShowFlags)(int)message.Showing;

            // fire the appropriate event
            switch (message.Type)
            {
                case ProcessMessage.Types.MessageType.Information:
                    // Information messages with a positive progress value report progress only,
                    // and their text is ignored. A progress value of zero or less with empty text
                    // raises nothing.
                    if (message.Progress > 0)
                    {
                        FireProgressEvent(message.Progress);
                    }
                    else if (message.Text.Length > 0)
                    {
                        FireStateEvent(message.Text, show);
                    }
                    break;
                case ProcessMessage.Types.MessageType.Warning:
                    if (bin_data_given)
                    {
                        FireGisDataEvent(
                            message.Text, 
                            MessageEventArgs.MessageType.Warning, 
                            message.Points.ToList(),
                            message.Lines.ToList(), 
                            message.Polylines.ToList()
                        );
                    }
                    else
                    {
                        FireWarningEvent(message.Text, show);
                    }
                    break;
                case ProcessMessage.Types.MessageType.Error:
                    if (bin_data_given)
                    {
                        FireGisDataEvent(
                            message.Text, 
                            MessageEventArgs.MessageType.Error, 
                            message.Points.ToList(),
                            message.Lines.ToList(), 
                            message.Polylines.ToList()
                        );
                    }
                    else
                    {
                        FireErrorEvent(message.Text, show);
                    }
                    break;
                // Fatal messages are reported as errors but do not carry geometry, even when the
                // message includes some.
                case ProcessMessage.Types.MessageType.Fatal:
                    FireErrorEvent(message.Text, show);
                    break;
                case ProcessMessage.Types.MessageType.Finished:                    
                    FireFinishEvent(message.Text, show);
                    break;
                case ProcessMessage.Types.MessageType.Failed:
                    FireFinishEvent(message.Text, show, false);
                    break;
            }

            // Any parsed message keeps the server listening. Only an empty payload asks it to
            // stop.
            return false;
        }

        /// <summary>
        /// Gets the name of the process. 
        /// Strings depend on the process type.
        /// </summary>
        public virtual string Name
        {
            get
            {
                switch (ProcessType)
                {
                    case EProcessType.ModelGenerator:
                        return Resources.MODEL_GENERATOR;
                    case EProcessType.Simulation:
                        return Resources.SIMULATION;
                    case EProcessType.Clipper:
                        return Resources.CLIPPER;
                    default:
                        // Unknown process types fall back to the model generator name.
                        return Resources.MODEL_GENERATOR;
                }
            }
        }

        /// <summary>
        /// Gets the process id of the process.
        /// </summary>
        public int Id => IsRunning ? process.Id : 0;

        /// <summary>
        /// Gets the exit message for success.
        /// </summary>
        protected string ExitMessage => string.Format(Resources.SUCCESSFULLY_FINISHED, Name);

        /// <summary>
        /// Gets the exit message for failure.
        /// </summary>
        protected string ExitErrorMessage => string.Format(Resources.EXITED_WITH_ERROR, Name);

        /// <summary>
        /// Stops the pipe client and server.
        /// </summary>
        private void StopPipes()
        {
            if (pipeClient != null)
            {
                pipeClient.Stop();
            }

            if (pipeServer != null)
            {
                pipeServer.Stop();
            }
        }

        /// <summary>
        /// Gets a value indicating whether the process has an active pipe client.
        /// </summary>
        protected bool HasPipeClient
        {
            get;
            set;
        }

        /// <summary>
        /// Gets a value indicating whether the process has a language argument.
        /// </summary>
        protected bool HasLanguageArgument
        {
            get;
            set;
        }

        /// <summary>
        /// Called when progress is changed.
        /// </summary>
        /// <param name="e">The progress event arguments.</param>
        protected virtual void OnProgressChanged(ProgressEventArgs e)
        {
            if (ProgressChanged != null)
            {
                ProgressChanged(e);
            }
        }

        /// <summary>
        /// Called when the state is changed.
        /// </summary>
        /// <param name="e">The message event arguments.</param>
        protected virtual void OnStateChanged(MessageEventArgs e)
        {
            if (StateChanged != null)
            {
                StateChanged(e);
            }
        }

        /// <summary>
        /// Called when an error occurs.
        /// </summary>
        /// <param name="e">The message event arguments.</param>
        protected virtual void OnErrorOccured(MessageEventArgs e)
        {
            if (ErrorOccured != null)
            {
                ErrorOccured(e);
            }
        }

        /// <summary>
        /// Called when a warning occurs.
        /// </summary>
        /// <param name="e">The message event arguments.</param>
        protected virtual void OnWarningOccured(MessageEventArgs e)
        {
            if (WarningOccured != null)
            {
                WarningOccured(e);
            }
        }

        /// <summary>
        /// Called when GIS data is received.
        /// </summary>
        /// <param name="e">The GIS event arguments.</param>
        protected virtual void OnGisData(GisEventArgs e)
        {
            if (GisData != null)
            {
                GisData(e);
            }
        }

        /// <summary>
        /// Called when the process finishes.
        /// </summary>
        /// <param name="e">The message event arguments.</param>
        protected virtual void OnFinished(MessageEventArgs e)
        {
            if (Finished != null)
            {
                Finished(e);
            }
        }

        /// <summary>
        /// Called when the process exits.
        /// </summary>
        /// <param name="e">The message event arguments.</param>
        protected virtual void OnExited(MessageEventArgs e)
        {
            if (Exited != null)
            {
                Exited(e);
            }
        }

        /// <summary>
        /// Fires the progress event.
        /// </summary>
        /// <param name="progress_">The progress value.</param>
        protected void FireProgressEvent(int progress_)
        {
            // process.Id throws once the process object has no running process, so progress can
            // only be fired while the child is alive or before it has been disposed.
            ProgressEventArgs args = new ProgressEventArgs(process.Id, progress_);
            OnProgressChanged(args);
        }

        /// <summary>
        /// Fires the state changed event.
        /// </summary>
        /// <param name="message_">The message text.</param>
        /// <param name="showing_">The display flags.</param>
        protected void FireStateEvent(string message_, MessageEventArgs.ShowFlags showing_)
        {
            MessageEventArgs args = new MessageEventArgs(process.Id, message_, MessageEventArgs.MessageType.Information, showing_);
            OnStateChanged(args);
        }

        /// <summary>
        /// Fires the error event.
        /// </summary>
        /// <param name="message_">The error message.</param>
        /// <param name="showing_">The display flags.</param>
        protected void FireErrorEvent(string message_, MessageEventArgs.ShowFlags showing_)
        {
            // The showing_ argument is ignored here. Errors are always shown in both the state
            // display and the log.
            MessageEventArgs args = new MessageEventArgs(
                process.Id, 
                message_, 
                MessageEventArgs.MessageType.Error, 
                MessageEventArgs.ShowFlags.State | MessageEventArgs.ShowFlags.Log);
            OnErrorOccured(args);
        }

        /// <summary>
        /// Fires the warning event.
        /// </summary>
        /// <param name="message_">The warning message.</param>
        /// <param name="showing_">The display flags.</param>
        protected void FireWarningEvent(string message_, MessageEventArgs.ShowFlags showing_)
        {
            // The showing_ argument is ignored here as well. Warnings always go to both the state
            // display and the log.
            MessageEventArgs args = new MessageEventArgs(
                process.Id, 
                message_, 
                MessageEventArgs.MessageType.Warning, 
                MessageEventArgs.ShowFlags.State | MessageEventArgs.ShowFlags.Log);
            OnWarningOccured(args);
        }

        /// <summary>
        /// Fires the GIS data event.
        /// </summary>
        /// <param name="message_">The message text.</param>
        /// <param name="type_">The message type.</param>
        /// <param name="points_">The list of points.</param>
        /// <param name="lines_">The list of lines.</param>
        /// <param name="polylines_">The list of polylines.</param>
        protected void FireGisDataEvent(
            string message_,
            MessageEventArgs.MessageType type_,
            List<ProcessMessage.Types.Point> points_,
            List<ProcessMessage.Types.Line> lines_,
            List<ProcessMessage.Types.Polyline> polylines_)
        {
            // Capacity is used only to presize the list. The cast to GisEventArgs types relies on
            // explicit conversions defined on those types.
            List<GisEventArgs.Point> points = new (points_.Capacity);
            foreach (ProcessMessage.Types.Point p in points_)
            {
                points.Add((GisEventArgs.Point)p);
            }

            List<GisEventArgs.Line> lines = new(lines_.Capacity);
            foreach (ProcessMessage.Types.Line l in lines_)
            {
                lines.Add((GisEventArgs.Line)l);
            }

            List<GisEventArgs.Polyline> polylines = new(polylines_.Capacity);
            foreach (ProcessMessage.Types.Polyline pl in polylines_)
            {
                polylines.Add((GisEventArgs.Polyline)pl);
            }

            GisEventArgs args = new GisEventArgs(process.Id, message_, type_, points, lines, polylines);
            OnGisData(args);
        }

        /// <summary>
        /// Fires the finish event.
        /// </summary>
        /// <param name="message_">The finish message.</param>
        /// <param name="showing_">The display flags.</param>
        /// <param name="succeed_">True if succeeded, false if failed.</param>
        protected void FireFinishEvent(string message_, MessageEventArgs.ShowFlags showing_, bool succeed_ = true)
        {
            MessageEventArgs args = new (
                process.Id, 
                message_, 
                succeed_ ? MessageEventArgs.MessageType.Finished : MessageEventArgs.MessageType.Failed,
                MessageEventArgs.ShowFlags.State | MessageEventArgs.ShowFlags.Log
            );
            OnFinished(args);
        }

        /// <summary>
        /// Fires the exit event.
        /// </summary>
        /// <param name="message_">The exit message.</param>
        /// <param name="succeed_">True if succeeded, false if failed.</param>
        protected void FireExitEvent(string message_, bool succeed_)
        {
            MessageEventArgs args = new MessageEventArgs(
                process.Id, 
                message_, 
                succeed_ ? MessageEventArgs.MessageType.Information : MessageEventArgs.MessageType.Error, 
                MessageEventArgs.ShowFlags.State);
            OnExited(args);
        }

        /// <summary>
        /// Gets the process argument list for the executable
        /// </summary>
        protected virtual string Arguments { get; set; }
    }
}
