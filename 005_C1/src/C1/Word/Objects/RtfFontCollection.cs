using System;
using System.Xml;
using System.Drawing;
using C1.Util;

namespace C1.Word.Objects
{
	/// <summary>
	/// Represents a collection of RtfFont objects.
	/// </summary>
	public class RtfFontCollection : RtfCollection
	{
		internal RtfFontCollection(RtfDocumentSection owner) : base(owner) 
		{			
		}
		
		internal override void ReadRtf(RtfReader reader)
		{
			while (reader.ReadNextContent(true, false))
			{
				switch(reader.ValueType)
				{
					case RtfTokenType.GroupStart:
						// A group start with IsGroupStart set ends the font table. Every other
						// nested group is read as one font entry.
						if (((RtfGroupToken)reader.Value).IsGroupStart) return;
						RtfFont fnt = new RtfFont();
						fnt.ReadRtf(reader);
						Add(fnt);
						break;
					case RtfTokenType.Binary:
						break;
					case RtfTokenType.Text2:
						break;
				}
			}
		}

		internal override void WriteRtf(RtfWriter writer)
		{
			writer.BeginGroup();
			writer.WriteKeyword("fonttbl");
			int counter = 0;
			// Font numbers are made strictly increasing in write order. For example, 0, 0, 5, 2
			// are written as 0, 1, 5, 6. This changes the stored fonts' Number values.
			foreach (RtfFont rtfFnt in this)
			{
				if (rtfFnt.Number < counter)
				{
					rtfFnt.Number = counter;
				}
				else
				{
					counter = rtfFnt.Number;
				}
				rtfFnt.WriteRtf(writer);
				counter++;
			}
			writer.EndGroup();
		}
		
		internal override void ReadXml(XmlReader reader)
		{
			while(reader.Read())
			{
				switch (reader.NodeType)
				{
					default:
						break;
				}
			}
		}

		internal override void WriteXml(XmlWriter writer)
		{
			string wNamespace = "http://schemas.microsoft.com/office/word/2003/wordml";
			writer.WriteStartElement("w", "fonts", wNamespace);
			foreach (RtfFont rtfTab in this)
			{
				rtfTab.WriteXml(writer);
			}
			writer.WriteEndElement();
		}
		
		internal override void ReadText(System.IO.TextReader reader)
		{
		}

		internal override void WriteText(System.IO.TextWriter writer)
		{
		}

		/// <summary>
		/// Gets or sets the font at the specified index.
		/// </summary>
		/// <param name="index">
		/// Index of the font to get or set. zero-based, all values greater than zero are valid.
		/// </param>
		/// <returns>
		/// A RtfFont at the specified index.
		/// </returns>
		public new RtfFont this[int index]
		{
			get { return (RtfFont)base[index]; }
			set { base[index] = value; }
		}
		
		/// <summary>
		/// Gets the font with the given number.
		/// </summary>
		/// <param name="number">Number of the font to retrieve.</param>
		/// <returns>A RtfFont for the specified number.</returns>
		public RtfFont GetFontByNumber(int number)
		{
			foreach (RtfFont rtfFont in OwnerDocument)
			{
				if (rtfFont.Number == number)
				{
					return rtfFont;
				}
			}
			// An unknown number falls back to the document's current font. IndexOf adds that font
			// if it is not already present.
			int index = IndexOf(Document.CurrentFont);
			if (index != -1)
			{
				return this[index];
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Gets the number of the given value font.
		/// </summary>
		/// <param name="font">Font to search for.</param>
		/// <returns>
		/// Number of the font or -1 if the font does not exist within the collection.
		/// </returns>
		public int GetNumberByFont(C1.Util.Font font)
		{
			// IndexOf adds a missing font, so the result here is never -1. A font with no number
			// is given its index as its number.
			int result = IndexOf(font);
			if (result != -1)
			{
				int number = this[result].Number;
				if (number != -1)
				{
					return number;
				}
				else
				{
					this[result].Number = result;
				}
			}
			return result;
		}

		/// <summary>
		/// Determines if the font is contained in the collection.
		/// </summary>
		/// <param name="font">Font to look for in the collection.</param>
		/// <returns>
		/// true if the font exists in the collection; otherwise, false.
		/// </returns>
		public bool Contains(C1.Util.Font font)
		{
			foreach (RtfFont rtfFont in OwnerDocument)
			{
				if (rtfFont.IsSameFont(font))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Returns the index of the specified value in the collection.
		/// </summary>
		/// <param name="font">Value to search for in the collection.</param>
		/// <returns>The index of the specified value; or -1 if the value is not found.</returns>
		public int IndexOf(C1.Util.Font font)
		{
			RtfFont rtfFnt;
			int count = OwnerDocument.Count;
			for (int i = 0; i < count; i++)
			{
				rtfFnt = (RtfFont)OwnerDocument[i];
				if (rtfFnt.IsSameFont(font))
					return i;
			}

			// An unmatched font is appended, so the returned count is the new item's index.
			rtfFnt = new RtfFont(font);
			Add(rtfFnt);
			return count;
		}

		/// <summary>
		/// Clone the collection.
		/// </summary>
		/// <param name="owner">
		/// The parent object of current collection. only RTF document has 
		/// Fonts property can access this method. (main section)
		/// </param>
		/// <returns>Cloned instance of current collection</returns>
		public override RtfCollection Clone(RtfObject owner)
		{
			if (!(owner is RtfDocumentSection))
				throw new FormatException("The owner is RTF document main section only.");
			
			// Clone fonts.
			RtfFontCollection fc = ((RtfDocumentSection)owner).HasHorizontalGrid;
			fc.Clear();

			for (int i = 0; i < Count; i++)
			{
				// Each font is cloned so the two collections share no RtfFont instances.
				RtfFont rfFont = (RtfFont)this[i].Clone();
				fc.Add(rfFont);
			}

			return fc;
		}
		
		internal override bool ValidateItem(RtfObject obj)
		{
			// Only RtfFont items may be added, so the casts to RtfFont in this class hold.
			if (!(obj is RtfFont))
				throw new ArgumentException("Collection for only RtfFont objects.");
			return base.ValidateItem(obj);
		}
	}
}
