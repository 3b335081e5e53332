using System;
using System.Collections;
using System.Collections.Generic;

namespace C1.Word.Objects
{
	/// <summary>
	/// The collection of RtfBookmark elements.
	/// </summary>
	public class RtfBookmarkCollection : IEnumerable
	{
		List<RtfBookmark> _items;
		/// <summary>
		/// Name to position in _items. Rebuilt in full after any insert or removal, because
		/// positions shift.
		/// </summary>
		Dictionary<string, int> _idxByName;

		/// <summary>
		/// Create new instance of this object.
		/// </summary>
		internal RtfBookmarkCollection()
		{
			_items = new List<RtfBookmark>();
			_idxByName = new Dictionary<string, int>();
		}

		/// <summary>
		/// Get number of elements contained in collection.
		/// </summary>
		public int Count
		{
            get { return _items.Count; }
		}

        /// <summary>
        /// Accessor method for collection elements.
        /// </summary>
        public virtual RtfBookmark this[int index]
        {
            get
            {
                return _items[index];
            }
            set
            {
                // The set is ignored if the new item is a duplicate start, or an end that
                // CheckBookmark only pairs.
                if (_items[index] != value && CheckBookmark(value))
                {
                    _items[index] = value;
                    UpdateIndexes();
                }
            }
        }

        /// <summary>
        /// Accessor method for collection elements.
        /// </summary>
        public virtual RtfBookmark this[string name]
        {
            get
            {
                if (_idxByName.ContainsKey(name))
                {
                    return _items[_idxByName[name]];
                }
                return null;
            }
        }
        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
		{
			return _items.GetEnumerator();
		}

        #endregion

        /// <summary>
        /// Adds an object to the RtfBookmarkCollection.
        /// </summary>
        /// <param name="obj">A reference to a new element being added to the collection.</param>
        public int Add(RtfBookmark obj)
        {
            if (!CheckBookmark(obj))
            {
                return _idxByName[obj.Name];
            }
            int idx = _items.Count;

            _items.Add(obj);
            _idxByName[obj.Name] = idx;

            return idx;
        }

        /// <summary>
        /// Removes all objects from the RtfBookmarkCollection.
        /// </summary>
        public void Clear()
        {
            _items.Clear();
            _idxByName.Clear();
        }

        /// <summary>
        /// Determines whether an element is in the RtfBookmarkCollection.
        /// </summary>
        /// <param name="obj">The element to locate in the RtfBookmarkCollection.</param>
        /// <returns>true if is found in the RtfBookmarkCollection; otherwise, false.</returns>
        public bool Contains(RtfBookmark obj)
        {
            return _items.Contains(obj);
        }

        /// <summary>
        /// Determines whether an element with specified name is in the RtfBookmarkCollection.
        /// </summary>
        /// <param name="name">The name of the element to locate in the RtfBookmarkCollection.</param>
        /// <returns>true if is found in the RtfBookmarkCollection; otherwise, false.</returns>
        public bool Contains(string name)
        {
            return _idxByName.ContainsKey(name);
        }

        /// <summary>
        /// Determines the index of a specific element in the RtfBookmarkCollection.
        /// </summary>
        /// <param name="obj">The element to locate in the RtfBookmarkCollection.</param>
        /// <returns>The index of value if found in the list; otherwise, -1.</returns>
        public int IndexOf(RtfBookmark obj)
        {
            return _items.IndexOf(obj);
        }

        /// <summary>
        /// Determines the index of a element with the specific name in the RtfBookmarkCollection.
        /// </summary>
        /// <param name="name">The name of the element to locate in the RtfBookmarkCollection.</param>
        /// <returns>The index of name if found in the list; otherwise, -1.</returns>
        public int IndexOf(string name)
        {
            if (_idxByName.ContainsKey(name))
            {
                return _idxByName[name];
            }
            return -1;
        }

        /// <summary>
        /// Inserts an element into the RtfBookmarkCollection at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index at which obj should be inserted.</param>
        /// <param name="obj">The Object to insert.</param>
        public void Insert(int index, RtfBookmark obj)
        {
            // Anything that fails CheckBookmark is silently not inserted.
            if (CheckBookmark(obj))
            {
                _items.Insert(index, obj);
                UpdateIndexes();
            }
        }

        /// <summary>
        /// Removes the first occurrence of a specific object from the RtfBookmarkCollection.
        /// </summary>
        /// <param name="obj">The object to remove from the RtfBookmarkCollection.</param>
        public void Remove(RtfBookmark obj)
        {
            // If an item with the same name exists at another index, UpdateIndexes puts it back.
            _idxByName.Remove(obj.Name);
            _items.Remove(obj);
            UpdateIndexes();
        }

        /// <summary>
        /// Removes the element at the specified index of the RtfBookmarkCollection.
        /// </summary>
        /// <param name="index">The zero-based index of the element to remove.</param>
        public void RemoveAt(int index)
        {
            _idxByName.Remove(_items[index].Name);
            _items.RemoveAt(index);
            UpdateIndexes();
        }

        private void UpdateIndexes()
        {
            _idxByName.Clear();
            for (int i = 0; i < _items.Count; i++)
            {
                _idxByName[_items[i].Name] = i;
            }
        }

        /// <summary>
        /// Returns true only for an item that may be stored. An end needs its start first, or it
        /// throws. It is paired with that start, or throws if both sides already have other pairs,
        /// and is never stored.
        /// </summary>
        private bool CheckBookmark(RtfBookmark obj)
        {
            if (obj is RtfBookmarkStart && _idxByName.ContainsKey(obj.Name))
            {
                return false;
            }
            else if (obj is RtfBookmarkEnd)
            {
                if (!_idxByName.ContainsKey(obj.Name))
                {
                    throw new System.FormatException("Try add end bookmark without start bookmark.");
                }
                int idx = _idxByName[obj.Name];
                // The cast assumes every stored entry is a start. Add and Insert keep this true,
                // but the indexer setter could break it.
                RtfBookmarkStart start = (RtfBookmarkStart)_items[idx];
                if (start.Pair != obj || obj.Pair != start)
                {
                    if (start.Pair != null && obj.Pair != null)
                    {
                        throw new System.FormatException("Try add end bookmark some once.");
                    }
                    start.Pair = (RtfBookmarkEnd)obj;
                    obj.Pair = start;
                }
                return false;
            }
            return true;
        }
    }

	/// <summary>
	/// The class used to reference bookmarks within a text.
	/// </summary>
	/// <remarks>
	/// Bookmarks are flagged sections in a document you label with specific names
	/// and will be referenced in the code.
	/// There are two types of bookmarks:
	/// <see cref="RtfBookmarkStart"/> and <see cref="RtfBookmarkEnd"/>.
	/// </remarks>
	/// <see cref="RtfBookmarkStart"/>
	/// <seealso cref="RtfBookmarkEnd"/>
	public abstract class RtfBookmark : RtfObject, IDocumentContent, IContent, IParagraphContent
    {
        string _name;
		RtfBookmark _pair;
        int _pos;

        internal RtfBookmark(string name)
        {
            _name = name;
        }

        internal RtfBookmark(RtfObject owner)
            : base(owner)
        {
        }

        /// <summary>
        /// Indicates the name of the bookmark.
        /// </summary>
        public string Name
        {
            get
            {
                if (_name == null)
                    return "";
                return _name;
            }
            internal set
            {
                _name = value;
            }
        }
        /// <summary>
        /// Returns the corresponding pair bookmark.
        /// </summary>
        public RtfBookmark Pair
        {
            get
            {
                return _pair;
            }
            internal set
            {
                _pair = value;
            }
        }

        /// <summary>
        /// Hides the base member with an int field of the bookmark's own.
        /// </summary>
        internal new int OwnerDocument
        {
            get
            {
                return _pos;
            }
            set
            {
                _pos = value;
            }
        }

        public override bool IsEmpty
        {
            get
            {
                return Name.Length == 0;
            }
        }

        /// <summary>
        /// Returns text content of the object.
        /// </summary>
        public override string GetTextValue()
        {
			return string.Empty;
        }

		/// <summary>
		/// Reads the bookmark name from the group's text. It returns when a closed group at a
		/// shallower depth than where reading began is reached, and other control words are
		/// skipped.
		/// </summary>
		internal override void ReadRtf(RtfReader rp)
		{
			int state = rp.RtfPosition;
			while (rp.ReadNextContent())
			{
				switch (rp.TokenType)
				{
					case RtfTokenType.Text2:
						if (rp.TokenData != "")
						{
							this._name = rp.TokenData;
						}
						break;

					case RtfTokenType.Binary:
						break;

					case RtfTokenType.Symbol2:
						break;

					case RtfTokenType.GroupStart:
					case RtfTokenType.GroupEnd:
						RtfGroupToken group = (RtfGroupToken)rp.Content;
						if (state <= rp.RtfPosition || !group.HasEnd)
						{
							break;
						}
						return;
					default:
						RtfDocumentSection.SkipToken(rp);
						break;
				}
			}
		}
    }

	/// <summary>
	/// The class specified the position and name of <see cref="RtfBookmark"/>.
	/// </summary>
	public class RtfBookmarkStart : RtfBookmark
	{
		/// <summary>
		/// Create new instance of this object.
		/// </summary>
		public RtfBookmarkStart(string name)
			: base(name)
		{
        }

        internal RtfBookmarkStart(RtfObject owner)
            : base(owner)
        {
        }

        internal override void WriteRtf(RtfWriter rw)
        {
			// Written as the destination group {\*\bkmkstart name}.
			rw.BeginDestination();
            rw.WriteKeyword("bkmkstart");
            rw.WriteText(Name, true, false);
			rw.EndGroup();
        }

        internal override void ReadXml(System.Xml.XmlReader reader)
        {
        }

        internal override void WriteXml(System.Xml.XmlWriter writer)
        {
			string xmlns = "http://schemas.microsoft.com/office/word/2003/wordml";
			// The XML id is the 1-based position of the name in the document's bookmarks. A name
			// not found gives 0.
			int id = this.Document.Bookmarks.IndexOf(Name) + 1;
            writer.WriteStartElement("aml", "annotation", xmlns);
            writer.WriteAttributeString("aml", "id", xmlns, id.ToString());
            writer.WriteAttributeString("w", "type", xmlns, "Word.Bookmark.Start");
            writer.WriteAttributeString("w", "name", xmlns, Name);

            writer.WriteEndElement();
        }

        internal override void ReadText(System.IO.TextReader textReader)
        {
            
        }

        internal override void WriteText(System.IO.TextWriter textWriter)
        {
        }
    }

	/// <summary>
	/// The class specified the position and name of <see cref="RtfBookmark"/>.
	/// </summary>
	public class RtfBookmarkEnd : RtfBookmark
	{
		/// <summary>
		/// Create new instance of this object.
		/// </summary>
		public RtfBookmarkEnd(string name) : base(name)
		{
		}


        internal RtfBookmarkEnd(RtfObject owner)
            : base(owner)
        {
        }

        internal override void WriteRtf(RtfWriter rw)
        {
			rw.BeginDestination();
			rw.WriteKeyword("bkmkend");
            rw.WriteText(Name, true, false);
            rw.EndGroup();
        }

        internal override void ReadXml(System.Xml.XmlReader reader)
        {
        }

        internal override void WriteXml(System.Xml.XmlWriter writer)
        {
			string xmlns = "http://schemas.microsoft.com/office/word/2003/wordml";
			// The end takes the same id as its start so the two annotations pair up.
			int id = this.Document.Bookmarks.IndexOf(Name) + 1;
            writer.WriteStartElement("aml", "annotation", xmlns);
            writer.WriteAttributeString("aml", "id", xmlns, id.ToString());
            writer.WriteAttributeString("w", "type", xmlns, "Word.Bookmark.End");

            writer.WriteEndElement();
        }

        internal override void ReadText(System.IO.TextReader textReader)
        {
            
        }

        internal override void WriteText(System.IO.TextWriter textWriter)
        {
        }
    }
}
