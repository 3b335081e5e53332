using System;
using System.ComponentModel;
using System.Xml.Serialization;
using C1.FenleVel.NativeSerialization;
using C1.FenleVel.Serialization;

namespace C1.FenleVel
{
    #region PageAreaBase
    /// <summary>
    /// Defines an area on the page (such as a column or a header area).
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [C1ClassSerialization(true)]
    public abstract class PageAreaBase : IC1NativeSerializable
    {
        /// <summary>
        /// Gets the page this area belongs to.
        /// </summary>
        public abstract C1Page Page { get; }
        /// <summary>
        /// Gets the <see cref="C1PrintDocument"/> this area belongs to.
        /// </summary>
        public C1PrintDocument Document { get { return Page.Document; } }

        /// <summary>
        /// Stored in page coordinates; written only through SetBounds.
        /// </summary>
        [XmlAttribute("Bounds")]
        private RectangleD m_Bounds;
        /// <summary>
        /// Gets the <see cref="RectangleD"/> describing the area on the page.
        /// </summary>
        public RectangleD Bounds { get { return m_Bounds; } }

        #region NativeSerialization
        /// <summary>
        /// Tag range 1 is used by this base class; derived classes use their own ranges, e.g. 1001
        /// and 2001, so their property tags do not collide.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal const int BoundsSerialTag = 1;

        private const int Idx_Bounds = 1;
        internal virtual void NS_Serialize(NativeWriter serializer)
        {
            // An empty rectangle is not written, so on load m_Bounds keeps its default value.
            serializer.WriteRectangleDPropertyIfNotEmpty(Idx_Bounds, m_Bounds);
        }
        internal virtual void NS_Deserialize(NativeReader deserializer)
        {
            // Each property is preceded by a true flag; a false flag ends the list. Unknown
            // positions are skipped without reading a value.
            while (deserializer.ReadBool())
                NS_DeserializeProp(deserializer);
        }
        internal virtual void NS_DeserializeProp(NativeReader deserializer)
        {
            if (deserializer.Position == Idx_Bounds)
                m_Bounds = deserializer.ReadRectangleD();
        }

        void IC1NativeSerializable.Serialize(NativeWriter serializer)
        {
            NS_Serialize(serializer);
        }

        void IC1NativeSerializable.Deserialize(NativeReader deserializer)
        {
            NS_Deserialize(deserializer);
        }
        #endregion

        /// <summary>
        /// Derived areas override this to clear their children.
        /// </summary>
        internal virtual void InternalClearTemporaryInfo()
        {
        }
        internal virtual void ClearTemporaryInfo()
        {
            InternalClearTemporaryInfo();
        }

        internal void SetBounds(double left, double top, double width, double height)
        {
            m_Bounds = new RectangleD(left, top, width, height);
        }
    }
    #endregion


    #region PageArea
    /// <summary>
    /// Defines a content area (such as a page body or a page header).
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public abstract class PageArea : PageAreaBase
    {
        /// <summary>
        /// Plain areas have no columns; only the body overrides ColumnCount and the indexer.
        /// </summary>
        internal PageArea() {}

        /// <summary>
        /// Gets the number of columns in the content.
        /// </summary>
        public virtual int ColumnCount { get { return 0; } }

        /// <summary>
        /// Gets the content column by its index.
        /// </summary>
        public virtual PageColumn this[int index]
        {
            // Any index throws here because a plain area holds no columns.
            get { throw new ArgumentException("index"); }
        }
    }
    #endregion
}
