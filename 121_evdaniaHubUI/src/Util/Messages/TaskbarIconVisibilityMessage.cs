using CommunityToolkit.Mvvm.Messaging.Messages;
using System.Windows;

namespace evdania.Hub.UI.Util.Messages;

/// <summary>Show or hide the hub's tray icon.</summary>
public class TaskbarIconVisibilityMessage(Visibility value) : ValueChangedMessage<Visibility>(value);
