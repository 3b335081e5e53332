using CommunityToolkit.Mvvm.Messaging.Messages;

namespace evdania.Hub.UI.Util.Messages;

/// <summary>Show the changes of the update a toast names (its key).</summary>
public class ShowChangelogWindowMessage(string value) : ValueChangedMessage<string>(value);
