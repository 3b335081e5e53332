/// <summary>
/// Sixteen-bit states valued 0, 2 and 3; no member has the value 1.
/// </summary>
internal enum ShortState : ushort
{
  Short0 = 0x0000,
  Short2 = 0x0002,
  Short3 = 0x0003,
}
