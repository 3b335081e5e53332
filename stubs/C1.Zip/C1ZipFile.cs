// Stand-in for the zip archive of the component suite's zip library (C1.Zip; the legacy name
// C1.C1Zip is the same component), which no part holds. Only the members the program calls:
// create or open an archive (file or stream), add files in a batch, find an entry by name (null
// when missing), read an entry, extract all entries into a folder; for 004's workbook also an
// archive created on or opened from a stream, entries added from streams (also asynchronously) and
// the progress event raised as entries are written. The archive work is handed on to
// System.IO.Compression.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Threading.Tasks;

namespace C1.Zip
{
    public class C1ZipFile : IDisposable
    {
        string _fileName;
        Stream _stream;
        ZipArchive _batch;

        public C1ZipFile()
        {
            Entries = new C1ZipEntryCollection(this);
        }

        /// <summary>Opens an existing archive file.</summary>
        public C1ZipFile(string fileName) : this()
        {
            Open(fileName);
        }

        /// <summary>Opens the archive held in a stream.</summary>
        public C1ZipFile(Stream stream) : this(stream, false)
        {
        }

        /// <summary>Opens the archive held in a stream, or with <paramref name="create"/> starts a new, empty one in it.</summary>
        public C1ZipFile(Stream stream, bool create) : this()
        {
            if (create)
                Create(stream);
            else
                Open(stream);
        }

        public C1ZipEntryCollection Entries { get; }

        /// <summary>Raised while entries are written: the bytes written so far and the archive's length.</summary>
        public event ZipProgressEventHandler Progress;

        internal void OnProgress(long position, long length)
        {
            Progress?.Invoke(this, new ZipProgressEventArgs(position, length));
        }

        /// <summary>Starts a new, empty archive in the stream.</summary>
        public void Create(Stream stream)
        {
            Close();
            _stream = stream ?? throw new ArgumentNullException(nameof(stream));
            _stream.SetLength(0);
            using (new ZipArchive(_stream, ZipArchiveMode.Create, true)) { }
        }

        /// <summary>Opens the archive held in a stream; the stream is read in the background first.</summary>
        public async Task OpenAsync(Stream stream)
        {
            if (stream == null)
                throw new ArgumentNullException(nameof(stream));
            var copy = new MemoryStream();
            await stream.CopyToAsync(copy).ConfigureAwait(false);
            Open(copy);
        }

        /// <summary>Name of the archive file (null when opened on a stream).</summary>
        public string FileName => _fileName;

        /// <summary>Creates a new, empty archive file; an existing file is replaced.</summary>
        public void Create(string fileName)
        {
            Close();
            using (var fs = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite))
            using (new ZipArchive(fs, ZipArchiveMode.Create)) { }
            _fileName = fileName;
        }

        /// <summary>Opens an existing archive file.</summary>
        public void Open(string fileName)
        {
            Close();
            if (!File.Exists(fileName))
                throw new FileNotFoundException("Zip-Datei nicht gefunden.", fileName);
            _fileName = fileName;
        }

        /// <summary>Opens an archive held in a stream.</summary>
        public void Open(Stream stream)
        {
            Close();
            _stream = stream ?? throw new ArgumentNullException(nameof(stream));
        }

        /// <summary>Keeps the archive open until CloseBatch, so many entries are added at once.</summary>
        public void OpenBatch()
        {
            if (_batch == null)
                _batch = OpenArchive(ZipArchiveMode.Update);
        }

        /// <summary>Writes the entries added since OpenBatch.</summary>
        public void CloseBatch()
        {
            if (_batch != null)
            {
                _batch.Dispose();
                _batch = null;
            }
        }

        public void Close()
        {
            CloseBatch();
            _fileName = null;
            _stream = null;
        }

        public void Dispose()
        {
            Close();
        }

        internal ZipArchive OpenArchive(ZipArchiveMode mode)
        {
            if (_stream != null)
            {
                _stream.Position = 0;
                return new ZipArchive(_stream, mode, true);
            }
            if (_fileName == null)
                throw new InvalidOperationException("Keine Zip-Datei geöffnet.");
            var fs = mode == ZipArchiveMode.Read
                ? new FileStream(_fileName, FileMode.Open, FileAccess.Read, FileShare.Read)
                : new FileStream(_fileName, FileMode.Open, FileAccess.ReadWrite);
            return new ZipArchive(fs, mode);
        }

        /// <summary>Runs the action on the open batch, or on the archive opened for it alone.</summary>
        internal T Use<T>(ZipArchiveMode mode, Func<ZipArchive, T> action)
        {
            if (_batch != null)
                return action(_batch);
            using (var archive = OpenArchive(mode))
                return action(archive);
        }
    }

    public class C1ZipEntryCollection : IEnumerable<C1ZipEntry>
    {
        readonly C1ZipFile _owner;

        internal C1ZipEntryCollection(C1ZipFile owner)
        {
            _owner = owner;
        }

        public int Count => _owner.Use(ZipArchiveMode.Read, a => a.Entries.Count);

        /// <summary>The entry of that name, or null when the archive holds none.</summary>
        public C1ZipEntry this[string name]
        {
            get
            {
                return _owner.Use(ZipArchiveMode.Read, a =>
                {
                    var e = a.GetEntry(name);
                    return e == null ? null : new C1ZipEntry(_owner, e);
                });
            }
        }

        public bool Contains(string name)
        {
            return this[name] != null;
        }

        /// <summary>Adds a file under its name alone.</summary>
        public void Add(string fileName)
        {
            Add(fileName, 0);
        }

        /// <summary>
        /// Adds a file; the entry name keeps the file name and up to <paramref name="pathLevels"/>
        /// folders above it (the drive or root is never kept).
        /// </summary>
        public void Add(string fileName, int pathLevels)
        {
            string full = Path.GetFullPath(fileName);
            string name = Path.GetFileName(full);
            string dir = Path.GetDirectoryName(full);
            for (int i = 0; i < pathLevels && !string.IsNullOrEmpty(dir) && Path.GetFileName(dir).Length > 0; i++)
            {
                name = Path.GetFileName(dir) + "/" + name;
                dir = Path.GetDirectoryName(dir);
            }
            _owner.Use(ZipArchiveMode.Update, a =>
            {
                a.GetEntry(name)?.Delete();
                a.CreateEntryFromFile(full, name);
                return 0;
            });
        }

        /// <summary>Adds the rest of the stream (from its position) as an entry; an entry of that name is replaced.</summary>
        public void Add(Stream stream, string entryName)
        {
            string name = entryName.Replace('\\', '/');
            _owner.Use(ZipArchiveMode.Update, a =>
            {
                a.GetEntry(name)?.Delete();
                using (var target = a.CreateEntry(name).Open())
                    stream.CopyTo(target);
                return 0;
            });
            _owner.OnProgress(stream.Position, stream.Length);
        }

        public Task AddAsync(Stream stream, string entryName)
        {
            Add(stream, entryName);
            return Task.CompletedTask;
        }

        /// <summary>Extracts every entry into the folder, keeping the entries' folders.</summary>
        public void ExtractFolder(string path)
        {
            _owner.Use(ZipArchiveMode.Read, a =>
            {
                foreach (var e in a.Entries)
                {
                    string target = Path.Combine(path, e.FullName.Replace('\\', '/'));
                    if (e.FullName.EndsWith("/") || e.FullName.EndsWith("\\"))
                    {
                        Directory.CreateDirectory(target);
                        continue;
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    e.ExtractToFile(target, true);
                }
                return 0;
            });
        }

        public IEnumerator<C1ZipEntry> GetEnumerator()
        {
            var list = _owner.Use(ZipArchiveMode.Read, a =>
            {
                var l = new List<C1ZipEntry>();
                foreach (var e in a.Entries)
                    l.Add(new C1ZipEntry(_owner, e));
                return l;
            });
            return list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class C1ZipEntry
    {
        readonly C1ZipFile _owner;

        internal C1ZipEntry(C1ZipFile owner, ZipArchiveEntry entry)
        {
            _owner = owner;
            FileName = entry.FullName;
            SizeUncompressed = entry.Length;
            SizeCompressedLong = entry.CompressedLength;
            Date = entry.LastWriteTime.DateTime;
        }

        public string FileName { get; }
        public long SizeUncompressed { get; }
        public long SizeCompressedLong { get; }
        public DateTime Date { get; }

        /// <summary>A stream holding the entry's uncompressed data.</summary>
        public Stream OpenReader()
        {
            return _owner.Use(ZipArchiveMode.Read, a =>
            {
                var e = a.GetEntry(FileName) ?? throw new FileNotFoundException("Eintrag nicht im Archiv.", FileName);
                var ms = new MemoryStream();
                using (var s = e.Open())
                    s.CopyTo(ms);
                ms.Position = 0;
                return (Stream)ms;
            });
        }
    }

    public delegate void ZipProgressEventHandler(object sender, ZipProgressEventArgs e);

    public class ZipProgressEventArgs : EventArgs
    {
        public ZipProgressEventArgs(long position, long fileLength)
        {
            PositionLong = position;
            FileLengthLong = fileLength;
        }

        public long PositionLong { get; }
        public long FileLengthLong { get; }
    }
}
