using System.ComponentModel;
using C1.Document.Serialization;
#region ** using

using C1.Document.Rendering;
using System;

#endregion

//*****************************************************
namespace C1.Document
{
	/// <summary>
	/// Class describes horizontal and vertical align of image inside of rectangle.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class ImageAlign : VisualPrimitive, IImageAlign
	{
		#region ** default constants
		/// <summary>
		/// These are the defaults used when writing. They match the Left/Top, no-flag state that
		/// ShouldSerialize treats as default, so the two must change together.
		/// </summary>
		const ImageAlignHorzEnum DEF_ALIGN_HORZ = ImageAlignHorzEnum.Left;
		const ImageAlignVertEnum DEF_ALIGN_VERT = ImageAlignVertEnum.Top;
		const bool DEF_STRETCH_HORZ = false;
		const bool DEF_STRETCH_VERT = false;
		const bool DEF_KEEP_ASPECT_RATIO = false;
		const bool DEF_TILE_HORZ = false;
		const bool DEF_TILE_VERT = false;
		#endregion

		#region ** Flags
		/// <summary>
		/// Each option is one bit of _flags. The bits must stay distinct because Compare, hashing
		/// and AssignFrom work on the whole mask. A new option needs the next free bit, 0x20.
		/// </summary>
		const int imgaalgnhDo_Stretch = 0x01;		// the image must be stretched horizontally to align it
		const int imgaalgnvDo_Stretch = 0x02;		// the image must be stretched vertically to align it
		const int imgaalgnDo_KeepAspectRatio = 0x04;		// keep aspect ratio when stretching horizontally or vertically
		const int imgaalgnhDo_Tile = 0x08;		// the image must be tiled horizontally to align it
		const int imgaalgnvDo_Tile = 0x10;		// the image must be tiled vertically to align it
		#endregion

		#region ** fields
		ImageAlignHorzEnum _algnHorz;
		ImageAlignVertEnum _algnVert;
		int _flags;
		#endregion

		//----------------------------------
		#region ** ctor
		/// <summary>
		/// Initializes a new object of <see cref="ImageAlign"/> class.
		/// </summary>
		public ImageAlign()
		{ }
		/// <summary>
		/// Initializes a new instance of the <see cref="ImageAlign"/> class, with
		/// the specified parameters.
		/// </summary>
		/// <param name="alignHorz">The horizontal alignment.</param>
		/// <param name="alignVert">The vertical alignment.</param>
		/// <param name="stretchHorz">A value indicating whether to stretch horizontally.</param>
		/// <param name="stretchVert">A value indicating whether to stretch vertically.</param>
		/// <param name="keepAspectRatio">A value indicating whether to keep the aspect ratio during the sretching.</param>
		/// <param name="tileHorz">A value indicating whether to tile horizontally.</param>
		/// <param name="tileVert">A value indicating whether to tile vertically.</param>
		public ImageAlign(ImageAlignHorzEnum alignHorz, ImageAlignVertEnum alignVert, bool stretchHorz, bool stretchVert, bool keepAspectRatio, bool tileHorz, bool tileVert)
		{
			// The flags are built from scratch. For example, stretchHorz and stretchVert alone
			// give 0x01 | 0x02 = 0x03.
			_algnHorz = alignHorz;
			_algnVert = alignVert;
			// assemble the flags
			_flags = 0;
			if (stretchHorz)
				_flags |= imgaalgnhDo_Stretch;
			if (stretchVert)
				_flags |= imgaalgnvDo_Stretch;
			if (keepAspectRatio)
				_flags |= imgaalgnDo_KeepAspectRatio;
			if (tileHorz)
				_flags |= imgaalgnhDo_Tile;
			if (tileVert)
				_flags |= imgaalgnvDo_Tile;
		}
		#endregion


		//----------------------------------
		#region ** public members
		internal override Serialization.IC1PropsTable GetPropsTable() { return m_propsTable; }

		/// <summary>
		/// Any alignment other than Left and Top, or any set bit, means the object must be saved.
		/// </summary>
		internal bool ShouldSerialize()
		{ return _algnHorz != ImageAlignHorzEnum.Left || _algnVert != ImageAlignVertEnum.Top || _flags != 0; }

		/// <summary>
		/// With a multi-bit mask, this is true when any one of its bits is set.
		/// </summary>
		bool m_getFlag(int flag)
		{ return (_flags & flag) != 0; }
		/// <summary>
		/// Only the bits in flag change. For example, _flags 0x07 with flag 0x04 cleared becomes
		/// 0x03.
		/// </summary>
		void m_setFlag(int flag, bool value)
		{ if (value) _flags |= flag; else _flags &= ~flag; }

		//----------------------------------
		internal void CopyFrom(IImageAlign from)
		{
			// Copies through the interface one option at a time, so bits outside the five known
			// ones stay as they are. AssignFrom instead copies the whole mask.
			this._algnHorz = from.AlignHorz;
			this._algnVert = from.AlignVert;
			m_setFlag(imgaalgnhDo_Stretch, from.StretchHorz);
			m_setFlag(imgaalgnvDo_Stretch, from.StretchVert);
			m_setFlag(imgaalgnDo_KeepAspectRatio, from.KeepAspectRatio);
			m_setFlag(imgaalgnhDo_Tile, from.TileHorz);
			m_setFlag(imgaalgnvDo_Tile, from.TileVert);
		}

		//----------------------------------
		/// <summary>
		/// Serves as a hash function for a particular type. 
		/// <b>GetHashCodeInt</b> is suitable for use in hashing algorithms and data structures
		/// like a hash table.
		/// </summary>
		/// <returns>
		/// A hash code for the current <see cref="T:System.Object"></see>.
		/// </returns>
		public override int GetHashCodeInt()
		{
			// XOR can make different settings share a hash. Equality is decided by Compare.
			return (int)_algnHorz ^ (int)_algnVert ^ _flags;
		}

		///<summary>Creates new instance of the <b>ImageAlign</b> class.</summary>
		///<returns>Created object.</returns>
		public override VisualPrimitive CreateSame()
		{
			return new ImageAlign();
		}
		///<summary>Copies all properties of the source <see cref="ImageAlign">ImageAlign</see> to the current object.</summary>
		///<param name="source">Source <b>ImageAlign</b> object.</param>
		public override void AssignFrom(VisualPrimitive source)
		{
			ImageAlign from = source as ImageAlign;
			if (from == null) return;
			this._algnHorz = from._algnHorz;
			this._algnVert = from._algnVert;
			this._flags = from._flags;
		}
		/// <summary>
		/// After comparing current object properties with specified one
		/// returns logical value indicating whether specified object is equal to current one
		/// </summary>
		/// <param name="v">Specified object to compare</param>
		/// <returns>Logical value indicating whether specified object is equal to current one</returns>
		public override bool Compare(VisualPrimitive v)
		{
			ImageAlign ia = v as ImageAlign;
			if (ia == null) return false;
			// Two objects are equal only when both alignments and the whole flag mask match.
			return _algnHorz == ia._algnHorz && _algnVert == ia._algnVert && _flags == ia._flags;
		}

		/// <summary>
		/// Return <see cref="T:System.Object.ToString"></see> value of this instance.
		/// </summary>
		/// <returns> A <see cref="T:System.String"></see> that represents this instance.</returns>
		public override string ToString()
		{
			return string.Format("{{AlignHorz: {0}, AlignVert: {1}, StretchHorz: {2}, StretchVert: {3}, KeepAspectRatio: {4}, TileHorz: {5}, TileVert: {6}}}",
				AlignHorz, AlignVert, StretchHorz, StretchVert, KeepAspectRatio, TileHorz, TileVert);
		}

		#endregion

		//----------------------------------
		#region ** public static objects
		/// <summary>A default image alignment object.</summary>
		public static readonly ImageAlign Default = new ImageAlign();

		/// <summary>
		/// Default, Centered and StretchImage are shared instances with writable properties. A
		/// change to one is seen by every holder, so clone before editing.
		/// </summary>
		internal static readonly ImageAlign Centered = new ImageAlign(ImageAlignHorzEnum.Center, ImageAlignVertEnum.Center, false, false, false, false, false);

		///<summary>Describes horizontal and vertical align of image inside of
		///rectangle StretchHorz=true and StretchVert=true.</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static readonly ImageAlign StretchImage = new ImageAlign(ImageAlignHorzEnum.Center, ImageAlignVertEnum.Center, true, true, false, false, false);

		#endregion

		//----------------------------------
		#region ** public properties
		///<summary>Gets or sets a value indicating the image horizontal alignment.</summary>
		///<value>A value indicating the image horizontal alignment.</value>
		public ImageAlignHorzEnum AlignHorz
		{
			// None of the setters in this class raise PropertyChanged, so listeners are not told
			// about alignment or flag changes.
			get { return _algnHorz; }
			set { _algnHorz = value; }
		}

		///<summary>Gets or sets a value indicating the image vertical alignment.</summary>
		///<value>A value indicating the image vertical alignment.</value>
		public ImageAlignVertEnum AlignVert
		{
			get { return _algnVert; }
			set { _algnVert = value; }
		}

		///<summary>Gets or sets a value indicating whether stretch image horizontally.</summary>
		///<value>A value indicating whether stretch image horizontally.</value>
		public bool StretchHorz
		{
			get { return m_getFlag(imgaalgnhDo_Stretch); }
			set { m_setFlag(imgaalgnhDo_Stretch, value); }
		}
		///<summary>Gets or sets a value indicating whether stretch image vertically.</summary>
		///<value>A value indicating whether stretch image vertically.</value>
		public bool StretchVert
		{
			get { return m_getFlag(imgaalgnvDo_Stretch); }
			set { m_setFlag(imgaalgnvDo_Stretch, value); }
		}
		///<summary>Gets or sets a value indicating whether keep aspect ratio for the image
		///during the sretching.</summary>
		///<value>A value indicating whether keep aspect ratio for the image
		///during the sretching.</value>
		public bool KeepAspectRatio
		{
			get { return m_getFlag(imgaalgnDo_KeepAspectRatio); }
			set { m_setFlag(imgaalgnDo_KeepAspectRatio, value); }
		}
		///<summary>Gets or sets a value indicating whether tile image horizontally.</summary>
		///<value>A value indicating whether tile image horizontally.</value>
		public bool TileHorz
		{
			get { return m_getFlag(imgaalgnhDo_Tile); }
			set { m_setFlag(imgaalgnhDo_Tile, value); }
		}
		///<summary>Gets or sets a value indicating whether tile image vertically.</summary>
		///<value>A value indicating whether tile image vertically.</value>
		public bool TileVert
		{
			get { return m_getFlag(imgaalgnvDo_Tile); }
			set { m_setFlag(imgaalgnvDo_Tile, value); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether image is stretched horizontally and vertically
		/// with aspect ratio preservation.
		/// </summary>
		public bool BestFit
		{
			// True only when both stretches and the aspect ratio are all on.
			get { return StretchHorz && StretchVert && KeepAspectRatio; }
			set
			{
				// If any of the three bits is off, BestFit is already false, and setting false
				// returns here without touching the flags.
				if (BestFit == value)
					return;

				if (value)
				{
					m_setFlag(imgaalgnhDo_Stretch, true);
					m_setFlag(imgaalgnvDo_Stretch, true);
					m_setFlag(imgaalgnDo_KeepAspectRatio, true);
				}
				else
				{
					// Turning BestFit off clears only the aspect-ratio bit, so stretching in both
					// directions stays on: 0x07 becomes 0x03.
					m_setFlag(imgaalgnDo_KeepAspectRatio, false);
				}
			}
		}
		#endregion

		//----------------------------------
		#region ** serialization
		static readonly ImageAlignPropsTable m_propsTable = new ImageAlignPropsTable();

		class ImageAlignPropsTable : PropsTable<ImageAlign>
		{
			const string ALIGN_HORZ = "AlignHorz";
			const string ALIGN_VERT = "AlignVert";
			const string STRETCH_HORZ = "StretchHorz";
			const string STRETCH_VERT = "StretchVert";
			const string KEEP_ASPECT_RATIO = "KeepAspectRatio";
			const string TILE_HORZ = "TileHorz";
			const string TILE_VERT = "TileVert";

			public ImageAlignPropsTable()
			{
				// Values are written against the DEF_ constants. Each flag reader is given _flags
				// by reference together with one bit. The names are the keys in saved data.
				RegisterProp(ALIGN_HORZ, delegate(C1WriterBase w, ImageAlign o) { w.WriteEnum(ALIGN_HORZ, o._algnHorz, DEF_ALIGN_HORZ); }, delegate(C1ReaderBase r, ImageAlign o) { o._algnHorz = r.ReadEnum<ImageAlignHorzEnum>(); });
				RegisterProp(ALIGN_VERT, delegate(C1WriterBase w, ImageAlign o) { w.WriteEnum(ALIGN_VERT, o._algnVert, DEF_ALIGN_VERT); }, delegate(C1ReaderBase r, ImageAlign o) { o._algnVert = r.ReadEnum<ImageAlignVertEnum>(); });
				RegisterProp(STRETCH_HORZ, delegate(C1WriterBase w, ImageAlign o) { w.WriteBool(STRETCH_HORZ, o.StretchHorz, DEF_STRETCH_HORZ); }, delegate(C1ReaderBase r, ImageAlign o) { r.ReadFlag(ref o._flags, imgaalgnhDo_Stretch); });
				RegisterProp(STRETCH_VERT, delegate(C1WriterBase w, ImageAlign o) { w.WriteBool(STRETCH_VERT, o.StretchVert, DEF_STRETCH_VERT); }, delegate(C1ReaderBase r, ImageAlign o) { r.ReadFlag(ref o._flags, imgaalgnvDo_Stretch); });
				RegisterProp(KEEP_ASPECT_RATIO, delegate(C1WriterBase w, ImageAlign o) { w.WriteBool(KEEP_ASPECT_RATIO, o.KeepAspectRatio, DEF_KEEP_ASPECT_RATIO); }, delegate(C1ReaderBase r, ImageAlign o) { r.ReadFlag(ref o._flags, imgaalgnDo_KeepAspectRatio); });
				RegisterProp(TILE_HORZ, delegate(C1WriterBase w, ImageAlign o) { w.WriteBool(TILE_HORZ, o.TileHorz, DEF_TILE_HORZ); }, delegate(C1ReaderBase r, ImageAlign o) { r.ReadFlag(ref o._flags, imgaalgnhDo_Tile); });
				RegisterProp(TILE_VERT, delegate(C1WriterBase w, ImageAlign o) { w.WriteBool(TILE_VERT, o.TileVert, DEF_TILE_VERT); }, delegate(C1ReaderBase r, ImageAlign o) { r.ReadFlag(ref o._flags, imgaalgnvDo_Tile); });
			}
		}
		#endregion
	}
}
