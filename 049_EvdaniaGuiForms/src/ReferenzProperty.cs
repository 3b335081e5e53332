using System;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Gui.Forms
{
	public class ReferenzProperty
	{
		private string m_DataMember;

		private string m_DataMemberRef;

		private Type m_type;

		private EvdaniaObjektDO m_refObjekt;

		/// <summary>
		/// Resolves a dotted member such as "Knoten.Name" to the property "Name" on the object held
		/// by "KnotenRef" on the entity. Returns null for a null entity, a missing Ref property or
		/// an unknown member.
		/// </summary>
		public static ReferenzProperty GetReferenzProperty(BusinessEntity entity, string dataMember)
		{
			string text = "";
			string text2 = "";
			string text3 = "";
			if (entity == null)
			{
				return null;
			}
			// dataMember must contain a dot; without one IndexOf gives -1 and Substring throws.
			string text4 = dataMember.Substring(0, dataMember.IndexOf('.'));
			text4 += "Ref";
			System.Reflection.PropertyInfo property = entity.GetType().GetProperty(text4);
			if (property == null)
			{
				return null;
			}
			object obj = null;
			string text5 = dataMember.Substring(dataMember.IndexOf('.') + 1, dataMember.Length - dataMember.IndexOf('.') - 1);
			Type type = property.PropertyType;
			System.Reflection.PropertyInfo property2 = null;
			if (property2 == null)
			{
				obj = entity.GetPropertyValue(text4);
				// With no linked object, a new SchachtDO or RohrDO supplies metadata, so captions
				// and units still resolve for an empty link.
				if (obj == null)
				{
					if (type == typeof(KnotenDO))
					{
						obj = BusinessEntity.CreateEntity("SchachtDO");
					}
					else if (type == typeof(KanteDO))
					{
						obj = BusinessEntity.CreateEntity("RohrDO");
					}
				}
				if (obj != null)
				{
					type = obj.GetType();
					property2 = type.GetProperty(text5);
					text = ((BusinessEntity)obj).GetDisplayName(text5);
					text3 = ((BusinessEntity)obj).GetDescription(text5);
					text2 = ((BusinessEntity)obj).GetUnit(text5);
				}
			}
			// DataType becomes the member's own type, not the linked object's type.
			if (property2 != null)
			{
				type = property2.PropertyType;
				return new ReferenzProperty(text4, text5, type, (EvdaniaObjektDO)obj)
				{
					Description = text3,
					Unit = text2,
					DisplayName = text
				};
			}
			return null;
		}

		public string DisplayName { get; set; }

		public string Unit { get; set; }

		public string Description { get; set; }

		public Type DataType
		{
			get
			{
				return m_type;
			}
		}

		public string DataMember
		{
			get
			{
				return m_DataMember;
			}
		}

		public string DataMemberRef
		{
			get
			{
				return m_DataMemberRef;
			}
		}

		public EvdaniaObjektDO RefObjekt
		{
			get
			{
				return m_refObjekt;
			}
		}

		private ReferenzProperty(string dataMember, string dataMemberRef, Type type, EvdaniaObjektDO refObjekt)
		{
			m_DataMember = dataMember;
			m_DataMemberRef = dataMemberRef;
			m_type = type;
			m_refObjekt = refObjekt;
		}

	}
}
