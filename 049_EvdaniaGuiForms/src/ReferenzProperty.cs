/*
 * Resolves a dotted data member such as "A.B" on a business entity into a description of the
 * referenced property. It reads the entity's "ARef" property, takes that value or, when it is
 * null, a fresh SchachtDO or RohrDO for KnotenDO or KanteDO references, and looks up B on that
 * object's runtime type. GetReferenzProperty returns null when a step fails, and otherwise copies
 * display name, unit and description from the referenced entity.
 */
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

		public static ReferenzProperty GetReferenzProperty(BusinessEntity entity, string dataMember)
		{
			string displayName = "";
			string unit = "";
			string description = "";
			if (entity == null)
			{
				return null;
			}
			// dataMember must contain a '.', because without one IndexOf gives -1 and Substring
			// throws; only the first dot splits, so "A.B.C" yields "ARef" and "B.C", which
			// GetProperty cannot find.
			string refPropertyName = dataMember.Substring(0, dataMember.IndexOf('.'));
			refPropertyName += "Ref";
			System.Reflection.PropertyInfo refProperty = entity.GetType().GetProperty(refPropertyName);
			if (refProperty == null)
			{
				return null;
			}
			object refObjekt = null;
			string memberName = dataMember.Substring(dataMember.IndexOf('.') + 1, dataMember.Length - dataMember.IndexOf('.') - 1);
			Type type = refProperty.PropertyType;
			System.Reflection.PropertyInfo memberProperty = null;
			if (memberProperty == null)
			{
				refObjekt = entity.GetPropertyValue(refPropertyName);
				if (refObjekt == null)
				{
					if (type == typeof(KnotenDO))
					{
						refObjekt = BusinessEntity.CreateEntity("SchachtDO");
					}
					else if (type == typeof(KanteDO))
					{
						refObjekt = BusinessEntity.CreateEntity("RohrDO");
					}
				}
				if (refObjekt != null)
				{
					// The runtime type replaces the declared reference type, so members of a
					// derived class are found too.
					type = refObjekt.GetType();
					memberProperty = type.GetProperty(memberName);
					displayName = ((BusinessEntity)refObjekt).GetDisplayName(memberName);
					description = ((BusinessEntity)refObjekt).GetDescription(memberName);
					unit = ((BusinessEntity)refObjekt).GetUnit(memberName);
				}
			}
			if (memberProperty != null)
			{
				type = memberProperty.PropertyType;
				// DataMember receives the reference property name and DataMemberRef the member
				// name, so "A.B" gives "ARef" and "B"; DataType is the member's property type.
				return new ReferenzProperty(refPropertyName, memberName, type, (EvdaniaObjektDO)refObjekt)
				{
					Description = description,
					Unit = unit,
					DisplayName = displayName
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
