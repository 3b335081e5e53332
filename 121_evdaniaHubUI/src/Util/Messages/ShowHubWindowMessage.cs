using CommunityToolkit.Mvvm.Messaging.Messages;

namespace evdania.Hub.UI.Util.Messages;

/// <summary>Bring the hub window to the front (sent by a toast, with its key).</summary>
public class ShowHubWindowMessage(string value) : ValueChangedMessage<string>(value);
