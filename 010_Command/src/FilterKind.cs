/// <summary>
/// Defines filter kinds whose zero member, None, is the default for unset values.
/// </summary>
internal enum FilterKind
{
	None = 0,
	Primary = 1,
	Secondary = 2
}
