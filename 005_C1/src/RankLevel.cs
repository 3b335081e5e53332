/// <summary>
/// Four ranks valued 1 to 4; since no member is zero, a default-initialized value matches no name.
/// </summary>
internal enum RankLevel
{
  First = 0x1,
  Second = 0x2,
  Third = 0x3,
  Fourth = 0x4,
}
