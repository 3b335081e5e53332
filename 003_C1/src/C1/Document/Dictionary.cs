/*
 * Defines the named items a document keeps in its dictionary and the collection that holds them.
 * Items must always carry a non-empty name, both when constructed and when renamed. The collection
 * can propose unused names and exposes its owner as the document.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace C1.Document
{
	[EditorBrowsable(EditorBrowsableState.Never)] // internal only, can't be hidden from designers.
	public abstract class DictionaryItem : NamedObject
	{

		internal DictionaryItem()
		{
		}

		public DictionaryItem(string name)
		{
			// Null or empty names throw here and again in SetName, so an item created by name
			// always has a name.
			if (string.IsNullOrEmpty(name))
			{
				throw new Exception(string.Format(Strings.NameCantBeNullOrEmpty, GetType().FullName));
			}
			Name = name;
		}

		protected override void SetName(string newName)
		{
			if (string.IsNullOrEmpty(newName))
			{
				throw new Exception(string.Format(Strings.NameCantBeNullOrEmpty, GetType().FullName));
			}
			base.SetName(newName);
		}

		public new Dictionary Owner
		{
			get { return (Dictionary)base.Owner; }
			set { base.Owner = value; }
		}

	}

	[EditorBrowsable(EditorBrowsableState.Never)] // internal only, can't be hidden from designers.
	public class Dictionary : NamedCollection<DictionaryItem>
	{
		/// <summary>
		/// Returns the prefix itself if no item has that name. Otherwise it appends 1, 2, and so on
		/// until a name is free. For example, if "Img" and "Img1" are taken, the result is "Img2".
		/// </summary>
		public string GetUniqueName(string prefix)
		{
			if (FindByName(prefix) == null)
			{
				return prefix;
			}
			int i = 1;
			string str;
			do
			{
				str = prefix + i.ToString();
				i++;

			} while (FindByName(str) != null);
			return str;
		}

		public new C1Document Document
		{
			get { return (C1Document)Owner; }
			set { Owner = value; }
		}

	}

}
