/*
 * A forward-only, read-only stream that pulls bytes from an inner stream and passes them through a
 * block transform one block at a time. Input is gathered until a full block is held. One byte is
 * then read ahead, so the last block of the input goes to FinishBlock rather than ProcessBlock.
 * Output from each transform call is kept in outputBuffer and handed out across as many Read calls
 * as needed. Reading works only when mode is Priority.Normal.
 */
using System.IO;

internal class CryptoReadStream : Stream
{
	private readonly Stream stream;

	private readonly IBlockTransform transform;

	private readonly Priority mode;

	private byte[] inputBuffer;

	private byte[] outputBuffer;

	private int inputCount;

	private int outputCount;

	private int outputPosition;

	private bool finished;

	private bool disposed;

	/// <summary>
	/// Any other mode makes Read throw NotSupportedException.
	/// </summary>
	public override bool CanRead => mode == Priority.Normal;

	public override bool CanSeek => false;

	public override bool CanWrite => false;

	public override long Length => throw new System.NotSupportedException();

	public override long Position
	{
		get
		{
			throw new System.NotSupportedException();
		}
		set
		{
			throw new System.NotSupportedException();
		}
	}

	public CryptoReadStream(Stream stream, IBlockTransform transform, Priority mode)
	{
		this.stream = stream ?? throw new System.ArgumentNullException("stream");
		this.transform = transform ?? throw new System.ArgumentNullException("transform");
		this.mode = mode;
		// Both buffers hold one block. outputBuffer grows only if FinishBlock returns more than a
		// block.
		int blockSize = transform.BlockSize;
		inputBuffer = new byte[blockSize];
		outputBuffer = new byte[blockSize];
		inputCount = 0;
		outputCount = 0;
		outputPosition = 0;
		finished = false;
	}

	public override void Flush()
	{
	}

	public override int Read(byte[] buffer, int offset, int count)
	{
		if (!CanRead)
		{
			throw new System.NotSupportedException("Stream does not support reading");
		}
		if (buffer == null)
		{
			throw new System.ArgumentNullException("buffer");
		}
		if (offset < 0)
		{
			throw new System.ArgumentOutOfRangeException("offset");
		}
		if (count < 0)
		{
			throw new System.ArgumentOutOfRangeException("count");
		}
		if (offset + count > buffer.Length)
		{
			throw new System.ArgumentException("Invalid offset or count");
		}
		int total = 0;
		while (count > 0)
		{
			// Pending transformed bytes are served before more input is pulled.
			if (outputPosition < outputCount)
			{
				int copied = System.Math.Min(outputCount - outputPosition, count);
				System.Array.Copy(outputBuffer, outputPosition, buffer, offset, copied);
				outputPosition += copied;
				offset += copied;
				count -= copied;
				total += copied;
			}
			else
			{
				outputCount = 0;
				outputPosition = 0;
				if (finished)
				{
					break;
				}
				// The inner stream may return fewer bytes than asked, so a block can take several
				// reads to fill.
				int read = stream.Read(inputBuffer, inputCount, inputBuffer.Length - inputCount);
				// At end of input, the partial block goes to FinishBlock. For example, with
				// 16-byte blocks and 20 input bytes, the first block is processed, the 17th byte
				// is held as look-ahead, and FinishBlock then receives 4 bytes.
				if (read == 0)
				{
					byte[] finalBlock = transform.FinishBlock(inputBuffer, 0, inputCount);
					if (finalBlock.Length != 0)
					{
						if (finalBlock.Length > outputBuffer.Length)
						{
							outputBuffer = new byte[finalBlock.Length];
						}
						System.Array.Copy(finalBlock, outputBuffer, finalBlock.Length);
						outputCount = finalBlock.Length;
					}
					finished = true;
					inputCount = 0;
					// Loops back so the final output is drained. The next time the buffer empties,
					// finished ends the loop.
					continue;
				}
				inputCount += read;
				if (inputCount != inputBuffer.Length)
				{
					continue;
				}
				int nextByte = stream.ReadByte();
				if (nextByte != -1)
				{
					outputCount = transform.ProcessBlock(inputBuffer, 0, inputCount, outputBuffer, 0);
					inputCount = 0;
					// The look-ahead byte becomes the first byte of the next block.
					inputBuffer[0] = (byte)nextByte;
					inputCount = 1;
					continue;
				}
				// The input ended exactly on a block boundary, so this full block is the final
				// one. For example, with 32 input bytes and 16-byte blocks, FinishBlock receives
				// bytes 17 to 32.
				byte[] lastBlock = transform.FinishBlock(inputBuffer, 0, inputCount);
				if (lastBlock.Length != 0)
				{
					if (lastBlock.Length > outputBuffer.Length)
					{
						outputBuffer = new byte[lastBlock.Length];
					}
					System.Array.Copy(lastBlock, outputBuffer, lastBlock.Length);
					outputCount = lastBlock.Length;
				}
				finished = true;
				inputCount = 0;
			}
		}
		// Fewer bytes than requested come back only at end of data; the return value is 0 once
		// finished and drained.
		return total;
	}

	public override void Write(byte[] buffer, int offset, int count)
	{
		throw new System.NotSupportedException();
	}

	public override long Seek(long offset, SeekOrigin origin)
	{
		throw new System.NotSupportedException();
	}

	public override void SetLength(long value)
	{
		throw new System.NotSupportedException();
	}

	protected override void Dispose(bool disposing)
	{
		if (!disposed)
		{
			if (disposing)
			{
				try
				{
					// Gives the transform its final call on pending input before disposing it. Any
					// exception from either step is ignored.
					if (mode == Priority.Normal && !finished)
					{
						if (inputCount > 0)
						{
							byte[] finalBlock = transform.FinishBlock(inputBuffer, 0, inputCount);
							if (finalBlock.Length > outputBuffer.Length)
							{
								outputBuffer = new byte[finalBlock.Length];
							}
							System.Array.Copy(finalBlock, outputBuffer, finalBlock.Length);
							outputCount = finalBlock.Length;
						}
						finished = true;
					}
					transform?.Dispose();
				}
				catch
				{
				}
			}
			// Buffers are zeroed whether or not disposing is true.
			if (inputBuffer != null)
			{
				System.Array.Clear(inputBuffer, 0, inputBuffer.Length);
			}
			if (outputBuffer != null)
			{
				System.Array.Clear(outputBuffer, 0, outputBuffer.Length);
			}
			disposed = true;
		}
		base.Dispose(disposing);
	}

	public override void Close()
	{
		Dispose(true);
		System.GC.SuppressFinalize(this);
	}
}
