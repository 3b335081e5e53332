/*
 * Defines four error categories valued one to four; zero is left unnamed.
 */
#pragma warning disable 1591
internal enum ErrorCategory
{
	First = 1,
	Second = 2,
	Third = 3,
	Fourth = 4
}
