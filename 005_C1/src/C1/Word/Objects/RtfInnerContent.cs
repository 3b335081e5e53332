using System;
using System.Collections.Generic;

namespace C1.Word.Objects
{
	/// <summary>
	/// Represents an inner content of <see cref="RtfTableCell"/> or other content objects.
	/// </summary>
	public class RtfInnerContent : RtfContent
	{
		internal RtfInnerContent( RtfObject owner )
			: base( owner )
		{
		}

		#region ** object model
		/// <summary>
		/// Gets a value that indicates if all cell content objects are paragraphs.
		/// </summary>
		public bool IsParagraph
		{
			get
			{
				foreach ( RtfObject rtfObj in this )
					if ( ! ( rtfObj is IParagraphContent ) && ! ( rtfObj is RtfParagraph ) )
						return false;
				return true;
			}
		}

		/// <summary>
		/// Returns the last paragraph in the owner collection, scanning backward, or null when it
		/// holds none.
		/// </summary>
		internal new RtfParagraph OwnerDocument
		{
			get
			{
				// last item
				for ( int i = base.OwnerDocument.Count; i > 0; i-- )
				{
					if ( base.OwnerDocument[ i - 1 ] is RtfParagraph )
						return ( RtfParagraph )base.OwnerDocument[ i - 1 ];
				}
				return null;
			}
		}

		/// <summary>
		/// Copies all paragraph content objects to a destination <see cref="RtfParagraph"/> instance.
		/// </summary>
		/// <param name="paragraph">
		/// The destination <see cref="RtfParagraph"/> instance.
		/// </param>
		public void CopyTo( RtfParagraph paragraph )
		{
			foreach ( RtfObject rtfObj in this )
			{
				if ( rtfObj is IParagraphContent || rtfObj is RtfParagraph )
					paragraph.Add( rtfObj );
				else
					throw new FormatException( "Not IParagraphContent object." );
			}
		}

		/// <summary>
		/// Copies all content objects to a destination <see cref="IRtfContent"/> instance.
		/// </summary>
		/// <param name="content">
		/// The destination <see cref="IRtfContent"/> instance.
		/// </param>
		public void CopyTo( IRtfContent content )
		{
			foreach ( RtfObject rtfObj in this )
			{
				content.Add( rtfObj );
			}
		}

		internal List<RtfListText> GetListTexts( bool recursive )
		{
			return GetListTextsUpTo( null, recursive );
		}

		internal List<RtfListText> GetListTextsUpTo( RtfObject owner, bool recursive )
		{
			List<RtfListText> list = new List<RtfListText>();

			foreach ( RtfObject rtfObj in this )
			{
				RtfListText listText = rtfObj as RtfListText;
				if ( listText != null )
				{
					if ( recursive )
						list.Insert( 0, listText );
					else
						list.Add( listText );
				}

				// The owner item itself is included before the scan stops.
				if ( owner != null && owner.Equals( rtfObj ) )
					break;
			}

			return list;
		}

		internal IContent GetNextContent( IContent item )
		{
			// Returns null when the item is not in the owner collection or is its last element.
			int inx = base.OwnerDocument.IndexOf( ( RtfObject )item );
			if ( inx != -1 && inx + 1 < base.OwnerDocument.Count )
				return ( IContent )base.OwnerDocument[ inx + 1 ];

			return null;
		}

		/// <summary>
		/// Creates a new object that is a copy of the current instance.
		/// </summary>
		/// <param name="owner">
		/// The collection owner object.
		/// </param>
		/// <exception cref="FormatException">
		/// The <paramref name="owner"/> is neither <see cref="RtfCell"/> nor <see cref="IRtfContent"/> object.
		/// </exception>
		/// <returns>
		/// A new object that is a copy of this instance.
		/// </returns>
		public override RtfCollection Clone( RtfObject owner )
		{
			if ( ! ( owner is RtfCell || owner is IRtfContent ) )
				throw new FormatException( "The owner is RTF cell or content object only." );
			RtfInnerContent cont = new RtfInnerContent( owner );
			for ( int i = 0; i < this.Count; i++ )
			{
				RtfObject s = this[ i ].Clone();
				cont.Add( s );
			}

			return cont;
		}

		internal override bool ValidateItem( RtfObject value )
		{
			if ( ! ( value is IContent ) )
				throw new ArgumentException( "Collection for only content's objects." );
			return base.ValidateItem( value );
		}
		#endregion
	}
}
