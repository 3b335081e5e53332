/// <summary>
/// Byte-sized three-value state where Off is 0, On is 1 and Auto is 2.
/// </summary>
internal enum ByteState : byte
{
  Off = 0x00,
  On = 0x01,
  Auto = 0x02,
}
