/*
 * Computes date-axis steps, label formats and aligned dates for date values measured in days.
 * RoundTimeSpan turns a raw span into a round step sized by the finest unit the label format
 * shows. GetDateFormat picks a format from the width of a range. AlignToInterval snaps a date to
 * an interval boundary through DateParts, whose ToDateTime folds rounded-up fields back into a
 * valid date.
 */
using System;

internal class DateAxisHelper
{
    /// <summary>
    /// Units from Second up hold their length in seconds, with Month as 31 days and Year as 365.
    /// Units below Second hold n, where the unit is 10^(n+7) ticks; so Tick is 1 tick and
    /// HundredMilliseconds is 10^6 ticks.
    /// </summary>
    public enum TimeUnit
    {
        Tick = -7,
        TenTicks = -6,
        HundredTicks = -5,
        Microseconds100 = -4,
        Millisecond = -3,
        TenMilliseconds = -2,
        HundredMilliseconds = -1,
        Second = 1,
        Minute = 60,
        Hour = 3600,
        Day = 86400,
        Week = 604800,
        Month = 2678400,
        Year = 31536000,
        Maximum = int.MaxValue
    }

    private class DateParts
    {
        public int Year;

        public int Month;

        public int Day;

        public int Hour;

        public int Minute;

        public int Second;

        private void SetFrom(DateTime date)
        {
            Year = date.Year;
            Month = date.Month;
            Day = date.Day;
            Hour = date.Hour;
            Minute = date.Minute;
            Second = date.Second;
        }

        public DateParts(DateTime date)
        {
            SetFrom(date);
        }

        public DateParts(double date)
        {
            SetFrom(C1.Chart.DataUtils.FromOADate(date));
        }

        /// <summary>
        /// Fields may be out of range after AlignToInterval rounds them up. Each field is clamped
        /// to a valid value first, and the excess is then added back with DateTime arithmetic.
        /// </summary>
        public DateTime ToDateTime()
        {
            int months = 0;
            int days = 0;
            int seconds = 0;
            // Hour 24 becomes 0 on the next day; e.g. 23:30 rounded up to a 2-hour step gives Hour
            // 24.
            if (Hour >= 24)
            {
                Hour -= 24;
                Day++;
            }

            // Day 0 comes from aligning days down, e.g. day 3 with a 7-day step. It becomes day 1
            // minus one day, which is the last day of the previous month.
            if (Day < 1)
            {
                days = -1 - Day;
                Day = 1;
            }
            else if (Day > 28)
            {
                // Days past 28 are clamped and added back, so short months cannot make an invalid
                // DateTime; e.g. day 31 in a 28-day February lands on March 3.
                days = Day - 28;
                Day = 28;
            }

            if (Month < 1)
            {
                months = -1 - Month;
                Month = 1;
            }
            else if (Month > 12)
            {
                months = Month - 12;
                Month = 12;
            }

            if (Second > 59)
            {
                seconds = Second - 59;
                Second = 59;
            }

            int minutes = 0;
            if (Minute > 59)
            {
                minutes = Minute - 59;
                Minute = 59;
            }

            DateTime result = new DateTime(Year, Month, Day, Hour, Minute, Second);
            result = result.AddDays(days);
            result = result.AddMonths(months);
            result = result.AddSeconds(seconds);
            return result.AddMinutes(minutes);
        }

        public double ToOADate()
        {
            return C1.Chart.DataUtils.ToOADate(ToDateTime());
        }
    }

    private static TimeSpan GetUnitSpan(TimeUnit unit)
    {
        TimeSpan result = TimeSpan.FromSeconds(1.0);
        if (!unit.Equals(TimeUnit.Maximum))
        {
            if (unit.CompareTo(TimeUnit.HundredMilliseconds) > 0)
            {
                result = TimeSpan.FromSeconds((int)unit);
            }
            else
            {
                int power = (int)unit;
                long ticks = 1L;
                // Sub-second units give 10^(unit+7) ticks; e.g. Millisecond (-3) gives 10^4 ticks.
                for (power += 7; power > 0; power--)
                {
                    ticks *= 10;
                }

                result = new TimeSpan(ticks);
            }
        }

        return result;
    }

    private static TimeUnit GetUnitFromFormat(string format)
    {
        TimeUnit result = TimeUnit.Second;
        if (format == null || format.Length == 0)
        {
            return result;
        }

        // Fractional seconds win over every other specifier. Each further f in a row lowers the
        // unit one step, up to five more; e.g. "ss.fff" gives -3, which is Millisecond.
        int index = format.IndexOf('f');
        if (index >= 0)
        {
            int unitValue;
            if (index > 0 && format.Substring(index - 1, 1).Equals('%'))
            {
                unitValue = -1;
            }
            else
            {
                unitValue = -1;
                for (int i = 1; i < 6; i++)
                {
                    if (index + i >= format.Length || format.Substring(index + i, 1) != "f")
                    {
                        break;
                    }

                    unitValue--;
                }
            }

            result = (TimeUnit)unitValue;
        }
        else if (format.IndexOf('s') >= 0)
        {
            // Otherwise the finest specifier present decides, checked from seconds up to years.
            // Lowercase m means minutes and uppercase M means months, so "MMM d" gives Day.
            result = TimeUnit.Second;
        }
        else if (format.IndexOf('m') >= 0)
        {
            result = TimeUnit.Minute;
        }
        else if (format.IndexOfAny(new char[2]
        {
                'h',
                'H'
        }) >= 0)
        {
            result = TimeUnit.Hour;
        }
        else if (format.IndexOf('d') >= 0)
        {
            result = TimeUnit.Day;
        }
        else if (format.IndexOf('M') >= 0)
        {
            result = TimeUnit.Month;
        }
        else if (format.IndexOf('y') >= 0)
        {
            result = TimeUnit.Year;
        }

        return result;
    }

    /// <summary>
    /// Returns the smallest factor*unit not below amount, or 0 when even the largest factor is too
    /// small, which tells the caller to move on to the next unit.
    /// </summary>
    private static long FindStep(int[] factors, long amount, long unit)
    {
        foreach (int factor in factors)
        {
            long step = factor * unit;
            if (amount <= step)
            {
                return step;
            }
        }

        return 0L;
    }

    public static TimeSpan RoundTimeSpan(TimeSpan span, string format)
    {
        TimeUnit value = TimeUnit.Second;
        if (!string.IsNullOrEmpty(format))
        {
            value = GetUnitFromFormat(format);
        }

        long amount = 0L;
        long step = 0L;
        // Sub-second formats with spans under 10 s work in ticks, giving 1, 2, 5 or 10 times a
        // power-of-ten step. E.g. 0.3 s (3,000,000 ticks) with "fff": step grows from 10,000 to
        // 1,000,000 ticks, and 5,000,000 ticks (0.5 s) is returned.
        if ((int)value < 1 && span.TotalSeconds < 10.0)
        {
            amount = span.Ticks;
            step = GetUnitSpan(value).Ticks;
            while (amount > 10 * step)
            {
                step *= 10L;
            }

            long result = step;
            if (amount > result)
            {
                result *= 2;
            }

            if (amount > result)
            {
                result = 5 * step;
            }

            if (amount > result)
            {
                result = 10 * step;
            }

            return TimeSpan.FromTicks(result);
        }

        // Other spans are rounded up to whole seconds; a span that rounds to 0 gets one unit of
        // the format.
        amount = (long)Math.Ceiling(span.TotalSeconds);
        if (amount == 0L)
        {
            return GetUnitSpan(value);
        }

        step = 1L;
        // Each stage tries round multiples of one unit while amount is under the next unit's
        // length, and otherwise moves up a unit. Stages finer than the format's unit are skipped;
        // e.g. for 45 s no seconds step fits, so the minute stage returns 60 s.
        if ((int)value < 60)
        {
            if (amount < 60)
            {
                // Sub-second units are negative, so this stage uses 1 s as its unit.
                step = FindStep(new int[6]
                        {
                1,
                2,
                5,
                10,
                15,
                30
                        }, amount, Math.Max(1, (int)value));
                if (step != 0)
                {
                    return TimeSpan.FromSeconds(step);
                }
            }

            value = TimeUnit.Minute;
        }

        if ((int)value < 3600)
        {
            if (amount < 3600)
            {
                step = FindStep(new int[6]
                        {
                1,
                2,
                5,
                10,
                15,
                30
                        }, amount, (int)value);
                if (step != 0)
                {
                    return TimeSpan.FromSeconds(step);
                }
            }

            value = TimeUnit.Hour;
        }

        if ((int)value < 86400)
        {
            if (amount < 86400)
            {
                step = FindStep(new int[4]
                        {
                1,
                3,
                6,
                12
                        }, amount, (int)value);
                if (step != 0)
                {
                    return TimeSpan.FromSeconds(step);
                }
            }

            value = TimeUnit.Day;
        }

        if ((int)value < 2678400)
        {
            if (amount < 2678400)
            {
                step = FindStep(new int[4]
                        {
                1,
                2,
                7,
                14
                        }, amount, (int)value);
                if (step != 0)
                {
                    return TimeSpan.FromSeconds(step);
                }
            }

            value = TimeUnit.Month;
        }

        if ((int)value < 31536000)
        {
            if (amount < 31536000)
            {
                step = FindStep(new int[5]
                        {
                1,
                2,
                3,
                4,
                6
                        }, amount, (int)value);
                if (step != 0)
                {
                    return TimeSpan.FromSeconds(step);
                }
            }

            value = TimeUnit.Year;
        }

        // Year steps are 1, 2, 5, 10, 20 or 50 years, and 100 years of 365 days caps any longer
        // span.
        step = 3153600000L;
        if (amount < step)
        {
            step = FindStep(new int[6]
                    {
            1,
            2,
            5,
            10,
            20,
            50
                    }, amount, (int)value);
            if (step == 0)
            {
                step = 3153600000L;
            }
        }

        return TimeSpan.FromSeconds(step);
    }

    public static double RoundDays(double days, string format)
    {
        TimeSpan value = TimeSpan.FromDays(days);
        value = RoundTimeSpan(value, format);
        return value.TotalDays;
    }

    public static string GetDateFormat(double max, double min)
    {
        if (double.IsNaN(max) || double.IsNaN(min))
        {
            return "";
        }

        string result = "s";
        DateTime dateTime = C1.Chart.DataUtils.FromOADate(max);
        DateTime dateTime2 = C1.Chart.DataUtils.FromOADate(min);
        TimeSpan timeSpan = dateTime.Subtract(dateTime2);
        long seconds = (long)timeSpan.TotalSeconds;
        // Thresholds are in seconds. Over 2 years shows the year, over 1 year adds the month, over
        // 93 days shows the month, over 14 days adds the day, and over 2 days shows weekday and
        // day. Over a day adds the time, over an hour shows time only, and from one second the
        // time includes seconds.
        if (seconds > 63072000)
        {
            result = "yyyy";
        }
        else if (seconds > 31536000)
        {
            result = "MMM yy";
        }
        else if (seconds > 8035200)
        {
            result = "MMM";
        }
        else if (seconds > 1209600)
        {
            result = "MMM d";
        }
        else if (seconds > 172800)
        {
            result = "ddd d";
        }
        else if (seconds > 86400)
        {
            result = "ddd H:mm";
        }
        else if (seconds > 3600)
        {
            result = "H:mm";
        }
        else if (seconds >= 1)
        {
            result = "H:mm:ss";
        }
        else if (timeSpan.Ticks > 0)
        {
            // Under a second, one f is added for each factor of ten needed to reach 10,000,000
            // ticks; e.g. 0.05 s gives "s.ff". A zero or negative span keeps "s".
            long ticks = timeSpan.Ticks;
            result = "s" + System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
            while (ticks < 10000000)
            {
                ticks *= 10L;
                result += "f";
            }
        }

        return result;
    }

    /// <summary>
    /// Floors value to a multiple of step by integer division, and roundUp moves an unaligned value
    /// to the next multiple; e.g. 37 with step 15 gives 30, or 45 when rounding up.
    /// </summary>
    private static int AlignValue(int value, long step, bool roundUp)
    {
        int result = (int)(value / step * step);
        if (roundUp && result != value)
        {
            result += (int)step;
        }

        return result;
    }

    public static double AlignToInterval(double date, double interval, bool roundUp)
    {
        TimeSpan timeSpan = TimeSpan.FromDays(interval);
        long seconds = (long)timeSpan.TotalSeconds;
        // The interval picks the finest field it can align, snaps that field to a multiple of the
        // interval in the field's own unit, and resets every finer field. E.g. a 15-minute
        // interval turns 10:37:20 into 10:30:00, or into 10:45:00 when rounding up.
        if (seconds > 0)
        {
            DateParts parts = new DateParts(date);
            if (seconds < 60)
            {
                parts.Second = AlignValue(parts.Second, seconds, roundUp);
            }
            else
            {
                parts.Second = 0;
                if (seconds < 3600)
                {
                    seconds /= 60;
                    parts.Minute = AlignValue(parts.Minute, seconds, roundUp);
                }
                else
                {
                    parts.Minute = 0;
                    if (seconds < 86400)
                    {
                        seconds /= 3600;
                        parts.Hour = AlignValue(parts.Hour, seconds, roundUp);
                    }
                    else
                    {
                        parts.Hour = 0;
                        if (seconds < 2678400)
                        {
                            seconds /= 86400;
                            parts.Day = AlignValue(parts.Day, seconds, roundUp);
                        }
                        else
                        {
                            parts.Day = 1;
                            if (seconds < 31536000)
                            {
                                // Months are aligned from zero, so a 93-day interval (three 31-day
                                // months) turns May into April. January is already aligned for
                                // every step.
                                seconds /= 2678400;
                                if (parts.Month != 1)
                                {
                                    parts.Month = AlignValue(parts.Month - 1, seconds, roundUp) + 1;
                                }
                            }
                            else
                            {
                                parts.Month = 1;
                                seconds /= 31536000;
                                parts.Year = AlignValue(parts.Year, seconds, roundUp);
                            }
                        }
                    }
                }
            }

            return parts.ToOADate();
        }

        // Intervals under one second skip the calendar fields and snap the date value itself to a
        // multiple of interval, rounding up when asked.
        double offset = date - (double)seconds;
        double aligned = (long)(offset / interval) * interval;
        if (roundUp && aligned != offset)
        {
            aligned += interval;
        }

        return (double)seconds + aligned;
    }
}
