using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;
using C1.FenleVel.NativeSerialization;
using C1.FenleVel.Serialization;
using C1.FenleVel.Serialization.Serializer;
using C1.Zip;

namespace C1.FenleVel
{
	/// <summary>
	/// DictionaryImageLink stores an image.
	/// </summary>
	[C1ClassSerialization(true)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class DictionaryImageLink : DictionaryItemLink
	{
		/// <summary>
		/// Mirrors CompressionLevelEnum values only so the XML attribute can write and parse names.
		/// Casting between the two relies on the numbers matching.
		/// </summary>
		private enum CompressionLevel : int
		{
			NoCompression = 0,
			BestSpeed = 1,
			BestCompression = 9,
			DefaultCompression = -1
		}
		private CompressionLevelEnum _compression;

		#region NativeSerialization

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal const int ImageSerialId = 1001;
		private const int Image_NS = 1001;
		private const int Compression_NS = 1002;

		internal DictionaryImageLink() 
		{
		}

		/// <summary>
		/// Creates new instance of DictunaryImageLink and stores reference to its owner.
		/// </summary>
		public DictionaryImageLink(IDictionaryItemLinkOwner owner) : base(owner)
		{
		}

		internal override void NS_Serialize(NativeWriter w)
		{
			base.NS_Serialize(w);
			// The compression level is written before the image so that, on read, the bytes can be
			// decoded with the level they were saved with.
			w.WriteLongProperty(Compression_NS, (int)_compression);
			// DataInt may be an Image or a compressed byte array, and both are written as objects
			// under one id.
			w.WriteObjectPropertyIfSet(Image_NS, DataInt, false, true);
		}

		internal override void NS_DeserializeProp(NativeReader r)
		{
			switch (r.Position)
			{
				case Compression_NS:
					_compression = (CompressionLevelEnum)((int)r.ReadLong());
					break;
				case Image_NS:
					DataInt = r.ReadObject(null, null, null);
					break;
				default:
					base.NS_DeserializeProp(r);
					break;
			}
		}
		#endregion

		#region Serialization

		bool ShouldSerializeCompression()
		{
			return (_compression != CompressionLevelEnum.NoCompression);
		}

		/// <summary>
		/// Serialization support.
		/// Converts CompressionLevelEnum to Enum.
		/// </summary>
		[XmlAttribute("Compression")]
		private string SerializeCompression
		{
			get
			{
                CompressionLevel level = (CompressionLevel)_compression;
                return level.ToString();
			}
			set
			{
                // An unknown name falls back to -1, the DefaultCompression value, instead of
                // failing the whole load.
                try
                {
                    _compression = (CompressionLevelEnum)Enum.Parse(typeof(CompressionLevel), value);
                }
                catch
                {
                    _compression = (CompressionLevelEnum)(-1);
                }
            }
		}

		protected bool ShouldSerializeImage()
		{
			// An uncompressed Image goes to the Image element and a byte array goes to ImageData,
			// so exactly one of them is written.
			return (DataInt is Image);
		}

		/// <summary>
		/// C1D Serialize image.
		/// </summary>
		[XmlElement("Image")]
		[C1C1dOnlySerializable]
		[C1TypeSerialization(C1TypeSerializationEnum.None)]
		private C1DImageData _image
		{
			get { return new C1DImageData((Image)DataInt); }
			set { DataInt = value.Image; }
		}

		bool ShouldSerializeImageData()
		{
			return (DataInt is byte[]);
		}

		/// <summary>
		/// C1D Serialize image data (compressed image).
		/// </summary>
		[XmlElement("ImageData")]
		[C1C1dOnlySerializable]
		[C1TypeSerialization(C1TypeSerializationEnum.None)]
		private C1DData _imageData
		{
			get { return new C1DData((byte[])DataInt); }
			set { DataInt = value.Data; }
		}

		/// <summary>
		/// Method for compatibility reasons with old .c1d format.
		/// </summary>
		protected bool ShouldSerializeMetafile()
		{
			// Always false, so Metafile is only ever read into DataInt and never written.
			return false;
		}

		/// <summary>
		/// Method for compatibility reasons with old .c1d format.
		/// </summary>
		[XmlElement("Metafile")]
		[C1C1dOnlySerializable]
		[C1TypeSerialization(C1TypeSerializationEnum.None)]
		private C1DData _metafile
		{
			get { return new C1DData((byte[])DataInt); }
			set { DataInt = value.Data; }
		}

		/// <summary>
		/// Method for compatibility reasons with old .c1d format.
		/// </summary>
		protected bool ShouldSerializeOpenXmlMetafile()
		{
			// Always false, so OpenXmlMetafile is only ever read into DataInt and never written.
			return false;
		}

		/// <summary>
		/// Method for compatibility reasons with old .c1d format.
		/// </summary>
		[XmlElement("OpenXmlMetafile")]
		[C1OpenXmlOnlySerializable]
		[C1OpenXmlSerialization(true, "/images")]
		[C1TypeSerialization(C1TypeSerializationEnum.None)]
		private OpenXmlBinaryImageData _openXmlMetafile
		{
			get { return new OpenXmlBinaryImageData((byte[])DataInt); }
			set { DataInt = value._bytes; }
		}

		bool ShouldSerializeOpenXmlImageData()
		{
			return (DataInt is byte[]);
		}

		/// <summary>
		/// OpenXML-serialized image data.
		/// </summary>
		[XmlElement("OpenXmlImageData")]
		[C1OpenXmlOnlySerializable]
		[C1OpenXmlSerialization(true, "/images")]
		[C1TypeSerialization(C1TypeSerializationEnum.None)]
		private OpenXmlBinaryImageData _openXmlImageData
		{
			get { return new OpenXmlBinaryImageData((byte[])DataInt); }
			set { DataInt = value._bytes; }
		}

		protected bool ShouldSerializeOpenXmlImage()
		{
			return (DataInt is Image);
		}

		/// <summary>
		/// OpenXML-serialized image.
		/// </summary>
		[XmlElement("OpenXmlImage")]
		[C1OpenXmlOnlySerializable]
		[C1OpenXmlSerialization(true, "/images")]
		[C1TypeSerialization(C1TypeSerializationEnum.None)]
		private Image _openXmlImage
		{
			get { return (Image)DataInt; }
			set { DataInt = value; }
		}

		#endregion Serialization

		// return compressed image.
		private byte[] CompressImage(Image image)
		{
			// Records the document's level at compression time, since decompression must know
			// whether the bytes were compressed.
			_compression = (Document != null) ? Document.CompressionLevel : CompressionLevelEnum.NoCompression;
			using (MemoryStream ms = GraphicsUtils.SaveImageToStream(image, image.RawFormat, true))
			{
				if (ms == null)
				{
					// Returns null when the image cannot be saved to a stream, so the link ends up
					// with no data.
					return null;
				}
				// compress
				byte[] result = null;
				if (_compression == CompressionLevelEnum.NoCompression)
				{
					result = ms.ToArray();
				}
				else
				{
					using (MemoryStream compressed = Utils.Compress(ms, _compression))
					{
						result = compressed.ToArray();
					}
				}
				return result;
			}
		}

		// return decompressed image. In the case of decompression error, returns null.
		private Image DecompressImage(byte[] compressedImage)
		{
			// At NoCompression the bytes are the raw encoded image, so they are loaded directly.
			if (_compression == CompressionLevelEnum.NoCompression)
			{
				return GraphicsUtils.LoadImageFromMemory(compressedImage);
			}
			using (MemoryStream ms = new MemoryStream(compressedImage))
			{
				MemoryStream decompressed = Utils.Decompress(ms);
				try
				{
					return Image.FromStream(decompressed);
				}
				catch
				{
					return null;
				}
			}
		}

		// get an image stored in a link
		internal void TryGetImage(out Image image, out bool clone)
		{
			image = null;
			clone = false;
			object data = Data;
			// A stored Image is returned as is and stays owned by the link or dictionary, so the
			// caller must not dispose it.
			image = data as Image;	// not the owner!
			if (image != null)
			{
				return;
			}
			byte[] compressedImage = data as byte[];
			if (compressedImage != null)
			{
				// Decompressing builds a new Image on every call, so clone tells the caller it
				// owns that Image and must dispose it.
				image = DecompressImage(compressedImage);
				if (image != null)
				{
					clone = true;
					return;
				}
			}
		}

		internal ImageResult GetImageResult()
		{
			Image image;
			bool clone;
			TryGetImage(out image, out clone);
			return new ImageResult(image, clone);
		}

		internal class ImageResult : IDisposable
		{
			public Image Picture;
			public bool ShouldDispose;

			public static readonly ImageResult Empty = new ImageResult(null, false);

			public ImageResult(Image image, bool cloned)
            {
				this.Picture = image;
				this.ShouldDispose = cloned;
            }

			public void Dispose()
            {
				// Disposes only images created by decompression, never a shared stored image.
				if (ShouldDispose && Picture != null)
				{
					Picture.Dispose();
					Picture = null;
				}
            }
		}

		/// <summary>
		/// Return item data got from dictionary (ItemName property) if it is set,
		/// otherwise return data stored in link.
		/// </summary>
		protected override object GetItemData()
		{
			if (Owner == null)
			{
				return null;
			}
			// Returns null when the name matches no item or matches an item of another type.
			DictionaryImage dImage = Owner.Dictionary[ItemName] as DictionaryImage;
			if (dImage != null)
			{
				return dImage.Image;
			}
			return null;
		}

		/// <summary>
		/// Image to return or to assign.
		/// </summary>
		public Image Image
		{
			get
			{
				Image image;
				bool clone;
				// A decompressed image returned here is new on every read and has no owner;
				// ImageResult tracks disposal instead.
				TryGetImage(out image, out clone);	// not owner
				return image;
			}
			set
			{
				if (value == null)
				{
					Data = value;
				}
				else
				{
					C1PrintDocument c1doc = Document;
					// keep old behavior, if there is no document.
					if (c1doc == null || c1doc.CompatibilityOptions.KeepImages)
					{
						Data =  value;
					}
					else
					{
						Data = CompressImage(value);
					}
				}
			}
		}
	}
}
