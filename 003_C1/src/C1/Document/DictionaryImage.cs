/*
 * Keeps an image under a name in the document dictionary. A DictionaryImageLink can then find the
 * image by that name.
 */
using GrapeCity.Documents.Drawing;
using System.ComponentModel;
using System.Linq;

namespace C1.Document
{
	[EditorBrowsable(EditorBrowsableState.Never)] // internal only, can't be hidden from designers.
	public class DictionaryImage : DictionaryItem
	{
		private IImage _image;

		public DictionaryImage()
		{
		}

		public DictionaryImage(string name)
			: base(name)
		{
		}

		public DictionaryImage(string name, IImage image)
			: base(name)
		{
			_image = image;
		}

		public override object CreateSame()
		{
			return new DictionaryImage();
		}

		/// <summary>
		/// Copies only the image reference, so the copy and the source share one image. A source of
		/// another type changes nothing.
		/// </summary>
		public override void AssignFrom(object source)
		{
			DictionaryImage src = source as DictionaryImage;
			if (src != null)
			{
				if (src._image == null)
				{
					_image = null;
				}
				else
				{
                    _image = src._image;
				}
			}
		}

		public IImage Image
		{
			get { return _image; }
			set { _image = value; }
		}
    }

}
