using CommunityToolkit.Mvvm.Messaging.Messages;
using evdania.Hub.Service;

namespace evdania.Hub.UI.Util.Messages;

/// <summary>A newer version of the hub itself is available.</summary>
public class HubSelfUpdateMessage(EvdaniaHubVersionDto value) : ValueChangedMessage<EvdaniaHubVersionDto>(value);
