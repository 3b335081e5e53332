/// <summary>
/// Ten states, Digit0 through Digit9, each valued as its own digit.
/// </summary>
internal enum DigitState
{
  Digit0 = 0,
  Digit1 = 1,
  Digit2 = 2,
  Digit3 = 3,
  Digit4 = 4,
  Digit5 = 5,
  Digit6 = 6,
  Digit7 = 7,
  Digit8 = 8,
  Digit9 = 9,
}
