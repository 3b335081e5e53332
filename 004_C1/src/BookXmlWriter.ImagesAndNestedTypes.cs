/*
 * Maps image encodings to workbook image formats and file extensions, and produces the bytes to
 * store for an image. It returns the image's original data when the requested format matches the
 * image's own encoding, and a re-encoded bitmap otherwise. Alongside these helpers sit small
 * nested types used while writing a book: Relationship entries whose level is assigned against a
 * RelationshipList that caps its size, column spans, and a per-sheet page layout that clamps used
 * rows and columns to set limits. A provider hands out scratch streams, backed by temporary files
 * when the book asks for temp storage, and deletes those files when it is disposed.
 */
using C1.Util;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using C1.Excel;
using GrapeCity.Documents.Drawing;
using GrapeCity.Documents.Imaging;
using Image = GrapeCity.Documents.Drawing.Image;
using ImageFormat = C1.Excel.ImageFormat;

partial class BookXmlWriter : IDisposable
{
    /// <summary>
    /// Any encoding not listed below, including PNG itself, falls back to Png, so the result is
    /// always one of six formats.
    /// </summary>
    static internal ImageFormat GetImageFormat(Image image)
    {
        switch (image.Encoding)
        {
            case ImageEncoding.Bmp:
                return ImageFormat.Bmp;
            case ImageEncoding.Gif:
                return ImageFormat.Gif;
            case ImageEncoding.Jpeg:
                return ImageFormat.Jpeg;
            case ImageEncoding.Tiff:
                return ImageFormat.Tiff;
            case ImageEncoding.Ico:
                return ImageFormat.Icon;
            default:
                return ImageFormat.Png;
        }
    }

    static private string GetImageExtension(Image image)
    {
        return GetExtensionFromFormat(GetImageFormat(image));
    }

    /// <summary>
    /// Icon is reported as Png, so icon images end up named with a png extension.
    /// </summary>
    static private ImageFormat NormalizeImageFormat(ImageFormat format)
    {
        if (format == ImageFormat.Icon)
            return ImageFormat.Png;
        return format;
    }

    static private string GetExtensionFromFormat(ImageFormat format)
    {
        // Because the format is normalized first, an Icon request arrives here as Png and yields
        // "png".
        format = NormalizeImageFormat(format);

        if (format == ImageFormat.Icon)
            return "ico";
        if (format == ImageFormat.Png)
            return "png";
        if (format == ImageFormat.Gif)
            return "gif";
        if (format == ImageFormat.Tiff)
            return "tiff";
        if (format == ImageFormat.Jpeg)
            return "jpg";
        if (format == ImageFormat.Bmp)
            return "bmp";
        // Any format value other than the six handled ones raises ArgumentException.
        throw new ArgumentException();
    }

    /// <summary>
    /// Encodes the bitmap into a fresh memory stream in the requested format and returns a copy of
    /// its contents; JPEG is written at quality 95, and any unmatched format falls back to PNG.
    /// </summary>
    static internal byte[] SaveImageToBytes(GcBitmap bitmap, ImageFormat format)
    {
        using (var ms = new System.IO.MemoryStream())
        {
            switch (format)
            {
                case ImageFormat.Icon:
                    bitmap.SaveAsIco(ms);
                    break;
                case ImageFormat.Tiff:
                    bitmap.SaveAsTiff(ms);
                    break;
                case ImageFormat.Jpeg:
                    bitmap.SaveAsJpeg(ms, null, 95);
                    break;
                case ImageFormat.Gif:
                    bitmap.SaveAsGif(ms);
                    break;
                case ImageFormat.Bmp:
                    bitmap.SaveAsBmp(ms);
                    break;
                default:
                    bitmap.SaveAsPng(ms);
                    break;
            }
            return ms.ToArray();
        }
    }

    /// <summary>
    /// Returns the image's existing bytes without re-encoding when the requested format equals the
    /// image's encoding, and otherwise converts the image to a bitmap and encodes it with
    /// SaveImageToBytes. Icon is never in the pass-through list, so an icon request always goes
    /// through re-encoding.
    /// </summary>
    static internal byte[] GetImageBytes(Image image, ImageFormat format)
    {
        if ((format == ImageFormat.Png && image.Encoding == ImageEncoding.Png) ||
            (format == ImageFormat.Jpeg && image.Encoding == ImageEncoding.Jpeg) ||
            (format == ImageFormat.Tiff && image.Encoding == ImageEncoding.Tiff) ||
            (format == ImageFormat.Bmp && image.Encoding == ImageEncoding.Bmp) ||
            (format == ImageFormat.Gif && image.Encoding == ImageEncoding.Gif))
        {
            // The in-memory buffer is preferred; only when it is absent is the image read through
            // a stream.
            if (image.InMemoryData != null)
            {
                return image.InMemoryData;
            }

            using (var ms = image.ToStream())
            {
                return ms.ToArray();
            }
        }
        else
        {
            return SaveImageToBytes(SvgRendering.ToBitmap(image), format);
        }
    }

    /// <summary>
    /// Entry identified by a fixed key, depth and index, carrying mutable text, row and column
    /// spans that default to 1, a parent link, and a level that only AssignLevel can set.
    /// </summary>
    internal class Relationship
    {
        internal readonly string Key;
        internal readonly int Depth;
        internal readonly int Index;

        string text;
        int scaleX;
        int scaleY;
        Relationship parent;
        int level;

        internal Relationship(string key, int depth = 0, int index = 0)
        {
            Text = string.Empty;
            Key = key;
            Depth = depth;
            Index = index;
            RowSpan = 1;
            ColumnSpan = 1;
        }

        internal string Text
        {
            get
            {
                return this.text;
            }
            set
            {
                this.text = value;
            }
        }

        internal int RowSpan
        {
            get
            {
                return this.scaleX;
            }
            set
            {
                this.scaleX = value;
            }
        }

        internal int ColumnSpan
        {
            get
            {
                return this.scaleY;
            }
            set
            {
                this.scaleY = value;
            }
        }

        internal Relationship Parent
        {
            get
            {
                return this.parent;
            }
            set
            {
                this.parent = value;
            }
        }

        internal int Level
        {
            get
            {
                return this.level;
            }
            private set
            {
                this.level = value;
            }
        }

        /// <summary>
        /// Sets Level from the levels already present in parts. A passed priority is kept only if
        /// every part has exactly that level, or if parts is empty; otherwise the level is
        /// computed. With keepOrder it is the smallest level from 1 upward that no part uses;
        /// without it, it is one more than the highest level, and at least 1. For levels {1, 2, 4},
        /// keepOrder gives 3 and the default gives 5; with priority 2 and levels {2, 2} the result
        /// stays 2.
        /// </summary>
        internal void AssignLevel(RelationshipList parts, int priority = -1, bool keepOrder = false)
        {
            var priority2 = 0;
            var priority3 = 1;

            for (var i = 0; i < parts.Count; i++)
            {
                var p = parts[i].Level;

                // A single mismatching level discards the caller's priority for the rest of the
                // call.
                if (priority != p)
                {
                    priority = -1;
                }

                // When the candidate level is already in use, the candidate is bumped and the scan
                // restarts from the first part (i becomes 0 after the loop increment), so the scan
                // ends only when no part holds the candidate; this can rescan the list once per
                // bump.
                if (keepOrder && priority3 == p)
                {
                    priority3++;

                    i = -1;
                }

                // Tracks the highest level seen, starting from 0, so an empty list or all-negative
                // levels lead to 1 below.
                priority2 = Math.Max(priority2, p);
            }

            if (priority < 0)
            {
                if (keepOrder)
                {
                    priority = priority3;
                }
                else
                {
                    priority = priority2 + 1;
                }
            }

            Level = priority;
        }
    }

    /// <summary>
    /// Collection that silently ignores inserts once it holds 65530 items; Add and Insert both pass
    /// through InsertItem, so callers get no exception and the extra item is simply dropped.
    /// </summary>
    internal class RelationshipList : Collection<Relationship>
    {
        protected override void InsertItem(int index, Relationship item)
        {
            if (Count >= 65530)
            {
                return;
            }

            base.InsertItem(index, item);
        }
    }

    /// <summary>
    /// Start and end bounds tied to an index that is fixed at construction.
    /// </summary>
    internal class ColumnSpan
    {
        int start;
        int end;
        int index;

        internal int Start
        {
            get
            {
                return this.start;
            }
            set
            {
                this.start = value;
            }
        }

        internal int End
        {
            get
            {
                return this.end;
            }
            set
            {
                this.end = value;
            }
        }

        internal int Index
        {
            get
            {
                return this.index;
            }
            private set
            {
                this.index = value;
            }
        }

        internal ColumnSpan(int index, int start, int end)
        {
            Index = index;
            Start = start;
            End = end;
        }
    }

    /// <summary>
    /// Per-sheet layout holding used row and column counts taken from the sheet, limits that start
    /// at 0 until set, and break and span lists created empty whose instances cannot be replaced
    /// from outside.
    /// </summary>
    internal class PageLayout2
    {
        int usedRows;
        int maxRows;
        int usedColumns;
        int maxColumns;
        List<int> rowBreaks;
        List<int> columnBreaks;
        List<ColumnSpan> spans;

        internal int UsedRows
        {
            get
            {
                return this.usedRows;
            }
            set
            {
                this.usedRows = value;
            }
        }

        internal int MaxRows
        {
            get
            {
                return this.maxRows;
            }
            set
            {
                this.maxRows = value;
            }
        }

        internal int UsedColumns
        {
            get
            {
                return this.usedColumns;
            }
            set
            {
                this.usedColumns = value;
            }
        }

        internal int MaxColumns
        {
            get
            {
                return this.maxColumns;
            }
            set
            {
                this.maxColumns = value;
            }
        }

        internal List<int> RowBreaks
        {
            get
            {
                return this.rowBreaks;
            }
            private set
            {
                this.rowBreaks = value;
            }
        }

        internal List<int> ColumnBreaks
        {
            get
            {
                return this.columnBreaks;
            }
            private set
            {
                this.columnBreaks = value;
            }
        }

        internal List<ColumnSpan> Spans
        {
            get
            {
                return this.spans;
            }
            private set
            {
                this.spans = value;
            }
        }

        internal PageLayout2(XLSheet sheet)
        {
            MaxRows = 0;
            MaxColumns = 0;
            UsedRows = sheet.Rows.Count;
            UsedColumns = sheet.Columns.Count;
            RowBreaks = new List<int>();
            ColumnBreaks = new List<int>();
            Spans = new List<ColumnSpan>();
        }

        /// <summary>
        /// Caps the used counts at the limits: for example, 120 used rows with MaxRows 100 become
        /// 100. Since the limits start at 0, calling this before setting them reduces both counts
        /// to 0.
        /// </summary>
        internal void ClampToLimits()
        {
            if (UsedRows > MaxRows)
            {
                UsedRows = MaxRows;
            }

            if (UsedColumns > MaxColumns)
            {
                UsedColumns = MaxColumns;
            }
        }
    }

    /// <summary>
    /// Hands out writable scratch streams. When the book uses temp storage, each stream is a new
    /// temporary file whose path is recorded for deletion on Dispose; otherwise, or on any failure,
    /// it is a MemoryStream.
    /// </summary>
    internal class EntryStreamProvider : IDisposable
    {
        C1XLBook book;
        List<string> tempFiles;

        internal EntryStreamProvider(C1XLBook book)
        {
            this.book = book;

            if (this.book.UseTempStorage)
            {
                tempFiles = new List<string>();
            }
        }

        /// <summary>
        /// Deletes every recorded temp file and skips any that cannot be deleted, such as one still
        /// held open by an undisposed stream; afterwards the list is null.
        /// </summary>
        void IDisposable.Dispose()
        {
            if (tempFiles != null)
            {
                foreach (string path in tempFiles)
                {
                    try
                    {
                        File.Delete(path);
                    }
                    catch
                    {
                    }
                }

                tempFiles.Clear();
                tempFiles = null;
            }
        }

        public Stream CreateTempStream()
        {
            // UseTempStorage is read again here. If the path list is null (temp storage not
            // enabled at construction, or the provider already disposed), the Add throws and the
            // catch falls back to memory.
            if (book.UseTempStorage)
            {
                try
                {
                    string path = System.IO.Path.GetTempFileName();
                    // The path is recorded before the file is opened, so the file is still deleted
                    // on Dispose even if opening it fails.
                    tempFiles.Add(path);
                    // FileMode.Create truncates the empty file that GetTempFileName has just
                    // created, and ReadWrite sharing lets other handles open the same file.
                    return new FileStream(path, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
                }
                catch
                {
                }
            }

            return new MemoryStream();
        }
    }
}
