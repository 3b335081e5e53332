/// <summary>
/// Three priorities in ascending value: Low is 0, Medium is 1 and High is 2.
/// </summary>
internal enum PriorityLevel
{
  Low = 0x0,
  Medium = 0x1,
  High = 0x2,
}
