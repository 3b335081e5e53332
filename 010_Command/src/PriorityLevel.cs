/*
 * Defines five priority levels valued one through five; zero is unnamed.
 */
#pragma warning disable 1591
internal enum PriorityLevel
{
	First = 1,
	Second = 2,
	Third = 3,
	Fourth = 4,
	Fifth = 5
}
