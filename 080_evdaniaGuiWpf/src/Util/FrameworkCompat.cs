using System;
using System.Collections.Generic;

namespace evdania.Gui.Wpf
{
    /// <summary>
    /// Members of newer .NET versions that the code calls and .NET Framework 4.8 lacks: the
    /// dictionary lookup with default and Type.IsAssignableTo, done as .NET does them.
    /// </summary>
    internal static class FrameworkCompat
    {
        public static TValue GetValueOrDefault<TKey, TValue>(this Dictionary<TKey, TValue> dictionary, TKey key)
        {
            return dictionary.TryGetValue(key, out TValue value) ? value : default;
        }

        public static bool IsAssignableTo(this Type type, Type targetType)
        {
            return targetType != null && targetType.IsAssignableFrom(type);
        }
    }

    /// <summary>Math.Clamp of newer .NET versions.</summary>
    internal static class MathCompat
    {
        public static double Clamp(double value, double min, double max)
        {
            if (min > max)
            {
                throw new ArgumentException($"'{min}' cannot be greater than {max}.");
            }

            return value < min ? min : value > max ? max : value;
        }
    }
}
