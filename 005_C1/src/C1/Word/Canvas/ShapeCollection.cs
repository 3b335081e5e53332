/*
 * Keeps an ordered list of DrawingShape items alongside a SortedList index from Id to shape. The
 * overridden Collection hooks keep the list and the index in step, so Add, Insert, the indexer,
 * Remove and Clear all update both. Incoming shapes are checked: null and already-present Ids are
 * rejected, and each accepted shape gets this collection's container as Owner.
 */
namespace C1.Word.Canvas
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using global::System;
    using global::System.Runtime;
    using global::System.Collections;

    public class ShapeCollection : Collection<DrawingShape>
    {
        /// <summary>
        /// Holds exactly the shapes in the list, keyed by the Id each shape had when it was
        /// inserted.
        /// </summary>
        private SortedList<int, DrawingShape> shapesById;
        private IShapeContainer owner;

        internal ShapeCollection(IShapeContainer container)
        {
            shapesById = new SortedList<int, DrawingShape>();
            owner = container;
        }

        public IShapeContainer Owner
        {
            get { return owner; }
        }

        /// <summary>
        /// Finds the shape by Id in the index, then finds its position with a linear search of the
        /// list. Returns -1 when the Id is unknown.
        /// </summary>
        public int IndexOf(int id)
        {
            if (shapesById.ContainsKey(id))
            {
                return IndexOf(shapesById[id]);
            }
            else
            {
                return -1;
            }
        }

        public bool Remove(int id)
        {
            if (shapesById.ContainsKey(id))
            {
                // The base Remove calls RemoveItem, so the Id also leaves the index.
                return Remove(shapesById[id]);
            }
            return false;
        }

        /// <summary>
        /// Each shape is cloned and added through Add, so every clone passes CheckItem and gets the
        /// new container as Owner. The clones need distinct Ids, or CheckItem throws.
        /// </summary>
        public ShapeCollection Clone(IShapeContainer container)
        {
            ShapeCollection ret = new ShapeCollection(container);
            foreach (DrawingShape item in this)
            {
                ret.Add(item.Clone());
            }
            return ret;
        }

        private void CheckItem(DrawingShape item)
        {
            if (item == null)
            {
                throw new ArgumentNullException();
            }
            if (shapesById.ContainsKey(item.Id))
            {
                throw new ArgumentException(C1.Word.Canvas.Strings.Errors.ExistShape);
            }
            // Owner is set here, before the base list actually stores the item.
            item.Owner = owner;
        }

        protected override void InsertItem(int index, DrawingShape item)
        {
            CheckItem(item);
            base.InsertItem(index, item);
            // The Id is indexed only after the base insert succeeds, so a failed insert leaves the
            // index untouched.
            shapesById.Add(item.Id, item);
        }

        protected override void SetItem(int index, DrawingShape item)
        {
            // CheckItem runs while the old Id is still indexed, so a replacement carrying the same
            // Id as the shape it replaces is rejected.
            CheckItem(item);
            int originId = this.Items[index].Id;
            if (shapesById.ContainsKey(originId))
            {
                shapesById.Remove(originId);
            }
            base.SetItem(index, item);
            shapesById.Add(item.Id, item);
        }

        protected override void RemoveItem(int index)
        {
            // The Id is read before the base removal, while the item is still at this index.
            int originId = this.Items[index].Id;
            base.RemoveItem(index);
            if (shapesById.ContainsKey(originId))
            {
                shapesById.Remove(originId);
            }
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            // The index is cleared after the list, leaving both empty.
            shapesById.Clear();
        }
    }
}
