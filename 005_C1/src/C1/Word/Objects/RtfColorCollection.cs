using System;
using System.IO;
using System.Xml;

namespace C1.Word.Objects
{
	/// <summary>
	/// Represents a collection of <see cref="RtfColor"/> objects. This class cannot be inherited.
	/// </summary>
	public class RtfColorCollection : RtfCollection
	{
		internal RtfColorCollection( RtfDocumentSection owner )
			: base( owner )
		{
		}

		#region ** parse
		/// <summary>
		/// The first colour entry read is never added, so the stored list starts at the first
		/// explicit colour; WriteRtf writes a bare semicolon for that slot to keep indices aligned.
		/// </summary>
		internal override void ReadRtf( RtfReader docReader )
		{
			bool root = true;
			while ( docReader.ReadNextContent( true, false ) )
			{
				switch ( docReader.TokenType )
				{
					case RtfTokenType.Keyword:
					case RtfTokenType.Value:
						docReader.SetReuseCurrent( true );
						RtfColor color = new RtfColor();
						color.ReadRtf( docReader );
						if ( !root )
							Add( color );
						root = false;
						break;
					case RtfTokenType.GroupStart:
						// Only a closing brace ends the table; an opening brace inside it is not
						// expected.
						if ( ( ( RtfGroupToken )docReader.CurrentToken ).IsClosed )
							return;
						C1WordDocument.Assert( false );
						break;
					// A bare semicolon before any colour marks the first slot as taken, so the
					// next colour read is added.
					case RtfTokenType.Symbol2:
						root = false;
						break;
					case RtfTokenType.Binary:
						break;
					case RtfTokenType.Text2: // content
						break;
					default:
						C1WordDocument.Assert( false );
						break;
				}
			}
		}
		#endregion

		#region ** render

		internal override void WriteRtf( RtfWriter docWriter )
		{
			docWriter.BeginGroup();
			docWriter.WriteKeyword( "colortbl" );

			// The empty text and semicolon reproduce the leading entry that ReadRtf discards, so
			// colour index 1 on write maps to this[0].
			docWriter.WriteText();
			docWriter.WriteSemicolon();
			foreach ( RtfColor clr in this )
			{
				clr.WriteRtf( docWriter );
				docWriter.WriteSemicolon();
			}

			docWriter.EndGroup();
		}
		#endregion

		#region ** xml

		internal override void ReadXml( XmlReader reader )
		{
		}

		internal override void WriteXml( XmlWriter writer )
		{
		}
		#endregion

		#region ** text
		internal override void ReadText( TextReader reader )
		{
		}

		internal override void WriteText( TextWriter writer )
		{
		}
		#endregion

		#region ** object model

		/// <summary>
		/// Gets or sets the <see cref="RtfColor"/> element at the specified index.
		/// </summary>
		public new RtfColor this[ int index ]
		{
			get
			{
				return ( RtfColor )base[ index ];
			}
			set
			{
				base[ index ] = value;
			}
		}

		/// <summary>
		/// Creates a new object that is a copy of the current instance.
		/// </summary>
		/// <param name="owner">
		/// The collection owner object.
		/// </param>
		/// <exception cref="FormatException">
		/// The <paramref name="owner"/> is not <see cref="RtfSection"/> object.
		/// </exception>
		/// <returns>
		/// A new object that is a copy of this instance.
		/// </returns>
		public override RtfCollection Clone( RtfObject owner )
		{
			if ( ! ( owner is RtfDocumentSection ) )
				throw new FormatException( "The owner is RTF document main section only." );
			// The target collection is taken from the owner and cleared, not newly created, so
			// cloning replaces whatever colours the owner held.
			RtfColorCollection clrs = ( ( RtfDocumentSection )owner ).HasVerticalGrid;
			clrs.Clear();

			for ( int i = 0; i < this.Count; i++ )
			{
				RtfColor sd = ( RtfColor )this[ i ].Clone();
				clrs.Add( sd );
			}

			return clrs;
		}

		internal override bool ValidateItem( RtfObject value )
		{
			if ( ! ( value is RtfColor ) )
				throw new ArgumentException( "Collection for only RtfColor objects." );
			return base.ValidateItem( value );
		}
		#endregion
	}
}
