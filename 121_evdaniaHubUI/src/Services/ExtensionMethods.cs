using System.Security.Cryptography;
using evdania.Hub.Service;

namespace evdania.Hub.UI.Services;

internal static class ExtensionMethods
{
    public static string ToHumanString(this EvdaniaVersionDto dto)
    {
        return $"{dto.Major}.{dto.Minor}.{dto.Revision}";
    }

    public static void Shuffle<T>(this IList<T> list)
    {
        RandomNumberGenerator rng = RandomNumberGenerator.Create();
        int n = list.Count;
        while (n > 1)
        {
            byte[] box = new byte[4];
            uint value;

            // Values at or above the largest multiple of n are rejected, so each k is equally
            // likely. For n=10 the limit is 4294967290, and 0..4294967289 give each index 429496729 values.
            do
            {
                rng.GetBytes(box);
                value = BitConverter.ToUInt32(box, 0);
            } while (value >= (uint)n * (uint.MaxValue / (uint)n));

            int k = (int)(value % (uint)n);
            n--;
            (list[n], list[k]) = (list[k], list[n]);
        }
    }
}
