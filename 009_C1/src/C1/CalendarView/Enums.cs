/*
 * Defines public enums for calendar element positions, date selection rules and selection types,
 * each numbered from zero.
 */
namespace C1.CalendarView
{
    public enum Position
    {
        Top = 0,
        Bottom = 1,
        Left = 2,
        Right = 3,
    }

    public enum SelectionRule
    {
        EnumerationNone = 0,
        EnumerationSameDay = 1,
        EnumerationFirstDay = 2,
        EnumerationLastDays = 3,
    }

    public enum SelectionType
    {
        Field = 0,
        List = 1,
    }
}
