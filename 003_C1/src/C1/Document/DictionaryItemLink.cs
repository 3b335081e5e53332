/*
 * Lets an object refer to a value either directly or by the name of a dictionary item. Setting one
 * form clears the other. When no direct value is set, Data asks the derived class to resolve the
 * name against the owner's dictionary.
 */
using GrapeCity.Documents.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace C1.Document
{
	[EditorBrowsable(EditorBrowsableState.Never)] // internal only, can't be hidden from designers.
	public abstract class DictionaryItemLink<T>
	{
		private IDictionaryItemLinkOwner _owner;
		private string _itemName;
		private T _data;

		internal DictionaryItemLink()
		{
		}

		public DictionaryItemLink(IDictionaryItemLinkOwner owner)
		{
			_owner = owner;
		}

		protected T DataInt
		{
			get { return _data; }
			set { _data = value; }
		}

		/// <summary>
		/// Copies the direct value, and copies the item name only when there is no direct value.
		/// This keeps the rule that at most one of the two forms is set.
		/// </summary>
		public virtual void AssignFrom(DictionaryItemLink<T> source)
		{
			_data = source._data;
			if(_data == null)
			{
				_itemName = source._itemName;
			}
			else
			{
				_itemName = null;
			}
		}

		public IDictionaryItemLinkOwner Owner
		{
			get { return _owner; }
			internal set { _owner = value; }
		}

		public C1Document Document
		{
			get
			{
				if(_owner == null || _owner.Dictionary == null)
				{
					return null;
				}
				else
				{
					return _owner.Dictionary.Document;
				}
			}
		}

		public T Data
		{
			get
			{
				// A null direct value means the link is by name, so the value is looked up again
				// on each read.
				if(_data == null)
				{
					return GetItemData();
				}
				return _data;
			}
			set
			{
				_data = value;
				_itemName = null;
			}
		}

		public string ItemName
		{
			get { return _itemName; }
			set
			{
				_itemName = value;
				_data = default(T);
			}
		}

		/// <summary>
		/// Counts a name that resolves to a value as data. It is false for an unknown name, or for
		/// a name whose item has no image.
		/// </summary>
		public bool HasData
		{
			get
			{
				return Data != null;
			}
		}

		protected abstract T GetItemData();
	}

	[EditorBrowsable(EditorBrowsableState.Never)] // internal only, can't be hidden from designers.
	public class DictionaryImageLink : DictionaryItemLink<IImage>
	{
		internal DictionaryImageLink()
		{
		}

		public DictionaryImageLink(IDictionaryItemLinkOwner owner)
			: base(owner)
		{
		}

		protected override IImage GetItemData()
		{
			// An owner without a dictionary cannot resolve names, so the result is null.
			if(Owner.Dictionary == null)
			{
				return null;
			}
			// An item with this name that is not a DictionaryImage also gives null, because of the
			// as cast.
			DictionaryImage img = Owner.Dictionary[ItemName] as DictionaryImage;
			if(img != null)
			{
				return img.Image;
			}
			return null;
		}
	}
}
