using C1.FenleVel.Serialization;
using System.Drawing;
using System;

namespace C1.FenleVel
{
	/// <summary>
	/// The collection of the <see cref="OutlineNode"/> objects.
	/// </summary>
	public class OutlineNodeCollection : OwnedCollection
	{
		/// <summary>
		/// A collection built without an owner.
		/// </summary>
		internal OutlineNodeCollection()
		{
		}

		internal OutlineNodeCollection(ICollectionOwner owner) : base(owner)
		{
		}

		/// <summary>
		/// Simply the <see cref="OutlineNode"/> type.
		/// </summary>
		/// <returns>The <see cref="OutlineNode"/> type.</returns>
		protected internal override Type GetItemType()
		{
			return typeof(OutlineNode);
		}

		/// <summary>
		/// Adds an <see cref="OutlineNode"/> object to the collection.
		/// </summary>
		/// <param name="node">The <see cref="OutlineNode"/> object to add.</param>
		/// <returns>The index at which the value has been added.</returns>
		public int Add(OutlineNode node)
		{
			// Insertion goes through AddInt, the base's add, which also applies the owner logic;
			// the return value is the new index.
			return AddInt(node);
		}

		/// <summary>
		/// Creates an <see cref="OutlineNode"/> object and adds it to the collection.
		/// </summary>
		/// <param name="caption">Text of caption in outline.</param>
		/// <returns>The index at which the value has been added.</returns>
		public int Add(string caption)
		{
			// Convenience overloads only build a node and add it through Add(OutlineNode).
			return Add(new OutlineNode(caption));
		}

		/// <summary>
		/// Creates an <see cref="OutlineNode"/> object and adds it to the collection.
		/// </summary>
		/// <param name="caption">Text of caption in outline.</param>
		/// <param name="location">Location of new page for navigation.</param>
		/// <returns>The index at which the value has been added.</returns>
		public int Add(string caption, IDocumentLocation location)
		{
			return Add(new OutlineNode(caption, location));
		}

		/// <summary>
		/// Creates an <see cref="OutlineNode"/> object and adds it to the collection.
		/// </summary>
		/// <param name="caption">Text of caption in outline.</param>
		/// <param name="linkTarget">Link target</param>
		/// <returns>The index at which the value has been added.</returns>
		public int Add(string caption, C1LinkTarget linkTarget)
		{
			return Add(new OutlineNode(caption, linkTarget));
		}

		/// <summary>
		/// Creates an <see cref="OutlineNode"/> object and adds it to the collection.
		/// </summary>
		/// <param name="caption">Text of caption in outline.</param>
		/// <param name="location">Location of new page for navigation.</param>
		/// <param name="icon">Icon.</param>
		/// <returns>The index at which the value has been added.</returns>
		public int Add(string caption, IDocumentLocation location, System.Drawing.Icon icon)
		{
			return Add(new OutlineNode(caption, location, icon));
		}

		/// <summary>
		/// Removes an <see cref="OutlineNode"/> from the collection.
		/// </summary>
		/// <param name="node">The <see cref="OutlineNode"/> to remove from the collection.</param>
		public void Remove(OutlineNode node)
		{
			// Removal likewise goes through RemoveInt, the base's remove, so the base's removal
			// handling still runs.
			RemoveInt(node);
		}

		/// <summary>
		/// Gets or sets the <see cref="OutlineNode"/> object at the specified index.
		/// </summary>
		/// <param name="index">Index of member to access.</param>
		/// <returns>Member of collection by index.</returns>
		public new OutlineNode this[int index]
		{
			get
			{
				// The cast relies on the collection holding only OutlineNode items, the type
				// reported by GetItemType.
				return (OutlineNode)GetByIndex(index);
			}
			set
			{
				// Writes through SetByIndex, the base's indexed store, not straight into storage.
				SetByIndex(index, value);
			}
		}
	}
}
