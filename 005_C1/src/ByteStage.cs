/// <summary>
/// Byte-sized enumeration of six stages, Stage0 through Stage5, valued 0 to 5.
/// </summary>
internal enum ByteStage : byte
{
  Stage0 = 0x00,
  Stage1 = 0x01,
  Stage2 = 0x02,
  Stage3 = 0x03,
  Stage4 = 0x04,
  Stage5 = 0x05,
}
