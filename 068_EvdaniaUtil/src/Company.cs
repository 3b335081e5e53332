/*
 * Holds the company's short name, used as a path segment, and its full name.
 */
namespace Evdania.Util.Core
{
    public static class Company
    {
        public static string Name { get; } = "evdania";
        public static string LongName { get; } = "evdania GmbH";
    }
}
