/// <summary>
/// Six steps, Step0 through Step5, valued 0 to 5.
/// </summary>
internal enum SixStepState
{
  Step0 = 0,
  Step1 = 1,
  Step2 = 2,
  Step3 = 3,
  Step4 = 4,
  Step5 = 5,
}
