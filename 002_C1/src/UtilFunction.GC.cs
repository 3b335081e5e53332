/*
 * Copies length bytes from an unmanaged pointer into a managed array and decodes them with the
 * given UnicodeEncoding, returning an empty string when length is zero or negative.
 */
using System;
using System.Text;

internal static class UnicodeEncodingExtensions
{
    public static unsafe string DecodeBytes(this UnicodeEncoding enc, byte* buffer, int length)
    {
        if (length <= 0)
            return string.Empty;

        var bytes = new byte[length];
        System.Runtime.InteropServices.Marshal.Copy((IntPtr)buffer, bytes, 0, length);
        return enc.GetString(bytes);
    }
}
