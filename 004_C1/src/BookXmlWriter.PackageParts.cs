/*
 * Builds the package-level XML parts of an Open XML spreadsheet and stores image media in the zip
 * archive. WriteExtendedProperties, WriteCoreProperties, WriteContentTypes and WriteThemePart each
 * write one complete document into an XmlWriter supplied by the caller, and WriteGradientFill
 * helps the theme writer. SaveImage and SavePngBitmap share three state objects: ImageLinks,
 * ContentTypes and the SheetRelationships entry for SheetFolder. WriteContentTypes builds its
 * output from those same collections. Because of that, it only lists the image extensions and
 * parts that were registered before it runs.
 */
using System;
using System.Text;
using System.IO;
using System.Xml;
using System.Globalization;
using C1.Zip;
using C1.Excel;

/// <summary>
/// A Helper Class to Save an OpenXml Excel File 
/// </summary>
///<exclude/>
internal partial class BookXmlWriter : IDisposable
{
	#region ** xml part writing methods

	// write the XML part containing information about the application that
	// created the file.
	void WriteExtendedProperties(XmlWriter xw)
	{
		// Passing true writes standalone="yes" in the XML declaration, and the raw newline puts
		// the root element on its own line. All four part writers open their documents this way.
		xw.WriteStartDocument(true);
		xw.WriteRaw(Environment.NewLine);
		// The element is given the namespace URI with an empty prefix, and the same URI is also
		// written as an explicit xmlns attribute. The result is a plain, unprefixed default
		// namespace on the root element.
		xw.WriteStartElement(string.Empty, "Properties", @"http://schemas.openxmlformats.org/officeDocument/2006/extended-properties");
		xw.WriteAttributeString("xmlns", @"http://schemas.openxmlformats.org/officeDocument/2006/extended-properties");
		xw.WriteAttributeString("xmlns", "vt", null, DocPropsVTypesNamespace);
		xw.WriteStartElement("Application");
		xw.WriteString("VelteNor Excel");
		xw.WriteEndElement();
		xw.WriteStartElement("DocSecurity");
		xw.WriteString("0");
		xw.WriteEndElement();
		xw.WriteStartElement("ScaleCrop");
		xw.WriteString("false");
		xw.WriteEndElement();
		// HeadingPairs is a vector of two variants: the "Worksheets" label followed by the number
		// of sheets. Together they describe the names listed in TitlesOfParts.
		xw.WriteStartElement("HeadingPairs");
		xw.WriteStartElement("vector", DocPropsVTypesNamespace);
		xw.WriteAttributeString("size", "2");
		xw.WriteAttributeString("baseType", "variant");
		xw.WriteStartElement("variant", DocPropsVTypesNamespace);
		xw.WriteStartElement("lpstr", DocPropsVTypesNamespace);
		xw.WriteString("Worksheets");
		xw.WriteEndElement();
		xw.WriteEndElement();
		xw.WriteStartElement("variant", DocPropsVTypesNamespace);
		xw.WriteStartElement("i4", DocPropsVTypesNamespace);
		// This count and the size attribute of TitlesOfParts both come from book.Sheets.Count, so
		// the heading total always matches the number of names written.
		xw.WriteString(book.Sheets.Count.ToString());
		xw.WriteEndElement();
		xw.WriteEndElement();
		xw.WriteEndElement();
		xw.WriteEndElement();
		xw.WriteStartElement("TitlesOfParts");
		xw.WriteStartElement("vector", DocPropsVTypesNamespace);
		// Sheet names are written in the order of the book.Sheets collection, one lpstr element
		// per sheet. With zero sheets this gives a size="0" vector with no children.
		xw.WriteAttributeString("size", book.Sheets.Count.ToString());
		xw.WriteAttributeString("baseType", "lpstr");
		foreach (XLSheet sheet in book.Sheets)
		{
			xw.WriteStartElement("lpstr", DocPropsVTypesNamespace);
			xw.WriteString(sheet.Name);
			xw.WriteEndElement();
		}
		xw.WriteEndElement();
		xw.WriteEndElement();
		xw.WriteStartElement("Company");
		xw.WriteString("VelteNor");
		xw.WriteEndElement();
		xw.WriteStartElement("LinksUpToDate");
		xw.WriteString("false");
		xw.WriteEndElement();
		xw.WriteStartElement("SharedDoc");
		xw.WriteString("false");
		xw.WriteEndElement();
		xw.WriteStartElement("HyperlinksChanged");
		xw.WriteString("false");
		xw.WriteEndElement();
		xw.WriteStartElement("AppVersion");

		// AppVersion comes from the executing assembly's full name. For example, "Name,
		// Version=1.2012.0.225, Culture=..." is split on ',' into pieces, and piece [1] is "
		// Version=1.2012.0.225".
		string[] assm = System.Reflection.Assembly.GetExecutingAssembly().FullName.Split(',');
		string appver = "2.0000"; //default
		// Each stage is skipped when its split gives fewer than two parts, and then the default
		// "2.0000" is kept. A version with no dot is one such case.
		if (assm.Length > 1)
		{
			assm = assm[1].Trim().Split('=');
			if (assm.Length > 1)
			{
				assm = assm[1].Trim().Split('.');
				if (assm.Length > 1)
				{
					// The first version part stays before the dot and the remaining parts are
					// joined after it. "1.2012.0.225" becomes "1.20120225".
					StringBuilder sb = new StringBuilder();
					sb.Append(assm[0]).Append('.');
					for (int i = 1; i < assm.Length; i++) // build the version string ex: 1.2012.0.225 => 1.20121225
						sb.Append(assm[i]);

					try
					{
						// The decimal is parsed and formatted with the invariant culture, so the
						// result does not depend on local settings. Formatting with "0.0000"
						// rounds to four places, so 1.20120225 is written as "1.2012".
						appver = Convert.ToDecimal(sb.ToString(), CultureInfo.InvariantCulture).ToString("0.0000", CultureInfo.InvariantCulture);
					}
                    // ReSharper disable EmptyGeneralCatchClause
                    catch { }
                    // ReSharper restore EmptyGeneralCatchClause
                }
			}
		}
		xw.WriteString(appver);
		xw.WriteEndElement();
		xw.WriteEndElement();
		xw.WriteEndDocument();
	}

	// write the XML containing core properties (also see WriteExtendedProperties).
	void WriteCoreProperties(XmlWriter xw)
	{
		xw.WriteStartDocument(true);
		xw.WriteRaw(Environment.NewLine);
		// The root element uses the cp prefix, and the dc, dcterms, dcmitype and xsi prefixes are
		// all declared on it. The child elements below can then be written with those prefixes
		// without repeating any declaration.
		xw.WriteStartElement("cp", "coreProperties", CorePropertiesNamespace);
		xw.WriteAttributeString("xmlns", "cp", null, CorePropertiesNamespace);
		xw.WriteAttributeString("xmlns", "dc", null, DublinCoreElementsNamespace);
		xw.WriteAttributeString("xmlns", "dcterms", null, DublinCoreTermsNamespace);
		xw.WriteAttributeString("xmlns", "dcmitype", null, DcmiTypeNamespace);
		xw.WriteAttributeString("xmlns", "xsi", null, XmlSchemaInstanceNamespace);
		xw.WriteStartElement("creator", DublinCoreElementsNamespace);
		// creator and lastModifiedBy both take book.Author. When Author is null or empty, both
		// fall back to the same fixed default name.
		xw.WriteString(string.IsNullOrEmpty(book.Author) ? "C1Excel" : book.Author);
		xw.WriteEndElement();
		xw.WriteStartElement("lastModifiedBy", CorePropertiesNamespace);
		xw.WriteString(string.IsNullOrEmpty(book.Author) ? "C1Excel" : book.Author);
		xw.WriteEndElement();

		// DateTime.Now is read once and used for both created and modified, so the two stamps are
		// identical. Both are typed as dcterms:W3CDTF.
		DateTime now = DateTime.Now;
		xw.WriteStartElement("created", DublinCoreTermsNamespace);
		xw.WriteAttributeString("xsi", "type", XmlSchemaInstanceNamespace, "dcterms:W3CDTF");
		xw.WriteString(FormatUtcDate(now));
		xw.WriteEndElement();

		xw.WriteStartElement("modified", DublinCoreTermsNamespace);
		xw.WriteAttributeString("xsi", "type", XmlSchemaInstanceNamespace, "dcterms:W3CDTF");
		xw.WriteString(FormatUtcDate(now));
		xw.WriteEndElement();

		xw.WriteEndElement();
		xw.WriteEndDocument();
	}

	/// <summary>
	/// Returns the link path of an image, relative to the sheet folder, and writes the image data
	/// only on first sight. The cache key is img.GetHashCode(), so any image with the same hash
	/// code as an earlier one gets the earlier link back.
	/// </summary>
	private string SaveImage(GrapeCity.Documents.Drawing.Image img, ImageFormat fmt)
	{
		// avoid adding duplicate media
		if (ImageLinks.ContainsKey(img.GetHashCode()))
		{
			return ImageLinks[img.GetHashCode()];
		}
		// ContentTypes is keyed by extension. Each new extension adds one entry of the form
		// "image/<ext>", which WriteContentTypes later emits as a Default element.
		string ext = GetImageExtension(img);
		if (!ContentTypes.ContainsKey(ext))
		{
			ContentTypes.Add(ext, "image/" + ext);
		}
		// The number comes from ImageLinks.Count + 1, so the first stored image is
		// "media/image1.png" and the second is "media/image2.png". These numbers stay unique only
		// while ImageLinks grows by exactly one for each saved image.
		string fn = string.Format("media/image{0}.{1}", ImageLinks.Count + 1, ext);
		// Registering the path under SheetRelationships[SheetFolder] makes it part of the loop in
		// WriteContentTypes. That loop skips entries with the "image" prefix.
		SheetRelationships[SheetFolder].Add("../" + fn);
		using (var ms = new MemoryStream())
		{
			var data = GetImageBytes(img, fmt);
			ms.Write(data, 0, data.Length);
			// The archive entry name is "xl/" plus the file name, while callers receive "../" plus
			// the file name. For example, the entry "xl/media/image1.png" is returned as
			// "../media/image1.png".
			AddEntry(zipFile, ms, "xl/" + fn, 0);
		}
		// The link is cached only after the zip entry has been added, so a failure in
		// GetImageBytes or AddEntry leaves no cache entry behind.
		ImageLinks.Add(img.GetHashCode(), "../" + fn);
		return "../" + fn;
	}

	/// <summary>
	/// This works the same way as SaveImage, but the extension is always "png" and the bitmap is
	/// encoded with SaveImageToBytes. Both methods share ImageLinks, so their file numbers never
	/// overlap.
	/// </summary>
	private string SavePngBitmap(GrapeCity.Documents.Imaging.GcBitmap img)
	{
		// avoid adding duplicate media
		if (ImageLinks.ContainsKey(img.GetHashCode()))
		{
			return ImageLinks[img.GetHashCode()];
		}
		string ext = "png";
		if (!ContentTypes.ContainsKey(ext))
		{
			ContentTypes.Add(ext, "image/" + ext);
		}
		string fn = string.Format("media/image{0}.{1}", ImageLinks.Count + 1, ext);			
		SheetRelationships[SheetFolder].Add("../" + fn);
		using (var ms = new MemoryStream())
		{
			var data = SaveImageToBytes(img, ImageFormat.Png);
			ms.Write(data, 0, data.Length);
			AddEntry(zipFile, ms, "xl/" + fn, 0);
		}
		ImageLinks.Add(img.GetHashCode(), "../" + fn);
		return "../" + fn;
	}

	// write the 0th XLSX part. containing pointers to the other parts in the
	// package and describing their content-types.
	void WriteContentTypes(XmlWriter xw)
	{
		xw.WriteStartDocument(true);
		xw.WriteRaw(Environment.NewLine);
		// As with the extended properties, the content-types namespace is given to the element and
		// also written as an explicit xmlns attribute.
		xw.WriteStartElement(string.Empty, "Types", "http://schemas.openxmlformats.org/package/2006/content-types");
		xw.WriteAttributeString("xmlns", @"http://schemas.openxmlformats.org/package/2006/content-types");
		// One Default element is written per registered extension, in the dictionary's enumeration
		// order.
		foreach (var ext in ContentTypes.Keys)
		{
			xw.WriteStartElement("Default");
			xw.WriteAttributeString("Extension", ext);
			xw.WriteAttributeString("ContentType", ContentTypes[ext]);
			xw.WriteEndElement();
		}
		#region workbook file
		// A template save uses the "template" content type and every other format uses "sheet".
		// With OpenXmlMacro this gives "application/vnd.ms-excel.sheet.macroEnabled.main+xml".
		string type = book.SaveFormat == FileFormat.OpenXmlTemplate ? "template" : "sheet";
		xw.WriteStartElement("Override");
		xw.WriteAttributeString("PartName", "/xl/workbook.xml");
		if (book.SaveFormat == FileFormat.OpenXmlMacro)
		{
			xw.WriteAttributeString("ContentType", "application/vnd.ms-excel." + type + ".macroEnabled.main+xml");
		}
		else
		{
			xw.WriteAttributeString("ContentType", "application/vnd.openxmlformats-officedocument.spreadsheetml." + type + ".main+xml");
		}
		xw.WriteEndElement();
		#endregion
		// Every relationship path registered under SheetFolder becomes an Override whose PartName
		// is "/" + SheetFolder + "/" + path. The content type is built from the prefix that
		// GetRelationshipPrefix returns for that path.
		foreach (var file in SheetRelationships[SheetFolder])
		{
			string p = GetRelationshipPrefix(file);
			// we don't write out the following
			if (p.StartsWith("hyperlink") || p.Equals("image"))
				continue;
			// A "sheet" prefix is written as "worksheet", so its content type ends in
			// "spreadsheetml.worksheet+xml".
			if (p.Equals("sheet")) p = "worksheet";

			xw.WriteStartElement("Override");
			xw.WriteAttributeString("PartName", "/" + SheetFolder + "/" + file);
			// Drawing parts use the officedocument namespace without the spreadsheetml segment,
			// giving "application/vnd.openxmlformats-officedocument.drawing+xml".
			if (p.Equals("drawing"))
			{
				xw.WriteAttributeString("ContentType", "application/vnd.openxmlformats-officedocument." + p + "+xml");
			}
			else
			{
				xw.WriteAttributeString("ContentType", "application/vnd.openxmlformats-officedocument.spreadsheetml." + p + "+xml");
			}
			xw.WriteEndElement();
		}

		// The theme, styles, core and app parts are always listed, whatever book content was
		// registered.
		xw.WriteStartElement("Override");
		xw.WriteAttributeString("PartName", "/xl/theme/theme1.xml");
		xw.WriteAttributeString("ContentType", "application/vnd.openxmlformats-officedocument.theme+xml");
		xw.WriteEndElement();

		xw.WriteStartElement("Override");
		xw.WriteAttributeString("PartName", "/xl/styles.xml");
		xw.WriteAttributeString("ContentType", "application/vnd.openxmlformats-officedocument.spreadsheetml.styles+xml");
		xw.WriteEndElement();
		// The vbaProject.bin override is written only when saving as OpenXmlMacro and
		// book.DocumentId is not Guid.Empty. Both conditions must hold.
		if (book.SaveFormat == FileFormat.OpenXmlMacro && book.DocumentId != Guid.Empty)
		{
			xw.WriteStartElement("Override");
			xw.WriteAttributeString("PartName", "/xl/vbaProject.bin");
			xw.WriteAttributeString("ContentType", "application/vnd.ms-office.vbaProject");
			xw.WriteEndElement();
		}
		xw.WriteStartElement("Override");
		xw.WriteAttributeString("PartName", "/docProps/core.xml");
		xw.WriteAttributeString("ContentType", "application/vnd.openxmlformats-package.core-properties+xml");
		xw.WriteEndElement();
		xw.WriteStartElement("Override");
		xw.WriteAttributeString("PartName", "/docProps/app.xml");
		xw.WriteAttributeString("ContentType", "application/vnd.openxmlformats-officedocument.extended-properties+xml");
		xw.WriteEndElement();
		xw.WriteEndElement();
		xw.WriteEndDocument();
	}

	#region theming
	/// <summary>
	/// Writes a full theme document: a color scheme taken from the book's default palette, font
	/// schemes, and fixed fill, line, effect and background style lists.
	/// </summary>
	void WriteThemePart(XmlWriter xw)
	{
		xw.WriteStartDocument(true);
		xw.WriteRaw(Environment.NewLine);
		xw.WriteStartElement("a", "theme", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xw.WriteAttributeString("xmlns", "a", null, "http://schemas.openxmlformats.org/drawingml/2006/main");
		xw.WriteAttributeString("name", "Office Theme");

		// we need to write all elements defined in the schema for theme even if we don't have data for them
		// or else Excel 2013 will refuse to open the file
		xw.WriteStartElement("themeElements", "http://schemas.openxmlformats.org/drawingml/2006/main");
		string scheme = book.DefaultPaletteName;
		// The palette indices are used as follows: [0] is lt1, [1] is dk1, [2] is lt2, [3] is dk2,
		// [4] to [9] are accent1 to accent6, [10] is hlink and [11] is folHlink. The palette must
		// therefore hold at least twelve colors.
		var colors = book.GetPaletteColors(scheme);
		// colors
		xw.WriteStartElement("clrScheme", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xw.WriteAttributeString("name", scheme);
		// dk1
		xw.WriteStartElement("dk1", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xw.WriteStartElement("sysClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xw.WriteAttributeString("val", "windowText");
		// dk1 and lt1 are written as system colors (windowText and window), and the palette color
		// is stored as lastClr. The other scheme entries are written as srgbClr values.
		xw.WriteAttributeString("lastClr", XLStyle.ToRgbHex(colors[1]));
		xw.WriteEndElement();
		xw.WriteEndElement();
		// lt1
		xw.WriteStartElement("lt1", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xw.WriteStartElement("sysClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xw.WriteAttributeString("val", "window");
		xw.WriteAttributeString("lastClr", XLStyle.ToRgbHex(colors[0]));
		xw.WriteEndElement();
		xw.WriteEndElement();
		// dk2
		xw.WriteStartElement("dk2", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xw.WriteStartElement("srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xw.WriteAttributeString("val", XLStyle.ToRgbHex(colors[3]));
		xw.WriteEndElement();
		xw.WriteEndElement();
		// lt2
		xw.WriteStartElement("lt2", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xw.WriteStartElement("srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xw.WriteAttributeString("val", XLStyle.ToRgbHex(colors[2]));
		xw.WriteEndElement();
		xw.WriteEndElement();
		// accent
		for (int i = 1; i <= 6; i++)
		{
			xw.WriteStartElement("accent" + i.ToString(), "http://schemas.openxmlformats.org/drawingml/2006/main");
			xw.WriteStartElement("srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
			// The accent index is i + 3, so accent1 reads colors[4] and accent6 reads colors[9].
			xw.WriteAttributeString("val", XLStyle.ToRgbHex(colors[i + 3]));
			xw.WriteEndElement();
			xw.WriteEndElement();
		}
		// hlink
		xw.WriteStartElement("hlink", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xw.WriteStartElement("srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xw.WriteAttributeString("val", XLStyle.ToRgbHex(colors[10]));
		xw.WriteEndElement();
		xw.WriteEndElement();
		// folHlink
		xw.WriteStartElement("folHlink", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xw.WriteStartElement("srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xw.WriteAttributeString("val", XLStyle.ToRgbHex(colors[11]));
		xw.WriteEndElement();
		xw.WriteEndElement();
		// end colors
		xw.WriteEndElement();

		// fonts
		xw.WriteStartElement("fontScheme", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xw.WriteAttributeString("name", "Office");
		// major
		xw.WriteStartElement("majorFont", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xw.WriteStartElement("latin", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xw.WriteAttributeString("typeface", "Calibri Light");
		xw.WriteAttributeString("panose", "020F0302020204030204");
		xw.WriteEndElement();
		xw.WriteStartElement("ea", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xw.WriteAttributeString("typeface", string.Empty);
		xw.WriteEndElement();
		xw.WriteStartElement("cs", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xw.WriteAttributeString("typeface", string.Empty);
		xw.WriteEndElement();
		// After the latin, ea and cs entries, each entry of book.ScriptFontNames becomes one font
		// element with its script and typeface in the majorFont section.
		foreach (string script in book.ScriptFontNames.Keys)
		{
			xw.WriteStartElement("font", "http://schemas.openxmlformats.org/drawingml/2006/main");
			xw.WriteAttributeString("script", script);
			xw.WriteAttributeString("typeface", book.ScriptFontNames[script]);
			xw.WriteEndElement();
		}
		xw.WriteEndElement();
		// minor
		xw.WriteStartElement("minorFont", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xw.WriteStartElement("latin", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xw.WriteAttributeString("typeface", "Calibri");
		xw.WriteAttributeString("panose", "020F0502020204030204");
		xw.WriteEndElement();
		xw.WriteStartElement("ea", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xw.WriteAttributeString("typeface", string.Empty);
		xw.WriteEndElement();
		xw.WriteStartElement("cs", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xw.WriteAttributeString("typeface", string.Empty);
		xw.WriteEndElement();
		// The minorFont section gets the same treatment, but its script fonts come from
		// book.ScriptFallbackFonts.
		foreach (string script in book.ScriptFallbackFonts.Keys)
		{
			xw.WriteStartElement("font", "http://schemas.openxmlformats.org/drawingml/2006/main");
			xw.WriteAttributeString("script", script);
			xw.WriteAttributeString("typeface", book.ScriptFallbackFonts[script]);
			xw.WriteEndElement();
		}
		xw.WriteEndElement();
		xw.WriteEndElement();
		// end fonts

		// format
		xw.WriteStartElement("fmtScheme", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xw.WriteAttributeString("name", "Office");
		// fill styles
		xw.WriteStartElement("fillStyleLst", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xw.WriteStartElement("solidFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xw.WriteStartElement("schemeClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xw.WriteAttributeString("val", "phClr");
		xw.WriteEndElement();
		xw.WriteEndElement();
		// Each row is one gradient stop, and its columns map to pos, tint, shade and satMod as
		// read by WriteGradientFill. An empty string leaves that child element out.
		string[,] gs1 = new string[,] { { "0", "50000", "98000", "300000" }, { "25000", "37000", "98000", "300000" }, { "100000", "5000", "", "350000" } };
		// first gradient
		WriteGradientFill(xw, gs1, true);
		string[,] gs2 = new string[,] { { "0", "", "75000", "160000" }, { "62000", "", "", "125000" }, { "100000", "80000", "", "140000" } };
		// second gradient
		WriteGradientFill(xw, gs2, false);
		xw.WriteEndElement();
		// line styles
		string[,] lnStyle = new string[,] { { "6350", "solid" }, { "25400", "solid" }, { "34925", "solid" } };
		xw.WriteStartElement("lnStyleLst", "http://schemas.openxmlformats.org/drawingml/2006/main");
		// The loop count is taken from gs2's row count, which is three. That matches lnStyle's
		// three rows, so the two arrays must keep the same number of rows.
		for (int i = 0; i < gs2.GetLength(0); i++)
		{
			xw.WriteStartElement("ln", "http://schemas.openxmlformats.org/drawingml/2006/main");
			xw.WriteAttributeString("w", lnStyle[i, 0]);
			xw.WriteAttributeString("cap", "rnd");
			xw.WriteAttributeString("cmpd", "sng");
			xw.WriteAttributeString("algn", "ctr");
			xw.WriteStartElement("solidFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
			xw.WriteStartElement("schemeClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
			xw.WriteAttributeString("val", "phClr");
			xw.WriteEndElement();
			xw.WriteEndElement();
			xw.WriteStartElement("prstDash", "http://schemas.openxmlformats.org/drawingml/2006/main");
			xw.WriteAttributeString("val", lnStyle[i, 1]);
			xw.WriteEndElement();
			xw.WriteEndElement();
		}
		xw.WriteEndElement();
		// effect styles
		#region _effStyle
		string[,] _effStyle = new string[,]
		{
			// 0
			{"63500", "", "", "25400", "5400000", "", "43137", "", "", "", "", "", ""}, 
			// 1
			{"50800", "", "", "38100", "5400000", "", "45882", "0", "16500000", "12700", "powder", "", "50800"}, 
			// 2
			{"12700", "25000", "28000", "38100", "5400000", "-100000", "", "0", "0", "", "", "139700", "38100"}
		};
		#endregion
		xw.WriteStartElement("effectStyleLst", "http://schemas.openxmlformats.org/drawingml/2006/main");
		for (int i = 0; i < _effStyle.GetLength(0); i++)
		{
			xw.WriteStartElement("effectStyle", "http://schemas.openxmlformats.org/drawingml/2006/main");
			xw.WriteStartElement("effectLst", "http://schemas.openxmlformats.org/drawingml/2006/main");
			string blurRad = _effStyle[i, 0];
			string stA = _effStyle[i, 1];
			string endPos = _effStyle[i, 2];
			string dist = _effStyle[i, 3];
			string dir = _effStyle[i, 4];
			string sy = _effStyle[i, 5];
			// A non-empty stA column selects a reflection element, and otherwise an outerShdw
			// element is written. Rows 0 and 1 become outer shadows and row 2 becomes a
			// reflection.
			xw.WriteStartElement(stA != "" ? "reflection" : "outerShdw", "http://schemas.openxmlformats.org/drawingml/2006/main");
			// Each attribute is written only when its column is non-empty. Row 0, for example,
			// writes only blurRad, dist and dir.
			if (blurRad != "")
				xw.WriteAttributeString("blurRad", blurRad);
			if (stA != "")
				xw.WriteAttributeString("stA", stA);
			if (endPos != "")
				xw.WriteAttributeString("endPos", endPos);
			if (dist != "")
				xw.WriteAttributeString("dist", dist);
			if (dir != "")
				xw.WriteAttributeString("dir", dir);
			if (sy != "")
				xw.WriteAttributeString("sy", sy);
			// When alpha is present, the effect gets a black srgbClr with that alpha. Rows 0 and 1
			// have one and row 2 does not.
			string alpha = _effStyle[i, 6];
			if (alpha != "")
			{
				xw.WriteStartElement("srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
				xw.WriteAttributeString("val", "000000");
				xw.WriteStartElement("alpha", "http://schemas.openxmlformats.org/drawingml/2006/main");
				xw.WriteAttributeString("val", alpha);
				xw.WriteEndElement();
				xw.WriteEndElement();
			}
			xw.WriteEndElement();
			xw.WriteEndElement();

			string rev = _effStyle[i, 7];
			string rig = _effStyle[i, 8];
			string contourW = _effStyle[i, 9];
			string prstMaterial = _effStyle[i, 10];
			string w = _effStyle[i, 11];
			string h = _effStyle[i, 12];
			// scene3d and sp3d are written only when rev or rig is non-empty. For row 0 both are
			// empty, so its effectStyle holds just the effect list; rows 1 and 2 get both
			// elements.
			if (rev != "" || rig != "")
			{
				xw.WriteStartElement("scene3d", "http://schemas.openxmlformats.org/drawingml/2006/main");
				if (rev != "")
				{
					xw.WriteStartElement("camera", "http://schemas.openxmlformats.org/drawingml/2006/main");
					xw.WriteAttributeString("prst", "orthographicFront");
					xw.WriteAttributeString("fov", "0");
					xw.WriteStartElement("rot", "http://schemas.openxmlformats.org/drawingml/2006/main");
					xw.WriteAttributeString("lat", "0");
					xw.WriteAttributeString("lon", "0");
					xw.WriteAttributeString("rev", rev);
					xw.WriteEndElement();
					xw.WriteEndElement();
				}
				if (rig != "")
				{
					xw.WriteStartElement("lightRig", "http://schemas.openxmlformats.org/drawingml/2006/main");
					// A rig value other than "0" selects "contrasting" and "0" selects "threePt",
					// and the same value is also written as the rotation's rev. Row 1 ("16500000")
					// gives contrasting and row 2 ("0") gives threePt.
					xw.WriteAttributeString("rig", rig != "0" ? "contrasting" : "threePt");
					xw.WriteAttributeString("dir", "t");
					xw.WriteStartElement("rot", "http://schemas.openxmlformats.org/drawingml/2006/main");
					xw.WriteAttributeString("lat", "0");
					xw.WriteAttributeString("lon", "0");
					xw.WriteAttributeString("rev", rig);
					xw.WriteEndElement();
					xw.WriteEndElement();
				}
				xw.WriteEndElement();
				// Rows 1 and 2 fill different sp3d attributes. Row 1 writes contourW, prstMaterial
				// and bevel h, while row 2 writes bevel w and h.
				xw.WriteStartElement("sp3d", "http://schemas.openxmlformats.org/drawingml/2006/main");
				if (contourW != "")
					xw.WriteAttributeString("contourW", contourW);
				if (prstMaterial != "")
					xw.WriteAttributeString("prstMaterial", prstMaterial);
				xw.WriteStartElement("bevelT", "http://schemas.openxmlformats.org/drawingml/2006/main");
				if (w != "")
					xw.WriteAttributeString("w", w);
				if (h != "")
					xw.WriteAttributeString("h", h);
				xw.WriteEndElement();
				xw.WriteStartElement("contourClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
				xw.WriteStartElement("schemeClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
				xw.WriteAttributeString("val", "phClr");
				xw.WriteEndElement();
				xw.WriteEndElement();
				xw.WriteEndElement();
			}
			xw.WriteEndElement();
		}
		xw.WriteEndElement();
		// background styles
		xw.WriteStartElement("bgFillStyleLst", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xw.WriteStartElement("solidFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xw.WriteStartElement("schemeClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xw.WriteAttributeString("val", "phClr");
		xw.WriteEndElement();
		xw.WriteEndElement();
		// The background list takes the same form as the fill list: one solid placeholder fill
		// followed by two gradients. Here both gradients pass lin = true.
		string[,] gs3 = new string[,] { { "0", "", "75000", "250000" }, { "20000", "", "85000", "175000" }, { "100000", "5000", "", "350000" } };
		// first gradient
		WriteGradientFill(xw, gs3, true);
		string[,] gs4 = new string[,] { { "0", "", "50000", "145000" }, { "30000", "", "65000", "155000" }, { "100000", "60000", "", "170000" } };
		// second gradient
		WriteGradientFill(xw, gs4, true);
		xw.WriteEndElement();
		// end format scheme
		xw.WriteEndElement();
		// end theme elements
		xw.WriteEndElement();
		// no object defaults
		xw.WriteStartElement("objectDefaults", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xw.WriteEndElement();
		// no extra color schemes
		xw.WriteStartElement("extraClrSchemeLst", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xw.WriteEndElement();
		// end theme
		xw.WriteEndElement();
		xw.WriteEndDocument();
	}

	/// <summary>
	/// Writes one gradFill with a gsLst built from the rows of gs, followed by a lin element. Every
	/// stop uses the phClr placeholder color, so the actual color is supplied wherever the style is
	/// applied.
	/// </summary>
	void WriteGradientFill(XmlWriter xw, string[,] gs, bool lin)
	{
		xw.WriteStartElement("gradFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xw.WriteAttributeString("rotWithShape", "1");
		xw.WriteStartElement("gsLst", "http://schemas.openxmlformats.org/drawingml/2006/main");
		for (int i = 0; i < gs.GetLength(0); i++)
		{
			xw.WriteStartElement("gs", "http://schemas.openxmlformats.org/drawingml/2006/main");
			xw.WriteAttributeString("pos", gs[i, 0]);
			xw.WriteStartElement("schemeClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
			xw.WriteAttributeString("val", "phClr");
			// The tint, shade and satMod children are written in that fixed order, and a column is
			// skipped only when its string is empty.
			if (gs[i, 1].Length > 0)
			{
				xw.WriteStartElement("tint", "http://schemas.openxmlformats.org/drawingml/2006/main");
				xw.WriteAttributeString("val", gs[i, 1]);
				xw.WriteEndElement();
			}
			if (gs[i, 2].Length > 0)
			{
				xw.WriteStartElement("shade", "http://schemas.openxmlformats.org/drawingml/2006/main");
				xw.WriteAttributeString("val", gs[i, 2]);
				xw.WriteEndElement();
			}
			if (gs[i, 3].Length > 0)
			{
				xw.WriteStartElement("satMod", "http://schemas.openxmlformats.org/drawingml/2006/main");
				xw.WriteAttributeString("val", gs[i, 3]);
				xw.WriteEndElement();
			}
			xw.WriteEndElement();
			xw.WriteEndElement(); //gs
		}
		xw.WriteEndElement();
		xw.WriteStartElement("lin", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xw.WriteAttributeString("ang", "16200000");
		// The lin flag controls only the scaled attribute. The angle is the same for every
		// gradient.
		xw.WriteAttributeString("scaled", lin ? "1" : "0");
		xw.WriteEndElement();
		xw.WriteEndElement();
	}
	#endregion

	#endregion
}
