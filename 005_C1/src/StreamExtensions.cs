/*
 * Fills a buffer with exactly the requested number of bytes, because a single Stream read may
 * return fewer bytes than asked for. The synchronous and asynchronous versions check their
 * arguments the same way and then loop, advancing the offset until the count reaches 0.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

static class StreamExtensions
{
	public static void ReadExactly(this Stream stream, byte[] buffer, int offset, int count)
	{
		if (stream == null) throw new ArgumentNullException("stream");
		if (buffer == null) throw new ArgumentNullException("buffer");
		// The unsigned casts also reject negative values, since -1 becomes a very large number.
		if ((uint)offset > (uint)buffer.Length) throw new ArgumentOutOfRangeException("offset");
		if ((uint)count > (uint)(buffer.Length - offset)) throw new ArgumentOutOfRangeException("count");

		while (count > 0)
		{
			int actual = stream.Read(buffer, offset, count);
			// A read of 0 bytes means end of stream, so a short stream throws instead of leaving
			// the buffer partly filled.
			if (actual == 0) throw new EndOfStreamException("Unexpected end of stream.");
			offset += actual;
			count -= actual;
		}
	}

	public static void ReadExactly(this Stream stream, byte[] buffer)
	{
		ReadExactly(stream, buffer, 0, buffer.Length);
	}

	public static async Task ReadExactlyAsync(this Stream stream, byte[] buffer, int offset, int count, CancellationToken cancellationToken = default)
	{
		if (stream == null) throw new ArgumentNullException("stream");
		if (buffer == null) throw new ArgumentNullException("buffer");
		if ((uint)offset > (uint)buffer.Length) throw new ArgumentOutOfRangeException("offset");
		if ((uint)count > (uint)(buffer.Length - offset)) throw new ArgumentOutOfRangeException("count");

		while (count > 0)
		{
			// Each read receives the token, and the continuation does not resume on the caller's
			// context.
			int actual = await stream.ReadAsync(buffer, offset, count, cancellationToken).ConfigureAwait(false);
			if (actual == 0) throw new EndOfStreamException("Unexpected end of stream.");
			offset += actual;
			count -= actual;
		}
	}
}
