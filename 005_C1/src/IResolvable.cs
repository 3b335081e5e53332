/// <summary>
/// Loads state from a string array and hands back a string result through an out parameter.
/// </summary>
internal interface IResolvable
{
  void LoadFromArray(string[] values);
  void Resolve(out string result);
}
