/*
 * Combinable bit flags for cell style options; each member occupies its own single bit.
 */
using System;

[Flags]
internal enum CellStyleFlags : int
{
  Bold = 0x01,

  Italic = 0x02,

  Underline = 0x08,

  Hidden = 0x20,

  Locked = 0x2000,

  Wrapped = 0x0040000,

  Shrink = 0x080000,

  Merged = 0x100000,

  Indented = 0x200000,
}
