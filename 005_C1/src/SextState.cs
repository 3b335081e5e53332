/// <summary>
/// Six states, Sext0 through Sext5, valued 0 to 5.
/// </summary>
internal enum SextState
{
  Sext0 = 0,
  Sext1 = 1,
  Sext2 = 2,
  Sext3 = 3,
  Sext4 = 4,
  Sext5 = 5,
}
