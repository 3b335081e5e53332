/// <summary>
/// Two states where Disabled is 0 and Enabled is 1.
/// </summary>
internal enum ResultState
{
  Disabled = 0,
  Enabled = 1,
}
