namespace evdania.Hub.UI.Util.Messages;

/// <summary>Open the proxy settings tab.</summary>
public class OpenProxySettingsMessage;
