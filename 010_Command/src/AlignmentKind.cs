/*
 * Defines three alignment kinds, with None as zero and so the enum's default value.
 */
#pragma warning disable 1591
internal enum AlignmentKind
{
	None = 0,
	Primary = 1,
	Secondary = 2
}
