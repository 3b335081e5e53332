/*
 * Lists selectable calendar systems, with Default at 0 and the named systems at 1 to 15, and
 * declares the handler signature for events carrying NullableDateTimeEventArgs.
 */
namespace C1.Win.Calendar
{
    public enum CalendarType
    {
        Default = 0,
        ChineseLunisolarCalendar = 1,
        EastAsianLunisolarCalendar = 2,
        GregorianCalendar = 3,
        HebrewCalendar = 4,
        HijriCalendar = 5,
        JapaneseCalendar = 6,
        JapaneseLunisolarCalendar = 7,
        JulianCalendar = 8,
        KoreanCalendar = 9,
        KoreanLunisolarCalendar = 10,
        TaiwanCalendar = 11,
        TaiwanLunisolarCalendar = 12,
        ThaiBuddhistCalendar = 13,
        UmAlQuraCalendar = 14,
        PersianCalendar = 15,
    }

    public delegate void NullableDateTimeEventHandler(object sender, NullableDateTimeEventArgs e);
}
