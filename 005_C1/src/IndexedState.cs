/// <summary>
/// Eight indices, Index0 through Index7, valued 0 to 7.
/// </summary>
internal enum IndexedState
{
  Index0 = 0x0,
  Index1 = 0x1,
  Index2 = 0x2,
  Index3 = 0x3,
  Index4 = 0x4,
  Index5 = 0x5,
  Index6 = 0x6,
  Index7 = 0x7,
}
