/// <summary>
/// Holds small internal enums; ViewMode and PickerKind mark None as -1, leaving 0 for the month or
/// day level.
/// </summary>
internal enum ViewMode
{
    Month = 0,
    Year = 1,
    Decade = 2,
    Century = 3,
    None = -1,
}

internal enum PickerKind
{
    Day = 0,
    Month = 1,
    Year = 2,
    None = -1,
}

internal enum DefaultSizes
{
    Icon = 16,
    Content = 100,
}

internal enum NavigationUnit
{
    Month = 0,
    Year = 1,
    Decade = 2,
}

internal enum DayKind
{
    Current = 0,
    Previous = 1,
    Next = 2,
}
