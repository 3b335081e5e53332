using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;
using C1.FenleVel.NativeSerialization;
using C1.FenleVel.Serialization;
using C1.FenleVel.Serialization.Serializer;

namespace C1.FenleVel
{
	/// <summary>
	/// DictionaryIconLink stores an icon.
	/// </summary>
	[C1ClassSerialization(true)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class DictionaryIconLink : DictionaryItemLink
	{
		#region serialization support properties

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal const int IconSerialId = 1001;
		/// <summary>
		/// Same id as the icon in DictionaryIcon. It must not clash with the base id 1, which holds
		/// the item name.
		/// </summary>
		private const int Icon_NS = 1001;

		internal override void NS_Serialize(NativeWriter w)
		{
			base.NS_Serialize(w);
			// The icon is written only when held directly by the link. A name-only link writes
			// just the name.
			w.WriteObjectPropertyIfSet(Icon_NS, DataInt, false, true);
		}

		internal override void NS_DeserializeProp(NativeReader r)
		{
			switch (r.Position)
			{
				// read icon stored in dictionary:
				case Icon_NS:
					DataInt = r.ReadObject(null, null, null);
					break;
				// read base class properties:
				default:
					base.NS_DeserializeProp(r);
					break;
			}
		}

		internal DictionaryIconLink()
		{
		}

		/// <summary>
		/// Creates new instance of DictionaryIconLink and stores reference to its owner.
		/// </summary>
		public DictionaryIconLink(IDictionaryItemLinkOwner owner) : base(owner)
		{
		}

		#region Icon

		/// <summary>
		/// C1D Serialize icon.
		/// </summary>
		[XmlElement("Icon")]
		[C1C1dOnlySerializable]
		[C1TypeSerialization(C1TypeSerializationEnum.None)]
		private C1DIconData _icon
		{
			get { return new C1DIconData((Icon)DataInt); }
			// Replaces any stored data but leaves the item name as it is, because DataInt, unlike
			// Data, does not clear it.
			set { DataInt = value.Icon; }
		}
		/// <summary>
		/// To determine whether _iconData should be serialized.
		/// </summary>
		protected bool ShouldSerializeIcon()
		{
			// Checks only the stored data, so a link to a named dictionary item writes no icon
			// element.
			return (DataInt != null);
		}

		#endregion

		#region OpenXmlIcon

		/// <summary>
		/// OpenXML-serialized icon.
		/// </summary>
		[XmlElement("OpenXmlIcon")]
		[C1OpenXmlOnlySerializable]
		[C1OpenXmlSerialization(true, "/icons")]
		[C1TypeSerialization(C1TypeSerializationEnum.None)]
		private Icon _openXmlIcon
		{
			// The cast fails if DataInt holds something other than an Icon.
			get { return (Icon)DataInt; }
			set { DataInt = value; }
		}
		/// <summary>
		/// To determine whether _openXmlIconData should be serialized.
		/// </summary>
		protected bool ShouldSerializeOpenXmlIcon()
		{
			return (DataInt != null);
		}

		#endregion

		#endregion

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
			// Looks the item up by name on each read, so renaming or removing the dictionary item
			// changes what the link returns.
			DictionaryIcon dIcon = Owner.Dictionary[ItemName] as DictionaryIcon;
			if (dIcon != null)
			{
				return dIcon.Icon;
			}
			return null;
		}

		/// <summary>
		/// Icon to return or to assign.
		/// </summary>
		public Icon Icon
		{
			get { return (Icon)Data; }
			// Goes through Data, so assigning an icon clears ItemName and assigning null leaves
			// the link empty.
			set { Data = value; }
		}
	}
}
