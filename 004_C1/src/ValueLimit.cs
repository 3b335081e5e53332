/// <summary>
/// Two named integer bounds: Low at 16 and High at 100.
/// </summary>
internal enum ValueLimit
{
  Low = 16,
  High = 100,
}
