/*
 * Extension methods that snap a DateTime to a multiple of a time span by integer arithmetic on its
 * tick count, keeping its Kind. The minute variants turn the minute count into a span and hand it
 * to Round, Floor or Ceil.
 */
using System;

namespace Evdania.Util
{
    public static class DateTimeExtensions
    {
        /// <summary>
        /// Adds half the span plus one tick, then floors to a multiple of span; with a 10-tick
        /// span, 15 ticks gives 20. A zero span throws DivideByZeroException here, in Floor and in
        /// Ceil.
        /// </summary>
        public static DateTime Round(this DateTime date, TimeSpan span)
        {
            return new DateTime(
                (date.Ticks + (span.Ticks / 2) + 1)
                / span.Ticks * span.Ticks,
                date.Kind);
        }

        public static DateTime Floor(this DateTime date, TimeSpan span)
        {
            return new DateTime(
                (date.Ticks / span.Ticks) * span.Ticks,
                date.Kind);
        }

        public static DateTime Ceil(this DateTime date, TimeSpan span)
        {
            // Adding span minus one before flooring moves values up; with a 10-tick span, 15 gives
            // 20 and 20 stays 20.
            return new DateTime(
                ((date.Ticks + span.Ticks - 1) / span.Ticks) * span.Ticks,
                date.Kind);
        }

        public static DateTime RoundMinutes(this DateTime date, int minutes)
        {
            return date.Round(TimeSpan.FromMinutes(minutes));
        }

        public static DateTime FloorMinutes(this DateTime date, int minutes)
        {
            return date.Floor(TimeSpan.FromMinutes(minutes));
        }

        public static DateTime CeilMinutes(this DateTime date, int minutes)
        {
            return date.Ceil(TimeSpan.FromMinutes(minutes));
        }

        public static DateTime Truncate(this DateTime dateTime, TimeSpan timeSpan)
        {
            // Unlike Floor, a zero span returns the input unchanged instead of dividing by zero.
            if (timeSpan == TimeSpan.Zero) { return dateTime; }
            return dateTime.AddTicks(-(dateTime.Ticks % timeSpan.Ticks));
        }
    }
}
