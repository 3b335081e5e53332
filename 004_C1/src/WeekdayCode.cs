/// <summary>
/// Days of the week, numbered implicitly from Sunday at 0 to Saturday at 6.
/// </summary>
internal enum WeekdayCode
{
  Sunday,

  Monday,

  Tuesday,

  Wednesday,

  Thursday,

  Friday,

  Saturday
}
