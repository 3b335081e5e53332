/// <summary>
/// Three scope levels, from None at 0 through Sheet to Workbook at 2.
/// </summary>
internal enum PrintScope
{
  None = 0,

  Sheet = 1,

  Workbook = 2,
}
