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
            byte[] box = new byte[1];

            // Bytes at or above the largest multiple of n are rejected, so each k is equally
            // likely. For n=10 the limit is 250, and 0..249 give each index 25 values.
            do
            {
                rng.GetBytes(box);
            } while (box[0] >= n * (255 / n));

            int k = box[0] % n;
            n--;
            (list[n], list[k]) = (list[k], list[n]);
        }
    }
}
