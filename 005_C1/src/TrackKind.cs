/// <summary>
/// Nine kinds valued 1 to 9, declared out of numeric order.
/// </summary>
internal enum TrackKind
{
  Kind6 = 0x06,
  Kind8 = 0x08,
  Kind9 = 0x09,
  Kind4 = 0x04,
  Kind5 = 0x05,
  Kind7 = 0x07,
  Kind3 = 0x03,
  Kind1 = 0x01,
  Kind2 = 0x02,
}
