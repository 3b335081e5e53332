// Stand-in for the compressing streams of the component suite's zip library (C1.Zip), which no
// part holds: C1ZStreamWriter compresses what is written to it into the underlying stream in the
// zlib format, C1ZStreamReader reads such data back uncompressed. The writer keeps what is written;
// Flush on a seekable stream (re)writes all of it as one complete zlib stream, so callers may take
// the bytes before closing; otherwise Close writes it. The deflate work is handed on to
// System.IO.Compression.
using System;
using System.IO;
using System.IO.Compression;

namespace C1.Zip
{
    public class C1ZStreamWriter : Stream
    {
        readonly Stream _base;
        readonly long _start;
        readonly MemoryStream _data = new MemoryStream();
        bool _dirty;

        public C1ZStreamWriter(Stream baseStream)
        {
            _base = baseStream ?? throw new ArgumentNullException(nameof(baseStream));
            _start = _base.CanSeek ? _base.Position : -1;
        }

        public Stream BaseStream => _base;

        public override void Write(byte[] buffer, int offset, int count)
        {
            _data.Write(buffer, offset, count);
            _dirty = true;
        }

        /// <summary>On a seekable stream, writes all data so far as one complete zlib stream.</summary>
        public override void Flush()
        {
            if (_dirty && _base.CanSeek)
                WriteOut();
        }

        public override void Close()
        {
            if (_dirty)
                WriteOut();
            base.Close();
        }

        void WriteOut()
        {
            if (_base.CanSeek)
                _base.Position = _start;
            _base.WriteByte(0x78);
            _base.WriteByte(0x9C);
            using (var deflate = new DeflateStream(_base, CompressionMode.Compress, true))
                deflate.Write(_data.GetBuffer(), 0, (int)_data.Length);
            uint a = 1, b = 0;
            byte[] data = _data.GetBuffer();
            for (int i = 0; i < _data.Length; i++)
            {
                a = (a + data[i]) % 65521;
                b = (b + a) % 65521;
            }
            _base.Write(new[] { (byte)(b >> 8), (byte)b, (byte)(a >> 8), (byte)a }, 0, 4);
            _base.Flush();
            _dirty = false;
        }

        public override bool CanRead => false;
        public override bool CanSeek => false;
        public override bool CanWrite => true;
        public override long Length => throw new NotSupportedException();
        public override long Position { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public override int Read(byte[] buffer, int offset, int count) => throw new NotSupportedException();
        public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();
        public override void SetLength(long value) => throw new NotSupportedException();
    }

    public class C1ZStreamReader : Stream
    {
        readonly Stream _base;
        DeflateStream _inflate;

        public C1ZStreamReader(Stream baseStream)
        {
            _base = baseStream ?? throw new ArgumentNullException(nameof(baseStream));
        }

        public Stream BaseStream => _base;

        public override int Read(byte[] buffer, int offset, int count)
        {
            if (_inflate == null)
            {
                // zlib header: compression method 8 and a check value that divides by 31.
                int cmf = _base.ReadByte(), flg = _base.ReadByte();
                if (cmf < 0 || flg < 0 || (cmf & 0x0F) != 8 || ((cmf << 8) | flg) % 31 != 0)
                    throw new InvalidDataException("Keine zlib-Daten.");
                _inflate = new DeflateStream(_base, CompressionMode.Decompress, true);
            }
            return _inflate.Read(buffer, offset, count);
        }

        public override void Close()
        {
            _inflate?.Dispose();
            _inflate = null;
            base.Close();
        }

        public override bool CanRead => true;
        public override bool CanSeek => false;
        public override bool CanWrite => false;
        public override long Length => throw new NotSupportedException();
        public override long Position { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public override void Flush() { }
        public override void Write(byte[] buffer, int offset, int count) => throw new NotSupportedException();
        public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();
        public override void SetLength(long value) => throw new NotSupportedException();
    }
}
