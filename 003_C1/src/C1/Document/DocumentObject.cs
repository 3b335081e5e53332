/*
 * Base for document parts that are named, have a style, and sit in an owner chain that leads to a
 * C1Document. Owners must implement IDocumentObjectOwner, and the Document property and the
 * style's dictionary are resolved by walking up that chain. DocumentObjectCollection takes part in
 * the chain by passing the Document request on to its own owner.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace C1.Document
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	public abstract class DocumentObject : NamedObject, IStyleOwner
	{
		private Style _style;

		public DocumentObject()
		{
			// Init is virtual and runs here, before the body of any derived constructor. Overrides
			// therefore see only field initializers, not state set in derived constructors.
			Init();
		}

		/// <summary>
		/// Walks up the owners and returns the Style of the first one that implements IStyleOwner.
		/// It returns null if the walk reaches an owner that is neither IStyleOwner nor
		/// IOwnedObject, or reaches a null owner.
		/// </summary>
		protected virtual Style GetAmbientParentStyle()
		{
			object p = base.Owner;
			while(p != null)
			{
				IStyleOwner obj = p as IStyleOwner;
				if(obj != null)
				{
					return obj.Style;
				}
				IOwnedObject own = p as IOwnedObject;
				if(own == null)
				{
					break;
				}
				p = own.Owner;
			}
			return null;
		}

		protected override void SetOwner(object value)
		{
			// A null value also fails this type test, so an owner set through this path cannot be
			// cleared to null.
			if(!(value is IDocumentObjectOwner))
			{
				throw new ArgumentException();
			}
			base.SetOwner(value);
		}

		protected virtual void Init()
		{
			_style = new Style() { Owner = this };
		}

		public override void AssignFrom(object source)
		{
			DocumentObject obj = source as DocumentObject;
			if(obj != null)
			{
				if(obj._style == null)
				{
					_style = null;
				}
				else
				{
					// Copies only the style values that are not inherited into this object's own
					// style, keeping this object's style instance.
					_style.AssignNonInheritedFrom(obj._style);
				}
			}
		}

		public virtual void Clear()
		{
			if(_style != null)
			{
				_style.Clear();
			}
		}

		public new virtual C1Document Document
		{
			get
			{
				IDocumentObjectOwner owner = Owner;
				if(owner != null)
				{
					return owner.Document;
				}
				return null;
			}
		}

		public new IDocumentObjectOwner Owner
		{
			get { return (IDocumentObjectOwner)base.Owner; }
			internal set { base.Owner = value; }
		}

		public Style Style
		{
			get { return _style; }
		}

		Style IStyleOwner.GetAmbientParentStyle()
		{
			return GetAmbientParentStyle();
		}

		Style IStyleOwner.Style
		{
			get { return Style; }
		}

		Dictionary IStyleOwner.Dictionary
		{
			// Without a document, style lookups of dictionary items get no dictionary.
			get
			{
				C1Document doc = Document;
				if(doc != null)
				{
					return doc.Dictionary;
				}
				return null;
			}
		}
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public class DocumentObjectCollection<TItem> : NamedCollection<TItem>, IDocumentObjectOwner
		where TItem : DocumentObject
	{
		public new IDocumentObjectOwner Owner
		{
			get { return (IDocumentObjectOwner)base.Owner; }
			internal set { base.Owner = value; }
		}

		C1Document IDocumentObjectOwner.Document
		{
			get
			{
				if(Owner != null)
				{
					return Owner.Document;
				}
				return null;
			}
		}
	}
}
