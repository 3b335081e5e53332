using System;

/// <summary>
/// Represents the event data that carries a <see cref="Message" />.
/// </summary>
internal class MessageEventArgs : EventArgs
{
    /// <summary>
    /// Readonly, so every handler of this event reads the same message assigned at construction.
    /// </summary>
    private readonly Message payload;

    /// <summary>
    /// Initializes a new instance of the <see cref="MessageEventArgs" /> class.
    /// </summary>
    public MessageEventArgs(Message payload)
    {
        this.payload = payload;
    }

    /// <summary>
    /// Gets the message carried by the event.
    /// </summary>
    public Message Payload
    {
        get
        {
            return payload;
        }
    }
}
