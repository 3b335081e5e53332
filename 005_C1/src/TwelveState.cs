/// <summary>
/// Twelve states, State0 through State11, valued 0 to 11.
/// </summary>
internal enum TwelveState
{
  State0 = 0,
  State1 = 1,
  State2 = 2,
  State3 = 3,
  State4 = 4,
  State5 = 5,
  State6 = 6,
  State7 = 7,
  State8 = 8,
  State9 = 9,
  State10 = 10,
  State11 = 0x0b,
}
