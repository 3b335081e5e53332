/// <summary>
/// Six states, Six0 through Six5, valued 0 to 5.
/// </summary>
internal enum SixState
{
  Six0 = 0,
  Six1 = 1,
  Six2 = 2,
  Six3 = 3,
  Six4 = 0x4,
  Six5 = 0x5
}
