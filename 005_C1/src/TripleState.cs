/// <summary>
/// Three states valued 0 to 2: StateA, StateB and StateC.
/// </summary>
internal enum TripleState
{
  StateA = 0,
  StateB = 1,
  StateC = 2,
}
