#nullable enable

namespace Fog.Project.HE7Flooding2D
{
    /// <summary>
    /// Delegate for handling interprocess data received events.
    /// </summary>
    /// <param name="args">The event arguments.</param>
    public delegate void InterprocessDataReceivedEventHandler(InterprocessDataReceivedEventArgs args);
}

namespace Fog.Project.HE7Flooding2D
{
    /// <summary>
    /// The bytes of one process message received over the pipe or the console; the handler sets
    /// Stop to end the listening.
    /// </summary>
    public class InterprocessDataReceivedEventArgs : System.EventArgs
    {
        public InterprocessDataReceivedEventArgs(byte[] data_) => Data = data_;

        /// <summary>
        /// A console line that a starter took for a process message holds the message bytes as
        /// base64 text.
        /// </summary>
        public InterprocessDataReceivedEventArgs(System.Diagnostics.DataReceivedEventArgs e_)
            : this(System.Convert.FromBase64String(e_.Data ?? string.Empty))
        {
        }

        public byte[] Data { get; }

        public bool Stop { get; set; }
    }
}
