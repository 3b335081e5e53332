/// <summary>
/// Enumeration with one member, Unit0, whose value is zero.
/// </summary>
internal enum UnitKind
{
  Unit0 = 0,
}
