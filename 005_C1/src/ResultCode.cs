/// <summary>
/// Outcome codes: Success is 0, Warning is 1, Pending is 2 and Unknown is -1.
/// </summary>
internal enum ResultCode
{
  Success = 0,
  Warning = 1,
  Pending = 2,
  Unknown = -1
}
