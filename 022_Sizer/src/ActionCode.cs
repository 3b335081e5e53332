/// <summary>
/// Named action codes stored as ints. None is 0 and Unspecified is 65535. The rest fall in blocks
/// with thousands digits 1 to 7, and each block counts up from its base, e.g. Select 2000 to
/// Release 2004.
/// </summary>
internal enum ActionCode
{
	None = 0,
	Begin = 1000,
	Update = 1001,
	Commit = 1002,
	Cancel = 1003,
	Reset = 1004,
	Refresh = 1005,
	Resize = 1006,
	Move = 1007,
	Split = 1008,
	Merge = 1009,
	Select = 2000,
	Focus = 2001,
	Hover = 2002,
	Press = 2003,
	Release = 2004,
	Drag = 3000,
	Drop = 3001,
	Scroll = 3002,
	Zoom = 3003,
	Rotate = 3004,
	Load = 4000,
	Save = 4001,
	Export = 4002,
	Import = 4003,
	z = 4004,
	Show = 5000,
	Hide = 5001,
	Toggle = 5002,
	Enable = 6000,
	Disable = 6001,
	Lock = 6002,
	Unlock = 6003,
	Flush = 6004,
	Start = 7000,
	Pause = 7001,
	Resume = 7002,
	Stop = 7003,
	Abort = 7004,
	Finish = 7005,
	Fail = 7006,
	Unspecified = 65535
}
