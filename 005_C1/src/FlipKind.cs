/// <summary>
/// Two-value kind where Normal is 0 and Reversed is 1.
/// </summary>
internal enum FlipKind
{
  Normal = 0,
  Reversed = 1
};
