/// <summary>
/// Three positions numbered 0 to 2, plus Unset at -1, outside that range.
/// </summary>
internal enum GripPosition
{
	Start = 0,
	Center = 1,
	End = 2,
	Unset = -1
}
