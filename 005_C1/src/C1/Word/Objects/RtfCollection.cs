using System;
using System.Collections;
using System.Collections.Generic;

namespace C1.Word.Objects
{
    /// <summary>
    /// Abstract class that represents any RTF entity, that may contain another RTF elements.
    /// </summary>
    public abstract class RtfCollection : RtfObject, IEnumerable
    {
        private readonly List<RtfObject> _theList;

        /// <summary>
        /// This holds the object most recently added, inserted or read by index.
        /// </summary>
        internal RtfObject LastItem;


        /// <summary>
        /// When overridden in a derived class, performs a deep clone of this RTF object.
        /// </summary>
        /// <param name="owner">Object owner.</param>
        public abstract RtfCollection Clone(RtfObject owner);


        internal RtfCollection(RtfObject owner)
            : base(owner)
        {
            _theList = new List<RtfObject>();
        }


        /// <summary>
        /// Number of objects in collection.
        /// </summary>
        public int Count
        {
            get { return _theList.Count; }
        }

        /// <summary>
        /// Gets or sets <see cref="RtfObject"/> in <see cref="RtfCollection"/>.
        /// </summary>
        /// <param name="index">The array element index.</param>
        public virtual RtfObject this[int index]
        {
            get
            {
                var obj = _theList[index];
                if (obj != null)
                    LastItem = obj;
                return obj;
            }
            set
            {
                var obj = _theList[index];
                if (obj != null)
                    LastItem = obj;

                // The setter validates the new value, which may reassign its owner, and records it
                // as the last item.
                if (!ReferenceEquals(obj, value) && ValidateItem(value))
                {
                    _theList[index] = value;
                    LastItem = value;
                }
            }
        }


        internal List<RtfObject> OwnerDocument
        {
            get { return _theList; }
        }


        /// <summary>
        /// Adds <see cref="RtfObject"/> to collection.
        /// </summary>
        /// <param name="obj">RTF object instance.</param>
        public void Add(RtfObject obj)
        {
            if (ValidateItem(obj))
            {
                // Inner content is flattened, so its children are added one by one instead of the
                // container itself.
                var innerContent = obj as RtfInnerContent;
                if (innerContent != null)
                    foreach (RtfObject o in innerContent)
                        this.InsertAdd(o);
                else
                    this.InsertAdd(obj);
            }
        }

        private void InsertAdd(RtfObject obj)
        {
            _theList.Add(obj);
            OnItemAdded(obj);
            LastItem = obj;
        }


        /// <summary>
        /// Clears collection.
        /// </summary>
        public virtual void Clear()
        {
            _theList.Clear();
            LastItem = null;
        }

        /// <summary>
        /// Determines whether collection contains specified object.
        /// </summary>
        /// <param name="obj">RTF object instance.</param>
        public bool Contains(RtfObject obj)
        {
            return _theList.Contains(obj);
        }

        /// <summary>
        /// Gets index of specified object inside collection.
        /// </summary>
        /// <param name="obj">RTF object instance.</param>
        public int IndexOf(RtfObject obj)
        {
            return _theList.IndexOf(obj);
        }

        /// <summary>
        /// Inserts <see cref="RtfObject"/> to collection object at specified index.
        /// </summary>
        /// <param name="index">Position in collection to insert new object.</param>
        /// <param name="obj">RTF object instance.</param>
        public void Insert(int index, RtfObject obj)
        {
            if (ValidateItem(obj))
            {
                _theList.Insert(index, obj);
                OnItemAdded(obj);
                LastItem = obj;
            }
        }

        /// <summary>
        /// Removes specified object from collection.
        /// </summary>
        /// <param name="obj">RTF object instance.</param>
        public void Remove(RtfObject obj)
        {
            _theList.Remove(obj);
            // The removal hook runs even when the object was not in the list.
            OnItemRemoved(obj);
        }

        /// <summary>
        /// Removes object at specified index from collection.
        /// </summary>
        /// <param name="index">Index of object to remove.</param>
        public void RemoveAt(int index)
        {
            // The object is fetched through the indexer, which also records it as the last item.
            var obj = this[index];
            _theList.RemoveAt(index);
            OnItemRemoved(obj);
        }


        /// <summary>
        /// Gets enumerator for this collection.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return _theList.GetEnumerator();
        }


        /// <summary>
        /// Determines whether collection is empty.
        /// </summary>
        public override bool IsEmpty
        {
            get { return _theList.Count == 0; }
        }

        /// <summary>
        /// Gets inner text of this object.
        /// </summary>
        public override string GetTextValue()
        {
            var builder = new System.Text.StringBuilder();
            for (var i = 0; i < Count; i++)
                builder.Append(this[i].GetTextValue()).AppendLine();

            return builder.ToString();
        }


        internal virtual bool ValidateItem(RtfObject obj)
        {
            if (obj == null)
                throw new ArgumentException("Need real RTF object.");

            // Sections keep their existing owner. Every other object is reparented to this
            // collection.
            if (!(obj is RtfSection) && !ReferenceEquals(obj.Owner, this))
                obj.Owner = this;

            return true;
        }
        internal virtual void OnItemAdded(RtfObject obj)
        {
        }
        internal virtual void OnItemRemoved(RtfObject obj)
        {
        }

        internal override void ResetState()
        {
            base.ResetState();
            Clear();
        }

        internal override void RegisterColors(C1WordDocument doc)
        {
            foreach (var obj in _theList)
            {
                obj.RegisterColors(doc);

                var bookmark = obj as RtfBookmark;
                if (bookmark != null)
                    doc._objSLib.BookmarkSection.Add(bookmark);
            }
        }
    }
}
