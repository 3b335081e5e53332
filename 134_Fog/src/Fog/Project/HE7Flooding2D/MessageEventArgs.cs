#nullable enable

namespace Fog.Project.HE7Flooding2D
{
    /// <summary>
    /// Delegate for handling general message events.
    /// </summary>
    /// <param name="args">The event arguments.</param>
    public delegate void MessageEventHandler(MessageEventArgs args);
}

namespace Fog.Project.HE7Flooding2D
{
    /// <summary>
    /// A message of a started process: its id, the text, the kind of message and where it is shown.
    /// </summary>
    public class MessageEventArgs : System.EventArgs
    {
        /// <summary>Kinds of messages, numbered as the process message's type (a fatal one comes as Error).</summary>
        public enum MessageType
        {
            Information = 0,
            Warning = 1,
            Error = 2,
            Finished = 4,
            Failed = 5
        }

        /// <summary>Where a message is shown; numbered as the process message's flags.</summary>
        [System.Flags]
        public enum ShowFlags
        {
            None = 0,
            State = 1,
            Log = 2,
            Box = 4
        }

        public MessageEventArgs(int processId_, string message_, MessageType type_, ShowFlags showing_)
        {
            ProcessId = processId_;
            Message = message_;
            Type = type_;
            Showing = showing_;
        }

        public int ProcessId { get; }

        public string Message { get; }

        public MessageType Type { get; }

        public ShowFlags Showing { get; }
    }
}
