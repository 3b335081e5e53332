/*
 * Defines theme choices with None at zero, so unassigned fields read None.
 */
#pragma warning disable 1591
internal enum ThemeChoice
{
	None = 0,
	Primary = 1,
	Secondary = 2
}
