/*
 * Reads OpenType font tables from the per-table streams returned by GetFontTableStream and turns
 * them into lookup structures. The hmtx and vmtx tables fill metric arrays, cmap fills
 * code-to-glyph dictionaries, and GSUB subtables go through ReadSubtableByType to format-specific
 * readers. ReadCMap reads the horizontal metrics first and then walks the cmap encoding records.
 * ReadGsubTable walks the lookup list. Each reader that follows an offset saves the stream
 * position, seeks, and restores the position in a finally block. This lets a caller read an offset
 * array item by item and follow each offset in between. The inExtensionLookup flag is state shared
 * by the extension reader and the single-substitution reader.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace C1.Util
{
    public partial class FontSubSet
    {
        /// <summary>
        /// Assigned by the FontKey constructor before Init() is called.
        /// </summary>
        internal FontKey fontKey;

        private string fullName;
        private string familyName;
        private string postScriptName;
        /// <summary>
        /// Number of full (advance, bearing) records ReadHorizontalMetrics reads from hmtx; also
        /// the length of advanceWidths.
        /// </summary>
        private int glyphCount;
        /// <summary>
        /// Number of full vmtx records. ReadVerticalMetrics increments this field while it reads
        /// the trailing bearing-only entries, so after that call it holds the larger of its old
        /// value and glyphCount2, not the record count.
        /// </summary>
        private int verticalMetricCount;
        private int emSize;
        private short boundsXMin;
        private short boundsYMin;
        private short boundsXMax;
        private short boundsYMax;
        private int lowestRecPpem;
        private ushort os2Version;
        private ushort averageCharWidth;
        private ushort weightClass;
        private ushort embeddingType;
        private byte[] panose;
        private ushort firstCharIndex;
        private ushort lastCharIndex;
        private short typoAscender;
        private short typoDescender;
        private short lineGap;
        private ushort ascent;
        private ushort descent;
        private ushort verticalAscent;
        private ushort verticalDescent;
        private short verticalLineGap;
        private short capHeight;
        private short xHeight;
        private int selectionFlags;
        private bool fixedPitch;
        private float italicAngle;
        private bool isBold;
        /// <summary>
        /// True only while ReadExtensionSubtable is running. ReadSingleSubtable checks it and
        /// records nothing into substitutions while it is set.
        /// </summary>
        private bool inExtensionLookup;
        private GlyphClass[] glyphClasses;
        /// <summary>
        /// Set by ReadCMap when an encoding record for platform 3, encoding 0 is present. It
        /// decides whether a format 0 subtable is read.
        /// </summary>
        private bool hasSymbolCMap;
        /// <summary>
        /// Filled from format 0 or 6 subtables, or from format 4 on platforms (1,0) and (3,0). A
        /// later matching subtable replaces an earlier one.
        /// </summary>
        private Dictionary<ushort, ushort> fontSpecificGlyphMap;
        /// <summary>
        /// Filled from a format 4 subtable on a Unicode-style platform/encoding pair chosen in
        /// ReadCMap.
        /// </summary>
        private Dictionary<ushort, ushort> bmpCmap;
        /// <summary>
        /// Filled from a format 12 subtable. It is keyed by int so code points above 0xFFFF fit.
        /// </summary>
        private Dictionary<int, ushort> utf32Cmap;
        private KernSubtable[] kernSubtables;
        private ScriptRecord[] scripts;
        private FeatureTable[] features;
        /// <summary>
        /// Maps an input glyph to its single-substitution output glyph. It is created by the
        /// constructor and emptied, not nulled, by ClearTables. Later writes for the same glyph
        /// overwrite earlier ones, so the last subtable read wins.
        /// </summary>
        private Dictionary<ushort, ushort> substitutions;
        private ScriptRecord[] scriptTables;
        private FeatureTable[] featureTables;
        /// <summary>
        /// Created by the constructor and cleared by ClearTables. AddLookupEntry always appends to
        /// the last element here.
        /// </summary>
        private List<Lookup> lookups;
        private ushort[] advanceWidths;
        private short[] leftSideBearings;
        /// <summary>
        /// Index of the last entry in advanceWidths (glyphCount - 1), computed when hmtx is read;
        /// -1 when glyphCount is 0.
        /// </summary>
        private int advanceWidthCount;
        private ushort[] verticalAdvanceHeights;
        private short[] topSideBearings;
        /// <summary>
        /// Index of the last entry in verticalAdvanceHeights. It is computed before
        /// verticalMetricCount is increased, so it reflects the true record count.
        /// </summary>
        private int verticalAdvanceCount;
        /// <summary>
        /// Length of the leftSideBearings and topSideBearings arrays. ReadVerticalMetrics fills top
        /// side bearings up to this count.
        /// </summary>
        private int glyphCount2;
        internal const float RadiansPerDegree = 0.017f;
        private int[] codePointBuffer;
        private TextFormat textFormat;
        private TextFormat[] formatPerCodePoint;
        private BidiClass[] bidiClasses;
        private byte[] bidiLevels;
        private uint[] hardBreakBits;
        private uint[] softBreakBits;
        private GeneralCategory[] generalCategories;
        private CodePointFlags[] codePointFlags;
        private byte[] glyphLevels;
        private ScriptCode[] scriptCodes;
        private ScriptExtension[] scriptExtensions;
        private ScriptTag[] scriptTags;
        private GlyphInfo[] glyphInfos;
        private int codePointLength;
        private int runCount;
        private bool needsReordering;
        private bool isVertical;
        private bool isRightToLeft;
        /// <summary>
        /// Keeps the low 8 bits of a value; ReadFormat4CMap uses it to take the low byte of a
        /// character code.
        /// </summary>
        private const int LevelMask = 255;
        private const int LeftToRightOverrideFlag = 4096;
        private const int RightToLeftOverrideFlag = 8192;
        /// <summary>
        /// Union of the two override flags: 4096 | 8192 = 12288.
        /// </summary>
        private const int OverrideMask = 12288;
        private const int IsolateFlag = 16384;
        private const int RunCapacity = 63;
        private const int MaxExplicitLevel = 125;
        private short[] levelStack;
        private List<ClassDefinition> isolatingRuns;
        private BidiRun[] bidiRuns;

        /// <summary>
        /// Creates the two collections up front so ClearTables can call Clear on them and the
        /// readers can add to them without null checks.
        /// </summary>
        protected FontSubSet()
        {
            substitutions = new Dictionary<ushort, ushort>();
            lookups = new List<Lookup>();
        }
        /// <summary>
        /// Chains to the parameterless constructor so the collections exist before Init() runs.
        /// </summary>
        protected FontSubSet(FontKey fontKey) : this()
        {
            this.fontKey = fontKey;
            Init();
        }

        /// <summary>
        /// Drops the parsed cmap, GSUB and metric data. The collections are cleared rather than set
        /// to null, which keeps them non-null as the constructor set them.
        /// </summary>
        private void ClearTables()
        {
            panose = null;
            fontSpecificGlyphMap = null;
            bmpCmap = null;
            utf32Cmap = null;
            scripts = null;
            features = null;
            advanceWidths = null;
            verticalAdvanceHeights = null;
            substitutions.Clear();
            scriptTables = null;
            featureTables = null;
            lookups.Clear();
        }
        /// <summary>
        /// Reads hmtx as glyphCount pairs of an unsigned advance followed by a signed left side
        /// bearing. A missing table returns true and leaves the arrays unchanged; the method
        /// returns true in both paths. Example: glyphCount 3 and glyphCount2 2 read 12 bytes, keep
        /// three advances and keep only the first two bearings.
        /// </summary>
        private bool ReadHorizontalMetrics()
        {
            Stream s1 = GetFontTableStream("hmtx");
            if (s1 == null) return true;
            using (s1)
            using (BigEndianBinaryReader txtFile = new BigEndianBinaryReader(s1))
            {
                advanceWidths = new ushort[glyphCount];
                leftSideBearings = new short[glyphCount2];
                advanceWidthCount = glyphCount - 1;
                for (int Index = 0; Index < glyphCount; Index++)
                {
                    advanceWidths[Index] = txtFile.ReadUInt16();  // AdvanceWidth is an unsigned short
                    short leftSideBearing = txtFile.ReadInt16();
                    // Bearings past glyphCount2 are still read, so the stream stays aligned, but
                    // they are not stored.
                    if (Index < leftSideBearings.Length) leftSideBearings[Index] = leftSideBearing;
                }
            }
            return true;
        }
        /// <summary>
        /// Reads vmtx as verticalMetricCount pairs of advance height and top side bearing, then
        /// bearing-only int16 values until glyphCount2 bearings are filled. Example:
        /// verticalMetricCount 2 and glyphCount2 5 read 2×4 bytes and then 3×2 bytes. After that,
        /// verticalMetricCount is 5 and verticalAdvanceCount is 1. A missing table returns true.
        /// </summary>
        private bool ReadVerticalMetrics()
        {
            Stream s1 = GetFontTableStream("vmtx");
            if (s1 == null) return true;
            using (s1)
            using (BigEndianBinaryReader txtFile = new BigEndianBinaryReader(s1))
            {
                verticalAdvanceHeights = new ushort[verticalMetricCount];
                topSideBearings = new short[glyphCount2];
                verticalAdvanceCount = verticalMetricCount - 1;
                for (int Index = 0; Index < verticalMetricCount; Index++)
                {
                    verticalAdvanceHeights[Index] = txtFile.ReadUInt16();  // AdvanceHeight is an unsigned short
                    short topSideBearing = txtFile.ReadInt16();
                    if (Index < topSideBearings.Length) topSideBearings[Index] = topSideBearing;
                }
                // Runs only when there are fewer full records than glyphCount2. It increments the
                // field itself, so the loop ends when the two counts meet.
                while (verticalMetricCount < glyphCount2)
                {
                    topSideBearings[verticalMetricCount] = txtFile.ReadInt16();
                    verticalMetricCount++;
                }
            }
            return true;
        }
        /// <summary>
        /// The caller has already read the format word. The 4 skipped bytes are the length and
        /// language fields. Then 256 one-byte glyph ids map codes 0..255 in order, so every byte
        /// code gets an entry, including ones that map to glyph 0.
        /// </summary>
        private Dictionary<ushort, ushort> ReadFormat0CMap(BinaryReader a)
        {
            Dictionary<ushort, ushort> retVal = new Dictionary<ushort, ushort>();
            a.BaseStream.Position += 4;
            for (ushort i = 0; i < 256; i++)
            {
                byte aGlyphIndex = a.ReadByte();
                retVal.Add(i, aGlyphIndex);
            }
            return retVal;
        }
        /// <summary>
        /// The caller has already read the format word. This reads the segment arrays of a format 4
        /// subtable and expands every segment into one dictionary entry per code. The segCountX2
        /// field is halved to give the number of segments.
        /// </summary>
        private Dictionary<ushort, ushort> ReadFormat4CMap(BinaryReader a)
        {
            Dictionary<ushort, ushort> retVal = new Dictionary<ushort, ushort>();
            ushort subTableLength = a.ReadUInt16();             //Format 4: 2..3
            a.BaseStream.Position += 2;                         //Format 4: 4..5 language, ignored
            int segCount = (a.ReadUInt16()) / 2;
            a.BaseStream.Position += 6;                         //Format 4: Search Range, Entry Selector, Range Shift, not needed here

            ushort[] endCount = new ushort[segCount];
            for (int i = 0; i < segCount; i++) endCount[i] = a.ReadUInt16();

            a.BaseStream.Position += 2;                         //reserved pad

            ushort[] startCount = new ushort[segCount];
            for (int i = 0; i < segCount; i++) startCount[i] = a.ReadUInt16();

            ushort[] idDelta = new ushort[segCount];
            for (int i = 0; i < segCount; i++) { idDelta[i] = a.ReadUInt16(); }

            ushort[] idOffset = new ushort[segCount];
            for (int i = 0; i < segCount; i++) { idOffset[i] = a.ReadUInt16(); }

            // Words left for the glyph id array: the total length in words, minus 8 header words
            // (format, length, language, segCountX2, the three search fields and the pad), minus
            // four arrays of segCount words. Example: length 48 and segCount 2 give 24 - 8 - 8 = 8
            // entries. Math.Max keeps a short length from producing a negative size.
            ushort[] glyphIDArray = new ushort[Math.Max(0, (subTableLength / 2) - 8 - 4 * segCount)];
            for (int i = 0; i < glyphIDArray.Length; i++) { glyphIDArray[i] = a.ReadUInt16(); }

            for (int i = 0; i < segCount; i++)
            {
                ushort glyphIdx;
                int Uni = startCount[i];
                // Uni is an int, so reaching endCount 65535 cannot wrap around. Code 0xFFFF itself
                // is never added.
                for (; Uni <= endCount[i] && Uni != 65535; Uni++)
                {
                    if (idOffset[i] == 0)
                    {
                        // A zero range offset means the glyph is the code plus the delta, modulo
                        // 65536. Example: code 0x41 (65) with delta 0xFFE3 gives (65 + 65507) &
                        // 0xFFFF = 36.
                        glyphIdx = (ushort)((Uni + idDelta[i]) & 0xFFFF);
                    }
                    else
                    {
                        // The range offset is measured in bytes from this segment's slot in
                        // idOffset, which lies segCount - i words before glyphIDArray. That gives
                        // this index into the array. Example: segCount 2, i 1, offset 2, first
                        // code of the segment: 1 + 1 - 2 + 0 = 0.
                        int arrayKey = i + idOffset[i] / 2 - segCount + Uni - startCount[i];
                        // An index outside the glyph id array skips just this code; the rest of
                        // the segment is still read.
                        if (arrayKey < 0 || arrayKey >= glyphIDArray.Length) continue;
                        glyphIdx = (ushort)((glyphIDArray[arrayKey] + idDelta[i]) & 0xFFFF);
                    }
                    // When IsFontSpecific is true, codes 0xF000–0xF0FF are stored under their low
                    // byte (0xF041 becomes 0x41); all other codes are stored as they are.
                    // Dictionary.Add throws if two segments, or a folded code and a plain one,
                    // produce the same key.
                    retVal.Add((ushort)(IsFontSpecific ? (((Uni & 0xFF00) == 0xF000) ? (Uni & LevelMask) : Uni) : Uni), glyphIdx);
                }
            }
            return retVal;
        }
        /// <summary>
        /// The caller has already read the format word. The 4 skipped bytes are the length and
        /// language fields. Then entryCount glyph ids map consecutive codes starting at FirstCode.
        /// Example: FirstCode 32 and three ids map codes 32, 33 and 34.
        /// </summary>
        private Dictionary<ushort, ushort> ReadFormat6CMap(BinaryReader a)
        {
            Dictionary<ushort, ushort> retVal = new Dictionary<ushort, ushort>();
            a.BaseStream.Position += 4;
            int FirstCode = a.ReadUInt16();
            int entryCount = a.ReadUInt16();

            for (int i = 0; i < entryCount; i++)
            {
                ushort glyphIndex = a.ReadUInt16();
                retVal.Add((ushort)(FirstCode + i), glyphIndex);
            }
            return retVal;
        }
        /// <summary>
        /// The caller has already read the 2-byte format. This skips the reserved half, reads and
        /// discards the 32-bit length, skips the language and reads the group count. Each group is
        /// three 32-bit values: first code, last code and first glyph.
        /// </summary>
        private Dictionary<int, ushort> ReadFormat12CMap(BinaryReader a)
        {
            Dictionary<int, ushort> retVal = new Dictionary<int, ushort>();
            a.BaseStream.Position += 2;                              //Format 12: 2..3 this is PAD low 16 bits always 0

            a.ReadInt32();                                     //Format 12: 4..7 total bytes of the format 12 table

            a.BaseStream.Position += 4;                              //Format 12: 8..11 language

            int Groups = a.ReadInt32();                        //Format 12: 12..15 number of groups
            for (int i = 0; i < Groups; i++)
            {
                int start = a.ReadInt32();
                int end = a.ReadInt32();
                int gIndex = a.ReadInt32();
                // Consecutive codes get consecutive glyphs. Example: group 0x1F600..0x1F602
                // starting at glyph 500 gives 500, 501 and 502. A group whose end is below its
                // start adds nothing. The glyph is cast to ushort, so values above 65535 wrap.
                for (int j = start; j <= end; j++)
                {
                    retVal.Add(j, (ushort)gIndex);
                    gIndex++;
                }
            }
            return retVal;
        }
        /// <summary>
        /// Reads hmtx first; its false result would stop the cmap read. A missing cmap returns true
        /// with no map changed. The first pass collects every encoding record, so the choice made
        /// for each subtable in the second pass can depend on which other records exist. Offsets
        /// are used as absolute positions in the table stream.
        /// </summary>
        protected bool ReadCMap()
        {
            if (!ReadHorizontalMetrics()) return false;
            Stream a = GetFontTableStream("cmap");
            if (a == null) return true;
            using (a)
            using (BigEndianBinaryReader txtFile = new BigEndianBinaryReader(a))
            {
                txtFile.ReadUInt16();                          //Header 0..1 version, always zero
                int aNumCmapTables = txtFile.ReadUInt16();            //Header 2..3 
                uint[] platformEncoding = new uint[aNumCmapTables];
                int[] offset = new int[aNumCmapTables];
                bool isWindows = false;
                bool hasFmt12 = false;
                for (int i = 0; i < aNumCmapTables; i++)
                {
                    // The platform ID is in the high 16 bits and the encoding ID in the low 16
                    // bits. For example, platform 3 with encoding 1 reads as 0x00030001, the same
                    // value as 3u << 16 | 1u.
                    platformEncoding[i] = txtFile.ReadUInt32(); //platformID 2 bytes, and platformSpecificID 2 bytes, formed into one number mm nn (platformID/platformSpecificID)
                    offset[i] = txtFile.ReadInt32();      //byte offset to the start of the subtable
                    if (platformEncoding[i] == (3u << 16 | 0u)) hasSymbolCMap = true;
                    else if (platformEncoding[i] == (3u << 16 | 1u)) isWindows = true;
                    else if (platformEncoding[i] == (3u << 16 | 10u)) hasFmt12 = true;

                }
                for (int i = 0; i < aNumCmapTables; i++)
                {
                    uint platform = platformEncoding[i];
                    // Each subtable is reached by seeking. The format word read here is consumed
                    // before the Read…CMap helpers run, which is why they start past it.
                    txtFile.BaseStream.Position = offset[i];
                    ushort aFormat = txtFile.ReadUInt16();           //identifies the format of the lookup table
                    switch (aFormat)
                    {
                        // A format 0 subtable is read only for platform (1,0), and only when a
                        // (3,0) record exists or the cmap holds a single record. Otherwise it is
                        // skipped.
                        case 0 when (!hasSymbolCMap && aNumCmapTables != 1) || platform != (1u << 16 | 0u): continue;
                        case 0: fontSpecificGlyphMap = ReadFormat0CMap(txtFile); continue;
                        case 4:
                            // Format 4 goes to bmpCmap for (3,1), for (0,2) and (0,3), and for
                            // (0,1) only when the font has no (3,1) record. It goes to
                            // fontSpecificGlyphMap for (1,0) or (3,0). Any other platform is
                            // ignored.
                            if (platform == (3u << 16 | 1u) || (!isWindows && platform == (0u << 16 | 1u)) ||
                                platform == (0u << 16 | 2u) || platform == (0u << 16 | 3u))
                            {
                                bmpCmap = ReadFormat4CMap(txtFile);
                            }
                            else if (platform == (1u << 16 | 0u) || platform == (3u << 16 | 0u)) fontSpecificGlyphMap = ReadFormat4CMap(txtFile);
                            continue;
                        // Both format 6 cases write fontSpecificGlyphMap, for platforms (1,0),
                        // (3,0), (0,1), (0,2) and (0,3). Format 6 on any other platform is skipped
                        // by the bare case below.
                        case 6 when platform == (1u << 16 | 0u) || platform == (3u << 16 | 0u): fontSpecificGlyphMap = ReadFormat6CMap(txtFile); continue;
                        case 6 when platform == (0u << 16 | 1u) || platform == (0u << 16 | 2u) ||
                                    platform == (0u << 16 | 3u): fontSpecificGlyphMap = ReadFormat6CMap(txtFile); continue;
                        case 6: continue;
                        // Format 12 is taken from (3,10), or from (0,4) only when no (3,10) record
                        // exists. Formats not listed in this switch fall through and are skipped.
                        case 12 when platform == (3u << 16 | 10u) || (!hasFmt12 && platform == (0u << 16 | 4u)): utf32Cmap = ReadFormat12CMap(txtFile); continue;
                        case 12: continue;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Reads a coverage table at the absolute position a. The finally block restores the
        /// caller's position even after a return, so a caller can keep reading its own fields after
        /// this call. An unknown format returns null, and callers test for null before using the
        /// result.
        /// </summary>
        private Coverage ReadCoverage(long a, BinaryReader b)
        {
            long d = b.BaseStream.Position;
            b.BaseStream.Position = a;
            try
            {

                int Count;
                ushort aFormat = b.ReadUInt16(); // Format 1 or 2.
                switch (aFormat)
                {
                    case 1:
                        Count = b.ReadUInt16();
                        GlyphCoverage a1 = new GlyphCoverage();
                        int i;
                        for (i = 0; i < Count; i++)
                        {
                            a1.AddGlyph(b.ReadUInt16());
                        }
                        return a1;
                    case 2:
                        Count = b.ReadUInt16();
                        RangeCoverage a2 = new RangeCoverage();
                        for (int j = 0; j < Count; j++)
                        {
                            ushort startGlyphID = b.ReadUInt16();
                            ushort endGlyphID = b.ReadUInt16();
                            ushort startCoverageIndex = b.ReadUInt16();
                            // A range with start after end, or whose last coverage index would
                            // pass 65535, stops reading; the ranges collected so far are still
                            // returned. Example: start 10, end 20 and index 65530 give 10 + 65530
                            // = 65540, so reading stops.
                            if (startGlyphID > endGlyphID || endGlyphID - startGlyphID + startCoverageIndex > 65535) break;
                            a2.AddRange(startGlyphID, endGlyphID, startCoverageIndex);
                        }
                        return a2;
                    default:
                        return null;
                }
            }
            finally
            {
                b.BaseStream.Position = d;
            }
        }
        /// <summary>
        /// Reads a class definition at the absolute position a and restores the caller's position
        /// afterwards. Format 1 passes the start glyph and then each class value to m_a in order.
        /// Format 2 passes each range to m_b. Any other format returns null.
        /// </summary>
        private ClassDef ReadClassDef(long a, BinaryReader b)
        {
            long d = b.BaseStream.Position;
            b.BaseStream.Position = a;
            try
            {
                int Count;
                int aFormat = b.ReadUInt16(); //Format 1 or 2
                switch (aFormat)
                {
                    case 1:
                        ClassArrayDef a1 = new ClassArrayDef();
                        a1.m_a(b.ReadUInt16());
                        Count = b.ReadUInt16();     // GlyphCount
                        for (int i = 0; i < Count; i++)
                        {
                            a1.m_a(b.ReadUInt16());
                        }
                        return a1;
                    case 2:
                        ClassRangeDef a2 = new ClassRangeDef();
                        Count = b.ReadUInt16();   // ClassRangeCount
                        for (int i = 0; i < Count; i++)
                        {
                            ushort startGlyphID = b.ReadUInt16();
                            ushort endGlyphID = b.ReadUInt16();
                            ushort aClass = b.ReadUInt16();
                            // A range ending before its start stops reading; the earlier ranges
                            // are kept.
                            if (endGlyphID < startGlyphID) break;

                            a2.m_b(startGlyphID, endGlyphID, aClass);
                        }
                        return a2;
                    default:
                        return null;
                }
            }
            finally
            {
                b.BaseStream.Position = d;
            }
        }
        private void AddSubtable(SubtableBase a)
        {

        }
        /// <summary>
        /// Appends to the most recently added lookup. When lookups is empty the entry is dropped
        /// without error.
        /// </summary>
        private void AddLookupEntry(LookupEntry a)
        {
            int Last = lookups.Count - 1;
            if (Last >= 0) lookups[Last].p_b.Add(a);
        }
        /// <summary>
        /// Reads a single-substitution subtable at the absolute position a and writes covered
        /// glyphs into substitutions, except while inExtensionLookup is set. ReadCoverage restores
        /// the position, so the delta or glyph count that follows the coverage offset is read next
        /// in order.
        /// </summary>
        private void ReadSingleSubtable(long a, BinaryReader b)
        {
            long pos = b.BaseStream.Position;
            b.BaseStream.Position = a;
            try
            {
                ushort aFormat = b.ReadUInt16();
                ushort aCoverage = b.ReadUInt16();
                Coverage retVal = ReadCoverage(a + aCoverage, b);

                switch (aFormat)
                {
                    case 1:
                        short DeltaGlyphID = b.ReadInt16(); // used to calculate the output glyph Index
                        if (!inExtensionLookup && retVal != null && retVal.ode > 0)
                        {
                            if (substitutions == null) substitutions = new Dictionary<ushort, ushort>();
                            for (int i = 0; i < retVal.ode; i++)
                            {
                                ushort tempGlyph = retVal.lbc(i);
                                // The ushort cast wraps in the default unchecked context. Example:
                                // glyph 10 with delta -3 gives 7, and glyph 2 with delta -3 gives
                                // 65535.
                                substitutions[tempGlyph] = (ushort)(tempGlyph + DeltaGlyphID);
                            }
                        }
                        break;
                    case 2:
                        List<ushort> aSubstituteGlyphIDs = new List<ushort>();
                        ushort GlyphCount = b.ReadUInt16();
                        for (int i = 0; i < GlyphCount; i++)
                        {
                            aSubstituteGlyphIDs.Add(b.ReadUInt16());
                        }

                        // Substitutes are recorded only when the coverage's ode equals the number
                        // of substitutes. The i-th covered glyph then maps to the i-th substitute.
                        if (!inExtensionLookup && retVal != null && retVal.ode == GlyphCount)
                        {
                            if (substitutions == null) substitutions = new Dictionary<ushort, ushort>();
                            for (int i = 0; i < retVal.ode; i++)
                            {
                                ushort tempGlyph = retVal.lbc(i);
                                substitutions[tempGlyph] = aSubstituteGlyphIDs[i];
                            }
                        }
                        break;
                }
            }
            finally
            {
                b.BaseStream.Position = pos;
            }
        }
        /// <summary>
        /// Reads a subtable made of a coverage table and one glyph sequence per covered glyph.
        /// Nothing is built unless the count is positive, the coverage was read and its ode equals
        /// the count.
        /// </summary>
        private void ReadMultipleSubtable(long a, BinaryReader b)
        {
            long d = b.BaseStream.Position;
            b.BaseStream.Position = a;
            try
            {
                b.ReadInt16();           //Format
                int coverageOffset = b.ReadUInt16();
                int sequenceCount = b.ReadUInt16();
                Coverage retVal = ReadCoverage(a + coverageOffset, b);
                if (sequenceCount > 0 && retVal != null && retVal.ode == sequenceCount)
                {
                    List<ushort[]> aSequences = new List<ushort[]>();
                    int[] tempOffsets = new int[sequenceCount];
                    // All offsets are read before any is followed, because following one moves the
                    // stream away from the offset array.
                    for (int i = 0; i < sequenceCount; i++) tempOffsets[i] = b.ReadUInt16();
                    for (int i = 0; i < sequenceCount; i++)
                    {
                        int tempAddr = tempOffsets[i];
                        ushort[] aGlyphs = null;
                        // A zero offset adds a null entry, so positions in the list stay aligned
                        // with the coverage index.
                        if (tempAddr > 0)
                        {
                            b.BaseStream.Position = a + tempAddr;
                            int aGlyphCount = b.ReadUInt16();
                            aGlyphs = new ushort[aGlyphCount];
                            for (int j = 0; j < aGlyphCount; j++)
                            {
                                aGlyphs[j] = b.ReadUInt16();
                            }
                        }
                        aSequences.Add(aGlyphs);
                    }
                    AddSubtable(new ContextSubtable(retVal, aSequences));
                }
            }
            finally
            {
                b.BaseStream.Position = d;
            }
        }
        /// <summary>
        /// Same layout and checks as ReadMultipleSubtable: a coverage table plus one glyph list per
        /// covered glyph, with null for a zero offset. The lists are passed into a
        /// ChainContextSubtable.
        /// </summary>
        private void ReadAlternateSubtable(long a, BinaryReader b)
        {
            long d = b.BaseStream.Position;
            b.BaseStream.Position = a;
            try
            {
                b.ReadInt16();           //Format
                int coverageOffset = b.ReadUInt16();
                int alternateSetCount = b.ReadUInt16();
                Coverage retVal = ReadCoverage(a + coverageOffset, b);
                if (alternateSetCount > 0 && retVal != null && retVal.ode == alternateSetCount)
                {
                    List<ushort[]> aAlternateSets = new List<ushort[]>();
                    int[] tempOffsets = new int[alternateSetCount];
                    for (int i = 0; i < alternateSetCount; i++) tempOffsets[i] = b.ReadUInt16();
                    for (int i = 0; i < alternateSetCount; i++)
                    {
                        int tempAddr = tempOffsets[i];
                        ushort[] aGlyphs = null;
                        if (tempAddr > 0)
                        {
                            b.BaseStream.Position = a + tempAddr;
                            int aGlyphCount = b.ReadUInt16();
                            aGlyphs = new ushort[aGlyphCount];
                            for (int j = 0; j < aGlyphCount; j++)
                            {
                                aGlyphs[j] = b.ReadUInt16();
                            }
                        }
                        aAlternateSets.Add(aGlyphs);
                    }
                    AddSubtable(new ChainContextSubtable(retVal, aAlternateSets));
                }
            }
            finally
            {
                b.BaseStream.Position = d;
            }
        }
        /// <summary>
        /// Reads ligature sets. Here the set count comes after the coverage read, which works
        /// because ReadCoverage restores the position to just after the coverage offset.
        /// </summary>
        private void ReadLigatureSubtable(long a, BinaryReader b)
        {
            long d = b.BaseStream.Position;
            b.BaseStream.Position = a;
            try
            {
                b.ReadInt16();           //Format
                int subTableOffset = b.ReadUInt16();
                Coverage retVal = ReadCoverage(a + subTableOffset, b);
                int ligSetCount = b.ReadUInt16();
                if (ligSetCount > 0 && retVal != null && retVal.ode == ligSetCount)
                {
                    List<Ligature[]> aLigatures = new List<Ligature[]>();

                    int[] tempOffsets = new int[ligSetCount];

                    // Read the offsets to the ligature sets
                    for (int i = 0; i < ligSetCount; i++) tempOffsets[i] = b.ReadUInt16();
                    for (int i = 0; i < ligSetCount; i++)
                    {
                        int tempAddr = tempOffsets[i];
                        // A set with a zero offset is not added to aLigatures at all, so later
                        // sets move to lower positions in the list than their coverage index.
                        if (tempAddr > 0)
                        {
                            b.BaseStream.Position = a + tempAddr;

                            int aLigCount = b.ReadUInt16();
                            Ligature[] aTempLigature = new Ligature[aLigCount];
                            aLigatures.Add(aTempLigature);
                            for (int j = 0; j < aLigCount; j++)
                            {
                                ushort offset = b.ReadUInt16();
                                // Each ligature offset is relative to its own ligature set. The
                                // covered first glyph, retVal.lbc(i), is passed along with the
                                // position.
                                aTempLigature[j] = Ligature.m_a(a + tempAddr + offset, b, retVal.lbc(i));
                            }
                        }
                    }
                    AddSubtable(new LigatureSubtable(retVal, aLigatures));
                }
            }
            finally
            {
                b.BaseStream.Position = d;
            }
        }
        /// <summary>
        /// Reads a records of two uint16 values each from the current position, with no seeking. a
        /// = 0 gives an empty array.
        /// </summary>
        private SequenceRecord[] ReadSequenceRecords(int a, BinaryReader b)
        {
            SequenceRecord[] retVal = new SequenceRecord[a];
            for (int i = 0; i < a; i++)
            {
                int glypIndex = b.ReadUInt16();
                int lookupListIndex = b.ReadUInt16();
                retVal[i] = new SequenceRecord(glypIndex, lookupListIndex);
            }
            return retVal;
        }
        /// <summary>
        /// Builds one rule set per offset in b; the offsets are relative to a. A zero offset leaves
        /// a null set. Rule offsets are relative to their set. The layout read depends on whether
        /// the prototype d is a ClassSubRule. The caller's stream position is not restored here.
        /// </summary>
        private SubRuleSet[] ReadSubRuleSets(long a, int[] b, BinaryReader c, SubRule d)
        {
            bool isFormat2 = d is ClassSubRule;
            SubRuleSet[] retVal = new SubRuleSet[b.Length];
            for (int index = 0; index < b.Length; index++)
            {
                SubRuleSet ruleSet = null;
                int offset = b[index];
                if (offset > 0)
                {
                    c.BaseStream.Position = a + offset;
                    int ruleCount = c.ReadUInt16();
                    int[] ruleLocations = new int[ruleCount]; // array of offsets to rules
                    SubRule[] rules = new SubRule[ruleCount];
                    for (int i = 0; i < ruleCount; i++)
                    {
                        ruleLocations[i] = c.ReadUInt16();
                    }
                    for (int i = 0; i < ruleCount; i++)
                    {
                        // Each rule gets a new instance of the prototype's runtime type; nonPublic
                        // true allows a non-public constructor. The instance passed in therefore
                        // serves only to choose the type, and no two rules share an object. A rule
                        // with a zero offset keeps its fresh, unfilled instance.
                        d = (SubRule)Activator.CreateInstance(d.GetType(), true);
                        int aLocation = ruleLocations[i];
                        if (aLocation > 0)
                        {
                            c.BaseStream.Position = a + offset + aLocation;
                            ushort[] seqContextPos = null;
                            if (isFormat2)
                            {
                                seqContextPos = new ushort[c.ReadUInt16()];
                                for (int Index2 = 0; Index2 < seqContextPos.Length; Index2++) seqContextPos[Index2] = c.ReadUInt16();
                            }

                            int valueCount = c.ReadUInt16();

                            ushort[] glyphArray;
                            int lookupRecElements;
                            // Without the ClassSubRule layout, the lookup count comes right after
                            // the glyph count and before the glyphs. With it, the count is read
                            // after the class array instead.
                            if (!isFormat2) lookupRecElements = c.ReadUInt16();
                            else lookupRecElements = 0;
                            // The stored glyph array has one fewer entry than the count read; a
                            // count of 0 gives an empty array. Example: count 3 with lookup count
                            // 1 reads 2 glyphs and then one 4-byte record.
                            if (valueCount > 0) glyphArray = new ushort[valueCount - 1];
                            else glyphArray = new ushort[0];
                            for (int gs = 0; gs < glyphArray.Length; gs++)
                            {
                                glyphArray[gs] = c.ReadUInt16();
                            }

                            ushort[] classDef = null;
                            if (isFormat2)
                            {
                                classDef = new ushort[c.ReadUInt16()];
                                for (int Index2 = 0; Index2 < classDef.Length; Index2++) classDef[Index2] = c.ReadUInt16();
                            }

                            if (isFormat2) lookupRecElements = c.ReadUInt16();
                            SequenceRecord[] Lookups = ReadSequenceRecords(lookupRecElements, c);

                            d.p_a = Lookups;
                            d.p_b = valueCount;
                            d.p_c = glyphArray;
                            if (isFormat2)
                            {
                                ((ClassSubRule)(object)d).qji = seqContextPos;
                                ((ClassSubRule)(object)d).ekr = classDef;
                            }
                        }
                        rules[i] = d;
                    }
                    ruleSet = new SubRuleSet(rules, true);
                }
                retVal[index] = ruleSet;
            }
            return retVal;
        }
        /// <summary>
        /// Reads a context subtable in format 1, 2 or 3 at the absolute position a; other formats
        /// return without reading further. All offsets are relative to a. The finally block
        /// restores the caller's position, including after ReadSubRuleSets has moved it.
        /// </summary>
        private void ReadContextSubtable(long a, BinaryReader b)
        {
            long d = b.BaseStream.Position;
            b.BaseStream.Position = a;
            try
            {
                short aFormat = b.ReadInt16();
                switch (aFormat)
                {
                    default:
                        return;
                    case 1:
                        int aCoverageOffset = b.ReadUInt16();
                        int SeqRuleSetCount = b.ReadUInt16();
                        int[] hSeqRuleSetOffSets = new int[SeqRuleSetCount];
                        for (int i = 0; i < SeqRuleSetCount; i++)
                        {
                            hSeqRuleSetOffSets[i] = b.ReadUInt16();
                        }
                        Coverage hcoverage = ReadCoverage(a + aCoverageOffset, b);
                        SubRuleSet[] hruleSet = ReadSubRuleSets(a, hSeqRuleSetOffSets, b, new SubRule());
                        AddSubtable(new ContextFormat1(hcoverage, hruleSet));
                        return;
                    case 2:
                        aCoverageOffset = b.ReadUInt16(); // offset to Coverage table
                        ushort hOffSetClassDef = b.ReadUInt16();
                        ushort hClassSeqRuleSetCount = b.ReadUInt16();
                        int[] hClassSeqRuleSetOffSets = new int[hClassSeqRuleSetCount];
                        for (int i = 0; i < hClassSeqRuleSetCount; i++)
                        {
                            hClassSeqRuleSetOffSets[i] = b.ReadUInt16();
                        }
                        hcoverage = ReadCoverage(a + aCoverageOffset, b);
                        ClassDef hclassDefinition = ReadClassDef(a + hOffSetClassDef, b);
                        // Format 2 uses a ClassSubRuleFormat2 prototype, and its class definition
                        // comes from the offset read just after the coverage offset.
                        hruleSet = ReadSubRuleSets(a, hClassSeqRuleSetOffSets, b, new ClassSubRuleFormat2());
                        AddSubtable(new ContextFormat2(hcoverage, hruleSet, hclassDefinition));
                        return;
                    case 3:
                        int GlyphCount = b.ReadUInt16();
                        int SubstCount = b.ReadUInt16();

                        // Offsets to Coverage tables from beginning of substitution 
                        int[] hCoverageOffSets = new int[GlyphCount];

                        for (int i = 0; i < GlyphCount; i++)
                        {
                            hCoverageOffSets[i] = b.ReadUInt16();
                        }

                        // Coverages are read between the offset array and the records.
                        // ReadCoverage restores the position, so ReadSequenceRecords still starts
                        // right after the offsets. A zero offset gives a null coverage.
                        Coverage[] hCoverages = new Coverage[GlyphCount];
                        for (int i = 0; i < GlyphCount; i++)
                        {
                            int t = hCoverageOffSets[i];
                            hCoverages[i] = t > 0 ? ReadCoverage(a + t, b) : null;
                        }
                        SequenceRecord[] hnestedLookup = ReadSequenceRecords(SubstCount, b);
                        AddSubtable(new ContextFormat3(hCoverages, hnestedLookup));
                        return;
                }
            }
            finally
            {
                b.BaseStream.Position = d;
            }
        }
        /// <summary>
        /// Reads a chaining context subtable in format 1, 2 or 3 at the absolute position a; other
        /// formats return. All offsets are relative to a, and the caller's position is restored in
        /// finally.
        /// </summary>
        private void ReadChainContextSubtable(long a, BinaryReader b)
        {
            long d = b.BaseStream.Position;
            b.BaseStream.Position = a;

            try
            {
                short aFormat = b.ReadInt16();
                switch (aFormat)
                {
                    default:
                        return;
                    case 1:
                        int aCoverageOffset = b.ReadUInt16();
                        int SeqRuleSetCount = b.ReadUInt16();
                        int[] hSeqRuleSetOffSets = new int[SeqRuleSetCount];
                        for (int i = 0; i < SeqRuleSetCount; i++)
                        {
                            hSeqRuleSetOffSets[i] = b.ReadUInt16();
                        }
                        Coverage hcoverage = ReadCoverage(a + aCoverageOffset, b);
                        SubRuleSet[] hruleSet = ReadSubRuleSets(a, hSeqRuleSetOffSets, b, new GlyphSubRule());
                        AddSubtable(new ChainFormat1(hcoverage, hruleSet));
                        return;
                    case 2:
                        aCoverageOffset = b.ReadUInt16(); // offset to Coverage table
                        int hOffSetBack = b.ReadUInt16(); // offset to look Back class definitions
                        ushort hOffSetInput = b.ReadUInt16(); // offset to input class definitions
                        int hOffSetLook = b.ReadUInt16(); // offset to look Ahead class definitions
                        ushort hClassSeqRuleSetCount = b.ReadUInt16();
                        int[] hClassSeqRuleSetOffSets = new int[hClassSeqRuleSetCount];
                        for (int i = 0; i < hClassSeqRuleSetCount; i++)
                        {
                            hClassSeqRuleSetOffSets[i] = b.ReadUInt16();
                        }
                        hcoverage = ReadCoverage(a + aCoverageOffset, b);
                        hruleSet = ReadSubRuleSets(a, hClassSeqRuleSetOffSets, b, new ChainSubRule());
                        // The backtrack, input and look-ahead class definitions are optional; a
                        // zero offset gives null instead of a read at a.
                        ClassDef hclassDefBacktrack = hOffSetBack > 0 ? ReadClassDef(a + hOffSetBack, b) : null;
                        ClassDef hclassDefinition = hOffSetInput > 0 ? ReadClassDef(a + hOffSetInput, b) : null;
                        ClassDef hclassDefLookAhead = hOffSetLook > 0 ? ReadClassDef(a + hOffSetLook, b) : null;
                        AddSubtable(new ChainFormat2(hcoverage, hruleSet, hclassDefBacktrack, hclassDefinition,
                            hclassDefLookAhead));
                        return;
                    case 3:
                        // Format 3 stores four counted arrays in a row: backtrack offsets, input
                        // offsets, look-ahead offsets, and the lookup-record count. All of them
                        // are read before any coverage is followed.
                        int hBackTrackCount = b.ReadUInt16();
                        int[] hBackTrackCoverageOffset = new int[hBackTrackCount];

                        for (int i = 0; i < hBackTrackCount; i++)
                        {
                            hBackTrackCoverageOffset[i] = b.ReadUInt16();
                        }
                        int hInputCount = b.ReadUInt16();
                        int[] hInputCoverageOffSet = new int[hInputCount];
                        for (int i = 0; i < hInputCount; i++)
                        {
                            hInputCoverageOffSet[i] = b.ReadUInt16();
                        }

                        int hLookAheadCount = b.ReadUInt16();
                        int[] hLookAheadCoverageOffSet = new int[hLookAheadCount];
                        for (int i = 0; i < hLookAheadCount; i++)
                        {
                            hLookAheadCoverageOffSet[i] = b.ReadUInt16();
                        }

                        // Count of lookup records
                        int hSubstCount = b.ReadUInt16();

                        // read the coverage tables
                        Coverage[] hBackTrackCoverages = new Coverage[hBackTrackCount];
                        for (int i = 0; i < hBackTrackCount; i++)
                        {
                            int t = hBackTrackCoverageOffset[i];
                            hBackTrackCoverages[i] = t > 0 ? ReadCoverage(a + t, b) : null;
                        }
                        Coverage[] hInputCoverages = new Coverage[hInputCount];
                        for (int i = 0; i < hInputCount; i++)
                        {
                            int t = hInputCoverageOffSet[i];
                            hInputCoverages[i] = t > 0 ? ReadCoverage(a + t, b) : null;
                        }
                        Coverage[] hLookAheadCoverages = new Coverage[hLookAheadCount];
                        for (int i = 0; i < hLookAheadCount; i++)
                        {
                            int t = hLookAheadCoverageOffSet[i];
                            hLookAheadCoverages[i] = t > 0 ? ReadCoverage(a + t, b) : null;
                        }

                        // The lookup records follow the record count directly. They are read from
                        // there because every ReadCoverage call above restored the position.
                        SequenceRecord[] aNestedLookup = ReadSequenceRecords(hSubstCount, b);
                        AddSubtable(new ChainFormat3(hBackTrackCoverages, hInputCoverages, hLookAheadCoverages,
                            aNestedLookup));
                        return;
                }
            }
            finally
            {
                b.BaseStream.Position = d;
            }
        }

        /// <summary>
        /// Follows an extension subtable. It reads format 1 only, then the real subtable type and a
        /// 32-bit offset relative to a, and dispatches back through ReadSubtableByType. Example: a
        /// = 1000 with offset 8 reads the inner subtable at 1008. While the flag is set,
        /// ReadSingleSubtable records no substitutions.
        /// </summary>
        private void ReadExtensionSubtable(long a, BinaryReader b)
        {
            long c = b.BaseStream.Position;
            b.BaseStream.Position = a;
            inExtensionLookup = true;
            try
            {
                ushort hFormat = b.ReadUInt16();
                if (hFormat != 1) return;

                var subTableType = (LookupType2)b.ReadUInt16();
                int tempOffset = b.ReadInt32();
                this.ReadSubtableByType(subTableType, a + tempOffset, b);
            }
            finally
            {
                // The flag is reset to false, not to its earlier value, and the caller's position
                // is restored.
                inExtensionLookup = false;
                b.BaseStream.Position = c;
            }
        }
        /// <summary>
        /// Reads a reverse chaining subtable, format 1 only. The order is coverage offset,
        /// backtrack offsets, look-ahead offsets, then the substitute glyphs; the coverages are
        /// followed only after all counts and arrays have been read.
        /// </summary>
        private void ReadReverseChainSubtable(long a, BinaryReader b)
        {
            long c = b.BaseStream.Position;
            b.BaseStream.Position = a;
            try
            {
                ushort hFormat = b.ReadUInt16();
                if (hFormat != 1) return;
                int subTableOffset = b.ReadUInt16();

                int aBacktrackCount = b.ReadUInt16();
                ushort[] aBacktrackOffsets = new ushort[aBacktrackCount];
                for (int i = 0; i < aBacktrackCount; i++)
                {
                    aBacktrackOffsets[i] = b.ReadUInt16();
                }

                int aLookAheadCount = b.ReadUInt16();
                ushort[] aLookAheadOffsets = new ushort[aLookAheadCount];
                for (int i = 0; i < aLookAheadCount; i++)
                {
                    aLookAheadOffsets[i] = b.ReadUInt16();
                }
                ushort aSubstituteCount = b.ReadUInt16();
                ushort[] aSubstitutes = new ushort[aSubstituteCount];
                for (int i = 0, j = aSubstituteCount; i < j; i++)
                {
                    aSubstitutes[i] = b.ReadUInt16();
                }

                Coverage aCoverage = ReadCoverage(a + subTableOffset, b);

                Coverage[] aBacktrackCoverages = new Coverage[aBacktrackCount];
                for (int i = 0; i < aBacktrackCount; i++)
                {
                    ushort aOffset = aBacktrackOffsets[i];
                    // A zero offset gives a null coverage instead of reading at the subtable
                    // start.
                    aBacktrackCoverages[i] = aOffset > 0 ? ReadCoverage(a + aOffset, b) : null;
                }

                Coverage[] aLookAheadCoverages = new Coverage[aLookAheadCount];
                for (int i = 0; i < aLookAheadCount; i++)
                {
                    ushort aOffset = aLookAheadOffsets[i];
                    aLookAheadCoverages[i] = aOffset > 0 ? ReadCoverage(a + aOffset, b) : null;
                }

                AddSubtable(new ReverseChainSubtable(aCoverage, aSubstitutes, aBacktrackCoverages, aLookAheadCoverages));
            }
            finally
            {
                b.BaseStream.Position = c;
            }
        }

        /// <summary>
        /// Sends each listed LookupType2 value to its reader; any other value is ignored.
        /// ReadExtensionSubtable calls back into this method with the inner type.
        /// </summary>
        private void ReadSubtableByType(LookupType2 type, long a, BinaryReader b)
        {
            switch (type)
            {
                default: return;
                case LookupType2.a: ReadSingleSubtable(a, b); break;
                case LookupType2.b: ReadMultipleSubtable(a, b); break;
                case LookupType2.c: ReadAlternateSubtable(a, b); break;
                case LookupType2.d: ReadLigatureSubtable(a, b); break;
                case LookupType2.e: ReadContextSubtable(a, b); break;
                case LookupType2.f: ReadChainContextSubtable(a, b); break;
                case LookupType2.g: ReadExtensionSubtable(a, b); break;
                case LookupType2.h: ReadReverseChainSubtable(a, b); break;
            }
        }
        /// <summary>
        /// Reads a lookup at the absolute position a: its type, flag, subtable count and subtable
        /// offsets relative to a. Every subtable uses the lookup's type. The readers restore the
        /// position, so the offsets are read one after another.
        /// </summary>
        private void ReadLookup2(long a, BinaryReader b)
        {
            long d = b.BaseStream.Position;
            b.BaseStream.Position = a;
            try
            {
                LookupType2 aSubTableType = (LookupType2)b.ReadUInt16(); //subTableType

                ushort lookupFlag = b.ReadUInt16();
                ushort aSubTableCount = b.ReadUInt16();

                LookupDefinition aLookup = new LookupDefinition(aSubTableType, lookupFlag);
                for (int i = 0; i < aSubTableCount; i++)
                {
                    ushort aLookupOffset = b.ReadUInt16();
                    ReadSubtableByType(aSubTableType, a + aLookupOffset, b);
                }
                // When p_f holds, one more uint16 that follows the offset array is read into p_h.
                if (aLookup.p_f)
                    aLookup.p_h = b.ReadUInt16();
            }
            finally
            {
                b.BaseStream.Position = d;
            }
        }
        /// <summary>
        /// Reads the GSUB header: a 4-byte version, then three offsets from the table start. A
        /// missing table returns true. The script and feature lists are read first. The stream is
        /// then explicitly moved to the lookup list, since the list readers may leave it elsewhere.
        /// Lookup offsets are relative to the lookup list.
        /// </summary>
        private bool ReadGsubTable()
        {
            Stream s1 = GetFontTableStream("GSUB");
            if (s1 == null) return true;
            using (s1)
            using (BigEndianBinaryReader txtFile = new BigEndianBinaryReader(s1))
            {
                txtFile.ReadInt32();                               // 0..3 table Version
                ushort hScriptListOffset = txtFile.ReadUInt16();         //  4..5 -ScriptList
                ushort hFeatureListOffset = txtFile.ReadUInt16();            //  6..7 Feature List
                ushort hLookupListOffset = txtFile.ReadUInt16();        //  8..9 LookupList
                scripts = ScriptRecord.m_b(hScriptListOffset, txtFile);
                features = FeatureTable.m_b(hFeatureListOffset, txtFile);

                // Read the offsets to the Lookup tables
                txtFile.BaseStream.Position = hLookupListOffset;
                ushort NumTables = txtFile.ReadUInt16();
                for (int i = 0; i < NumTables; i++)
                {
                    ushort hLookupOffset = txtFile.ReadUInt16();
                    ReadLookup2(hLookupListOffset + hLookupOffset, txtFile);
                }

            }
            return true;
        }

        /// <summary>
        /// Each set bit of the format b consumes one int16, in bit order. Only the first four
        /// values are kept; bits 16 to 128 are read and discarded. Format 0 returns null and
        /// consumes nothing. Example: b = 5 (1 | 4) reads X placement, then X advance, 4 bytes in
        /// all.
        /// </summary>
        private static ValueRecord ReadValueRecord(BinaryReader a, int b)
        {
            if (b == 0) return null;
            short hXPlacement = 0;
            short hYPlacement = 0;
            short hXAdvance = 0;
            short hYAdvance = 0;
            if ((b & 1) != 0) hXPlacement = a.ReadInt16();
            if ((b & 2) != 0) hYPlacement = a.ReadInt16();
            if ((b & 4) != 0) hXAdvance = a.ReadInt16();
            if ((b & 8) != 0) hYAdvance = a.ReadInt16();
            if ((b & 16) != 0) a.ReadInt16();
            if ((b & 32) != 0) a.ReadInt16();
            if ((b & 64) != 0) a.ReadInt16();
            if ((b & 128) != 0) a.ReadInt16();
            // The constructor takes X placement, X advance, Y placement, Y advance, which is not
            // the order the values were read in.
            return new ValueRecord(hXPlacement, hXAdvance, hYPlacement, hYAdvance);

        }
        /// <summary>
        /// Reads a positioning subtable in format 1 or 2 at the absolute position a and adds its
        /// entry to the last lookup through AddLookupEntry. The coverage is followed before the
        /// value format is read; ReadCoverage restores the position.
        /// </summary>
        private void ReadPositioningSubtable(long a, BinaryReader b)
        {
            long c = b.BaseStream.Position;
            b.BaseStream.Position = a;
            try
            {
                ushort hFormat = b.ReadUInt16();
                ushort hOffset = b.ReadUInt16();

                Coverage retVal = ReadCoverage(a + hOffset, b);

                int hValueFormat = b.ReadUInt16();

                switch (hFormat)
                {
                    case 1:
                        ValueRecord aValueRecord = ReadValueRecord(b, hValueFormat);
                        AddLookupEntry(new SingleAdjustment(retVal, aValueRecord));
                        return;
                    case 2:
                        int aCount = b.ReadUInt16();
                        // Format 2 adds an entry only when the value count equals the coverage's
                        // ode. Each value record is read with the same value format. Other formats
                        // add nothing.
                        if (aCount == retVal.ode)
                        {
                            ValueRecord[] aValues = new ValueRecord[aCount];
                            for (int i = 0; i < aCount; i++)
                            {
                                aValues[i] = ReadValueRecord(b, hValueFormat);
                            }

                            AddLookupEntry(new PairAdjustment(retVal, aValues));
                        }
                        return;
                }
            }
            finally
            {
                b.BaseStream.Position = c;
            }
        }
    }
}
