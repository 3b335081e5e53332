/// <summary>
/// Five steps whose values skip, taking 0, 1, 2, 5 and 10.
/// </summary>
internal enum ScaleStep
{
  Step0 = 0x0,
  Step1 = 0x1,
  Step2 = 0x2,
  Step5 = 0x5,
  Step10 = 0xa,
}
