/// <summary>
/// Byte-sized enumeration of nine levels, Level0 through Level8, valued 0 to 8.
/// </summary>
internal enum ByteLevel : byte
{
  Level0 = 0x0,
  Level1 = 0x1,
  Level2 = 0x2,
  Level3 = 0x3,
  Level4 = 0x4,
  Level5 = 0x5,
  Level6 = 0x6,
  Level7 = 0x7,
  Level8 = 0x8,
}
