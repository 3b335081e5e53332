/*
 * Defines the transfer modes None, Primary and Secondary; None is the zero default.
 */
#pragma warning disable 1591
internal enum TransferMode
{
	None = 0,
	Primary = 1,
	Secondary = 2
}
