using CommunityToolkit.Mvvm.Messaging.Messages;
using System.Reactive;

namespace evdania.Hub.UI.Util.Messages;

/// <summary>Windows is shutting down: the hub closes.</summary>
public class WindowsShutdownMessage(Unit value) : ValueChangedMessage<Unit>(value);
