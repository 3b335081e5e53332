/// <summary>
/// Span sizes whose numeric values equal the counts 0, 1, 2, 5 and 10.
/// </summary>
internal enum RowSpanKind
{
  Zero = 0,
  One = 1,
  Two = 2,
  Five = 5,
  Ten = 10,
}
