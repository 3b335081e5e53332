using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ServiceModel;

using C1.Util;
using C1.Document.Serialization;
using GrapeCity.Documents.Drawing;
using C1.Interop;

namespace C1.Document
{
    /// <summary>
    /// Base class for any depending classes.
    /// Implement notifications, ownership, deserialization.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public abstract class OwnedObject : IOwnedObject, ICloneableObject
    {
        /// <summary>
        /// Holds the container; set by collections on insert and cleared on removal, so a non-null
        /// value marks the object as already placed.
        /// </summary>
        private object m_owner;

        // Returns the clone of this instance.
        public abstract object CreateSame();

        // Assigns all properties from the specified object.
        public abstract void AssignFrom(object source);

        /// <summary>
        /// Sets the object that contains this type instance.
        /// </summary>
        /// <param name="value">
        /// The object that contains this type instance.
        /// </param>
        protected virtual void SetOwner(object value)
        {
            m_owner = value;
        }

        /// <summary>
        /// Returns the object that contains this type instance.
        /// </summary>
        /// <remarks>
        /// Performed by the container classes to maintain structure.
        /// </remarks>
        [Browsable(false)]
        public object Owner
        {
            // The public setter skips SetOwner when the owner is unchanged, so overrides only see
            // real changes.
            get { return m_owner; }
            [EditorBrowsable(EditorBrowsableState.Never)]
            set
            {
                if (m_owner == value)
                    return;
                SetOwner(value);
            }
        }


        /// <summary>
        /// Explicit interface access writes the field directly, bypassing SetOwner and its
        /// overrides; OwnedCollection uses this path through IOwnedObject.
        /// </summary>
        object IOwnedObject.Owner
        {
            get { return m_owner; }
            set { m_owner = value; }
        }



    }


    /// <summary>
    /// 泛型自有集合
    /// </summary>
    /// <typeparam name="TItem">集合项类型</typeparam>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class OwnedCollectionBase<TItem> : Collection<TItem>, IOwnedObject
    {
        /// <summary>
        /// Null until the collection is assigned to a container; the setter ignores repeated
        /// assignment of the same owner.
        /// </summary>
        private object m_owner;
        /// <summary>
        /// 设置拥有
        /// </summary>
        /// <param name="value">拥有者</param>
        protected virtual void SetOwner(object value)
        {
            this.m_owner = value;
        }

        /// <summary>
        /// Returns the object that contains this type instance.
        /// </summary>
        /// <remarks>
        /// Performed by the container classes to maintain structure.
        /// </remarks>
        public object Owner
        {
            get { return this.m_owner; }
            [EditorBrowsable(EditorBrowsableState.Never)]
            set
            {
                // Reference comparison, so an equal but distinct owner object still goes through
                // SetOwner.
                if (this.m_owner == value)
                    return;
                SetOwner(value);
            }
        }

        /// <summary>
        /// Writes the field directly, bypassing SetOwner, like the same member on OwnedObject.
        /// </summary>
        object IOwnedObject.Owner
        {
            get { return this.m_owner; }
            set { this.m_owner = value; }
        }
    }


    /// <summary>
    /// 可通知集合
    /// </summary>
    /// <typeparam name="TItem">集合项类型</typeparam>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class NotifyCollection<TItem> : Collection<TItem>, INotifyCollection
    {
        #region Object Model

        // On clear items.
        protected override void ClearItems()
        {
            // Fire notify event.
            if (CollectionChanging != null)
                CollectionChanging(this, NotifyCollectionEventArgs.Clear);

            // Call base method.
            base.ClearItems();

            // Send notification.
            if (CollectionChanged != null)
                CollectionChanged(this, NotifyCollectionEventArgs.Clear);
        }

        // On insert item.
        protected override void InsertItem(int index, TItem item)
        {
            // Fire notify event.
            if (CollectionChanging != null)
                CollectionChanging(this,
                    new NotifyCollectionEventArgs(CollectionAction.Insert, index));

            // Call base method.
            base.InsertItem(index, item);

            // Send notification.
            if (CollectionChanged != null)
                CollectionChanged(this,
                    new NotifyCollectionEventArgs(CollectionAction.Insert, index));
        }

        // On remove item.
        protected override void RemoveItem(int index)
        {
            // Fire notify event.
            if (CollectionChanging != null)
                CollectionChanging(this,
                    new NotifyCollectionEventArgs(CollectionAction.Remove, index));

            // Call base method.
            base.RemoveItem(index);

            // Send notification.
            if (CollectionChanged != null)
                CollectionChanged(this,
                    new NotifyCollectionEventArgs(CollectionAction.Remove, index));
        }

        // On set item.
        protected override void SetItem(int index, TItem item)
        {
            // Fire notify event.
            if (CollectionChanging != null)
                CollectionChanging(this,
                    new NotifyCollectionEventArgs(CollectionAction.Set, index));

            // Call base method.
            base.SetItem(index, item);

            // Send notification.
            if (CollectionChanged != null)
                CollectionChanged(this,
                    new NotifyCollectionEventArgs(CollectionAction.Set, index));
        }
        #endregion // Object Model

        #region INotifyCollection

        // Occurs when the collection changing.
        public event NotifyCollectionEventHandler CollectionChanging;

        // Occurs when the collection changed.
        public event NotifyCollectionEventHandler CollectionChanged;

        #endregion
    }


    /// <summary>
    /// 自定义类型泛型集合
    /// </summary>
    /// <typeparam name="TItem">集合项类型</typeparam>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class OwnedCollection<TItem> : OwnedCollectionBase<TItem>, ICloneableObject
        where TItem : IOwnedObject, ICloneableObject
    {
        #region Object Model

        // On clear items.
        protected override void ClearItems()
        {
            // Set to null all owners.
            foreach (TItem item in this)
                if (item != null)
                    item.Owner = null;

            // Call base method.
            base.ClearItems();
        }

        // On insert item.
        protected override void InsertItem(int index, TItem item)
        {
            // An item may belong to only one collection; inserting an owned item throws instead of
            // silently moving it. Null items are allowed and get no owner.
            if (item != null && item.Owner != null)
                throw new Exception(Strings.ItemAlreadyHasOwner);

            // Call base method.
            base.InsertItem(index, item);

            // Notice owner.
            if (item != null)
                item.Owner = this;
        }

        // On remove item.
        protected override void RemoveItem(int index)
        {
            // Save removing item.
            TItem item = this[index];

            // Remove item from collection.
            base.RemoveItem(index);

            // Clean owner.
            if (item != null)
                item.Owner = null;
        }

        // On set item.
        protected override void SetItem(int index, TItem item)
        {
            // Check for owner.
            if (item != null && item.Owner != null)
                throw new Exception(Strings.ItemAlreadyHasOwner);

            // Save removing item.
            TItem oldItem = this[index];

            // Do base set item.
            base.SetItem(index, item);

            // Notice owner.
            if (item != null)
                item.Owner = this;

            // Clean owner.
            if (oldItem != null)
                oldItem.Owner = null;
        }
        #endregion


        #region Clonable

        // Returns the clone of this instance (new empty collection).
        public virtual OwnedCollection<TItem> CreateSame()
        {
            // Returns an empty collection of the base type; derived collections override this so
            // AssignFrom fills the right type.
            return new OwnedCollection<TItem>();
        }

        // Assigns all properties from the specified object (by cloning items).
        public virtual void AssignFrom(OwnedCollection<TItem> source)
        {
            // Clear runs first so the old items lose their owner before the copies are added.
            Clear();
            foreach (TItem item in source)
            {
                // Each item is deep-copied because the source items still have an owner and Add
                // would reject them.
                TItem newItem = (TItem)item.CreateSame();
                newItem.AssignFrom(item);
                Add(newItem);
            }
        }

        /// <summary>
        /// Routes the untyped clone contract to the typed virtual, so overrides apply to both.
        /// </summary>
        object ICloneableObject.CreateSame()
        {
            return CreateSame();
        }

        void ICloneableObject.AssignFrom(object source)
        {
            // Throws InvalidCastException if source is not an OwnedCollection of the same item
            // type.
            AssignFrom((OwnedCollection<TItem>)source);
        }

        #endregion // Clonable
    }


    /// <summary>
    /// 命名的自有对象
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public abstract class NamedObject : OwnedObject, INamedObject, ICloneableObject
    {
        /// <summary>
        /// Null or empty means anonymous; such names are not registered with the owning collection.
        /// </summary>
        private string m_name;

        /// <summary>
        /// 设置名称
        /// </summary>
        /// <param name="value">名称</param>
        protected virtual void SetName(string value)
        {
            // Notice owner.
            INamedObjectOwner owner = Owner as INamedObjectOwner;
            // The owner check runs before the field changes, so a duplicate name throws and leaves
            // the old name in place.
            if (owner != null)
                owner.CheckName(this, m_name, value);

            // Change name.
            m_name = value;
        }

        /// <summary>
        /// Clone this object.
        /// </summary>
        /// <returns>The new cloned object.</returns>
        public NamedObject Clone()
        {
            // CreateSame builds an empty instance of the concrete type and AssignFrom copies
            // state; the clone has no owner.
            NamedObject clone = (NamedObject)CreateSame();
            clone.AssignFrom(this);
            return clone;
        }



        #region Public Properties

        /// <summary>
        /// Gets or sets the name of the object.
        /// </summary>
        [DefaultValue(null)]
        [C1Category("Design")]
        [C1Description("NamedObject.Name", "Specifies the name of the object.")]
        [ParenthesizePropertyName(true), MergableProperty(false)]
        public string Name
        {
            get { return m_name; }
            set
            {
                // Unchanged names return early, because CheckName would otherwise find the
                // object's own name and report it as a duplicate.
                if (m_name == value)
                    return;
                SetName(value);
            }
        }
        #endregion

    }

    /// <summary>
    /// 命名的拥有集合
    /// </summary>
    /// <typeparam name="TItem">集合项类型</typeparam>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class NamedCollection<TItem> : OwnedCollection<TItem>, INamedObjectOwner
        where TItem : INamedObject, IOwnedObject, ICloneableObject
    {
        /// <summary>
        /// Maps names to items for lookup by name; created lazily on the first named item and reset
        /// to null by ClearItems.
        /// </summary>
        private Dictionary<string, TItem> m_names;

        /// <summary>
        /// 名称检查
        /// </summary>
        /// <param name="item">当前项</param>
        /// <param name="oldName">原名称</param>
        /// <param name="newName">新名称</param>
        public virtual void CheckName(INamedObject item, string oldName, string newName)
        {
            // Check for anonymous item.
            if (string.IsNullOrEmpty(newName))
            {
                if (oldName != null && m_names != null)
                    m_names.Remove(oldName);
                return;
            }

            // Check for initialized names.
            if (m_names == null)
                m_names = new Dictionary<string, TItem>();

            // Check for name duplication.
            if (m_names.ContainsKey(newName))
                throw new Exception(String.Format(Strings.NameAlreadyExists,
                    this.GetType().Name, newName));

            // Add new name for this item.
            m_names.Add(newName, (TItem)item);
            // The new name is added before the old one is removed, so a failed Add leaves the old
            // mapping intact.
            if (oldName != null)
                m_names.Remove(oldName);
        }

        /// <summary>
        /// Returns the index of the item with the given name in this collection.
        /// </summary>
        /// <param name="name">
        /// Name of the item to found.
        /// </param>
        /// <returns>
        /// The index of the found item or -1 if not found.
        /// </returns>
        public int IndexOfName(string name)
        {
            // Empty and null names never map to an item, because CheckName never registers them.
            if (name == null || name.Length == 0 || m_names == null || m_names.Count == 0)
                return -1;
            TItem item;
            if (!m_names.TryGetValue(name, out item))
                return -1;
            // IndexOf does a linear search, so this is O(n) even though the name lookup is a hash
            // lookup.
            return IndexOf(item);
        }

        /// <summary>
        /// 通过名称寻找
        /// </summary>
        /// <param name="name">名称</param>
        /// <returns></returns>
        public TItem FindByName(string name)
        {
            // Returns default(TItem), which is null for reference types, when the name is empty or
            // not registered.
            if (name == null || name.Length == 0 || m_names == null || m_names.Count == 0)
                return default(TItem);
            TItem item;
            if (!m_names.TryGetValue(name, out item))
                return default(TItem);
            return item;
        }

        #region Object Model
        protected override void ClearItems()
        {
            base.ClearItems();
            // Dropping the dictionary clears every name; the next named insert builds a new one.
            m_names = null;
        }

        // On insert item.
        protected override void InsertItem(int index, TItem item)
        {
            // The ownership check is repeated here so an owned item is rejected before its name is
            // registered; otherwise the base check would throw only after the name was already
            // added.
            if (item != null && item.Owner != null)
                throw new Exception(Strings.ItemAlreadyHasOwner);

            // Check for unique name.
            CheckName(item, null, item.Name);

            // Call base method.
            base.InsertItem(index, item);
        }

        // On remove item.
        protected override void RemoveItem(int index)
        {
            // Save removing item.
            TItem item = this[index];

            // Remove from list.
            base.RemoveItem(index);

            // Remove item from name list.
            if (m_names != null && item.Name != null)
                m_names.Remove(item.Name);
        }

        // On set item.
        protected override void SetItem(int index, TItem item)
        {
            // The same ownership check as on insert, done before the name is registered.
            if (item != null && item.Owner != null)
                throw new Exception(Strings.ItemAlreadyHasOwner);

            // Save removing item.
            TItem oldItem = this[index];

            // Check for unique name.
            if (oldItem != null && item != null && !string.IsNullOrEmpty(item.Name)
                && item.Name == oldItem.Name && m_names != null)
                m_names[item.Name] = item;
            else
                CheckName(item, null, item.Name);

            // Call base method.
            base.SetItem(index, item);

            // Remove item from name list.
            if (m_names != null && oldItem.Name != null && oldItem.Name != item.Name)
                m_names.Remove(oldItem.Name);
        }
        #endregion

        #region Clonable

        // Assigns all properties from the specified object (by cloning items).
        public override void AssignFrom(OwnedCollection<TItem> source)
        {
            // Clear name collection.
            if (m_names != null)
                m_names.Clear();

            // Assign
            Clear();
            // Clear has already reset the names, so copies can keep the source names without
            // duplicate errors.
            foreach (TItem item in source)
            {
                TItem newItem = (TItem)item.CreateSame();
                newItem.AssignFrom(item);
                // The name is assigned after AssignFrom and before Add, so CheckName on insert
                // registers it; whether AssignFrom already copies the name is not shown here.
                newItem.Name = item.Name;
                Add(newItem);
            }
        }
        #endregion // Clonable

        /// <summary>
        /// Smart name indexer.
        /// </summary>
        /// <param name="name">Name of the object.</param>
        /// <returns>The object with the given name.</returns>
        public TItem this[string name]
        {
            // Returns default(TItem) instead of throwing when no item has that name.
            get { return FindByName(name); }
        }
    }
}
