/*
 * Stores a shape's numeric properties as an uninterpreted ushort-to-int map. ParseProperties
 * copies every incoming entry into the map, and CreateProperties writes each one back unchanged,
 * so the values round-trip as they were read. The shape kind is set separately through
 * SetShapeType, and that kind alone decides SupportsText. IsEmpty is true while the map holds no
 * entries.
 */
using System.Collections;
using System.Collections.Generic;

namespace C1.Excel
{
	public class XLOpaqueShape : XLShape
	{
		private Dictionary<ushort, int> propertyValues;

		private ShapeType shapeType;

		private Dictionary<ShapeProperty, byte[]> blobProperties;

		private byte[] rawData;

		public override bool IsEmpty
		{
			get
			{
				return propertyValues.Count == 0;
			}
		}

		internal Dictionary<ushort, int> FillColor => propertyValues;

		internal override ShapeType ShapeKind => shapeType;

		internal override bool SupportsText
		{
			get
			{
				switch (ShapeKind)
				{
				case ShapeType.TextBox:
				case ShapeType.Rectangle:
				case ShapeType.RoundRectangle:
					return true;
				default:
					return false;
				}
			}
		}

		internal byte[] TextColor
		{
			get
			{
				return rawData;
			}
			set
			{
				rawData = value;
			}
		}

		internal Dictionary<ShapeProperty, byte[]> ForeColor => blobProperties;

		internal XLOpaqueShape()
			: this((XLSheet)null)
		{
		}

		internal XLOpaqueShape(XLSheet sheet)
			: base(sheet)
		{
			this.propertyValues = new Dictionary<ushort, int>();
			this.blobProperties = new Dictionary<ShapeProperty, byte[]>();
			shapeType = ShapeType.None;
		}

		internal void SetShapeType(ShapeType type)
		{
			shapeType = type;
		}

		protected internal override IDictionary ParseProperties(IDictionary properties)
		{
			Dictionary<ushort, int> dictionary = new Dictionary<ushort, int>();
			// Entries from an earlier parse are dropped, so only the latest set is kept.
			this.propertyValues.Clear();
			foreach (ushort item in properties.Keys)
			{
				// Each key must unbox as ushort and each value as int; any other boxed type throws
				// InvalidCastException.
				this.propertyValues.Add(item, (int)properties[item]);
			}
			// Every entry is consumed above, so the returned map is always empty and nothing is
			// left over for the caller.
			return dictionary;
		}

		protected internal override void CreateProperties(IDictionary properties)
		{
			foreach (ushort item in this.propertyValues.Keys)
			{
				// Add throws if the target already holds the same key.
				properties.Add(item, this.propertyValues[item]);
			}
		}
	}
}
