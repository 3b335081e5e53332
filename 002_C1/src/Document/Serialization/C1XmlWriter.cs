using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Xml;
using C1.Interop;
using GrapeCity.Documents.Drawing;

namespace C1.Document.Serialization
{
	/// <summary>
	/// Writes object instances to the C1Xml format.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class C1XmlWriter : C1WriterBase
	{
		private XmlWriter _Writer;

		/// <summary>
		/// Initializes a new instance of the <see cref="C1XmlWriter"/> class.
		/// </summary>
		/// <param name="serializer">The serializer that uses this writer.</param>
		/// <param name="xmlWriter">The instance of the <see cref="XmlWriter"/> to write to.</param>
		public C1XmlWriter(C1Serializer serializer, XmlWriter xmlWriter)
			:base(serializer)
		{
			_Writer = xmlWriter;
		}

		private void m_WriteTypeSys(string ts)
		{
			_Writer.WriteAttributeString(C1WriterReaderBase.c_AttrSys, ts);
		}

		/// <summary>
		/// Writes a bytes value.
		/// </summary>
		/// <param name="v">The system.Bytes to be written.</param>
		protected override void WriteBytes(byte[] v)
		{
			// Null and empty arrays both write nothing, so the element reads back as an empty
			// array.
			if (v == null || v.Length == 0)
				return;
			string str = System.Convert.ToBase64String(v);
			WriteString(str);
		}

		/// <summary>
		/// Writes an image value.
		/// </summary>
		/// <param name="v">The image to be written.</param>
		[System.CLSCompliant(false)]
		protected override void WriteImage(IImage v)
		{
			if (v == null)
				return;
			string str = System.Convert.ToBase64String(Utils.ToBytes(v));
			WriteString(str);
		}

		/// <summary>
		/// Writes the beginning of a property element.
		/// </summary>
		/// <param name="name">The name of the property.</param>
		/// <param name="isNull">True if the value of the property is null.</param>
		/// <param name="type">The type of the value.</param>
		/// <param name="typeNameEncoding">Type name encoding mode.</param>
		/// <param name="refId">Reference id for an object in an object tree.</param>
		/// <param name="sys">System type name attribute value (optional).</param>
		protected override void WriteStartProp(string name, bool isNull, string sys, Type type, C1TypeNameEncodingMode typeNameEncoding, int refId)
		{
			// The element is left open; WriteEndProp must close it after the value is written.
			_Writer.WriteStartElement(name);
			if (isNull)
			{
				_Writer.WriteAttributeString(C1WriterReaderBase.c_AttrNull, C1WriterReaderBase.c_AttrValTrue);
				// Null elements carry only the null marker, with no reference id, sys or type
				// attribute.
				return;
			}
			// Ids of zero or below mean the object is not tracked and are not written.
			if (refId > 0)
			{
				_Writer.WriteAttributeString(C1WriterReaderBase.c_AttrRefId, refId.ToString(CultureInfo.InvariantCulture));
			}
			if (!string.IsNullOrEmpty(sys))
				_Writer.WriteAttributeString(C1WriterReaderBase.c_AttrSys, sys);
			// Encoding mode None leaves out the type attribute, so the reader must rely on a
			// passed type or a fallback name.
			if (type != null && typeNameEncoding != C1TypeNameEncodingMode.None)
				_Writer.WriteAttributeString(C1WriterReaderBase.c_AttrType, Serializer.m_EncodeType(type, typeNameEncoding));
		}

		/// <summary>
		/// Writes the end of the property.
		/// </summary>
		protected override void WriteEndProp()
		{
			_Writer.WriteEndElement();
		}

		/// <summary>
		/// Writes a string value.
		/// </summary>
		/// <param name="v">The System.String to be written.</param>
		protected override void WriteString(string v)
		{
			_Writer.WriteString(v);
		}

		/// <summary>
		/// Writes a char value.
		/// </summary>
		/// <param name="v">The System.Char to be written.</param>
		protected override void WriteChar(char v)
		{
			_Writer.WriteChars(new char[] { v }, 0, 1);
		}

		/// <summary>
		/// Writes an integer value.
		/// </summary>
		/// <param name="v">The System.Int32 to be written.</param>
		protected override void WriteInt(int v)
		{
			WriteString(v.ToString(CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// Writes a long value.
		/// </summary>
		/// <param name="v">The System.Int64 to be written.</param>
		protected override void WriteLong(long v)
		{
			WriteString(v.ToString(CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// Writes an enum value.
		/// </summary>
		///<typeparam name="T">Type of the enum.</typeparam>
		/// <param name="v">The T (where T must be an <see cref="System.Enum"/>) to be written.</param>
		protected override void WriteEnum<T>(T v)
		{
			WriteString(v.ToString());
		}

		/// <summary>
		/// Writes a boolean value.
		/// </summary>
		/// <param name="v">The System.Boolean to be written.</param>
		protected override void WriteBool(bool v)
		{
			WriteString(v ? C1WriterReaderBase.c_AttrValTrue : C1WriterReaderBase.c_AttrValFalse);
		}

		/// <summary>
		/// Writes a double value.
		/// </summary>
		/// <param name="v">The System.Double to be written.</param>
		protected override void WriteDouble(double v)
		{
			// The invariant culture keeps '.' as the decimal point whatever the current culture,
			// so ReadDouble parses it back.
			WriteString(v.ToString(CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// Writes a float value.
		/// </summary>
		/// <param name="v">The System.Single to be written.</param>
		protected override void WriteFloat(float v)
		{
			WriteString(v.ToString(CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// Writes a color value.
		/// </summary>
		/// <param name="v">The System.Drawing.Color to be written.</param>
		protected override void WriteColor(Color v)
		{
			WriteString(C1Colors.ColorToString(v));
		}

		/// <summary>
		/// Writes a CultureInfo value.
		/// </summary>
		/// <param name="cultureInfo">The System.Globalization.CultureInfo to be written.</param>
		protected override void WriteCultureInfo(CultureInfo cultureInfo)
		{
			// A null culture is written as empty text; ReadCultureInfo turns that into the
			// invariant culture.
			WriteString(cultureInfo == null ? string.Empty : cultureInfo.Name);
		}

		/// <summary>
		/// Writes a byte value.
		/// </summary>
		/// <param name="v">The System.Byte to be written.</param>
		protected override void WriteByte(byte v)
		{
			WriteString(v.ToString(CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// Writes a DateTime value.
		/// </summary>
		/// <param name="v">The System.DateTime to be written.</param>
		protected override void WriteDateTime(DateTime v)
		{
			// The "o" round-trip format keeps ticks and Kind, for example
			// "2000-01-02T03:04:05.0000000Z".
			WriteString(v.ToString("o", CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// Gets the <see cref="System.Xml.XmlWriter"/> instance the writer is writing to.
		/// </summary>
		public System.Xml.XmlWriter XmlWriter
		{
			get
			{
				return _Writer;
			}
		}
	}
}
