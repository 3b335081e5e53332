/*
 * Gathers the distinct images a printed document uses and the pages each one appears on. The
 * constructor walks every page's fragment tree, including children, and collects image fragments,
 * paragraph images and style background images, covering the style of each table part. AddImage
 * merges images by key: the image name if set, otherwise a SHA-256 hash of the encoded bytes. The
 * first page index in each CachedImage marks where the image was first seen, and SplitImagesByPage
 * relies on that ordering.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Xps.Packaging;
using C1.FenleVel;
using C1.FenleVel.Scripting;

internal class PageImageCollector
{
	/// <summary>
	/// All collection happens here, so the results reflect the pages at construction time.
	/// </summary>
	public PageImageCollector(C1PrintDocument doc)
	{
		ProcessPages(doc.Pages);
	}

	/// <summary>
	/// An image goes to pages only on the page where it was first found, and to designs on every
	/// later page that reuses it. For example, with PageIndexes [0, 2], page 0 puts it in pages,
	/// page 2 puts it in designs, and page 1 puts it in neither.
	/// </summary>
	public void SplitImagesByPage(int pageIndex, out List<CachedImage> pages, out List<CachedImage> designs)
	{
		pages = new List<CachedImage>();
		designs = new List<CachedImage>();
		for (int i = 0; i < _items.Count; i++)
		{
			if (_items[i].PageIndexes[0] == pageIndex)
			{
				pages.Add(_items[i]);
			}
			else if (_items[i].PageIndexes.Contains(pageIndex))
			{
				designs.Add(_items[i]);
			}
		}
	}

	#region fragments processing
	private void ProcessPages(C1.FenleVel.C1PageCollection pages)
	{
		foreach (C1.FenleVel.C1Page page in pages)
		{
			if (page.HasFragments)
			{
				ProcessFragments(page.Fragments);
			}
		}
	}
	/// <summary>
	/// The style background is gathered before any content of the fragment. Children are walked for
	/// every fragment kind, so images nested at any depth are found.
	/// </summary>
	private void ProcessFragments(C1.FenleVel.RenderFragmentCollection fragments)
	{
		foreach (C1.FenleVel.RenderFragment fragment in fragments)
		{
			// fragment style -> background image
			ProcessFragmentStyle(fragment.RenderObject.Style, fragment, fragment.PageIndex);

			if (fragment is C1.FenleVel.RenderImageFragment)
			{
				C1.FenleVel.RenderImage rImage = ((C1.FenleVel.RenderImageFragment)fragment).RenderObject;
				AddImage(rImage.Image, rImage.ImageName, fragment.PageIndex);
			}
			else if (fragment is C1.FenleVel.RenderTableFragment)
			{
				ProcessTable((C1.FenleVel.RenderTableFragment)fragment);
			}
			else if (fragment is C1.FenleVel.RenderParagraphFragment)
			{
				ProcessParagraph((C1.FenleVel.RenderParagraphFragment)fragment);
      }
      if (fragment.HasChildren)
      {
        ProcessFragments(fragment.Children);
			}
		}
	}
	// style background image
	private void ProcessFragmentStyle(Style style, IScriptContext ctx, int pageIndex)
	{
		// A null result means the style has no background image, and nothing is added.
		C1.FenleVel.DictionaryImageLink background = (C1.FenleVel.DictionaryImageLink)style.GetValue(26, ctx);
		if (background != null)
		{
			AddImage(background.Image, background.ItemName, pageIndex);
		}
	}
	// image
	private void AddImage(Image image, string name, int pageIndex)
	{
		// A new CachedImage is encoded, and hashed if unnamed, before the duplicate check, so
		// every sighting pays that cost. On a key match, the earlier entry is kept and only gains
		// the page index if it is not already listed.
		if (image == null)
		{
			return;
		}

    CachedImage item = new(image, name, pageIndex);
    foreach (CachedImage i in _items)
		{
			if (item.IsSameImage(i))
			{
				if (!i.PageIndexes.Contains(pageIndex))
				{
					i.PageIndexes.Add(pageIndex);
				}
				return;
			}
		}
		_items.Add(item);
	}

  private void ProcessParagraph(C1.FenleVel.RenderParagraphFragment fragment)
  {
    foreach (object content in fragment.RenderObject.Content)
    {
      C1.FenleVel.ParagraphImage pImage = content as C1.FenleVel.ParagraphImage;
      if (pImage != null)
      {
        AddImage(pImage.Image, pImage.ImageName, fragment.PageIndex);
      }
    }
  }
  // table: backgrounds
  private void ProcessTable(C1.FenleVel.RenderTableFragment fTable)
  {
		// Every table-level style is tagged with the table fragment's page and uses the table as
		// its script context.
		int pageIndex = fTable.PageIndex;

		// cell groups
		foreach(C1.FenleVel.TableVectorGroup vg in fTable.Rows)
		{
			ProcessFragmentStyle(vg.Style, fTable, pageIndex);
		}
		foreach(C1.FenleVel.TableVector v in fTable.RowGrid)
		{
			ProcessFragmentStyle(v.Style, fTable, pageIndex);
		}
		foreach(C1.FenleVel.TableVectorGroup vg in fTable.Columns)
		{
			ProcessFragmentStyle(vg.Style, fTable, pageIndex);
		}
		foreach(C1.FenleVel.TableVector v in fTable.ColumnGrid)
		{
			ProcessFragmentStyle(v.Style, fTable, pageIndex);
		}
		foreach(C1.FenleVel.UserCellGroup ug in fTable.UserCells)
		{
			ProcessFragmentStyle(ug.Style, fTable, pageIndex);
		}
		foreach(C1.FenleVel.TableCell cell in fTable.Cells)
		{
			ProcessFragmentStyle(cell.Style, fTable, pageIndex);
		}
	}
	#endregion
	#region class CachedImage
	public class CachedImage
	{
		public CachedImage(Image image, string name, int pageIndex)
		{
			// The image is encoded once here, and the same bytes serve as stored data and, when no
			// name is given, as hash input.
			_data = SaveImageData(image, out _format, true, out _hResolution, out _vResolution);
			_size = image.Size;
			_pages = new List<int>();
			_pages.Add(pageIndex); // first value - index of page where the image was first found
			_id = string.IsNullOrEmpty(name) ? GetId(_data) : name;
		}

		public static byte[] SaveImageData(Image image, out XpsImageType imageType, bool getResolution, out float hResolution, out float vResolution)
		{
			ImageFormat format;

			// try to determine original image type
			ImageCodecInfo info = C1.FenleVel.GraphicsUtils.FindImageCodecInfo(image.RawFormat);
			// Only JPEG and TIFF keep their own encoding. Any other codec, or no codec found, is
			// re-encoded as PNG.
			switch (info != null ? info.MimeType.ToLower() : null)
			{
				case "image/jpeg":
					imageType = XpsImageType.JpegImageType;
					format = ImageFormat.Jpeg;
					break;
        case "image/tiff":
          imageType = XpsImageType.TiffImageType;
					format = ImageFormat.Tiff;
					break;
        case "image/png":
        default:
          imageType = XpsImageType.PngImageType;
					format = ImageFormat.Png;
					break;
			}

			// save image to stream
			MemoryStream ms = C1.FenleVel.GraphicsUtils.SaveImageToStream(image, format, false);
			if (ms == null)
			{
				throw new Exception("Unexpected error, can not save image data to stream.");
			}
			try
			{
				// The bytes are copied out before the stream is decoded again for resolution. The
				// decoded copy is disposed inside the try, before the finally disposes the stream
				// it reads.
				byte[] data = ms.ToArray();

				if (getResolution)
				{
					// set up image resolution
					using (Image img = Image.FromStream(ms))
					{
						hResolution = img.HorizontalResolution;
						vResolution = img.VerticalResolution;
					}
				}
				else
				{
					hResolution = vResolution = 0;
				}

				return data;
			}
			finally
			{
				ms.Dispose();
			}
		}

		/// <summary>
		/// Applies the same key rule as the constructor but skips reading the resolution. This lets
		/// a caller find the key a CachedImage would get without building one.
		/// </summary>
		public static object GetImageKey(Image image, string name)
		{
			if (!string.IsNullOrEmpty(name))
			{
				return name;
			}

			XpsImageType type;
			float resolution, vResolution;
			return GetId(SaveImageData(image, out type, false, out resolution, out vResolution));
		}

		// generates unique ID that depends on content of the image (its binary data)
		private static object GetId(byte[] data)
		{
			// Data of length zero returns the boxed integer 0 rather than a string. Every image
			// that encodes to no bytes and has no name therefore shares one key.
			if (data.Length == 0)
			{
				return 0;
			}

			byte[] hash;
			// The hash instance is static and shared. HashAlgorithm objects are not thread-safe,
			// so the lock serialises ComputeHash.
			lock (_hash)
			{
				hash = _hash.ComputeHash(data);
			}
			return Convert.ToBase64String(hash);
		}
		private static SHA256 _hash = SHA256.Create();

		public bool IsSameImage(CachedImage i)
		{
			return this._id.Equals(i._id);
		}

		public object Key { get { return _id; } }
		public byte[] ImageData { get { return _data; } }
		public XpsImageType ImageType { get { return _format; } }
		public SizeF Size { get { return _size; } }
		public float ResolutionX { get { return _hResolution; } }
		public float ResolutionY { get { return _vResolution; } }
		public List<int> PageIndexes { get { return _pages; } }	// list of page indexes where image is used

		private byte[] _data;
		private object _id;				// key of this image
		private List<int> _pages;	// pages in which image is used (first position - page where it was first found)
		private XpsImageType _format;		// Format of image
		private SizeF _size;		// Size of image
		private float _hResolution;
		private float _vResolution;
	}
	#endregion

	private List<CachedImage> _items = new List<CachedImage>();
}
