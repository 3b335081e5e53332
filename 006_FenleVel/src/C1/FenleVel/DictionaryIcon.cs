using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;
using C1.FenleVel.NativeSerialization;
using C1.FenleVel.Serialization;

namespace C1.FenleVel
{
	/// <summary>
	/// DictionaryIcon stores an icon.
	/// </summary>
	[C1ClassSerialization(true)]
	public class DictionaryIcon : DictionaryItem
	{
		// Icon stored in dictionary.
		Icon _icon;

		// serialization support ---------------------------------------------------

		#region serialization support properties

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal const int IconSerialId = 1001;

		/// <summary>
		/// Native property id for the icon. It matches IconSerialId and must not collide with ids
		/// used by the base class, which reads every id this class does not handle.
		/// </summary>
		private const int ICON_NS = 1001;

		internal override void NS_Serialize(NativeWriter w)
		{
			base.NS_Serialize(w);
			// Writes nothing when no icon is set, so a read leaves the icon null.
			w.WriteIconPropertyIfSet(ICON_NS, _icon);
		}

		internal override void NS_DeserializeProp(NativeReader r)
		{
			// Ids not matched here fall through to the base class, so the base can keep adding its
			// own properties.
			switch (r.Position)
			{
				// read icon stored in dictionary:
				case ICON_NS:
					_icon = r.ReadIcon();
					break;
				// read base class properties:
				default:
					base.NS_DeserializeProp(r);
					break;
			}
		}

		#endregion

		#region Binary serialization

		/// <summary>
		/// C1D Serialize Icon.
		/// </summary>
		[XmlElement("Icon")]
		[C1C1dOnlySerializable]
		[C1TypeSerialization(C1TypeSerializationEnum.None)]
		private C1DIconData _iconData
		{
			// Wraps the current icon on every read, so the binary format always sees the live
			// value.
			get { return new C1DIconData(_icon); }
			set { _icon = value.Icon; }
		}
		/// <summary>
		/// To determine whether _iconData should be serialized.
		/// </summary>
		protected bool ShouldSerializeIcon()
		{
			// Paired by name with the Icon element, so an item with no icon writes no element.
			return (_icon != null);
		}
		#endregion

		#region XmlSerialization

		/// <summary>
		/// OpenXML-serialized Icon.
		/// </summary>
		[XmlElement("OpenXmlIcon")]
		[C1OpenXmlOnlySerializable]
		[C1OpenXmlSerialization(true, "dictionary/icons")]
		[C1TypeSerialization(C1TypeSerializationEnum.None)]
		private Icon _openXmlIconData
		{
			// The OpenXML package stores the Icon object itself under "dictionary/icons", not the
			// wrapper used by the binary format.
			get { return _icon; }
			set { _icon = value; }
		}
		/// <summary>
		/// To determine whether _openXmlIconData should be serialized.
		/// </summary>
		protected bool ShouldSerializeOpenXmlIcon()
		{
			return (_icon != null);
		}

		#endregion

		#region constructor

		/// <summary>
		/// Creates empty instance of the DictionaryIcon
		/// </summary>
		public DictionaryIcon() : base()
		{
		}

		/// <summary>
		/// Creates empty instance of the DictionaryIcon with specified name
		/// </summary>
		public DictionaryIcon(string name) : base(name)
		{
		}

		/// <summary>
		/// Creates instance of the DictionaryIcon with specified name and holds specified Icon in it
		/// </summary>
		public DictionaryIcon(string name, Icon icon) : base(name)
		{
			_icon = icon;
		}

		#endregion

		/// <summary>
		/// Copies all properties from source DictionaryIcon to this instance
		/// </summary>
		/// <param name="source">The DictionaryIcon object to copy properties from</param>
		public override void AssignFrom(NamedCollectionItem source)
		{
			// A source of another item type is ignored and leaves this icon unchanged.
			DictionaryIcon img = source as DictionaryIcon;
			if (img != null)
			{
				if (img._icon == null)
				{
					_icon = null;
				}
				else
				{
					// A clone keeps the two items from sharing one Icon, so disposing one never
					// disposes the other's.
					_icon = (Icon)img._icon.Clone();
				}
			}
		}

		/// <summary>
		/// Icon stored in dictionary element.
		/// Use DictionaryIconLink (<see cref="C1.FenleVel.DictionaryIconLink.Icon"/>) 
		/// to assign the icon to a RenderArea.
		/// </summary>
		public Icon Icon
		{
			get { return _icon; }
			// Stored as given, with no copy; the caller and this item share the instance.
			set { _icon = value; }
		}
	}
}
