/*
 * Defines the display states None, Primary and Secondary, where None is the zero default.
 */
#pragma warning disable 1591
internal enum DisplayState
{
	None = 0,
	Primary = 1,
	Secondary = 2
}
