/// <summary>
/// Three phases valued in order: Initial is 0, Active is 1 and Complete is 2.
/// </summary>
internal enum ProcessingPhase
{
  Initial = 0,
  Active = 1,
  Complete = 2,
}
