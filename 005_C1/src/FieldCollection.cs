/*
 * Prepares PDF form fields and writes them as the document's AcroForm dictionary. Call
 * UpdateFieldAppearances before BuildAcroForm. It fills each entry's page index, picks and subsets
 * its font, registers button and signature images, and assigns default names. BuildAcroForm then
 * writes every field (radio buttons grouped by name) and finally the AcroForm object that
 * references them. Both methods read and change shared state on Document, such as its font and
 * image lists.
 */
using System;
using System.Collections.Generic;
using System.Text;
using C1.Util;
using C1.Pdf;

/// <summary>
/// Collection of PDF fields.
/// </summary>
internal class FieldCollection : List<FormField>
{
	//---------------------------------------------------------------------
	#region fields

	internal C1.Pdf.C1PdfDocumentBase Document;
	/// <summary>
	/// AcroFormObjectNumber is set by BuildAcroForm to the object number of the written AcroForm
	/// dictionary.
	/// </summary>
	internal int Index, AcroFormObjectNumber;

	#endregion
	//---------------------------------------------------------------------
	#region ** ctor

	internal FieldCollection(C1.Pdf.C1PdfDocumentBase document)
	{
		Document = document;
	}

	#endregion
	//---------------------------------------------------------------------
	#region ** public
	/// <summary>
	/// Gets field information by its name.
	/// </summary>
	[System.Runtime.CompilerServices.IndexerName("FieldsByName")]
	public FormField this[string name]
	{
		get
		{
			// Comparison is exact and case-sensitive, and the first match in list order wins.
			foreach (FormField item in this)
			{
				if (item.FieldName.Equals(name))
					return item;
			}
			return null;
		}
	}
	/// <summary>
	/// Returns zero-based index of the specified field in this collection.
	/// </summary>
	/// <param name="field">The PDF field whose index to get.</param>
	/// <returns>Zero-based index of the specified field.</returns>
	public int IndexOfField(PdfFieldBase field)
	{
		if (field != null)
		{
			for (int i = 0; i < Count; ++i)
			{
				PdfFieldBase f = this[i].Field;
				// Fields are matched with Equals, so the first entry whose Field equals the
				// argument gives the result.
				if (f != null && f.Equals(field))
					return i;
			}
		}
		return -1;
	}
	/// <summary>
	/// Returns zero-based index of the first field with the specified name.
	/// </summary>
	/// <param name="name">The field name.</param>
	/// <returns>Zero-based index of the first field with the specified name.</returns>
	public int IndexOfName(string name)
	{
		for (int i = 0; i < Count; ++i)
		{
			string n = this[i].FieldName;
			// Entries with a null name are skipped rather than compared.
			if (n != null && n.Equals(name))
				return i;
		}
		return -1;
	}

	#endregion
	//---------------------------------------------------------------------
	#region ** internals

	internal void BuildAcroForm()
	{
		// With no fields, no AcroForm object is written and AcroFormObjectNumber keeps its
		// previous value.
		if (Count == 0)
			return;

		// Radio buttons with the same field name form one group, so they must be written together
		// after all other fields.
		SortedList<string, List<FormField>> radioGroup = new SortedList<string,List<FormField>>();
		foreach (FormField entry in this)
		{
			if (entry.Field is PdfRadioButton)
			{
				List<FormField> grp;
				if (radioGroup.ContainsKey(entry.FieldName))
				{
					grp = radioGroup[entry.FieldName];
				}
				else
				{
					grp = new List<FormField>();
					radioGroup.Add(entry.FieldName, grp);
				}
				grp.Add(entry);
			}
			else
			{
				entry.AddToPdf(Document, null);
			}
		}
		foreach (string key in radioGroup.Keys)
		{
			List<FormField> grp = radioGroup[key];
			PdfRadioButton[] rdo = new PdfRadioButton[grp.Count];
			for (int i = 0; i < grp.Count; ++i)
			{
				rdo[i] = grp[i].Field as PdfRadioButton;
				// Each radio button gets a link back to its own entry, so group members can reach
				// each other's data.
				rdo[i]._info = grp[i];
			}
			for (int i = 0; i < grp.Count; ++i)
				grp[i].AddToPdf(Document, grp.Count > 1 ? rdo : null);
		}
		// The AcroForm is written last because AddToPdf has by now set each entry's field and
		// widget object numbers.
		AcroFormObjectNumber = Document.BeginObj("Acroform");
		Document.BeginDict();
		{
			bool anySig = false;
			List<int> added = new List<int>();
			StringBuilder arr = new StringBuilder();
			foreach (FormField item in this)
			{
				if (item.Field is PdfSignature && ((PdfSignature)item.Field).Certificate != null)
					anySig = true;

				int objNo = item._fieldObjNo;
				// When an entry has a widget object, that widget is referenced instead of the
				// field, and a widget shared by several entries is listed once.
				if (item._widgetObjectNo != -1)
				{
					if (added.Contains(item._widgetObjectNo))
						continue;
					added.Add(item._widgetObjectNo);
					objNo = item._widgetObjectNo;
				}

				if (arr.Length > 0)
					arr.Append(" ");
				arr.AppendFormat(Document.FmtReference(objNo));
			}
			Document.AddDictEntry("Fields", "[" + arr.ToString() + "]");
			// SigFlags is written only if at least one signature field has a certificate.
			if (anySig)
				Document.AddDictEntry("SigFlags", "3");
		}
		Document.EndDict();
		Document.EndObj();
	}

	internal void UpdateFieldAppearances()
	{
		// These counters grow for every field of their kind, named or not. So if the first two
		// plain fields are named and the third is not, the third becomes "Field3".
		int _defaultFieldId = 0;
		int _defaultSigId = 0;
		// prepare
		foreach (DocumentObject fontObj in Document._fonts)
			fontObj._initObjNo = true;

		foreach (FormField item in this)
		{
			// find page index
			if (Document.Pages.Contains(item.Page))
				item._pageIndex = Document.Pages.IndexOf(item.Page);
			else
				item._pageIndex = -1;

			Font fontToEmbed = null;

			// text fields
			if (item.Field is PdfTextFieldBase)
			{
				if ((fontToEmbed = item.Field.Font) == null)
					fontToEmbed = item.Field.Font = new Font("Helvetica", 12);
			}
			else
			{
				PdfPushButton pushButton = item.Field as PdfPushButton;
				if (null != pushButton)
				{
					if ((fontToEmbed = item.Field.Font) == null)
						fontToEmbed = item.Field.Font = new Font("Helvetica", 12, FontStyle.Bold);

					GrapeCity.Documents.Drawing.Image query = pushButton.Image;
					// The image is converted and added only once per push button, because later
					// calls find _pdfImage already set.
					if (query != null && pushButton._pdfImage == null)
					{
						PdfImage pdfImage = new PdfImage(query);
						pushButton._imageLabel = Document.AddImage(pdfImage);
						pushButton._pdfImage = pdfImage;
					}
				}
				else
				{
					PdfSignature signature = item.Field as PdfSignature;
					if (null != signature)
					{
						if ((fontToEmbed = item.Field.Font) == null && !string.IsNullOrEmpty(item.Field.Text))
							fontToEmbed = item.Field.Font = new Font("Helvetica", 12, FontStyle.Regular);
						
						GrapeCity.Documents.Drawing.Image query = signature.Image;
						if (query != null)
						{
							// A signature image is added again if its earlier PdfImage is no
							// longer in the document's image list.
							if (signature._pdfImage == null || Document._images.IndexOf(signature._pdfImage) == -1)
							{
								PdfImage pdfImage = new PdfImage(query);
								signature._imageLabel = Document.AddImage(pdfImage);
								signature._pdfImage = pdfImage;
							}
						}
					}
				}
			}
			if (null != fontToEmbed)
			{
				// The glyph set is the field text, plus '*' for text boxes, plus every combo or
				// list item, so the font subset covers all text the field may show.
				StringBuilder g = new StringBuilder(item.Field.Text);
				if (item.Field is PdfTextBox)
					g.Append('*');
				if (item.Field is PdfComboListBase)
				{
					foreach (string s in ((PdfComboListBase)item.Field).Items)
						g.Append(s);
				}
				string chars = g.ToString();
				// MeasureString selects the font and sets Document._usedFont, which the next line
				// reads, so this call must come first.
				Document.MeasureString(fontToEmbed, chars);
				item._font = Document._fonts[Document._usedFont];
				if (item._font.SubType != null && !string.IsNullOrEmpty(chars))
				{
					item._font.AddString(chars, Document.TrueType, false);
					item._font._externalUse = true;
				}
				item._font._usedInAcroform = true;
			}
			// Only fields whose name is exactly empty are renamed, with separate numbering for
			// signatures ("Signature1") and other fields ("Field1").
			if (item.FieldName == string.Empty)
			{
				if (item.Field is PdfSignature)
					item.Field.Name = string.Format("Signature{0}", 1 + _defaultSigId);
				else
					item.Field.Name = string.Format("Field{0}", 1 + _defaultFieldId);
			}

			if (item.Field is PdfSignature)
				++_defaultSigId;
			else
				++_defaultFieldId;
		}
	}

	#endregion
	//---------------------------------------------------------------------
}
