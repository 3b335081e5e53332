/*
 * Defines the routing modes None, Primary and Secondary; the default zero reads as None.
 */
#pragma warning disable 1591
internal enum RoutingMode
{
	None = 0,
	Primary = 1,
	Secondary = 2
}
