using System;

namespace C1.Word.Objects
{
	/// <summary>
	/// Represents a collection of shapes in the RTF natively.
	/// </summary>
	public class RtfShapeCollection : RtfCollection
	{
		internal RtfShapeCollection(RtfDrawingCanvas a) : base(a) { }

		internal override void ReadRtf(RtfReader a) { }

		internal override void WriteRtf(RtfWriter a)
		{
			foreach (RtfShape shape in this)
				shape.WriteRtf(a);
		}

		internal override void ReadXml(System.Xml.XmlReader a) { }

		internal override void WriteXml(System.Xml.XmlWriter a) { }

		internal override void ReadText(System.IO.TextReader a) { }

		internal override void WriteText(System.IO.TextWriter a)
		{
			foreach (RtfShape shape in this)
				shape.WriteText(a);
		}

		/// <summary>
		/// Gets the <see cref="RtfShape"/> at the specified index.
		/// </summary>
		/// <value>Returns <see cref="RtfShape"/> value.</value>
		/// <param name="index">index.</param>
		public new RtfShape this[int index]
		{
			get { return (RtfShape)base[index]; }
			set { base[index] = value; }
		}


		/// <summary>
		/// Creates a new object that is a copy of the current instance.
		/// </summary>
		/// <param name="owner"><see cref="RtfObject"/>owner of new objects collection.</param>
		/// <returns>Returns<see cref="RtfCollection"/> value.</returns>
		public override RtfCollection Clone(RtfObject owner)
		{
			if (!(owner is RtfDrawingCanvas))
				throw new FormatException(Strings.Errors.RequiredCanvas);
			var shapes = ((RtfDrawingCanvas)owner).Shapes;
			shapes.Clear();
			for (int i = 0; i < Count; i++)
			{
				RtfShape shape = (RtfShape)this[i].Clone();
				shapes.Add(shape);
			}
			return shapes;
		}

		internal override bool ValidateItem(RtfObject a)
		{
			if (!(a is RtfShape))
				throw new ArgumentException(Strings.Errors.RequiredShape);
			return base.ValidateItem(a);
		}
	}
}
