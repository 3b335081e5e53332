/// <summary>
/// Two named levels, valued 16 for Minimum and 100 for Standard.
/// </summary>
internal enum CompressionLevel
{
  Minimum = 16,
  Standard = 0x64,
}
