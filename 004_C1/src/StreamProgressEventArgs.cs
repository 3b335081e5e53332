/*
 * Carries a stream position and the total length it is measured against. Both are set once by the
 * constructor and exposed read-only, for the progress events raised by BiffReader and BiffWriter.
 */
using System;

class StreamProgressEventArgs : EventArgs
{
    private long _length;
    private long _position;
    internal StreamProgressEventArgs(long pos, long next) { this.Length = next; this.Position = pos; }
    public long Length
    {
        get { return _length; }
        private set { _length = value; }
    }
    public long Position
    {
        get { return _position; }
        private set { _position = value; }
    }
}
