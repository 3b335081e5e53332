using CommunityToolkit.Mvvm.Messaging.Messages;

namespace evdania.Hub.UI.Util.Messages;

/// <summary>The connection to the backend changed.</summary>
public class ConnectionStateChangeMessage(ConnectionState value) : ValueChangedMessage<ConnectionState>(value);
