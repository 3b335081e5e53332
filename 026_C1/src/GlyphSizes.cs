/// <summary>
/// Two fixed square glyph sizes, 13 by 13 and 9 by 9.
/// </summary>
internal static class GlyphSizes {
    internal static System.Drawing.Size LargeSize = new System.Drawing.Size(13, 13);
    internal static System.Drawing.Size SmallSize = new System.Drawing.Size(9, 9);
}
