/// <summary>
/// Holds a single member, Default, which is also the enum's zero value.
/// </summary>
internal enum ShiftKind
{
  Default = 0,
}
