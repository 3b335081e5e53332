/// <summary>
/// FNV hash algorithm.
/// </summary>
internal sealed class StringHashing
{
  /// <summary>
  /// Computes 32-bit FNV-1a over the string's UTF-16 code units and returns 0 when the string is
  /// null.
  /// </summary>
  internal static uint ComputeFnvHash(string text)
  {
    uint hash = default(uint);
    if (text != null)
    {
      hash = 2166136261U;
      for (int i = 0; i < text.Length; i++)
      {
        // XOR comes before the multiply, and the product wraps modulo 2^32 under the default
        // unchecked context.
        hash = ((uint)text[i] ^ hash) * 16777619U;
      }
    }
    return hash;
  }
}
