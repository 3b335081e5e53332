using System;

internal class ActivationPayload
{
  public string HostName { get; private set; }

  public Guid DeviceId { get; private set; }

  public string UserHash { get; private set; }

  public string MachineHash { get; private set; }

  public string OsVersion { get; private set; }

  public string ExtraInfo { get; private set; }

  public ActivationPayload(string hostName, Guid deviceId, string userHash, string machineHash, string osVersion, string extraInfo = "")
  {
    HostName = hostName;
    DeviceId = deviceId;
    UserHash = userHash;
    MachineHash = machineHash;
    OsVersion = osVersion;
    ExtraInfo = extraInfo;
  }

  /// <summary>
  /// Six comma-separated fields. Text fields are unpadded Base64, and both hashes are cut to their
  /// first 8 hex characters.
  /// </summary>
  public string ToRequestString()
  {
    string osVersion = OsVersion;
    // Shortens the Windows OS string before encoding to keep the request short.
    if (osVersion != null)
      osVersion = osVersion.Replace("Microsoft Windows NT", "Win");

    return FormattableString.Invariant($"{CryptoHelper.EncodeText(HostName)},{CryptoHelper.EncodeBase64Url(DeviceId.ToByteArray())},{CryptoHelper.HashText(UserHash, 8)},{CryptoHelper.HashText(MachineHash, 8)},{CryptoHelper.EncodeText(osVersion)},{CryptoHelper.EncodeText(ExtraInfo)}");
  }
}
