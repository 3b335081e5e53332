/*
 * Defines four render layers: None as zero, then Primary through Tertiary.
 */
#pragma warning disable 1591
internal enum RenderLayer
{
	None = 0,
	Primary = 1,
	Secondary = 2,
	Tertiary = 3
}
