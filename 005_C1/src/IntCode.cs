/// <summary>
/// Eleven codes, Code0 through Code10, valued 0 to 10.
/// </summary>
internal enum IntCode
{
  Code0 = 0,
  Code1 = 1,
  Code2 = 2,
  Code3 = 3,
  Code4 = 4,
  Code5 = 5,
  Code6 = 6,
  Code7 = 7,
  Code8 = 8,
  Code9 = 9,
  Code10 = 10,
}
