using System;
using System.Collections;
using System.Collections.Generic;

namespace C1.Excel
{
	/// <summary>
	/// Represents a collection of <see cref="XLShape"/> objects associated with a <see cref="XLSheet"/>.
	/// </summary>
	public class ShapeCollection : IEnumerable
	{
		private XLSheet _sheet;
		private List<XLShape> _shapes;

		internal ShapeCollection(XLSheet sheet)
		{
			_shapes = new List<XLShape>();
			_sheet = sheet;
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return _shapes.GetEnumerator();
		}

		/// <summary>
		/// Gets the shape at the specified index.
		/// </summary>
		public XLShape this[int index]
		{
			get
			{
				return (XLShape)_shapes[index];
			}
		}

		/// <summary>
		/// Gets the number of shapes in the collection.
		/// </summary>
		public int Count
		{
			get
			{
				return _shapes.Count;
			}
		}

		/// <summary>
		/// Gets a reference to the sheet that contains this shape collection.
		/// </summary>
		public XLSheet Sheet
		{
			get { return _sheet; }
		}

		/// <summary>
		/// Determines whether a shape is in the collection.
		/// </summary>
		/// <param name="shape">The shape to locate in the collection.</param>
		/// <returns></returns>
		public bool Contains(XLShape shape)
		{
			return Contains(shape.Id);
		}

		/// <summary>
		/// Determines whether a shape is in the collection.
		/// </summary>
		/// <param name="id">The id of a shape to locate in the collection.</param>
		/// <returns></returns>
		public bool Contains(int id)
		{
			return IndexOf(id) != -1;
		}
		
		/// <summary>
		/// Determines the index of a specific shape in the collection.
		/// </summary>
		/// <param name="shape">The shape to locate in the collection.</param>
		/// <returns>The index of shape if it is found in the collection; otherwise, -1.</returns>
		public int IndexOf(XLShape shape)
		{
			return IndexOf(shape.Id);
		}

		/// <summary>
		/// Determines the index of a specific shape in the collection.
		/// </summary>
		/// <param name="id">The id of a shape to locate in the collection.</param>
		/// <returns>The index of a shape if it is found in the collection; otherwise, -1.</returns>
		public int IndexOf(int id)
		{
			// Linear search by Id; the first match wins, so if Ids repeat only the earliest shape
			// is found or removed.
			for (int i = 0; i < _shapes.Count; ++i)
				if (this[i].Id == id)
					return i;
			return -1;
		}

		/// <summary>
		/// Removes specific shape from the collection.
		/// </summary>
		/// <param name="shape">The shape to remove from the collection.</param>
		/// <returns>true if the shape was found and removed; otherwise, false.</returns>
		public bool Remove(XLShape shape)
		{
			// A null shape returns false here, but Contains and IndexOf dereference the shape and
			// throw on null.
			return shape != null && Remove(shape.Id);
		}

		/// <summary>
		/// Removes specific shape from the collection.
		/// </summary>
		/// <param name="id">The id of the shape to remove from the collection.</param>
		/// <returns>true if the shape was found and removed; otherwise, false.</returns>
		public bool Remove(int id)
		{
			int index = IndexOf(id);
			if (index < 0)
				return false;
			_shapes.RemoveAt(index);
			return true;
		}

		/// <summary>
		/// Adds a shape to the end of the collection.
		/// </summary>
		/// <param name="shape">The shape to add to the collection.</param>
		/// <returns></returns>
		public XLShape Add(XLShape shape)
		{
			return Insert(_shapes.Count, shape);
		}

		/// <summary>
		/// Inserts a shape into the collection at the specified index.
		/// </summary>
		/// <param name="index"></param>
		/// <param name="shape"></param>
		/// <returns></returns>
		public virtual XLShape Insert(int index, XLShape shape)
		{
			// Empty shapes are silently dropped and null is returned instead of throwing, so
			// callers of Add or Insert must check the result.
			if (shape.IsEmpty)
				return null;
			// The duplicate check only runs when the shape already has a sheet, and it compares by
			// Id, so two distinct shapes sharing an Id count as the same shape.
			if (shape.Sheet != null && Contains(shape))
				throw new ArgumentException(Messages.CanvasShapeAlreadyInSheet);
			// The shape is re-parented to this collection's sheet before it is stored, so its
			// Sheet and Workbook always reflect the owning collection.
			shape.parentSheet = _sheet;
			_shapes.Insert(index, shape);
			return shape;
		}

		/// <summary>
		/// Removes shape at the specified index from the collection.
		/// </summary>
		/// <param name="index">The zero-based index of the shape to remove.</param>
		internal void RemoveAt(int index)
		{
			_shapes.RemoveAt(index);
		}

		internal ShapeCollection CloneForSheet(XLSheet sheet)
		{
			ShapeCollection result = new ShapeCollection(sheet);
			// Each shape is cloned with no sheet and then re-parented to the new sheet by Add, so
			// the copies never point back at the source sheet.
			foreach (XLShape shape in this)
				result.Add(shape.Clone());
			return result;
		}
	}
}
