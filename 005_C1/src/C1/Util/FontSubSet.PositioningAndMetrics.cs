/*
 * Parses OpenType font tables into FontSubSet fields and answers per-character glyph and width
 * queries from them. Init runs a fixed chain of table readers: metrics, name, ReadCMap,
 * ReadGsubTable, the loca and glyf checks, kern, GDEF and GPOS. It stops at the first reader that
 * returns false, and each reader shown here gets its bytes from GetFontTableStream. The GPOS
 * readers walk the lookup list, send each subtable to a reader chosen by lookup type, and hand the
 * parsed structure to AddLookupEntry. Each offset-following reader saves the stream position,
 * seeks, and restores the position in a finally block, so a caller looping over an offset array
 * keeps its place. GetMetrics maps a character through the utf32, BMP and font-specific maps and
 * scales the advance width to 1000 units per em.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using C1.Util;

namespace C1.Util
{
    public partial class FontSubSet
    {
        /// <summary>
        /// Parses a pair-adjustment subtable at offset. Format 1 registers a GlyphPairAdjustment
        /// and format 2 a ClassPairAdjustment; any other format adds nothing. Header fields are
        /// read in table order, and every nested offset is resolved against this subtable's start.
        /// </summary>
        private void ReadPairPositioning(long offset, BinaryReader reader)
        {
            // Saved so the finally block can put the reader back at the caller's place in its
            // offset array; ReadLookup reads the next subtable offset right after this call
            // returns.
            long cPos = reader.BaseStream.Position;
            reader.BaseStream.Position = offset;
            try
            {
                ushort posFormat = reader.ReadUInt16();
                ushort coverageOffset = reader.ReadUInt16();
                // The coverage offset is relative to the subtable, so offset is added to it. The
                // next two reads still expect the value formats, so they assume ReadCoverage
                // leaves the position where it found it.
                Coverage coverage = ReadCoverage(offset + coverageOffset, reader);
                // The value formats are bit masks that decide which fields each ValueRecord holds,
                // so they travel to every record reader; valueFormat1 applies to the first glyph
                // of a pair and valueFormat2 to the second.
                int valueFormat1 = reader.ReadUInt16();
                int valueFormat2 = reader.ReadUInt16();
                int valCount;
                ValuePair[][] pairSets;

                switch (posFormat)
                {
                    case 0x0001: // pair sets per glyph
                        valCount = reader.ReadUInt16();
                        // Pair set i belongs to covered glyph i, so the counts must agree; on a
                        // mismatch the switch is left and no entry is added.
                        if (valCount != coverage.Count)
                            break;
                        GlyphValuePair[][] valSets = new GlyphValuePair[valCount][];
                        for (int i = 0; i < valCount; i++)
                        {
                            // Each pair set offset is relative to this subtable, and both value
                            // formats are passed so PairSet.Read can decode that set's records.
                            valSets[i] = PairSet.Read(offset + reader.ReadUInt16(), reader, valueFormat1, valueFormat2);
                        }
                        AddLookupEntry(new GlyphPairAdjustment(coverage, valSets));
                        break;
                    case 0x0002: //Pair Pos Class
                        #region Pair Pos Class
                        ushort classDef1Offset = reader.ReadUInt16();
                        ushort classDef2Offset = reader.ReadUInt16();
                        // Both class definition offsets are relative to the subtable; they
                        // classify the first and second glyph of a pair separately.
                        ClassDef classDef1 = ReadClassDef(offset + classDef1Offset, reader);
                        ClassDef classDef2 = ReadClassDef(offset + classDef2Offset, reader);
                        int class1Count = reader.ReadUInt16();
                        int class2Count = reader.ReadUInt16();
                        // The class records follow inline as a class1Count by class2Count matrix
                        // in row-major order. For class1Count 2 and class2Count 3, six pairs are
                        // read and the last lands in pairSets[1][2].
                        pairSets = new ValuePair[class1Count][];
                        for (int i = 0; i < class1Count; i++)
                        {
                            ValuePair[] pairs = new ValuePair[class2Count];
                            pairSets[i] = pairs;
                            for (int j = 0; j < class2Count; j++)
                            {
                                // A record's byte length depends on its value format, so both
                                // records must be read in this order to keep the stream aligned
                                // with the next pair.
                                ValueRecord pairPadValue1 = ReadValueRecord(reader, valueFormat1);
                                ValueRecord pairPadValue2 = ReadValueRecord(reader, valueFormat2);
                                pairs[j] = new ValuePair(pairPadValue1, pairPadValue2);
                            }
                        }
                        AddLookupEntry(new ClassPairAdjustment(coverage, classDef1, classDef2, class1Count, class2Count, pairSets));
                        break;
                        #endregion Pair Pos Class
                }
            }
            finally
            {
                reader.BaseStream.Position = cPos;
            }
        }

        /// <summary>
        /// Reads an anchor table at offset. Every format starts with format, x and y in design
        /// units. Format 2 adds a contour point index and yields an AnchorTableAP. Formats 1 and 3
        /// yield a plain AnchorTable, and the device offsets of format 3 are not read. The reader
        /// position is restored afterward.
        /// </summary>
        private static AnchorTable ReadAnchorTable(long offset, BinaryReader reader)
        {
            long cPos = reader.BaseStream.Position;
            reader.BaseStream.Position = offset;
            try
            {
                ushort format = reader.ReadUInt16();
                short xCoor = reader.ReadInt16();
                short yCoor = reader.ReadInt16();
                // -1 marks "no anchor point". A value from ReadUInt16 is never negative, so every
                // format 2 table becomes an AnchorTableAP.
                int anchorPoint = -1;
                if (format == 2)
                {
                    anchorPoint = reader.ReadUInt16();
                }
                if (anchorPoint >= 0)
                {
                    return new AnchorTableAP(xCoor, yCoor, anchorPoint);
                }
                return new AnchorTable(xCoor, yCoor);
            }
            finally
            {
                reader.BaseStream.Position = cPos;
            }
        }

        /// <summary>
        /// Reads a cursive attachment subtable. Only format 1 is handled, and only when the
        /// entry/exit record count equals the coverage count, since record i belongs to covered
        /// glyph i.
        /// </summary>
        private void ReadCursivePositioning(long offset, BinaryReader reader)
        {
            long cPos = reader.BaseStream.Position;
            reader.BaseStream.Position = offset;
            try
            {
                ushort posFormat = reader.ReadUInt16();
                ushort coverageOffset = reader.ReadUInt16();
                Coverage coverage = ReadCoverage(offset + coverageOffset, reader);
                if (posFormat == 0x0001)
                {
                    int entryExitCount = reader.ReadUInt16();
                    if (entryExitCount == coverage.Count)
                    {
                        AnchorTable[] entry = new AnchorTable[entryExitCount];
                        AnchorTable[] exit = new AnchorTable[entryExitCount];
                        // Each record is an entry offset followed by an exit offset. A zero offset
                        // means the glyph has no such anchor, and that array slot stays null.
                        for (int i = 0; i < entryExitCount; i++)
                        {
                            ushort entryOffset = reader.ReadUInt16();
                            if (entryOffset != 0)
                                entry[i] = ReadAnchorTable(offset + entryOffset, reader);
                            ushort exitOffset = reader.ReadUInt16();
                            if (exitOffset != 0)
                                exit[i] = ReadAnchorTable(offset + exitOffset, reader);
                        }
                        AddLookupEntry(new CursiveAttachment(coverage, entry, exit));
                    }
                }
            }
            finally
            {
                reader.BaseStream.Position = cPos;
            }
        }

        /// <summary>
        /// Reads a mark-to-base subtable, format 1 only. The header holds mark coverage, base
        /// coverage, the mark class count, and offsets to the mark array and base array, all
        /// relative to the subtable start. An entry is added only when the mark array has one
        /// record per covered mark and the base array one row per covered base.
        /// </summary>
        private void ReadMarkToBasePositioning(long offset, BinaryReader reader)
        {
            long cPos = reader.BaseStream.Position;
            reader.BaseStream.Position = offset;
            try
            {
                if (reader.ReadUInt16() != 1)
                    return;
                Coverage markCoverage = ReadCoverage(offset + reader.ReadUInt16(), reader);
                Coverage baseCoverage = ReadCoverage(offset + reader.ReadUInt16(), reader);
                int classCount = reader.ReadUInt16();
                // The next read takes the base array offset, so this call must leave the reader
                // where it found it, as the other offset-following readers here do.
                var tstMarkArray = MarkArray.ReadMarkArray(offset + reader.ReadUInt16(), reader);
                if (tstMarkArray.Classes.Length != markCoverage.Count)
                    return;
                // Both the stream position and offset move to the base array, because the anchor
                // offsets inside it are relative to the base array, not the subtable.
                offset = reader.BaseStream.Position = offset + reader.ReadUInt16();
                int baseCount = reader.ReadUInt16();
                if (baseCount == baseCoverage.Count)
                {
                    // Each base record holds classCount anchor offsets, read row by row, so
                    // baseArray[i][j] is the anchor on base glyph i for mark class j. With
                    // baseCount 2 and classCount 3, six offsets are read in order.
                    AnchorTable[][] baseArray = new AnchorTable[baseCount][];

                    for (int i = 0; i < baseCount; i++)
                    {
                        AnchorTable[] anchors = new AnchorTable[classCount];
                        baseArray[i] = anchors;
                        for (int j = 0; j < classCount; j++)
                        {
                            anchors[j] = ReadAnchorTable(offset + reader.ReadUInt16(), reader);
                        }
                    }
                    AddLookupEntry(new MarkBasePositioning(markCoverage, baseCoverage, classCount, tstMarkArray, baseArray));
                }
            }
            finally
            {
                reader.BaseStream.Position = cPos;
            }
        }

        /// <summary>
        /// Reads a mark-to-ligature subtable. The header layout and checks match mark-to-base,
        /// except that the second coverage lists ligatures and each ligature entry is a
        /// LigatureAttach table instead of a fixed row of anchors.
        /// </summary>
        private void ReadMarkToLigaturePositioning(long offset, BinaryReader reader)
        {
            long cPos = reader.BaseStream.Position;
            reader.BaseStream.Position = offset;
            try
            {
                if (reader.ReadUInt16() != 1)
                    return;
                Coverage markCoverage = ReadCoverage(offset + reader.ReadUInt16(), reader);
                Coverage ligCoverage = ReadCoverage(offset + reader.ReadUInt16(), reader);
                int classCount = reader.ReadUInt16();
                MarkArray markArray = MarkArray.ReadMarkArray(offset + reader.ReadUInt16(), reader);
                if (markArray.Classes.Length != markCoverage.Count)
                    return;
                // Offsets to the LigatureAttach tables are relative to the ligature array, so
                // offset is rebased here before they are read.
                offset = reader.BaseStream.Position = offset + reader.ReadUInt16();
                int ligCount = reader.ReadUInt16();
                if (ligCount == ligCoverage.Count)
                {
                    LigatureAttach[] ligatureArray = new LigatureAttach[ligCount];
                    for (int i = 0; i < ligCount; i++)
                    {
                        // Offsets are consumed in array order, so ligatureArray[i] matches covered
                        // ligature i.
                        ligatureArray[i] = LigatureAttach.Read(offset + reader.ReadUInt16(), reader, classCount);
                    }
                    AddLookupEntry(new MarkLigaturePositioning(markCoverage, ligCoverage, classCount, markArray, ligatureArray));
                }
            }
            finally
            {
                reader.BaseStream.Position = cPos;
            }
        }

        /// <summary>
        /// Reads a mark-to-mark subtable, where mark1 is the attaching mark and mark2 the mark it
        /// attaches to. Layout and checks mirror ReadMarkToBasePositioning, with mark2 records in
        /// place of base records.
        /// </summary>
        private void ReadMarkToMarkPositioning(long offset, BinaryReader reader)
        {
            long cPos = reader.BaseStream.Position;
            reader.BaseStream.Position = offset;
            try
            {
                if (reader.ReadUInt16() != 1)
                    return;
                Coverage mark1Coverage = ReadCoverage(offset + reader.ReadUInt16(), reader);
                Coverage mark2Coverage = ReadCoverage(offset + reader.ReadUInt16(), reader);
                int classCount = reader.ReadUInt16();
                MarkArray markArray = MarkArray.ReadMarkArray(offset + reader.ReadUInt16(), reader);
                if (markArray.Classes.Length != mark1Coverage.Count)
                    return;
                // Rebases to the mark2 array, because its anchor offsets are relative to its own
                // start.
                offset = reader.BaseStream.Position = offset + reader.ReadUInt16();
                int baseCount = reader.ReadUInt16();
                if (baseCount == mark2Coverage.Count)
                {
                    AnchorTable[][] baseArray = new AnchorTable[baseCount][];
                    for (int i = 0; i < baseCount; i++)
                    {
                        AnchorTable[] anchors = new AnchorTable[classCount];
                        baseArray[i] = anchors;
                        for (int j = 0; j < classCount; j++)
                        {
                            anchors[j] = ReadAnchorTable(offset + reader.ReadUInt16(), reader);
                        }
                    }
                    AddLookupEntry(new MarkMarkPositioning(mark1Coverage, mark2Coverage, classCount, markArray, baseArray));
                }
            }
            finally
            {
                reader.BaseStream.Position = cPos;
            }
        }

        /// <summary>
        /// Reads a contextual positioning subtable in one of three formats. Format 1 keys glyph
        /// sequences by coverage index, format 2 keys class sequences by class, and format 3 gives
        /// one sequence of coverages. Each format builds its own rule object and passes it to
        /// AddLookupEntry; an unknown format adds nothing.
        /// </summary>
        private void ReadContextualRule(long offset, BinaryReader reader)
        {
            long cPos = reader.BaseStream.Position;
            reader.BaseStream.Position = offset;
            try
            {
                ushort posFormat = reader.ReadUInt16();
                Coverage coverage;
                switch (posFormat)
                {
                    case 1: // simple glyph contexts 
                        #region simple glyph contexts 
                        coverage = ReadCoverage(offset + reader.ReadUInt16(), reader);
                        int ruleSetCount = reader.ReadUInt16();
                        // Rule set i belongs to covered glyph i, so a count mismatch abandons the
                        // subtable.
                        if (ruleSetCount != coverage.Count)
                            break;
                        SequenceRule[][] ruleSets = new SequenceRule[ruleSetCount][];
                        for (int i = 0; i < ruleSetCount; i++)
                        {
                            ushort ruleSetOffset = reader.ReadUInt16();
                            // nextPos marks the slot after this rule set offset. The rule set is
                            // read in place, and the position is restored so the loop reads the
                            // following offset.
                            long nextPos = reader.BaseStream.Position;
                            long ruleSetPos = reader.BaseStream.Position = offset + ruleSetOffset;
                            int ruleCount = reader.ReadUInt16();
                            SequenceRule[] rules = new SequenceRule[ruleCount];
                            ruleSets[i] = rules;
                            for (int j = 0; j < ruleCount; j++)
                            {
                                // Rule offsets are relative to the rule set. The covered glyph at
                                // index i is passed because it is the first glyph of every rule in
                                // this set.
                                rules[j] = SequenceRule.Read(ruleSetPos + reader.ReadUInt16(), reader, coverage.GetGlyph(i));
                            }
                            reader.BaseStream.Position = nextPos;
                        }
                        AddLookupEntry(new ContextRuleSet(coverage, ruleSets));
                        break;
                        #endregion simple glyph contexts 
                    case 2: // class-based contexts
                        #region class-based contexts
                        coverage = ReadCoverage(offset + reader.ReadUInt16(), reader);
                        ClassDef classDef = ReadClassDef(offset + reader.ReadUInt16(), reader);
                        int classSetCount = reader.ReadUInt16();
                        // Class sets are indexed by the class of the first glyph, not by coverage
                        // index, so there is no check against the coverage count.
                        ClassSequenceRule[][] classSets = new ClassSequenceRule[classSetCount][];
                        for (int i = 0; i < classSetCount; i++)
                        {
                            int classSetOffset = reader.ReadUInt16();
                            // A zero offset means no rules start with class i, and that slot of
                            // classSets stays null.
                            if (classSetOffset != 0)
                            {
                                long nextPos = reader.BaseStream.Position;
                                long classSetPos = reader.BaseStream.Position = offset + classSetOffset;
                                int ruleCount = reader.ReadUInt16();
                                ClassSequenceRule[] rules = new ClassSequenceRule[ruleCount];
                                classSets[i] = rules;
                                for (int j = 0; j < ruleCount; j++)
                                {
                                    // The class index i is passed as the first class of every rule
                                    // in the set.
                                    rules[j] = ClassSequenceRule.Read(classSetPos + reader.ReadUInt16(), reader, (ushort)i);
                                }
                                reader.BaseStream.Position = nextPos;
                            }
                        }
                        AddLookupEntry(new ClassContextRule(coverage, classSets, classDef));
                        break;
                        #endregion class-based contexts
                    case 3: // coverage-based contexts
                        #region coverage-based contexts
                        // Format 3 has no shared coverage: there is one coverage per input
                        // position. The lookup records sit inline after the coverage offsets and
                        // are read with ClassDefinitionRange.Read.
                        int inputCount = reader.ReadUInt16();
                        int lookupCount = reader.ReadUInt16();
                        Coverage[] coverages = new Coverage[inputCount];
                        ClassDefinitionRange[] lookupRecords = new ClassDefinitionRange[lookupCount];
                        for (int i = 0; i < inputCount; i++)
                        {
                            coverages[i] = ReadCoverage(offset + reader.ReadUInt16(), reader);
                        }
                        for (int i = 0; i < lookupCount; i++)
                        {
                            lookupRecords[i] = ClassDefinitionRange.Read(reader);
                        }
                        AddLookupEntry(new CoverageContextRule(coverages, lookupRecords));
                        break;
                        #endregion coverage-based contexts
                }
            }
            finally
            {
                reader.BaseStream.Position = cPos;
            }
        }

        /// <summary>
        /// Reads a chained contextual positioning subtable. It mirrors ReadContextualRule, but each
        /// rule also carries backtrack and lookahead context, and format 2 uses three class
        /// definitions.
        /// </summary>
        private void ReadChainedContextRule(long offset, BinaryReader reader)
        {
            long cPos = reader.BaseStream.Position;
            reader.BaseStream.Position = offset;
            try
            {
                ushort posFormat = reader.ReadUInt16();
                Coverage coverage;
                switch (posFormat)
                {
                    case 1:
                    #region Simple Chaining Context Glyph Positioning
                        coverage = ReadCoverage(offset + reader.ReadUInt16(), reader);
                        int chainSetCount = reader.ReadUInt16();
                        // Chain set i belongs to covered glyph i, so a mismatched count drops the
                        // subtable.
                        if (chainSetCount != coverage.Count)
                            break;
                        ChainRule[][] chainSets = new ChainRule[chainSetCount][];
                        for (int i = 0; i < chainSetCount; i++)
                        {
                            ushort chainSetOffset = reader.ReadUInt16();
                            // Uses the same save-read-restore step as ReadContextualRule, so the
                            // loop continues with the next chain set offset.
                            long nextPos = reader.BaseStream.Position;
                            long chainSetPos = reader.BaseStream.Position = offset + chainSetOffset;
                            int ruleCount = reader.ReadUInt16();
                            ChainRule[] rules = new ChainRule[ruleCount];
                            chainSets[i] = rules;
                            for (int j = 0; j < ruleCount; j++)
                            {
                                rules[j] = ChainRule.Read(chainSetPos + reader.ReadUInt16(), reader, coverage.GetGlyph(i));
                            }
                            reader.BaseStream.Position = nextPos;
                        }
                        AddLookupEntry(new ChainRuleSet(coverage, chainSets));
                        break;
                        #endregion Simple Chaining Context Glyph Positioning
                    case 2:
                    #region Class Plain Chaining Context Glyph Positioning
                    //Class-based Chaining Context Glyph Positioning
                        coverage = ReadCoverage(offset + reader.ReadUInt16(), reader);
                        // Backtrack, input and lookahead glyphs are classified by separate class
                        // definitions, read in header order.
                        ClassDef backtrackClass = ReadClassDef(offset + reader.ReadUInt16(), reader);
                        ClassDef inputClass = ReadClassDef(offset + reader.ReadUInt16(), reader);
                        ClassDef lookaheadClass = ReadClassDef(offset + reader.ReadUInt16(), reader);
                        int classSetCount = reader.ReadUInt16();
                        ChainClassRule[][] classSets = new ChainClassRule[classSetCount][];
                        for (int i = 0; i < classSetCount; i++)
                        {
                            int classSetOffset = reader.ReadUInt16();
                            // A zero offset leaves classSets[i] null, meaning no chain rules start
                            // with class i.
                            if (classSetOffset != 0)
                            {
                                long nextPos = reader.BaseStream.Position;
                                long classSetPos = reader.BaseStream.Position = offset + classSetOffset;
                                int ruleCount = reader.ReadUInt16();
                                ChainClassRule[] rules = new ChainClassRule[ruleCount];
                                classSets[i] = rules;
                                for (int j = 0; j < ruleCount; j++)
                                {
                                    rules[j] = ChainClassRule.Read(classSetPos + reader.ReadUInt16(), reader, (ushort)i);
                                }
                                reader.BaseStream.Position = nextPos;
                            }
                        }
                        AddLookupEntry(new ClassChainRule(coverage, classSets, backtrackClass, inputClass, lookaheadClass));
                        break;
                        #endregion Class Plain Chaining Context Glyph Positioning
                    case 3:
                        #region Coverage Chaining Context Glyph Positioning
                        // Format 3 stores three count-prefixed offset arrays back to back. Each
                        // count is read only after the previous array, so every ReadCoverage call
                        // must leave the position just after its offset.
                        int backtrackCount = reader.ReadUInt16();
                        Coverage[] backTrackCoverages = new Coverage[backtrackCount];
                        for (int i = 0; i < backtrackCount; i++)
                        {
                            backTrackCoverages[i] = ReadCoverage(offset + reader.ReadUInt16(), reader);
                        }
                        int inputCount = reader.ReadUInt16();
                        Coverage[] inputCoverages = new Coverage[inputCount];
                        for (int i = 0; i < inputCount; i++)
                        {
                            inputCoverages[i] = ReadCoverage(offset + reader.ReadUInt16(), reader);
                        }
                        int lookaheadCount = reader.ReadUInt16();
                        Coverage[] lookAheadCoverages = new Coverage[lookaheadCount];
                        for (int i = 0; i < lookaheadCount; i++)
                        {
                            lookAheadCoverages[i] = ReadCoverage(offset + reader.ReadUInt16(), reader);
                        }
                        // The lookup records follow the last lookahead offset directly and are
                        // read inline.
                        int subLookupCount = reader.ReadUInt16();
                        ClassDefinitionRange[] subLookupRecords = new ClassDefinitionRange[subLookupCount];
                        for (int i = 0; i < subLookupCount; i++)
                        {
                            subLookupRecords[i] = ClassDefinitionRange.Read(reader);
                        }
                        AddLookupEntry(new CoverageChainRule(backTrackCoverages, inputCoverages, lookAheadCoverages, subLookupRecords));
                        #endregion Coverage Chaining Context Glyph Positioning
                        break;
                }
            }
            finally
            {
                reader.BaseStream.Position = cPos;
            }
        }

        /// <summary>
        /// Unwraps an extension subtable: format 1, the wrapped lookup type, and a 32-bit offset
        /// relative to this extension subtable, which lets the real subtable lie beyond 16-bit
        /// offset range. Parsing continues through ReadLookupSubtable with the wrapped type; any
        /// other format is skipped.
        /// </summary>
        private void ReadExtensionLookup(long offset, BinaryReader reader)
        {
            long cPos = reader.BaseStream.Position;
            reader.BaseStream.Position = offset;
            try
            {
                if (reader.ReadInt16() != 0x0001)
                    return;
                var lookupType = (LookupType)reader.ReadUInt16();
                var lookupOffset = reader.ReadInt32();
                ReadLookupSubtable(lookupType, offset + lookupOffset, reader);
            }
            finally { 
                reader.BaseStream.Position = cPos;
            }
        }

        /// <summary>
        /// Sends a subtable to the reader for its lookup type, and types not listed add nothing.
        /// Each reader shown here seeks and restores the position itself, so this method leaves the
        /// position alone.
        /// </summary>
        private void ReadLookupSubtable(LookupType lookupType,
            long offset, BinaryReader reader)
        {
            switch (lookupType)
            {
                case LookupType.SinglePositioning:
                    ReadPositioningSubtable(offset, reader);
                    break;
                case LookupType.PairPositioning:
                    ReadPairPositioning(offset, reader);
                    break;
                case LookupType.CursivePositioning:
                    ReadCursivePositioning(offset, reader);
                    break;
                case LookupType.MarkToBasePositioning:
                    ReadMarkToBasePositioning(offset, reader);
                    break;
                case LookupType.MarkToLigaturePositioning:
                    ReadMarkToLigaturePositioning(offset, reader);
                    break;
                case LookupType.MarkToMarkPositioning:
                    ReadMarkToMarkPositioning(offset, reader);
                    break;
                case LookupType.ContextPositioning:
                    ReadContextualRule(offset, reader);
                    break;
                case LookupType.ChainedContextPositioning:
                    ReadChainedContextRule(offset, reader);
                    break;
                case LookupType.ExtensionPositioning:
                    ReadExtensionLookup(offset, reader);
                    break;
            }
        }

        /// <summary>
        /// Reads one lookup table: type, flag, subtable count, and the array of subtable offsets
        /// relative to the lookup start. The Lookup is added to lookups before any subtable is
        /// parsed, so every AddLookupEntry call made while parsing comes after its insertion.
        /// </summary>
        private void ReadLookup(long offset, BinaryReader reader)
        {
            long cPos = reader.BaseStream.Position;
            reader.BaseStream.Position = offset;
            try
            {
                var lookupType = (LookupType)reader.ReadUInt16();
                ushort lookupFlag = reader.ReadUInt16();
                ushort subTableCount = reader.ReadUInt16();
                var lookup = new Lookup(lookupType, lookupFlag);
                lookups.Add(lookup);
                for (int i = 0; i < subTableCount; i++)
                {
                    ushort lookupOffset = reader.ReadUInt16();
                    ReadLookupSubtable(lookupType, offset + lookupOffset, reader);
                }
                // The mark filtering set index follows the subtable offsets in the table, so it
                // can only be read once the loop has consumed every offset.
                if (lookup.UseMarkFilteringSet)
                {
                    lookup.MarkFilteringSet = reader.ReadUInt16();
                }

            }
            finally
            {
                reader.BaseStream.Position = cPos;
            }
        }

        #region ** overrides

        /// <summary>
        /// Runs the table readers in order and stops at the first that returns false.
        /// ReadFontMetrics must come first because ReadGlyphClassDef sizes its array by
        /// glyphCount2, which it reads from maxp. Missing kern, GDEF or GPOS tables return true.
        /// Missing head, hhea, name, loca or glyf tables clear the tables and fail.
        /// </summary>
        protected virtual void Init()
        {
            if (!ReadFontMetrics()) return;
            if (!ReadNameTable()) return;
            if (!ReadCMap()) return;
            if (!ReadGsubTable()) return;
            if (!ValidateLocaTable()) return;
            if (!ValidateGlyfTable()) return;
            if (!ReadKernTable()) return;
            if (!ReadGdefTable()) return;
            ReadGposTable();
        }
        /// <summary>
        /// Returns a stream over the named table, or null when the font lacks it; every caller here
        /// treats null that way. The base implementation throws NotSupportedException, so a
        /// subclass must override it before Init runs.
        /// </summary>
        public virtual Stream GetFontTableStream(string name)
        {
            throw new NotSupportedException();
        }
        #endregion ** overrides

        #region ** internals
        /// <summary>
        /// glyph positioning table
        /// </summary>
        private bool ReadGposTable()
        {
            // Offsets in the GPOS header are relative to the table start, and the stream begins at
            // the table, so they are used directly as positions.
            var tableStream = GetFontTableStream("GPOS");
            if (tableStream == null)
                return true;
            using (tableStream)
            {
                using (BigEndianBinaryReader reader = new BigEndianBinaryReader(tableStream))
                {
                    int version = reader.ReadInt32();
                    ushort scriptListOffset = reader.ReadUInt16();
                    ushort featureListOffset = reader.ReadUInt16();
                    ushort lookupListOffset = reader.ReadUInt16();
                    scriptTables = ScriptRecord.ReadScriptList(scriptListOffset, reader);
                    featureTables = FeatureTable.ReadFeatureTables(featureListOffset, reader);
                    // The lookup list is a count followed by 16-bit offsets relative to the list.
                    // ReadLookup restores the position after each lookup, so the loop reads the
                    // offsets in sequence.
                    reader.BaseStream.Position = lookupListOffset;
                    ushort lookupCount = reader.ReadUInt16();
                    for (int i = 0; i < lookupCount; i++)
                    {
                        ushort lookupOffset = reader.ReadUInt16();
                        ReadLookup(lookupListOffset + lookupOffset, reader);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// kerning table
        /// </summary>
        private bool ReadKernTable()
        {
            // The kern table is optional: without it the method succeeds and kernSubtables is left
            // unchanged.
            var tableStream = GetFontTableStream("kern");
            if (tableStream == null) 
                return true;
            using (tableStream)
            {
                using (BigEndianBinaryReader reader = new BigEndianBinaryReader(tableStream))
                {
                    // Only the version 0 header (16-bit version and subtable count) is parsed. Any
                    // other first word, such as the start of a 32-bit version 1.0 header, leaves
                    // an empty subtable array and still succeeds.
                    int version = reader.ReadUInt16();
                    if (version != 0x0000)
                    {
                        kernSubtables = new KernSubtable[0];
                        return true;
                    }
                    int tableCount = reader.ReadUInt16();
                    kernSubtables = new KernSubtable[tableCount];
                    // curPos tracks each subtable's start. After KernSubtable.ReadFrom, the
                    // subtable's own version and length are reread and the length is added, so a
                    // first subtable at 4 with length 20 puts the next at 24.
                    long curPos = reader.BaseStream.Position;
                    for(int i =0 ; i< tableCount; i++)
                    {
                        kernSubtables[i] = KernSubtable.ReadFrom(curPos, reader);
                        reader.BaseStream.Position = curPos;
                        reader.ReadUInt16(); // version
                        curPos += reader.ReadUInt16();
                        // When the computed start reaches the stream end, the loop stops and the
                        // remaining kernSubtables slots stay null.
                        if (curPos >= tableStream.Length) break; // avoid fake position
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// glyph definition table
        /// </summary>
        private bool ReadGdefTable()
        {
            var tableStream = GetFontTableStream("GDEF");
            if (tableStream == null) return true;
            using (tableStream)
            {
                using (BigEndianBinaryReader reader = new BigEndianBinaryReader(tableStream))
                {
                    // The GDEF header is a 32-bit version followed by the glyph class definition
                    // offset. Zero means the font has no glyph classes, and no other part of GDEF
                    // is read.
                    int version = reader.ReadInt32();
                    int classDefOffset = reader.ReadUInt16();
                    if(classDefOffset!= 0x0000)
                    {
                        ReadGlyphClassDef(classDefOffset, reader);
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Fills glyphClasses, one slot per glyph up to glyphCount2. Format 1 gives a start glyph
        /// and a run of class values; format 2 gives glyph ranges with one class each. Glyphs not
        /// named keep the enum's default value, and glyphs at or beyond glyphCount2 are dropped.
        /// The array is created only when the table lists at least one entry.
        /// </summary>
        private void ReadGlyphClassDef(long offset, BinaryReader reader)
        {
            long cPos = reader.BaseStream.Position;
            reader.BaseStream.Position = offset;
            try
            {
                int classFormat = reader.ReadUInt16();
                if(classFormat == 1)
                {
                    int startGlyph = reader.ReadUInt16();
                    int classCount = reader.ReadUInt16();
                    if (classCount > 0)
                    {
                        // Class values are big-endian 16-bit numbers. Skipping one byte first and
                        // then reading class byte, skip byte per entry takes the low byte of each
                        // value: the bytes 00 01 00 03 give classes 1 and 3.
                        reader.ReadByte();
                        glyphClasses = new GlyphClass[glyphCount2];
                        for (int i = 0; i < classCount; i++)
                        {
                            var classValue = (GlyphClass)(reader.ReadByte());
                            // A start glyph near the end can run past the array; such entries are
                            // read but not stored.
                            if (startGlyph + i < glyphClasses.Length)
                                glyphClasses[startGlyph + i] = classValue;
                            reader.ReadByte();
                        }
                    }
                    return;
                }
                if (classFormat == 2)
                {
                    int rangeCount = reader.ReadUInt16();
                    if (rangeCount > 0)
                    {
                        glyphClasses = new GlyphClass[glyphCount2];
                        for (int j = 0; j < rangeCount; j++)
                        {
                            ushort startGlyph = reader.ReadUInt16();
                            int endGlyph = reader.ReadUInt16();
                            // As in format 1, the high byte of the 16-bit class is skipped and the
                            // low byte is used.
                            reader.ReadByte();
                            var classValue = (GlyphClass)(reader.ReadByte());

                            // endGlyph is clamped to the last array slot. For range 10–20 with
                            // glyphCount2 15, only glyphs 10 to 14 get the class, and a start past
                            // the end sets nothing. Where ranges overlap, the later one wins.
                            int lastGlyph = Math.Min(endGlyph, glyphClasses.Length - 1);
                            for (int i = startGlyph; i <= lastGlyph; i++)
                            {
                                glyphClasses[i] = classValue;
                            }
                        }
                    }
                }
            }
            finally
            {
                reader.BaseStream.Position = cPos;
            }
        
        }
        // tables head, hhea, maxp, vhea, OS/2 and post
        private bool ReadFontMetrics()
        {
            // head, hhea and name are required, and a missing one clears the tables and fails.
            // maxp and vhea are optional and leave their fields as they were. OS/2 and post fields
            // are reset before lookup.
            var stream = GetFontTableStream("head");
            if (stream == null) { ClearTables(); return false; }
            using (stream)
            {
                using (BigEndianBinaryReader reader = new BigEndianBinaryReader(stream))
                {
                    // Offset 18 of head is unitsPerEm. It becomes emSize, which scales every glyph
                    // width and the OS/2 fallbacks below.
                    reader.BaseStream.Position = 18;
                    emSize = reader.ReadUInt16();

                    reader.BaseStream.Position += 16; // jump unneeded fields
                    // The skip lands on position 36, where the font bounding box is stored as
                    // xMin, yMin, xMax, yMax.
                    boundsXMin = reader.ReadInt16();
                    boundsYMin = reader.ReadInt16();
                    boundsXMax = reader.ReadInt16();
                    boundsYMax = reader.ReadInt16();

                    lowestRecPpem = reader.ReadUInt16();

                    reader.BaseStream.Position = 51;
                    isBold = reader.ReadUInt16() == 0x0000;
                }
            }

            // verticle metrics hhea
            stream = GetFontTableStream("hhea");
            if (stream == null) { ClearTables(); return false; }
            using (stream)
            {
                using (BigEndianBinaryReader reader = new BigEndianBinaryReader(stream))
                {
                    // hhea ascender, descender and line gap start at offset 4. The descender is
                    // negative in the table, so its absolute value is stored. An OS/2 table, if
                    // present, overwrites all three.
                    reader.BaseStream.Position = 4;
                    ascent = (ushort)reader.ReadInt16(); 
                    descent = (ushort)Math.Abs(reader.ReadInt16());
                    lineGap = reader.ReadInt16();

                    // Offset 34 of hhea is numberOfHMetrics, the count of glyphs with their own
                    // advance width.
                    reader.BaseStream.Position = 34;
                    glyphCount = reader.ReadUInt16();
                }
            }

            // number of glyphs
            stream = GetFontTableStream("maxp");
            if (stream != null)
            {
                using (stream)
                {
                    using (BigEndianBinaryReader reader = new BigEndianBinaryReader(stream))
                    {
                        // maxp versions 1.0 (0x00010000) and 0.5 (0x00005000) both carry numGlyphs
                        // next; any other version leaves glyphCount2 unchanged.
                        int ver = reader.ReadInt32();
                        if (ver == 0x00010000 || ver == 0x00005000)
                            glyphCount2 = reader.ReadUInt16();
                    }
                }
            }

            // verticle metrics vhea
            stream = GetFontTableStream("vhea");
            if (stream != null)
            {
                using (stream)
                {
                    using (BigEndianBinaryReader reader = new BigEndianBinaryReader(stream))
                    {
                        // vhea mirrors hhea: ascent, descent and line gap from offset 4, and the
                        // long vertical metric count at 34.
                        reader.BaseStream.Position = 4;
                        verticalAscent = reader.ReadUInt16();
                        verticalDescent = reader.ReadUInt16();
                        verticalLineGap = reader.ReadInt16();

                        reader.BaseStream.Position = 34;
                        verticalMetricCount = reader.ReadUInt16();
                    }
                }
            }

            // OS/2
            embeddingType = 0;
            // These fields are reset so that without an OS/2 table they read as zero or null.
            selectionFlags = 0;
            panose = null;
            stream = GetFontTableStream("OS/2");
            if (stream != null)
            {
                using (stream)
                {
                    using (BigEndianBinaryReader reader = new BigEndianBinaryReader(stream))
                    {
                        // Fields are read in table order: version, average width, weight class, a
                        // skipped width class, fsType into embeddingType, then 20 bytes to
                        // position 30, from which selectionFlags is read, and the 10-byte PANOSE
                        // at 32.
                        os2Version = reader.ReadUInt16();
                        averageCharWidth = reader.ReadUInt16();
                        weightClass = reader.ReadUInt16();
                        reader.BaseStream.Position += 2;
                        embeddingType = reader.ReadUInt16();
                        reader.BaseStream.Position += 20;
                        selectionFlags = reader.ReadUInt16();
                        panose = reader.ReadBytes(10);
                        // After PANOSE the position is 42. Version 0 skips 10 bytes. Later
                        // versions skip the 16-byte Unicode ranges, the 4-byte vendor ID and the
                        // 2-byte field at 62, reaching usFirstCharIndex at 64.
                        if (os2Version == 0)
                            reader.BaseStream.Position += 10;
                        else
                            reader.BaseStream.Position += 22;
                        firstCharIndex = reader.ReadUInt16();
                        lastCharIndex = reader.ReadUInt16();
                        typoAscender = reader.ReadInt16();
                        typoDescender = reader.ReadInt16();
                        short typoLineGap = reader.ReadInt16();

                        // OS/2 winAscent and winDescent replace the hhea values.
                        ascent = reader.ReadUInt16();
                        descent = reader.ReadUInt16();
                        // The line gap is the typographic gap minus the amount by which winAscent
                        // plus winDescent exceed the em, floored at 0. With typoLineGap 90, ascent
                        // 900, descent 200 and emSize 1000 it is 90 - 1100 + 1000 = -10, so 0.
                        // With ascent 800 it stays 90.
                        lineGap = (short)Math.Max(0, typoLineGap - ascent - descent + emSize);

                        // Version 2 and later hold sxHeight and sCapHeight at 86 and 88, after the
                        // 8-byte code page ranges. Older or shorter tables fall back to 70% of the
                        // em for cap height and half of that for x height, giving 1433 and 716 for
                        // emSize 2048.
                        if (os2Version > 1 && stream.Length > 86)
                        {
                            reader.BaseStream.Position += 8;
                            xHeight = reader.ReadInt16();
                            capHeight = reader.ReadInt16();
                        }
                        else
                        {
                            capHeight = (short)(0.7 * emSize);
                            xHeight = (short)(capHeight / 2);
                        }
                    }
                }
            }

            // italic angle
            italicAngle = 0.0f;
            fixedPitch = false;
            stream = GetFontTableStream("post");
            if (stream != null)
            {
                using (stream)
                {
                    using (BigEndianBinaryReader reader = new BigEndianBinaryReader(stream))
                    {
                        // post stores italicAngle at offset 4 as 16.16 fixed point: a signed
                        // integer part and an unsigned fraction. For -11.5 the words are -12 and
                        // 0x8000, giving -12 + 0.5.
                        reader.BaseStream.Position = 4;
                        short mantissa = reader.ReadInt16();
                        int fraction = reader.ReadUInt16();
                        italicAngle = mantissa + fraction / 65536f;

                        // Skipping underline position and thickness lands on isFixedPitch at
                        // offset 12; any nonzero value marks a monospaced font.
                        reader.BaseStream.Position += 4;
                        fixedPitch = reader.ReadInt32() != 0;
                    }
                }
            }
            return true;
        }
        // table name
        private bool ReadNameTable()
        {
            // Builds fullName, familyName and postScriptName. Records for name IDs 1 (family), 4
            // (full) and 6 (PostScript) are decoded and sorted into three lists. Each list is then
            // searched for a Unicode-platform record, then a Macintosh one, then any record with
            // language 0x0409. A missing full or family name clears the tables and fails; the
            // PostScript name is optional.
            var stream = GetFontTableStream("name");
            if (stream == null) { ClearTables(); return false; }

            var fullNames = new List<NameRecord>();
            var names = new List<NameRecord>();
            var psNames = new List<NameRecord>();

            using (stream)
            {
                using (BigEndianBinaryReader reader = new BigEndianBinaryReader(stream))
                {
                    // The header is format, record count and string storage offset. The 12-byte
                    // records follow, and each record's string offset is relative to that storage.
                    reader.BaseStream.Position = 2;
                    int count = reader.ReadUInt16();
                    int stringOffset = reader.ReadUInt16();

                    for (int i = 0; i < count; i++)
                    {
                        int platformID = reader.ReadUInt16();
                        int encodingID = reader.ReadUInt16();
                        int languageID = reader.ReadUInt16();
                        int nameID = reader.ReadUInt16();
                        int length = reader.ReadUInt16();
                        int offset = reader.ReadUInt16();

                        // skip unknown
                        if (nameID != 1 && nameID != 4 && nameID != 6)
                            continue;

                        // The position after the record is saved so reading the string keeps the
                        // place in the record list. Skipped records need no restore because all
                        // six fields were already read.
                        long pos = reader.BaseStream.Position;
                        reader.BaseStream.Position = stringOffset + offset;
                        byte[] bytes = reader.ReadBytes(length);
                        // Platforms 0 and 3, and platform 2 with encoding 1, store UTF-16BE text.
                        bool isUnicode = (platformID == 0 || platformID == 3 || (platformID == 2 && encodingID == 1));

                        string str;
                        if (isUnicode)
                        {
                            str = Encoding.BigEndianUnicode.GetString(bytes, 0, bytes.Length);
                        }
                        else
                        {
                            // Other text goes through GetCharFromTableStream. Macintosh records
                            // pass 0; others pass their language ID and retry with 0 if that
                            // throws.
                            if (platformID == 1)
                                str = GetCharFromTableStream(0, bytes);
                            else
                            {
                                try
                                {
                                    str = GetCharFromTableStream(languageID, bytes);
                                }
                                catch (Exception)
                                {
                                    str = GetCharFromTableStream(0, bytes);
                                }
                            }
                        }

                        // cleanup
                        str = str.Trim(new char[] { ' ', '\0' }).Split(new char[] { '\n', '\r' })[0];

                        // Each string is stored with its platform, encoding and language so the
                        // selection below can filter on them.
                        switch (nameID)
                        {
                            case 1:
                                names.Add(new NameRecord(platformID, encodingID, languageID, str));
                                break;
                            case 4:
                                fullNames.Add(new NameRecord(platformID, encodingID, languageID, str));
                                break;
                            case 6:
                                psNames.Add(new NameRecord(platformID, encodingID, languageID, str));
                                break;
                        }
                        reader.BaseStream.Position = pos;
                    }
                }
            }

            // These predicates define the fallback order used for each of the three names.
            Predicate<NameRecord> predIsUnicode = delegate(NameRecord ne) { return ne.PlatformID == 0; };
            Predicate<NameRecord> predIsMac = delegate(NameRecord ne) { return ne.PlatformID == 1; };
            Predicate<NameRecord> predIsEnUs = delegate(NameRecord ne) { return ne.LanguageID == 0x0409; };

            // Full Name
            NameRecord entry = fullNames.Find(predIsUnicode);

            // An empty result moves on to the next preference. A font whose only full name is a
            // Windows record in language 0x040C matches none of the three filters, so it fails
            // here.
            if (entry.IsEmpty)
                entry = fullNames.Find(predIsMac);
            if (entry.IsEmpty)
                entry = fullNames.Find(predIsEnUs);
            if (!entry.IsEmpty)
                fullName = entry.Name;
            else
            {
                ClearTables();
                return false;
            }

            // Family Name
            entry = names.Find(predIsUnicode);
            if (entry.IsEmpty)
                entry = names.Find(predIsMac);
            if (entry.IsEmpty)
                entry = names.Find(predIsEnUs);
            if (!entry.IsEmpty)
                familyName = entry.Name;
            else
            {
                ClearTables();
                return false;
            }

            // PS Name
            entry = psNames.Find(predIsUnicode);
            if (entry.IsEmpty)
                entry = psNames.Find(predIsMac);
            if (entry.IsEmpty)
                entry = psNames.Find(predIsEnUs);
            if (!entry.IsEmpty)
                postScriptName = entry.Name;

            return true;
        }
        // table loca
        private bool ValidateLocaTable()
        {
            // Only checks that loca exists; the stream is disposed at once and the table is not
            // parsed here.
            Stream stream = GetFontTableStream("loca");
            if (stream == null) { ClearTables(); return false; }

            stream.Dispose();
            return true;
        }
        // glyf
        private bool ValidateGlyfTable()
        {
            // Applies the same presence-only check to glyf.
            Stream stream = GetFontTableStream("glyf");
            if(stream == null) {ClearTables(); return false; }
            stream.Dispose();
            return true;
        }

        /// <summary>
        /// Packs a table name into an int with the first character in the lowest byte. The loop
        /// walks from the last character, shifting the key left by 8 before adding each one, so
        /// "ab" gives ('b' &lt;&lt; 8) + 'a' = 0x6261.
        /// </summary>
        protected static int GetTableCode(string tableName)
        {
            int key = 0;
            for (int k = tableName.Length - 1; k >= 0; --k)
            {
                key <<= 8;
                key += (int)tableName[k];
            }
            return key;
        }

        /// <summary>
        /// A character counts as supported when the horizontal lookup through the character maps
        /// finds a glyph.
        /// </summary>
        public bool IsCharSupported(char ch)
        {
            var gm = GetMetrics(ch, false);
            return !gm.IsEmpty;
        }

        /// <summary>
        /// Compares the panose values for two font subsets.
        /// The comparison is performed only if both fonts have the same pitch,
        /// the panose value arrays have the same length
        /// and their first values are equal.
        /// </summary>
        ///<param name="fss">FontSubSet instance</param>
        /// <returns>difference between panose values</returns>
        public int GetPanoseIndex(FontSubSet fss)
        {
            // -1 means "not comparable". Otherwise the result is the sum of absolute differences
            // of PANOSE bytes 1 onward, which is never negative. For bytes 2,5,3 against 2,4,6 it
            // is |5-4| + |3-6| = 4.
            if (IsInvalid || fss.IsInvalid)
                return -1;
            if (IsFixedPitch != fss.IsFixedPitch)
                return -1;
            if (panose == null || fss.panose == null)
                return -1;

            if (panose.Length == 0 || panose.Length != fss.panose.Length)
                return -1;

            if (panose[0] != fss.panose[0])
                return -1;

            int difMax = 0;
            for (int i = 1; i < panose.Length; i++)
                difMax += Math.Abs(panose[i] - fss.panose[i]);

            return difMax;
        }
        /// <summary>
        /// Scales the advance width to 1000 units per em with integer division, so advance 1229 at
        /// emSize 2048 gives 1229000 / 2048 = 600. Returns 0 when no advance widths are loaded.
        /// </summary>
        public int GetGlyphWidth(int glyphIndex)
        {
            if (advanceWidths == null)
                return 0;
            return 1000 * (int)GetAdvanceWidth(glyphIndex) / emSize;
        }

        /// <summary>
        /// Glyphs with an index above advanceWidthCount all share the width stored at
        /// advanceWidthCount, the way hmtx lets trailing glyphs reuse the last advance.
        /// </summary>
        internal ushort GetAdvanceWidth(int index)
        {
            if (advanceWidths == null)
                return 0;
            if (index <= advanceWidthCount)
                return advanceWidths[index];
            else
                return advanceWidths[advanceWidthCount];
        }

        /// <summary>
        /// Clamps vertical advances the same way, using verticalAdvanceCount.
        /// </summary>
        internal ushort GetVerticalAdvance(int index)
        {
            if (index <= verticalAdvanceCount)
                return verticalAdvanceHeights[index];
            else
                return verticalAdvanceHeights[verticalAdvanceCount];
        }

        /// <summary>
        /// Resolves a surrogate pair by combining the halves into one code point and looking it up
        /// in utf32Cmap only. Without that map or a matching entry, GlyphMetrics.Empty is returned.
        /// </summary>
        public GlyphMetrics GetMetrics(char highSurrogate, char lowSurrogate)
        {
            if (utf32Cmap != null)
            {
                ushort value;
                int utf32 = CodeRange.ToUtf32(highSurrogate, lowSurrogate);
                if (utf32Cmap.TryGetValue(utf32, out value))
                {
                    return new GlyphMetrics 
                    {
                        CharCode = utf32, 
                        Index = (char)value, 
                        Width = GetGlyphWidth(value)
                    };
                }
            }
            return GlyphMetrics.Empty;
        }

        /// <summary>
        /// Tries up to four lookups and stops at the first hit: utf32Cmap, bmpCmap,
        /// fontSpecificGlyphMap by the raw code, then, for symbol fonts, fontSpecificGlyphMap with
        /// a remapped code. For vertical text, a glyph found in substitutions is then swapped for
        /// its vertical form.
        /// </summary>
        public GlyphMetrics GetMetrics(char ch, bool vertical)
        {
            ushort value = 0;

            GlyphMetrics gm = GlyphMetrics.Empty;
            if (utf32Cmap != null && utf32Cmap.TryGetValue(ch, out value))
            {
                gm = new GlyphMetrics
                {
                    Char = ch,
                    Index = (char)value,
                    Width = GetGlyphWidth(value)
                };
            }

            // bmpCmap is skipped when a symbol cmap and a font-specific map are both present, so
            // symbol fonts go straight to their own map.
            if (gm.IsEmpty && (!hasSymbolCMap || fontSpecificGlyphMap == null) && bmpCmap != null)
            {
                if (bmpCmap.TryGetValue((ushort)ch, out value))
                {
                    gm = new GlyphMetrics
                    {
                        Char = ch,
                        Index = (char)value,
                        Width = GetGlyphWidth(value),
                    };
                }
            }
            if (gm.IsEmpty && fontSpecificGlyphMap != null)
            {
                if (fontSpecificGlyphMap.TryGetValue((ushort)ch, out value))
                {
                    gm = new GlyphMetrics
                    {
                        Char = ch,
                        Index = (char)value,
                        Width = GetGlyphWidth(value),
                    };
                }
                else if (hasSymbolCMap)
                {
                    // fonts with Symbol encoding tend to be encoded with
                    // U+F000 through U+F0FF or U+0000 through U+00FF, so just
                    // mask the char's high byte and try again
                    char ch2 = ch <= LevelMask ? (char)(ch | (0xF << 12)) : (char)(ch & 0xFFF);
                    // Codes no greater than LevelMask get 0xF000 set, so 0x0041 becomes 0xF041.
                    // Larger codes keep only their low 12 bits, so 0xF041 becomes 0x041 when it is
                    // above LevelMask.
                    if (fontSpecificGlyphMap.TryGetValue(ch2, out value))
                    {
                        gm = new GlyphMetrics
                        {
                            Char = ch,
                            Index = (char)value,
                            Width = GetGlyphWidth(value),
                        };
                    }
                }
            }
            if (vertical && !gm.IsEmpty && substitutions != null)
            {
                // Only Index changes; Char and Width stay as computed for the horizontal glyph.
                if (substitutions.TryGetValue((ushort)gm.Index, out ushort verticalIndex))
                    gm.Index = (char)verticalIndex;
            }

            return gm;
        }
        #endregion ** internals   
    }
}
