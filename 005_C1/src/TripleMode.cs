/// <summary>
/// Three modes valued 0 to 2: ModeA, ModeB and ModeC.
/// </summary>
internal enum TripleMode
{
  ModeA = 0,
  ModeB = 1,
  ModeC = 2,
}
