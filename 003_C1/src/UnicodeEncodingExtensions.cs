/*
 * Decodes unmanaged bytes with the given UnicodeEncoding by first copying exactly length bytes
 * into a managed array.
 */
using System.Runtime.CompilerServices;
using GrapeCity.Documents.Drawing;

internal static class UnicodeEncodingExtensions
{
    public static unsafe string GetStringFromBuffer(this System.Text.UnicodeEncoding encoding, byte* dataBuffer, int length)
    {
        // A zero or negative length returns an empty string without reading the pointer.
        if (length <= 0)
            return string.Empty;

        var bytes = new byte[length];
        System.Runtime.InteropServices.Marshal.Copy((System.IntPtr)dataBuffer, bytes, 0, length);
        return encoding.GetString(bytes);
    }
}
