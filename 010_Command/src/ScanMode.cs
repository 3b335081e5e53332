/*
 * Defines scan modes where None, valued zero, is what an unset field holds.
 */
#pragma warning disable 1591
internal enum ScanMode
{
	None = 0,
	Primary = 1,
	Secondary = 2
}
