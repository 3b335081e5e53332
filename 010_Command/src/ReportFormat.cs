/*
 * Defines report formats with None at zero, the default for unset values.
 */
#pragma warning disable 1591
internal enum ReportFormat
{
	None = 0,
	Primary = 1,
	Secondary = 2
}
