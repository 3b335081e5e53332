using System.ComponentModel;
using System.Xml.Serialization;
using C1.FenleVel.Localization;
using C1.FenleVel.NativeSerialization;
using C1.FenleVel.Scripting;
using C1.FenleVel.Serialization;

namespace C1.FenleVel
{
    /// <summary>
    /// The content area at the certain page. Contains columns divided by spaces.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class PageAreaBody : ChildPageArea
    {
        #region fields
        /// <summary>
        /// Set only by SetColumns or by loading; until then it is null and ColumnCount,
        /// IndexOfColumn and the indexer would throw.
        /// </summary>
        [XmlElement("Columns")]
        [C1TypeSerialization(C1TypeSerializationEnum.None)]
        [C1CollectionSerialization(false, true)]
        private PageColumn[] _columns;


        #endregion

        #region NativeSerialization
        /// <summary>
        /// Tag 2001 is this class's range, above the header and footer tags used by ResolvedPage.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal const int ColumnsSerialTag = 2001;

        private const int Idx_Rectangles = 2001;
        internal override void NS_Serialize(NativeWriter serializer)
        {
            base.NS_Serialize(serializer);
            // Writes all columns under one tag; on load the whole array is replaced.
            serializer.WriteObjectArrayProperty(Idx_Rectangles, _columns, true, true);
        }
        internal override void NS_DeserializeProp(NativeReader deserializer)
        {
            if (deserializer.Position == Idx_Rectangles)
            {
                _columns = deserializer.ReadObjectArray<PageColumn>();
            }
            else
                base.NS_DeserializeProp(deserializer);
        }
        #endregion
        #region ctor

        internal PageAreaBody() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="PageAreaBody"/> class.
        /// </summary>
        /// <param name="parent">The parent <see cref="PageArea"/>.</param>
        public PageAreaBody(PageArea parent)
            : base(parent)
        {
        }
        #endregion

        #region methods
        /// <summary>
        /// The array is kept as given, not copied, so later changes to it show through the body.
        /// </summary>
        internal void SetColumns(PageColumn[] columnRects)
        {
            this._columns = columnRects;
        }

        /// <summary>
        /// Returns columns index by column.
        /// </summary>
        public int IndexOfColumn(PageColumn column)
        {
            for (int i = 0; i < _columns.Length; i++)
            {
                // Compares by reference, so only the same column instance matches; -1 when it is
                // not in this body.
                if (_columns[i] == column)
                {
                    return i;
                }
            }
            return -1;
        }
        #endregion

        #region ** object model

        /// <summary>
        /// Get the number of the columns.
        /// </summary>
        public override int ColumnCount
        {
            get
            {
                return this._columns.Length;
            }
        }

        /// <summary>
        /// Get column by its index.
        /// </summary>
        public override PageColumn this[int index]
        {
            get
            {
                return this._columns[index];
            }
        }
        #endregion
    }
}
