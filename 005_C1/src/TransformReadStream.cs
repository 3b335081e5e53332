/*
 * A read-only stream that pulls bytes from an inner stream and runs them through an ITransformer
 * one InputBlockSize block at a time. It hands the output to callers in whatever sizes they ask
 * for. A full block goes through TransformBlock only once a further byte is known to exist;
 * otherwise it goes through TransformFinal, so the transform sees its last block exactly once.
 * Reading is allowed only in mode Origin0. Disposing finishes a pending partial block, disposes
 * the transform but not the inner stream, and clears both buffers.
 */
using System;
using System.IO;

internal class TransformReadStream : Stream, IDisposable
{
    private readonly Stream _stream;
    private readonly ITransformer _transform;
    private readonly OriginKind _mode;
    
    /// <summary>
    /// _inputBuffer gathers source bytes until a block is full. _outputBuffer holds transformed
    /// bytes waiting to be copied out, and grows only when TransformFinal returns more than it can
    /// hold.
    /// </summary>
    private byte[] _inputBuffer;
    private byte[] _outputBuffer;
    
    /// <summary>
    /// _inputBufferIndex counts the input bytes gathered, _outputBufferIndex counts the output
    /// bytes already returned, and _blockSizeBytes counts the valid output bytes. Output is drained
    /// when the last two are equal.
    /// </summary>
    private int _inputBufferIndex;
    private int _outputBufferIndex;
    private int _blockSizeBytes;

	/// <summary>
	/// Set once TransformFinal has run. After that, Read returns only what is still buffered and
	/// then 0.
	/// </summary>
	private bool _finalBlockTransformed;
    private bool _disposed;

	public TransformReadStream(Stream stream, ITransformer transform, OriginKind mode)
	{
	    if (stream == null)
            throw new ArgumentNullException("stream");
        if (transform == null)
            throw new ArgumentNullException("transform");

        _stream = stream;
        _transform = transform;
        _mode = mode;

        int blockSize = transform.InputBlockSize;
        _inputBuffer = new byte[blockSize];
        // TransformBlock writes into this buffer, so the output of one block must fit in
        // InputBlockSize bytes.
        _outputBuffer = new byte[blockSize];
    }

    public override bool CanRead
    {
        get { return _mode == OriginKind.Origin0; }
    }

    public override bool CanSeek
    {
        get { return false; }
    }

    public override bool CanWrite
    {
        get { return false; }
    }
    
    public override long Length
    {
        get { throw new NotSupportedException(); }
    }

    public override long Position
    {
        get { throw new NotSupportedException(); }
        set { throw new NotSupportedException(); }
    }

    public override void Flush()
    { }

	public override int Read(byte[] buffer, int offset, int count)
    {
        if (!CanRead)
            throw new NotSupportedException("Stream does not support reading");
        if (buffer == null)
            throw new ArgumentNullException("buffer");
        if (offset < 0)
            throw new ArgumentOutOfRangeException("offset");
        if (count < 0)
            throw new ArgumentOutOfRangeException("count");
        if (offset + count > buffer.Length)
            throw new ArgumentException("Invalid offset or count");

        int result = 0;
        while (count > 0)
        {
            // Buffered output is served first. A call returns as soon as count is met, and the
            // rest is kept for the next call.
            if (_outputBufferIndex < _blockSizeBytes)
            {
                int tempLen = Math.Min(_blockSizeBytes - _outputBufferIndex, count);
                Array.Copy(_outputBuffer, _outputBufferIndex, buffer, offset, tempLen);
                _outputBufferIndex += tempLen;
                offset += tempLen;
                count -= tempLen;
                result += tempLen;
                continue;
            }

            _outputBufferIndex = 0;
            _blockSizeBytes = 0;
            // Read can therefore return fewer bytes than were asked for, and 0 at the end of the
            // stream.
            if (_finalBlockTransformed) break; // We hit the end of the stream

            // Inner reads may return only part of a block; the loop repeats until the block is
            // full or the source ends.
            int index = _stream.Read(_inputBuffer, _inputBufferIndex, _inputBuffer.Length - _inputBufferIndex);
            if (index == 0)
            {
                // May run with zero bytes when the source ends on a block boundary or is empty,
                // which still lets the transform emit its final output.
                byte[] temp = _transform.TransformFinal(_inputBuffer, 0, _inputBufferIndex);
                if (temp.Length > 0)
                {
                    if (temp.Length > _outputBuffer.Length)
                    {
                        _outputBuffer = new byte[temp.Length];
                    }
                    Array.Copy(temp, _outputBuffer, temp.Length);
                    _blockSizeBytes = temp.Length;
                }
                _finalBlockTransformed = true;
                _inputBufferIndex = 0;
            }
            else
            {
                _inputBufferIndex += index;
                if (_inputBufferIndex == _inputBuffer.Length)
                {  // ReadByte needs to read the beginning of the next block
                    // Peeks one byte ahead. With 16-byte blocks and a 32-byte source, the first
                    // full block finds byte 17 and goes to TransformBlock, carrying that byte
                    // over. The second block finds no further byte and goes to TransformFinal.
                    int num2 = _stream.ReadByte();
                    if (num2 != -1)
                    {
                        _blockSizeBytes = _transform.TransformBlock(_inputBuffer, 0, _inputBufferIndex, _outputBuffer, 0);
                        _inputBufferIndex = 0;
                        // The peeked byte becomes the first byte of the next block, so no source
                        // byte is skipped.
                        _inputBuffer[0] = (byte)num2;
                        _inputBufferIndex = 1;
                    }
                    else
                    {
                        byte[] temp = _transform.TransformFinal(_inputBuffer, 0, _inputBufferIndex);
                        if (temp.Length > 0)
                        {
                            if (temp.Length > _outputBuffer.Length)
                            {
                                _outputBuffer = new byte[temp.Length];
                            }
                            Array.Copy(temp, _outputBuffer, temp.Length);
                            _blockSizeBytes = temp.Length;
                        }
                        _finalBlockTransformed = true;
                        _inputBufferIndex = 0;
                    }
                }
            }
        }
        return result;
    }

    public override void Write(byte[] buffer, int offset, int count)
    {
        throw new NotSupportedException();
    }

    public override long Seek(long offset, SeekOrigin origin)
    {
        throw new NotSupportedException();
    }

    public override void SetLength(long value)
    {
        throw new NotSupportedException();
    }

    protected override void Dispose(bool disposing)
    {
        if (!_disposed)
        {
            if (disposing)
            {
                // Any exception from the final transform or from disposing the transform is caught
                // and dropped, so the buffers below are still cleared.
                try
                {
                    // Completes a partly gathered block before the transform is disposed. Its
                    // output is stored in _outputBuffer and then cleared below.
                    if (_mode == OriginKind.Origin0 && !_finalBlockTransformed)
                    {
                        if (_inputBufferIndex > 0)
                        {
                            var workBuffer = _transform.TransformFinal(_inputBuffer, 0, _inputBufferIndex);
                            if (workBuffer.Length > _outputBuffer.Length)
                            {
                                _outputBuffer = new byte[workBuffer.Length];
                            }
                            Array.Copy(workBuffer, _outputBuffer, workBuffer.Length);

                            _blockSizeBytes = workBuffer.Length;
                        }

                        _finalBlockTransformed = true;
                    }
                    if (_transform != null)
                    {
                        _transform.Dispose();
                    }
                }
                catch(Exception)
                {
                }
            }

            // Forcibly zero key material.
            if (_inputBuffer != null) Array.Clear(_inputBuffer, 0, _inputBuffer.Length);
            if (_outputBuffer != null) Array.Clear(_outputBuffer, 0, _outputBuffer.Length);
            _disposed = true;
        }

        base.Dispose(disposing);
    }

    public override void Close()
    {
        // Close goes through Dispose(true), and a second call skips the work because _disposed is
        // already set.
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
