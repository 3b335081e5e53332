/*
 * Names the editable parts of a date-time value, with Default as 0.
 */
namespace C1.Win.Calendar.DateEdit
{
    public enum DateTimeField
    {
        Default = 0,
        DayOfMonth = 1,
        Month = 2,
        Year = 3,
        Era = 4,
        AMPM = 5,
        Hour = 6,
        Minute = 7,
        Second = 8,
    }
}
