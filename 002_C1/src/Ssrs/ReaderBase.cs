using System.IO;
using System.Text;

namespace C1.Ssrs
{
	/// <summary>
	/// The base class that read RPL format files.
	/// </summary>
	public abstract class ReaderBase : System.IDisposable
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ReaderBase"/> class.
		/// </summary>
		/// <param name="stream">Stream to read.</param>
		/// <param name="log">Log for the diagnostic. Can be null.</param>
		public ReaderBase(Stream stream, IReaderLog log)
		{
            // The stream must be seekable because Eof and ReadString compare Position with Length;
            // a non-seekable stream gets an ArgumentException.
            if (!stream.CanSeek)
            {
                throw new System.ArgumentException();
            }
			this.Log = log;
			this.Stream = stream;
			// The stream stays open: it belongs to the caller, and the finalizer must not close it.
			this.Reader = new BinaryReader(stream, Encoding.Unicode, true);
			// Init is virtual and runs before any derived constructor body, so it must not depend
			// on derived-class fields set in that body.
			Init();
		}

		/// <summary>
		/// Initializes the reader after the stream has been attached.
		/// </summary>
		protected abstract void Init();

		/// <summary>
		/// Releases all resources used by the reader.
		/// </summary>
		public virtual void Dispose()
		{
			if (Reader != null)
			{
				Reader.Dispose();
				Reader = null;
			}
		}

		/// <summary>
		/// Ensures all resources are released.
		/// </summary>
		~ReaderBase()
		{
			Dispose();
		}

		internal string ReadString()
		{
			int length = 0;
			int shift = 0;

			// The length is a 7-bit variable-length prefix, low group first, with the high bit
			// meaning another byte follows. For example, bytes 0x96 0x01 give 22 + (1 << 7) = 150
			// bytes, i.e. 75 UTF-16 characters.
			while (Stream.Position < Stream.Length)
			{
				byte btRead = Reader.ReadByte();
				length += (btRead & 0x7F) << shift;
				if ((btRead & 0x80) == 0)
					break;
				shift += 7;
			}

			// The length counts bytes, not characters; at the end of the stream ReadBytes returns
			// fewer bytes and the string is cut short.
			var data = Reader.ReadBytes(length);

			return Encoding.Unicode.GetString(data, 0, data.Length);
		}

		internal byte ReadByte()
		{
			return Reader.ReadByte();
		}

		internal int ReadInt32()
		{
			return Reader.ReadInt32();
		}

		internal long ReadInt64()
		{
			return Reader.ReadInt64();
		}

		internal ushort ReadUInt16()
		{
			return Reader.ReadUInt16();
		}

		internal float ReadSingle()
		{
			return Reader.ReadSingle();
		}

		internal byte[] ReadBytes(int cnt)
		{
			byte[] data = new byte[cnt];
			// Read may fill fewer than cnt bytes near the end of the stream; the rest of the array
			// stays zero.
			Reader.Read(data, 0, cnt);
			return data;
		}

		/// <summary>
		/// The binary reader over the <see cref="Stream"/>.
		/// </summary>
		protected BinaryReader Reader;

		/// <summary>
		/// Gets a value indicating whether the current position is at the end of the file.
		/// </summary>
		public bool Eof
		{
			get { return Stream.Position >= Stream.Length; }
		}

		/// <summary>
		/// Gets stream to read.
		/// </summary>
		public Stream Stream { get; private set; }

		/// <summary>
		/// Gets the log for diagnostic.
		/// </summary>
		public IReaderLog Log { get; private set; }

		/// <summary>
		/// Get the current position.
		/// </summary>
		public long Offset { get { return Stream.Position; } }
	}
}
