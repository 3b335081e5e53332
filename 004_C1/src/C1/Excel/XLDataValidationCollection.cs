using System.Collections.ObjectModel;

namespace C1.Excel
{
    /// <summary>
    /// Collection of data validation rules for a worksheet.
    /// </summary>
    public class XLDataValidationCollection : Collection<XLDataValidation> 
    {
        #region object model

        /// <summary>
        /// Gets a worksheet this collection of data validations belongs to.
        /// </summary>
        public XLSheet Sheet { get; private set; }

        /// <summary>
        /// Gets or sets value indicating whether embedded prompts are displayed or not while working
        /// with constraints in this collection.
        /// </summary>
        public bool DisablePrompts { get; set; }

        /// <summary>
        /// Gets or sets the X-offset of upper left corner of the dialog box, which display prompt to user
        /// while working with constraints in this collection.
        /// </summary>
        public int XWindow { get; set; }

        /// <summary>
        /// Gets or sets the Y-offset of upper left corner of the dialog box, which display prompt to user
        /// while working with constraints in this collection.
        /// </summary>
        public int YWindow { get; set; }

        /// <summary>
        /// Gets or sets a 1-based index into the set of legacy drawings (not modeled) for the corresponding dropdown
        /// arrow for the current validation. Must be zero if there is no dropdown arrow for the current
        /// validation (i.e. it shall be zero for list validation types when the dropdown arrow is hidden).
        /// </summary>
        public int ObjectId { get; set; }

        #endregion


        #region ctor

        /// <summary>
        /// ObjectId starts at -1 until a DataValidations header is read or the value is set.
        /// </summary>
        internal XLDataValidationCollection(XLSheet sheet)
        {
            ObjectId = -1;
            Sheet = sheet;
        }

        #endregion


        #region support methods

        /// <summary>
        /// Each rule is shallow-cloned, so the new sheet's rules still report the original workbook
        /// as Book and share their Ranges and formulas.
        /// </summary>
        internal XLDataValidationCollection CloneForSheet(XLSheet sheet)
        {
            var res = new XLDataValidationCollection(sheet);
            foreach (XLDataValidation dv in this)
                res.Add(dv.Clone());

            return res;
        }

        #endregion

        
        #region Biff

        /// <summary>
        /// The DataValidations header carries 10 skipped bytes, then the object id and the rule
        /// count. That count is stored but never checked against the DataValidation records added
        /// afterwards.
        /// </summary>
        internal void ReadRecord(BiffReader b)
        {
            switch (b.RecordType)
            {
                case BiffRecordType.DataValidations:
                    b.ReadBytes(10);
                    ObjectId = b.ReadInt32();
                    m_validationCount = b.ReadInt32();
                    break;

                case BiffRecordType.DataValidation:
                    var val = new XLDataValidation(Sheet.Book);
                    val.ReadValidation(b);
                    Add(val);
                    break;
            }
        }

        /// <summary>
        /// Nothing is written for a sheet with no rules. Otherwise the header's count comes from
        /// Count, and the header must come before the individual rule records.
        /// </summary>
        internal void WriteRecord(BiffWriter b)
        {
            if (Count <= 0)
                return;

            b.BeginRecord(BiffRecordType.DataValidations);
            for (int i = 0; i < 10; i++)
                b.WriteByte(0);
            b.WriteInt32(ObjectId);
            b.WriteInt32(Count);
            b.EndRecord();

            //write all constraints
            for (int i = 0; i < Count; i++)
                this[i].WriteValidation(b);
        }
        #endregion


        #region privates

        int m_validationCount;

        #endregion
    }
}
