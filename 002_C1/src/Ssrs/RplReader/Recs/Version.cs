/*
 * Defines the leaf and fixed-layout records of the RPL reader. Each record overrides Read to pull
 * its data from the RplReader, and container records keep these as children that GetValue looks up
 * by code. Value records read a string, Int32, Int64, byte, float, tick-count date,
 * length-prefixed byte block, enum or color text. Version and OffsetsArrayElement read fixed
 * sequences of fields. ReportProperties pairs its child codes with record kinds and with the
 * defaults returned for absent children. Where a size is known before reading, EnsureAvailable
 * checks it first, so a short stream ends in RplParsingException.
 */
using System;

namespace C1.Ssrs.RplReader.Recs
{
    /// <summary>
    /// Stream format version, read right after the prefix string; RplReader.ReadPage chooses the
    /// page layout from the System.Version built here.
    /// </summary>
    public class Version : RplRec
    {
        public byte MajorVersion;
        public byte MinorVersion;
        public int Build;

        protected override void Read(RplReader rr)
        {
            // Two single-byte fields plus one Int32 make six bytes. Checking them together makes a
            // truncated stream fail before any field is assigned.
            rr.EnsureAvailable(4 + 2);
            MajorVersion = rr.ReadByte();
            MinorVersion = rr.ReadByte();
            Build = rr.ReadInt32();
        }
        /// <summary>
        /// Build becomes the third component, so major 10, minor 3, build 0 equals
        /// System.Version("10.3.0"). A negative Build makes the System.Version constructor throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public System.Version ToVersion()
        {
            return new System.Version(MajorVersion, MinorVersion, Build);
        }
    }

    public class StringRec : RplValueRec<string>
    {
        protected override void Read(RplReader rr)
        {
            Value = rr.ReadString();
        }
    }
    public class DateTimeRec : RplValueRec<DateTime>
    {
        protected override void Read(RplReader rr)
        {
            // This calls RplReader's DateTime-returning ReadSingle, which reads Int64 ticks, not a
            // float. Zero or negative ticks give DateTime.MinValue.
            Value = rr.ReadSingle();
        }
    }
    public class Int64Rec : RplValueRec<Int64>
    {
        protected override void Read(RplReader rr)
        {
            Value = rr.ReadInt64();
        }
    }
    public class Int32Rec : RplValueRec<int>
    {
        protected override void Read(RplReader rr)
        {
            Value = rr.ReadInt32();
        }
    }
    public class ByteRec : RplValueRec<byte>
    {
        protected override void Read(RplReader rr)
        {
            Value = rr.ReadByte();
        }
    }
    public class FloatRec : RplValueRec<float>
    {
        protected override void Read(RplReader rr)
        {
            // The cast reaches the base float ReadSingle. RplReader hides that name with a method
            // returning DateTime, which could not be assigned to a float.
            Value = ((ReaderBase)rr).ReadSingle();
        }
    }
    /// <summary>
    /// Turns color text into a Color. Every form that cannot be parsed ends as transparent rather
    /// than throwing.
    /// </summary>
    public class ColorRec : RplValueRec<System.Drawing.Color>
    {
        protected override void Read(RplReader rr)
        {
            var strValue = rr.ReadString();
            // Null or empty text means no color.
            if (string.IsNullOrEmpty(strValue))
            {
                Value = C1.Interop.C1Colors.Transparent;
                return;
            }
            if (strValue.StartsWith("#"))
            {
                // Handles #RRGGBB. For example, "#FF8000" gives r=255, g=128, b=0, and any non-hex
                // pair gives transparent.
                if (strValue.Length == 7)
                {
                    byte b, g, r;
                    if (byte.TryParse(strValue.Substring(1, 2), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out r) &&
                        byte.TryParse(strValue.Substring(3, 2), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out g) &&
                        byte.TryParse(strValue.Substring(5, 2), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out b))
                    {
                        Value = C1.Interop.C1Colors.FromRgb(r, g, b);
                    }
                    else
                    {
                        Value = C1.Interop.C1Colors.Transparent;
                    }
                    return;
                }
                // Handles #AARRGGBB, with alpha first. For example, "#80FF0000" gives a=128,
                // r=255, g=0, b=0.
                if (strValue.Length == 9)
                {
                    byte a, r, g, b;
                    if (byte.TryParse(strValue.Substring(1, 2), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out a) &&
                        byte.TryParse(strValue.Substring(3, 2), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out r) &&
                        byte.TryParse(strValue.Substring(5, 2), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out g) &&
                        byte.TryParse(strValue.Substring(7, 2), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out b))
                    {
                        Value = C1.Interop.C1Colors.FromArgb(a, r, g, b);
                    }
                    else
                    {
                        Value = C1.Interop.C1Colors.Transparent;
                    }
                    return;
                }
                // Any other length after '#', such as "#FFF", is treated as transparent.
                Value = C1.Interop.C1Colors.Transparent;
                return;
            }
            System.Drawing.Color color;
            // Text without a leading '#' is looked up as a color name; unknown names fall back to
            // transparent.
            if (!C1.Interop.C1Colors.TryGetColorByName(strValue, out color))
            {
                Value = C1.Interop.C1Colors.Transparent;
                return;
            }
            Value = color;
        }
    }

    public class EnumRec<T> : RplValueRec<T> where T : struct
    {
        protected override void Read(RplReader rr)
        {
            // The width read from the stream follows the enum's underlying type: one byte for
            // byte-based enums, four for Int32-based ones. Any other underlying type throws
            // NotSupportedException.
            Type t = System.Enum.GetUnderlyingType(typeof(T));
            if (t == typeof(byte))
            {
                // Boxing to object and then unboxing to T turns the raw number into the enum.
                // Numbers with no named member are kept as they are.
                Value = (T)(object)rr.ReadByte();
            }
            else if (t == typeof(Int32))
            {
                Value = (T)(object)rr.ReadInt32();
            }
            else
                throw new NotSupportedException();
        }
    }

    public class BytesRec : RplValueRec<byte[]>
    {
        protected override void Read(RplReader rr)
        {
            // The layout is an Int32 length prefix followed by that many bytes. A negative size is
            // rejected, and the remaining length is checked before ReadBytes allocates the array.
            int size = rr.ReadInt32();
            if (size < 0)
                throw new RplParsingException();
            rr.EnsureAvailable(size);
            Value = rr.ReadBytes(size);
        }
    }

    /// <summary>
    /// Свойства отчета
    /// </summary>
    public class ReportProperties : RplContainerRec
    {
        /// <summary>
        /// Type bytes that precede each child inside the properties container; the child sequence
        /// ends at the container's 0xFF finish code.
        /// </summary>
        public const int c_Description = 9;
        public const int c_Location = 10;
        public const int c_Language = 11;
        public const int c_ExecutionTime = 12;
        public const int c_Author = 13;
        public const int c_AutoRefresh = 14;
        public const int c_ReportName = 15;
        public const int c_ConsumeContainerWhiteSpace = 50;

        private static readonly RecTable ChildTable;

        static ReportProperties()
        {
            // Each entry gives the record to create for a code and the default that
            // GetValue<T>(code) returns when that child is absent. The defaults are null strings,
            // DateTime.MinValue, 0 and (byte)0. A default's boxed type must match T exactly,
            // because GetValue casts it directly.
            ChildTable = new RecTable();
            ChildTable.Add((byte)c_Description, () => { return new StringRec(); }, null);
            ChildTable.Add((byte)c_Location, () => { return new StringRec(); }, null);
            ChildTable.Add((byte)c_Language, () => { return new StringRec(); }, null);
            ChildTable.Add((byte)c_ExecutionTime, () => { return new DateTimeRec(); }, DateTime.MinValue);
            ChildTable.Add((byte)c_Author, () => { return new StringRec(); }, null);
            ChildTable.Add((byte)c_AutoRefresh, () => { return new Int32Rec(); }, 0);
            ChildTable.Add((byte)c_ReportName, () => { return new StringRec(); }, null);
            ChildTable.Add((byte)c_ConsumeContainerWhiteSpace, () => { return new ByteRec(); }, (byte)0);
        }

        protected override RecTable Table
        {
            get { return ChildTable; }
        }
    }

    /// <summary>
    /// Массив смещений страниц в потоке
    /// </summary>
    public class OffsetsArrayElement : RplRec
    {
        public long ReportState;
        public int Count;
        public long[] OffsetsPageContent;

        protected override void Read(RplReader rr)
        {
            // The layout is an Int64 report state, an Int32 count, then count Int64 page offsets.
            ReportState = rr.ReadInt64();
            Count = rr.ReadInt32();
            // The upper bound keeps Count * 8 within int range for EnsureAvailable. For example,
            // Count = 3 needs 24 remaining bytes.
            if (Count < 0 || Count > int.MaxValue / sizeof(long))
                throw new RplParsingException();
            rr.EnsureAvailable(Count * sizeof(long));
            OffsetsPageContent = new long[Count];
            for (int i = 0; i < Count; i++)
            {
                OffsetsPageContent[i] = rr.ReadInt64();
            }
        }
    }
}
