namespace evdania.Hub.UI.Util;

/// <summary>Compares hex hashes regardless of case and of separators (":", "-", blanks).</summary>
public static class HashHelper
{
    public static bool Matches(string actual, string expected) =>
        string.Equals(Normalize(actual), Normalize(expected), StringComparison.OrdinalIgnoreCase);

    private static string Normalize(string hash) =>
        (hash ?? string.Empty).Replace("-", "").Replace(":", "").Replace(" ", "").Trim();
}
