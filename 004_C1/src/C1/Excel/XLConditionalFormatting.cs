using System;
using System.Collections.ObjectModel;

namespace C1.Excel
{
    /// <summary>
    /// Represents a collection of XLConditionalFormattingRule objects.
    /// </summary>
    public class XLConditionalFormattingRuleCollection : Collection<XLConditionalFormattingRule>
    {
        internal XLConditionalFormattingRuleCollection(XLConditionalFormatting conditionalFormatting)
        {
            // Every rule collection is created by the formatting object that owns it, so the owner
            // reference is never null.
            System.Diagnostics.Debug.Assert(conditionalFormatting != null);
            ConditionalFormatting = conditionalFormatting;
        }

        /// <summary>
        /// Returns the XLConditionalFormatting object containing this collection.
        /// </summary>
        public XLConditionalFormatting ConditionalFormatting { get; private set; }

        internal XLConditionalFormattingRuleCollection CloneFor(XLConditionalFormatting conditionalFormatting)
        {
            // The copy is bound to the new owner and each rule is cloned, so edits to the copy
            // never reach rules of this collection.
            XLConditionalFormattingRuleCollection rc = new XLConditionalFormattingRuleCollection(conditionalFormatting);
            foreach (XLConditionalFormattingRule rule in this)
            {
                rc.Add(rule.Clone());
            }
            return rc;
        }
    }

    /// <summary>
    /// Defines new formatting based on a condition. Each XLConditionalFormatting object can contain multiple
    /// cell ranges and XLConditionalFormattingRule objects.
    /// </summary>
    public class XLConditionalFormatting
    {
        private XLConditionalFormattingRuleCollection _rules;
        private XLConditionalFormattingRangeCollection _ranges;

        /// <summary>
        /// Initializes a new instance of an XLConditionalFormatting class.
        /// </summary>
        public XLConditionalFormatting()
        {
            Rules = new XLConditionalFormattingRuleCollection(this);
            Ranges = new XLConditionalFormattingRangeCollection(this);
        }

        /// <summary>
        /// Returns the XLConditionalFormattingRuleCollection collection of rules.
        /// </summary>
        public XLConditionalFormattingRuleCollection Rules
        {
            get
            {
                return _rules;
            }
            private set
            {
                _rules = value;
            }
        }

        /// <summary>
        /// Returns the XLConditionalFormattingRangeCollection collection of ranges.
        /// </summary>
        public XLConditionalFormattingRangeCollection Ranges
        {
            get
            {
                return _ranges;
            }
            private set
            {
                _ranges = value;
            }
        }

        /// <summary>
        /// Creates a copy of this XLConditionalFormatting object, including its rules and ranges.
        /// </summary>
        public XLConditionalFormatting Clone()
        {
            // MemberwiseClone still shares the rule and range collections with the source, so both
            // are replaced below before the copy is returned.
            XLConditionalFormatting cf = (XLConditionalFormatting) MemberwiseClone();
            // The new collection must point at the copy rather than at this object, or rules added
            // to it would report the wrong owner.
            cf.Rules = new XLConditionalFormattingRuleCollection(cf);
            foreach (XLConditionalFormattingRule rule in Rules)
            {
                cf.Rules.Add(rule.Clone());
            }
            cf.Ranges = new XLConditionalFormattingRangeCollection(cf);
            foreach (XLRange r in Ranges)
            {
                cf.Ranges.Add(r.Clone());
            }
            return cf;
        }

        /// <summary>
        /// Builds the smallest rectangle that holds every range; with ranges (2,3)-(4,5) and
        /// (1,7)-(3,8) it gives (1,3)-(4,8).
        /// </summary>
        private static XLRange CoverAllConditionalFormattingRanges(XLConditionalFormattingRangeCollection ranges)
        {
            // The sentinels only make sense with at least one range; Write checks for that before
            // calling this.
            int rowFirst = int.MaxValue;
            int rowLast = int.MinValue;
            int colFirst = int.MaxValue;
            int colLast = int.MinValue;
            foreach (XLRange range in ranges)
            {
                rowFirst = Math.Min(rowFirst, range.RowFirst);
                rowLast = Math.Max(rowLast, range.RowLast);
                colFirst = Math.Min(colFirst, range.ColumnFirst);
                colLast = Math.Max(colLast, range.ColumnLast);
            }
            return new XLRange(rowFirst, colFirst, rowLast, colLast);
        }

        internal void Read(BiffReader rd)
        {
            // The rule count is read first, but the rules themselves come in the CF records that
            // follow this header.
            ushort cRules = rd.ReadUInt16();
            ushort flags = rd.ReadUInt16();

            // Bit 0 of the flags word carries the ToughRecalc setting; the other bits are not kept
            // on read.
            Ranges.ToughRecalc = (flags & 0x01) == 0x01;

            // The enclosing area is read only to move the reader forward; Write rebuilds it from
            // the ranges.
            XLRange encloseArea = new XLRange(rd);
            ushort cRefs = rd.ReadUInt16();
            for (int i = 0; i < cRefs; i++)
            {
                Ranges.Add(new XLRange(rd));
            }

            for (int i = 0; i < cRules; i++)
            {
                // Placeholder rules stay empty until the collection's Read fills them one by one
                // from the CF records that follow.
                Rules.Add(new XLConditionalFormattingRule());
            }
        }

        internal void Write(BiffWriter wr, int iCF)
        {
            // A header with no ranges or no rules is skipped, so the enclosing-area sentinels
            // never reach the file.
            if (Ranges.Count == 0 || Rules.Count == 0)
            {
                // If there's no conditional formatting rules or ranges, don't save the formatting at all.
                return;
            }
            XLRange encloseArea = CoverAllConditionalFormattingRanges(Ranges);

            wr.BeginRecord(BiffRecordType.CONDFMT);

            wr.WriteUInt16((ushort)Rules.Count);
            int flags = 0;
            if (Ranges.ToughRecalc)
            {
                flags |= 0x01;
            }
            // The bits above bit 0 hold the one-based index of this block; iCF 2 with ToughRecalc
            // set gives (3 << 1) | 1 = 7.
            flags |= ((iCF + 1) << 1);
            wr.WriteUInt16((ushort)flags);
            encloseArea.Write(wr);
            wr.WriteUInt16((ushort)Ranges.Count);
            foreach (XLRange range in Ranges)
            {
                range.Write(wr);
            }

            wr.EndRecord();
        }
    }

    /// <summary>
    /// Represents a collection of XLConditionalFormatting objects
    /// </summary>
    public class XLConditionalFormattingCollection : Collection<XLConditionalFormatting>
    {
        internal XLConditionalFormattingCollection(XLSheet sheet)
        {
            System.Diagnostics.Debug.Assert(sheet != null);
            Sheet = sheet;
        }

        /// <summary>
        /// Returns the XLSheet object containing this collection.
        /// </summary>
        public XLSheet Sheet { get; private set; }

        internal XLConditionalFormattingCollection CloneFor(XLSheet sheet)
        {
            XLConditionalFormattingCollection cc = new XLConditionalFormattingCollection(sheet);
            foreach (XLConditionalFormatting cf in this)
            {
                cc.Add(cf.Clone());
            }
            return cc;
        }

        internal void Read(BiffReader rd)
        {
            switch (rd.RecordType)
            {
                case BiffRecordType.CONDFMT:
                    // A CONDFMT header starts a new block, and the CF records after it belong to
                    // that block.
                    XLConditionalFormatting cf = new XLConditionalFormatting();
                    cf.Read(rd);
                    Add(cf);
                    break;

                // A CF record that comes before any header is dropped.
                case BiffRecordType.CF:
                    // a rule record belongs to the last header read; fill its first rule not loaded yet
                    if (Count > 0)
                    {
                        XLConditionalFormatting condFormat = base[Count - 1];
                        // Rules are read relative to the top-left cell of the first range, or
                        // (0,0) when the block has no ranges.
                        int row = condFormat.Ranges.Count > 0 ? condFormat.Ranges[0].RowFirst : 0;
                        int col = condFormat.Ranges.Count > 0 ? condFormat.Ranges[0].ColumnFirst : 0;
                        foreach (XLConditionalFormattingRule rule in condFormat.Rules)
                        {
                            if (rule.IsEmpty)
                            {
                                rule.Read(rd, Sheet, row, col);
                                // Only one placeholder is filled per record, so the rules keep the
                                // order in which their records appear.
                                break;
                            }
                        }
                    }
                    break;
            }
        }

        internal void Write(BiffWriter wr)
        {
            // iCF is a unique number that references this conditional format subrecord
            int iCF = 0;
            foreach (XLConditionalFormatting cf in this)
            {
                // Blocks whose first rule has a type code above 4 are left out, and they do not
                // use up an iCF number.
                if (cf.Rules.Count == 0 || (byte)cf.Rules[0].Type > 4)
                {
                    // If there's no conditional formatting rules in this object, or the first rule is an unsupported type, don't save anything
                    continue;
                }
                // iCF goes up only for blocks that were passed to Write, so the numbers stay
                // consecutive.
                cf.Write(wr, iCF++);

                // row/col of the first range, used as the offset for the rules
                int row = cf.Ranges.Count > 0 ? cf.Ranges[0].RowFirst : 0;
                int col = cf.Ranges.Count > 0 ? cf.Ranges[0].ColumnFirst : 0;

                // note that we need to save the rules after the CF header directly
                foreach (XLConditionalFormattingRule rule in cf.Rules)
                {
                    rule.Write(wr, Sheet, row, col);
                }
            }
        }

        internal void OnRowChanged(XLSheet sheet, int index, int count)
        {
            if (Sheet != sheet)
            {
                // ranges do not depend on this sheet
                return;
            }

            // A change at or past the last existing row cannot move any stored range.
            if (index >= sheet.Rows.Count)
            {
                // this row doesn't affect ranges
                return;
            }

            for (int i = 0; i < Count; i++)
            {
                foreach (XLRange range in this[i].Ranges)
                {
                    range.AdjustRows(index, count);
                }
            }
        }

        internal void OnColumnChanged(XLSheet sheet, int index, int count)
        {
            if (Sheet != sheet)
            {
                // ranges do not depend on this sheet
                return;
            }

            // A change at or past the last existing column cannot move any stored range.
            if (index >= sheet.Columns.Count)
            {
                // this column doesn't affect ranges
                return;
            }

            for (int i = 0; i < Count; i++)
            {
                foreach (XLRange range in this[i].Ranges)
                {
                    range.AdjustColumns(index, count);
                }
            }
        }
    }
}
