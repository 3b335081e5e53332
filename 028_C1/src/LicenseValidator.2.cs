/*
 * Holds a shared, settable comparison slot for ordering license entries.
 */
using System;
using System.Diagnostics.CodeAnalysis;

internal static partial class LicenseValidator
{
    private static class SortHelpers
    {
        public static Comparison<LicenseEntry> LicenseOrder;
    }
}
