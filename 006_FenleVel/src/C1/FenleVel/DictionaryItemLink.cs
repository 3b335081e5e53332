using System.ComponentModel;
using System.Xml.Serialization;
using C1.FenleVel.NativeSerialization;
using C1.FenleVel.Serialization;

namespace C1.FenleVel
{
	/// <summary>
	/// DictionaryItemLink is a base class for specific dictionary item links.
	/// </summary>
	[C1ClassSerialization(true)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public abstract class DictionaryItemLink : IC1NativeSerializable
	{
		// owner of this link.
		[C1ParentReference()]
		private IDictionaryItemLinkOwner _owner;
		/// <summary>
		/// name of dictionary item.
		/// </summary>
		[XmlAttribute("Name")]
		private string _itemName;
		/// <summary>
		/// data stored in link.
		/// </summary>
		private object _data;
		/// <summary>
		/// Implement this method to get item from the dictionary when ItemName is specified.
		/// </summary>
		protected abstract object GetItemData();

		#region constructors

		/// <summary>
		/// Leaves the owner unset; native reading fills it in from the reader's stack.
		/// </summary>
		internal DictionaryItemLink()
		{
		}

		/// <summary>
		/// Creates new instance of DictionaryItemLink and stores reference to its owner.
		/// </summary>
		public DictionaryItemLink(IDictionaryItemLinkOwner owner)
		{
			_owner = owner;
		}

		#endregion

		#region serialization support

		internal virtual bool HasContent()
		{
			// A link counts as having content if it has either a name or data, since only one of
			// the two is kept at a time.
			return !string.IsNullOrEmpty(_itemName) || _data != null;
		}

		#region direct serialization

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal const int NameSerialId = 1;

		private const int ItemName_NS = 1;

		internal virtual void NS_Serialize(NativeWriter w)
		{
			w.WriteStringPropertyIfNotEmpty(ItemName_NS, _itemName);
		}

		internal virtual void NS_Deserialize(NativeReader r)
		{
			// The owner is not stored in the stream, so it is taken from the enclosing object that
			// is being read.
			_owner = r.StackTop.Owner as IDictionaryItemLinkOwner;
			// Each property is preceded by a true flag, and a false flag ends the list.
			while (r.ReadBool())
			{
				NS_DeserializeProp(r);
			}
		}

		internal virtual void NS_DeserializeProp(NativeReader r)
		{
			// Unknown ids are ignored here, so the derived classes must handle their own ids
			// before calling down.
			if (r.Position == ItemName_NS)
			{
				_itemName = r.ReadString();
			}
		}

		#endregion

		#region direct serialization

		void IC1NativeSerializable.Serialize(NativeWriter w)
		{
			NS_Serialize(w);
		}

		void IC1NativeSerializable.Deserialize(NativeReader r)
		{
			NS_Deserialize(r);
		}
		#endregion
		#endregion

		/// <summary>
		/// Data stored in link.
		/// </summary>
		protected object DataInt
		{
			get { return _data; }
			set { _data = value; }
		}

		/// <summary>
		/// Copies all properties from source DictionaryItemLink to this instance.
		/// </summary>
		/// <param name="source">The DictionaryItemLink to copy properties from</param>
		public virtual void AssignFrom(DictionaryItemLink source)
		{
			// Keeps the rule that name and data are exclusive: data wins, and a name is copied
			// only when there is no data. The data reference is shared, not cloned.
			_data = source._data;
			if (_data == null)
			{
				_itemName = source._itemName;
			}
			else
			{
				_itemName = null;
			}
		}
		/// <summary>
		/// Owner of this item link. Usually it is RenderArea or C1PageSettings or C1HeaderFooterSettings.
		/// </summary>
		public IDictionaryItemLinkOwner Owner
		{
			get { return _owner; }
			internal set { _owner = value; }
		}

		/// <summary>
		/// C1PrintDocument object the dictionary belongs to.
		/// </summary>
		public C1PrintDocument Document
		{
			get
			{
				// Returns null for a link that has no owner or whose owner has no dictionary, for
				// example before it is attached.
				if (_owner == null || _owner.Dictionary == null)
				{
					return null;
				}
				return _owner.Dictionary.Document;
			}
		}

		/// <summary>
		/// Return item data got from dictionary (<see cref="DictionaryItemLink.ItemName"/> property) if it is set,
		/// otherwise return data stored in link.
		/// </summary>
		public object Data
		{
			get
			{
				// Stored data takes priority. Only when none is held is the item looked up in the
				// dictionary by name.
				if (_data == null)
				{
					return GetItemData();
				}
				else
				{
					return _data;
				}
			}
			set
			{
				_data = value;
				// Setting data clears the name, and setting a name clears the data, so at most one
				// is ever set.
				_itemName = null;
			}
		}

		/// <summary>
		/// Name of the dictionary item to take content from. If this property is null, <see cref="DictionaryItemLink.Data"/> is not null.
		/// </summary>
		public string ItemName
		{
			get
			{
				return _itemName;
			}
			set
			{
				_itemName = value;
				_data = null;
			}
		}

		/// <summary>
		/// Indicates what the property would return, not what the property is directly holding.
		/// Returns true if Data property returns not null.
		/// </summary>
		public bool HasData
		{
			get
			{
				// Can trigger a dictionary lookup, so a name that matches no item reports false.
				return Data != null;
			}
		}
	}
}
