/// <summary>
/// Two named size constants, Small at 16 and Large at 100.
/// </summary>
internal enum SizeLimit
{
	Small = 16,
	Large = 100
}
