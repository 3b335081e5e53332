/// <summary>
/// Bit flags for access rights; values combine with bitwise OR, so All equals 7.
/// </summary>
[System.Flags]
internal enum AccessFlags
{
    None = 0,
    Read = 1,
    Write = 2,
    Execute = 4,
    All = Read | Write | Execute
}
