/// <summary>
/// Only three distinct values exist, because Low, Alias1 and Alias2 all equal 1 and compare as
/// equal.
/// </summary>
internal enum ToggleState
{
  Off = 0,
  Low = 1,
  High = 2,
  Alias1 = 1,
  Alias2 = 1
}
