/*
 * Sixteen-bit flag set of seven single bits, ranging from 0x0001 to 0x0040.
 */
using System;

[Flags]
internal enum FontStyleFlags : ushort
{
  Flag1 = 0x0001,
  Flag2 = 0x0002,
  Flag4 = 0x0004,
  Flag8 = 0x0008,
  Flag16 = 0x0010,
  Flag32 = 0x0020,
  Flag64 = 0x0040,
}
