namespace evdania.Hub.UI;

/// <summary>Small helpers the hub's view models and start use.</summary>
public static class UtilExtensions
{
    public static bool IsNotNullOrEmpty(this string? value) => !string.IsNullOrEmpty(value);

    public static bool IsGreaterThanZero(this int value) => value > 0;

    /// <summary>The next whole multiple of the span (the next midnight for one day), as Evdania.Util rounds it.</summary>
    public static DateTime Ceil(this DateTime value, TimeSpan span) => Evdania.Util.DateTimeExtensions.Ceil(value, span);
}
