/*
 * Bit-flag enumeration: Alpha and Beta are separate bits that combine, and None is zero.
 */
using System;

[Flags]
internal enum FlagSet
{
  None = 0x0,
  Alpha = 0x1,
  Beta = 0x2,
}
