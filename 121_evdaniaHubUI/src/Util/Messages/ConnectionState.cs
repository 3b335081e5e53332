/*
 * Four connection states: not connected, direct, or through an automatic or custom proxy.
 */
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace evdania.Hub.UI.Util.Messages;

public enum ConnectionState
{
    NotConnected,
    DirectlyConnected,
    AutoProxyConnected,
    CustomProxyConnected
}
