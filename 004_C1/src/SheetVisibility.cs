/// <summary>
/// Two visibility states; Hidden is zero, so a default value means hidden.
/// </summary>
internal enum SheetVisibility
{
  Hidden = 0,

  Visible = 1,
}
