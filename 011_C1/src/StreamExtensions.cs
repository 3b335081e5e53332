/*
 * Stream helpers that keep reading until an exact byte count has arrived, synchronously or
 * asynchronously, rather than accepting a short read from Read or ReadAsync.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

static class StreamExtensions
{
    public static void ReadExactlyInto(this Stream stream, byte[] buffer, int offset, int count)
    {
        if (stream == null)
            throw new ArgumentNullException(nameof(stream));
        if (buffer == null)
            throw new ArgumentNullException(nameof(buffer));
        // The uint casts turn negative values into huge ones, so a single comparison rejects both
        // negative and too-large arguments. An offset equal to the buffer length passes only with
        // a count of 0.
        if ((uint)offset > (uint)buffer.Length)
            throw new ArgumentOutOfRangeException(nameof(offset));
        if ((uint)count > (uint)(buffer.Length - offset))
            throw new ArgumentOutOfRangeException(nameof(count));

        while (count > 0)
        {
            int numRead = stream.Read(buffer, offset, count);
            // A zero-byte read means the stream ended before count bytes arrived; bytes already
            // read remain in the buffer.
            if (numRead == 0)
                throw new EndOfStreamException("Unexpected end of stream.");
            offset += numRead;
            count -= numRead;
        }
    }

    public static void ReadFully(this Stream stream, byte[] buffer)
    {
        // Asks ReadExactly for buffer.Length bytes starting at index 0.
        stream.ReadExactly(buffer, 0, buffer.Length);
    }

    public static async Task ReadExactlyAsync(this Stream stream, byte[] buffer, int offset, int count,
        CancellationToken cancellationToken = default(CancellationToken))
    {
        if (stream == null)
            throw new ArgumentNullException(nameof(stream));
        if (buffer == null)
            throw new ArgumentNullException(nameof(buffer));
        if ((uint)offset > (uint)buffer.Length)
            throw new ArgumentOutOfRangeException(nameof(offset));
        if ((uint)count > (uint)(buffer.Length - offset))
            throw new ArgumentOutOfRangeException(nameof(count));

        while (count > 0)
        {
            // ConfigureAwait(false) lets the loop resume without the caller's synchronization
            // context; the token is observed only inside ReadAsync.
            int numRead = await stream.ReadAsync(buffer, offset, count, cancellationToken).ConfigureAwait(false);
            if (numRead == 0)
                throw new EndOfStreamException("Unexpected end of stream.");
            offset += numRead;
            count -= numRead;
        }
    }
}
