using System;
using System.ComponentModel;
using C1.FenleVel.Localization;

namespace C1.FenleVel
{
    /// <summary>
    /// Collection of TagSys objects.
    /// </summary>
    public class SystemTagCollection : NamedCollection
    {
        #region ctor
        internal SystemTagCollection(ICollectionOwner owner) : base(owner)
        {
            AddSysTag(new TagPageNo());
            AddSysTag(new TagPageCount());
            AddSysTag(new TagPageX());
            AddSysTag(new TagPageXCount());
            AddSysTag(new TagPageY());
            AddSysTag(new TagPageYCount());
            AddSysTag(new TagHyperlinkPageNo());
            AddSysTag(new TagGeneratedDateTime());
            AddSysTag(new TagPrintedDateTime());
            AddSysTag(new TagLastFileName());
            AddSysTag(new TagLastPrinterName());
        }
        /// <summary>
        /// Writes to InnerList directly, since the checked add path would throw
        /// NotSupportedException through OnInsert.
        /// </summary>
        private void AddSysTag(TagSys tag)
        {
            // The name is registered before the tag is stored, so name lookups find it.
            InternalSetName(tag, tag.Name);
            this.InnerList.Add(tag);
            ((IOwnedCollectionItem)tag).Owner = this;
        }

        #endregion

        /// <summary>
        /// Gets the type of objects allowed in the collection.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected internal override Type GetItemType()
        {
            return typeof(TagSys);
        }

        #region ** overrides

        /// <summary>
        /// Clears the collection.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override void OnClear()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Inserts a value into the collection.
        /// </summary>
        /// <param name="index">Zero-based index where the value will be inserted.</param>
        /// <param name="value">Value to insert.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override void OnInsert(int index, object value)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Removes a value from the collection.
        /// </summary>
        /// <param name="index">Zero-based index where the value will be removed.</param>
        /// <param name="value">Value to remove.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override void OnRemove(int index, object value)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Sets a value in the collection.
        /// </summary>
        /// <param name="index">Zero-based index where the value will be set.</param>
        /// <param name="oldValue">Existing value.</param>
        /// <param name="newValue">New value.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override void OnSet(int index, object oldValue, object newValue)
        {
            throw new NotSupportedException();
        }
        #endregion

        #region ** object model
        /// <summary>
        /// Gets a tag by its index in the collection.
        /// </summary>
        public new TagSys this[int index]
        {
            get
            {
                return (TagSys)this.InnerList[index];
            }
        }
        /// <summary>
        /// Gets a tag by its name.
        /// </summary>
        public new TagSys this[string tagName]
        {
            get
            {
                // An unknown name returns null instead of throwing.
                int index = IndexOfName(tagName);
                if (index != -1)
                    return this[index];
                return null;
            }
        }
        #endregion
    }
}
