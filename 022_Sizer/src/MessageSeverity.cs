/// <summary>
/// Severity levels with gapped values. ConfigureDialog gives the first two an error header, the
/// next two a warning header, and Information its own header.
/// </summary>
internal enum MessageSeverity
{
	CriticalError = 0,
	Error = 1,
	Warning = 2,
	Caution = 5,
	Information = 10
}
