using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using C1.FenleVel.Localization;
using C1.FenleVel.Serialization;

namespace C1.FenleVel
{
	/// <summary>
	/// Represents a collection, which has the references to the owner.
	/// </summary>
    public class OwnedCollectionBase : CollectionBase
	{
		/// <summary>
		/// Marked as a parent reference so that serialization can treat it as a back link rather
		/// than owned data.
		/// </summary>
		[C1ParentReference]
		private object _owner;

		/// <summary>
		/// Initializes an instance of OwnedCollectionBase.
		/// </summary>
		protected OwnedCollectionBase()
		{
		}

		/// <summary>
		/// Initializes an instance of OwnedCollectionBase for the given owner.
		/// </summary>
		/// <param name="owner">Owner object.</param>
		public OwnedCollectionBase(object owner)
		{
			_owner = owner;
		}

		/// <summary>
		/// Each hook first forwards to the owner when the owner implements ICollectionOwner. Owners
		/// of any other type are kept but are not notified.
		/// </summary>
		protected override void OnClear()
		{
			if (CollectionOwner != null)
			{
				CollectionOwner.OnClear(this);
			}
			base.OnClear();
		}
		
		protected override void OnClearComplete()
		{
			if (CollectionOwner != null)
			{
				CollectionOwner.OnClearComplete(this);
			}
			base.OnClearComplete();
		}
		
		protected override void OnInsert(int index, object value)
		{
			if (CollectionOwner != null)
			{
				CollectionOwner.OnInsert(this, index, value);
			}
			base.OnInsert(index, value);
		}
		
		protected override void OnInsertComplete(int index, object value)
		{
			if (CollectionOwner != null)
			{
				CollectionOwner.OnInsertComplete(this, index, value);
			}
			base.OnInsertComplete(index, value);
		}
		
		protected override void OnRemove(int index, object value)
		{
			if (CollectionOwner != null)
			{
				CollectionOwner.OnRemove(this, index, value);
			}
			base.OnRemove(index, value);
		}
		
		protected override void OnRemoveComplete(int index, object value)
		{
			if (CollectionOwner != null)
			{
				CollectionOwner.OnRemoveComplete(this, index, value);
			}
			base.OnRemoveComplete(index, value);
		}
		
		protected override void OnSet(int index, object oldValue, object newValue)
		{
			if (CollectionOwner != null)
			{
				CollectionOwner.OnSet(this, index, oldValue, newValue);
			}
			base.OnSet(index, oldValue, newValue);
		}
		
		protected override void OnSetComplete(int index, object oldValue, object newValue)
		{
			if (CollectionOwner != null)
			{
				CollectionOwner.OnSetComplete(this, index, oldValue, newValue);
			}
			base.OnSetComplete(index, oldValue, newValue);
		}

		/// <summary>
		/// Adds the given object to the list.
		/// </summary>
		/// <param name="item">Object to add.</param>
		/// <returns>The position into which the new element was inserted.</returns>
        protected int AddInt(object item)
		{
			// The index passed to the pre-insert notification is Count, which matches the position
			// later returned by Add and passed to the completion notification.
			OnInsert(this.Count, item);
			int pos = this.InnerList.Add(item);
            OnInsertComplete(pos, item);
			return pos;
		}

		/// <summary>
		/// Adds the given object to the list.
		/// </summary>
		/// <param name="item">Object to add.</param>
		internal virtual int AddItem(object item)
		{
			// Adds directly to the inner list, bypassing all hooks. No owner notification,
			// ownership assignment or type check takes place.
			return this.InnerList.Add(item);
		}

		/// <summary>
		/// Removes specified object from the list.
		/// </summary>
		/// <param name="item">Object to remove.</param>
        protected void RemoveInt(object item)
		{
			// Removing an item that is not present does nothing and sends no notifications.
			int index = this.IndexOf(item);
			if (index == -1)
				return;
            OnRemove(index, item);
			this.InnerList.RemoveAt(index);
            OnRemoveComplete(index, item);
		}

		/// <param name="index">Index of a collection item.</param>
		/// <returns>Item at specified position.</returns>
        protected object GetByIndex(int index)
		{
			return this.InnerList[index];
		}

		/// <summary>
		/// Puts specified value to specified position.
		/// </summary>
		/// <param name="index">Index of the position.</param>
		/// <param name="value">Value to put.</param>
        protected void SetByIndex(int index, object value)
		{
			object oldValue = this.InnerList[index];
			OnSet(index, oldValue, value);
			this.InnerList[index] = value;
			OnSetComplete(index, oldValue, value);
		}

		/// <summary>
		/// Inserts a new element at the specified position.
		/// </summary>
		/// <param name="index">The position in the list where the element should be inserted.</param>
		/// <param name="item">The element to insert. The value may be <b>null</b>.</param>
        protected void InsertInt(int index, object item)
		{
			// Goes through List rather than InnerList, so the CollectionBase insert hooks,
			// including ownership and type checks, run.
			this.List.Insert(index, item);
		}
		
		private ICollectionOwner CollectionOwner
		{
			get
			{
				return _owner as ICollectionOwner;
			}
		}

		/// <summary>
		/// Makes the collection clone of the source.
		/// </summary>
		/// <param name="source">OwnedCollectionBase to clone from.</param>
		public virtual void AssignFrom(OwnedCollectionBase source)
		{
			// Clear runs the OnClear hooks first, so current items lose their owner before the
			// clones are added. A non-cloneable source item throws partway through and leaves the
			// collection partly filled.
			this.Clear();
			foreach (object o in source.InnerList)
			{
				ICloneable cloneable = o as ICloneable;
				if (cloneable != null)
				{
					this.AddInt(cloneable.Clone());
				}
				else
				{
					throw new Exception(Strings.OwnedCollection.Errors.ItemIsNotCloneable);
				}
			}
		}

		/// <summary>
		/// Returns an index of the specified object in the collection.
		/// </summary>
		/// <param name="obj">Object to find.</param>
		/// <returns>An index of the object, or -1 if the object cannot be found in the collection.</returns>
		public int IndexOf(object obj)
		{
			return this.InnerList.IndexOf(obj);
		}

		/// <summary>
		/// Exchanges items of collection.
		/// </summary>
		/// <param name="item1">Index of first element.</param>
		/// <param name="item2">Index of second element.</param>
		public void Exchange(int item1, int item2)
		{
            // The swap bypasses OnSet, so neither the owner nor event subscribers are notified,
            // and item ownership does not change.
            object exCellElement = this.InnerList[item1];
            this.InnerList[item1] = this.InnerList[item2];
            this.InnerList[item2] = exCellElement;
		}

		/// <summary>
		/// Gets or sets the owner.
		/// </summary>
		[Browsable(false)]
		public object Owner
		{
			get
			{
				return _owner;
			}
		    internal set 
			{ 
				_owner = value; 
			}
		}
	}

    /// <summary>
    /// Represents a collection having <see cref="IOwnedCollectionItem"/> items and guarantees that all items within the collection have the reference to this collection.
    /// </summary>
    /// <remarks>
    /// If you try to add an item to such collection the item must not have reference to another <see cref="OwnedCollection"/>.
    /// </remarks>
    public class OwnedCollection : OwnedCollectionBase
	{
		/// <summary>
		/// Initializes an instance of OwnedCollection.
		/// </summary>
		protected OwnedCollection()
		{
		}

		/// <summary>
		/// Initializes an instance of OwnedCollection for the given owner.
		/// </summary>
		/// <param name="owner">Owner object.</param>
		public OwnedCollection(ICollectionOwner owner) : base(owner)
		{
		}

		protected override void OnClear()
		{
			// Detaches every item before the clear. Clear sends no per-item remove notifications,
			// so this is the only point where ownership is released.
			foreach (object o in this.InnerList)
			{
				IOwnedCollectionItem item = o as IOwnedCollectionItem;
				if (item != null)
				{
					item.Owner = null;
				}
			}
			base.OnClear();
		}
		
		protected override void OnInsert(int index, object value)
		{
			// An item may belong to only one collection at a time. It must be removed from its
			// previous collection before being added here.
			IOwnedCollectionItem item = value as IOwnedCollectionItem;
			if (item != null && item.Owner != null)
			{
				throw new Exception(Strings.OwnedCollection.Errors.ItemAlreadyHasOwner);
			}
			Type itemType = GetItemType();
			if (itemType != null)
			{
				if (!itemType.IsInstanceOfType(value))
				{
					// A null value with a non-null item type fails IsInstanceOfType, and
					// value.GetType() then throws a NullReferenceException instead of this error.
					throw new Exception(string.Format(Strings.OwnedCollection.Errors.InvalidItemType,value.GetType().FullName, itemType.FullName));
				}
			}
			base.OnInsert(index, value);
		}
		
		protected override void OnInsertComplete(int index, object value)
		{
			IOwnedCollectionItem item = value as IOwnedCollectionItem;
			if (item != null)
			{
				// Ownership is assigned only after the insert succeeds, so a failed insert leaves
				// the item unowned.
				item.Owner = this;
			}
			base.OnInsertComplete(index, value);
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			IOwnedCollectionItem item = value as IOwnedCollectionItem;
			if (item != null)
			{
				item.Owner = null;
			}
			base.OnRemoveComplete(index, value);
		}

		protected override void OnSet(int index, object oldValue, object newValue)
		{
			IOwnedCollectionItem item = newValue as IOwnedCollectionItem;
			if (item != null && item.Owner != null)
			{
				throw new Exception(Strings.OwnedCollection.Errors.ItemAlreadyHasOwner);
			}
			Type itemType = GetItemType();
			if (itemType != null)
			{
				if (!itemType.IsInstanceOfType(newValue))
				{
					throw new Exception(string.Format(Strings.OwnedCollection.Errors.InvalidItemType, newValue.GetType().FullName, itemType.FullName));
				}
			}
			base.OnSet(index, oldValue, newValue);
		}

		protected override void OnSetComplete(int index, object oldValue, object newValue)
		{
			IOwnedCollectionItem item = newValue as IOwnedCollectionItem;
			if (item != null)
			{
				// The new item is attached before the old one is detached. Setting the same item
				// at its own index is rejected in OnSet because it already has an owner.
				item.Owner = this;
			}
			item = oldValue as IOwnedCollectionItem;
			if (item != null)
			{
				item.Owner = null;
			}
			base.OnSetComplete(index, oldValue, newValue);
		}

		/// <summary>
		/// Gets the type of items.
		/// </summary>
		/// <returns>May return null if any type is allowed.</returns>
		protected internal virtual Type GetItemType()
		{
			return null;
		}
		
		/// <summary>
		/// Gets or sets the owner.
		/// </summary>
		[Browsable(false)]
		public new ICollectionOwner Owner
		{
			get
			{
				return (ICollectionOwner)base.Owner;
			}
		    internal set 
			{ 
				base.Owner = value;
			}
		}
	}

	/// <summary>
	/// Represents a collection that sends the event before and after the changes of the collection.
	/// </summary>
    public class EventCollection : OwnedCollection
	{
		EventCollectionChangeEventHandler _changingHandlers;
		EventCollectionChangeEventHandler _changedHandlers;

		internal EventCollection()
		{
		}

		public EventCollection(ICollectionOwner owner)
			: base(owner)
		{
		}

		protected override void OnClear()
		{
			// Base hooks run before the events. Validation exceptions therefore stop the change
			// before Changing is raised.
			base.OnClear();
			// Changing for a clear is raised after the items have already been detached from their
			// owner.
			if (_changingHandlers != null)
				_changingHandlers(this, new EventCollectionChangeEventArgs(EventCollectionChangeTypeEnum.Reset, null, null, -1));
		}

		protected override void OnClearComplete()
		{
			base.OnClearComplete();
			if (_changedHandlers != null)
				_changedHandlers(this, new EventCollectionChangeEventArgs(EventCollectionChangeTypeEnum.Reset, null, null, -1));
		}

		protected override void OnInsert(int index, object value)
		{
			base.OnInsert(index, value);
			if (_changingHandlers != null)
			{
				_changingHandlers(this, new EventCollectionChangeEventArgs(EventCollectionChangeTypeEnum.InsertItem, null, value, index));
			}
		}

		protected override void OnInsertComplete(int index, object value)
		{
			base.OnInsertComplete(index, value);
			if (_changedHandlers != null)
			{
				_changedHandlers(this, new EventCollectionChangeEventArgs(EventCollectionChangeTypeEnum.InsertItem, null, value, index));
			}
		}

		protected override void OnRemove(int index, object value)
		{
			base.OnRemove(index, value);
			if (_changingHandlers != null)
			{
				_changingHandlers(this, new EventCollectionChangeEventArgs(EventCollectionChangeTypeEnum.DeleteItem, value, null, index));
			}
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			base.OnRemoveComplete(index, value);
			if (_changedHandlers != null)
			{
				_changedHandlers(this, new EventCollectionChangeEventArgs(EventCollectionChangeTypeEnum.DeleteItem, value, null, index));
			}
		}

		protected override void OnSet(int index, object oldValue, object newValue)
		{
			base.OnSet(index, oldValue, newValue);
			if (_changingHandlers != null)
			{
				_changingHandlers(this, new EventCollectionChangeEventArgs(EventCollectionChangeTypeEnum.SetItem, oldValue, newValue, index));
			}
		}

		protected override void OnSetComplete(int index, object oldValue, object newValue)
		{
			base.OnSetComplete(index, oldValue, newValue);
			if (_changedHandlers != null)
			{
				_changedHandlers(this, new EventCollectionChangeEventArgs(EventCollectionChangeTypeEnum.SetItem, oldValue, newValue, index));
			}
		}

		/// <summary>
		/// This Event is raised before any change to the Collection.
		/// </summary>
		public event EventCollectionChangeEventHandler Changing
		{
			add
			{
				_changingHandlers += value;
			}
			remove
			{
				_changingHandlers -= value;
			}
		}


		/// <summary>
		/// This Event is raised after any change to the Collection.
		/// </summary>
		public event EventCollectionChangeEventHandler Changed
		{
			add
			{
				_changedHandlers += value;
			}
			remove
			{
				_changedHandlers -= value;
			}
		}
	}

	/// <summary>
	/// Represents the data of the Changing and Changed events of EventCollection class.
	/// </summary>
	public class EventCollectionChangeEventArgs:EventArgs
	{
		private EventCollectionChangeTypeEnum _changeType;
		private object _oldItem;
		private object _newItem;
		private int _index;

		public EventCollectionChangeEventArgs(EventCollectionChangeTypeEnum changeType, object oldItem, object newItem, int index)
		{
			_changeType = changeType;
			_oldItem = oldItem;
			_newItem = newItem;
			_index = index;
		}

		public EventCollectionChangeEventArgs()
			: this(EventCollectionChangeTypeEnum.Reset, null, null, -1)
		{
		}

		public EventCollectionChangeTypeEnum ChangeType
		{
			get { return _changeType; }
		}

		public object OldItem
		{
			get { return _oldItem; }
		}

		public object NewItem
		{
			get { return _newItem; }
		}

		/// <summary>
		/// The index is exposed boxed as an object. It is -1 for a Reset.
		/// </summary>
		public object Index
		{
			get { return _index; }
		}
	}

	/// <summary>
	/// Represents a FastList, which has the references to the owner.
	/// </summary>
	public class OwnedFastListBase : Util.FastList
	{
		[C1ParentReference]
		private object _owner;

		/// <summary>
		/// Initializes an instance of OwnedFastListBase.
		/// </summary>
		protected OwnedFastListBase()
		{
		}

		/// <summary>
		/// Initializes an instance of OwnedFastListBase for the given owner.
		/// </summary>
		/// <param name="owner">Owner object.</param>
		public OwnedFastListBase(object owner)
		{
			_owner = owner;
		}

		private ICollectionOwner CollectionOwner
		{
			get
			{
				return _owner as ICollectionOwner;
			}
		}

		/// <summary>
		/// FastList has no built-in hooks, so these virtual methods are called only from the
		/// RemoveAt, Insert and Clear overrides below.
		/// </summary>
		protected virtual void OnRemove(int index, object item)
		{
			if (CollectionOwner != null)
			{
				CollectionOwner.OnRemove(this, index, item);
			}
		}

		protected virtual void OnRemoveComplete(int index, object item)
		{
			if (CollectionOwner != null)
			{
				CollectionOwner.OnRemoveComplete(this, index, item);
			}
		}
		
		protected virtual void OnInsert(int index, object item)
		{
			if (CollectionOwner != null)
			{
				CollectionOwner.OnInsert(this, index, item);
			}
		}

		protected virtual void OnInsertComplete(int index, object item)
		{
			if (CollectionOwner != null)
			{
				CollectionOwner.OnInsertComplete(this, index, item);
			}
		}
		
		protected virtual void OnClear()
		{
			if (CollectionOwner != null)
			{
				CollectionOwner.OnClear(this);
			}
		}

		protected virtual void OnClearComplete()
		{
			if (CollectionOwner != null)
			{
				CollectionOwner.OnClearComplete(this);
			}
		}
		
		protected override void RemoveAt(int index)
		{
			// The item is captured before removal so that both notifications receive the removed
			// object.
			object obj = InnerList[index];
			OnRemove(index, obj);
			base.RemoveAt(index);
			OnRemoveComplete(index, obj);
		}

		protected override void Insert(int index, object obj)
		{
			OnInsert(index, obj);
			base.Insert(index, obj);
			OnInsertComplete(index, obj);
		}
		
		public override void Clear()
		{
			OnClear();
			base.Clear();
			OnClearComplete();
		}
		
		/// <summary>
		/// Gets or sets the owner.
		/// </summary>
		[Browsable(false)]
		public object Owner
		{
			get
			{
				return _owner;
			}
		    internal set 
			{ 
				_owner = value; 
			}
		}
	}

	/// <summary>
	/// Represents a FastList, which has the references to the owner.
	/// Any item of the list must not have reference to another collection.
	/// </summary>
    public class OwnedFastList : OwnedFastListBase
	{
		/// <summary>
		/// Initializes an instance of OwnedFastList.
		/// </summary>
		protected OwnedFastList()
		{
		}

		/// <summary>
		/// Initializes an instance of OwnedFastList for the given owner.
		/// </summary>
		/// <param name="owner">Owner object.</param>
		public OwnedFastList(ICollectionOwner owner) : base(owner)
		{
		}

		protected override void OnClear()
		{
			// This list has no OnSet override, so replacing an item by index, if the base supports
			// it, does not update ownership.
			foreach (object o in this.InnerList)
			{
				IOwnedCollectionItem item = o as IOwnedCollectionItem;
				if (item != null)
				{
					item.Owner = null;
				}
			}
			base.OnClear();
		}
		
		protected override void OnInsert(int index, object value)
		{
			IOwnedCollectionItem item = value as IOwnedCollectionItem;
			if (item != null && item.Owner != null)
			{
				throw new Exception(Strings.OwnedCollection.Errors.ItemAlreadyHasOwner);
			}
			Type itemType = GetItemType();
			if (itemType != null)
			{
				if (!itemType.IsInstanceOfType(value))
				{
					throw new Exception(string.Format(Strings.OwnedCollection.Errors.InvalidItemType, value.GetType().FullName, itemType.FullName));
				}
			}
			base.OnInsert(index, value);
		}
		
		protected override void OnInsertComplete(int index, object value)
		{
			IOwnedCollectionItem item = value as IOwnedCollectionItem;
			if (item != null)
			{
				item.Owner = this;
			}
			base.OnInsertComplete(index, value);
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			IOwnedCollectionItem item = value as IOwnedCollectionItem;
			if (item != null)
			{
				item.Owner = null;
			}
			base.OnRemoveComplete(index, value);
		}

		/// <summary>
		/// Gets the type of items.
		/// </summary>
		/// <returns>May return null if any type is allowed.</returns>
        protected internal virtual Type GetItemType()
		{
			return null;
		}
		
		/// <summary>
		/// Gets or sets the owner.
		/// </summary>
		[Browsable(false)]
		public new ICollectionOwner Owner
		{
			get
			{
				return (ICollectionOwner)base.Owner;
			}
		    internal set 
			{ 
				base.Owner = value;
			}
		}
	}
}
