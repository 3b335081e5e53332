using CommunityToolkit.Mvvm.Messaging.Messages;

namespace evdania.Hub.UI.Util.Messages;

/// <summary>Detect the installed products again.</summary>
public class RunProductDetectionMessage(bool value) : ValueChangedMessage<bool>(value);
