/*
 * Defines the sort orders None, Primary and Secondary; None is zero and the default.
 */
#pragma warning disable 1591
internal enum SortOrder
{
	None = 0,
	Primary = 1,
	Secondary = 2
}
