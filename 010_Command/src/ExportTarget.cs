/*
 * Defines export targets with None as zero, so a default value means no target.
 */
#pragma warning disable 1591
internal enum ExportTarget
{
	None = 0,
	Primary = 1,
	Secondary = 2
}
