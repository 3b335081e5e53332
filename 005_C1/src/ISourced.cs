/// <summary>
/// Labeled flow element whose read-only Source property is an item list.
/// </summary>
internal interface ISourced : ILabeled
{
  IItemList Source { get; }
}
