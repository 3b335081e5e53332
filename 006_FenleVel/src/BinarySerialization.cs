using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using C1.FenleVel;
using C1.FenleVel.Localization;
using C1.FenleVel.NativeSerialization;

internal class NativeSerializer : NativeWriter
{
	private class LengthPrefixedWriter : BinaryWriter
	{
		private byte[] m_WriteStringBuffer;

		public LengthPrefixedWriter(Stream baseStream)
			: base(baseStream, Encoding.Unicode)
		{
		}

		protected override void Dispose(bool disposing)
		{
		}

		public void WriteLengthPrefixedString(string value)
		{
			int b = value.Length * 2;
			if (m_WriteStringBuffer == null || m_WriteStringBuffer.Length < b)
			{
				m_WriteStringBuffer = new Byte[b];
			}
			Buffer.BlockCopy(value.ToCharArray(), 0, this.m_WriteStringBuffer, 0, b);
			Write(b);
			Write(this.m_WriteStringBuffer, 0, b);
		}
	}

	private delegate void WriteAction(NativeSerializer writer, object value);

	private static Dictionary<Type, WriteAction> typeDictionary;

	private LengthPrefixedWriter writer;

	static NativeSerializer()
	{
		typeDictionary = new Dictionary<Type, WriteAction>();
		typeDictionary.Add(typeof(DBNull), (w, v) => { w.WriteInt(54); });
		typeDictionary.Add(typeof(Byte), (w, v) => { w.WriteInt(4); w.WriteByte((byte)v); });
		typeDictionary.Add(typeof(Int32), (w, v) => { w.WriteInt(5); w.WriteInt((Int32)v); });
		typeDictionary.Add(typeof(Int16), (w, v) => { w.WriteInt(6); w.WriteInt16((Int16)v); });
		typeDictionary.Add(typeof(Int64), (w, v) => { w.WriteInt(7); w.WriteInt64((Int64)v); });
		typeDictionary.Add(typeof(UInt32), (w, v) => { w.WriteInt(8); w.WriteUInt32((UInt32)v); });
		typeDictionary.Add(typeof(UInt16), (w, v) => { w.WriteInt(9); w.WriteUInt16((UInt16)v); });
		typeDictionary.Add(typeof(UInt64), (w, v) => { w.WriteInt(10); w.WriteUInt64((UInt64)v); });
		typeDictionary.Add(typeof(Decimal), (w, v) => { w.WriteInt(11); w.WriteDecimal((Decimal)v); });
		typeDictionary.Add(typeof(Single), (w, v) => { w.WriteInt(12); w.WriteFloat((Single)v); });
		typeDictionary.Add(typeof(Double), (w, v) => { w.WriteInt(13); w.WriteDouble((Double)v); });
		typeDictionary.Add(typeof(String), (w, v) => { w.WriteInt(14); w.WriteString((String)v); });
		typeDictionary.Add(typeof(Boolean), (w, v) => { w.WriteInt(15); w.WriteBool((Boolean)v); });
		typeDictionary.Add(typeof(Color), (w, v) => { w.WriteInt(16); w.WriteColor((Color)v); });
		typeDictionary.Add(typeof(ImageAlignHorzEnum), (w, v) => { w.WriteInt(18); w.WriteLong((int)(ImageAlignHorzEnum)v); });
		typeDictionary.Add(typeof(ImageAlignVertEnum), (w, v) => { w.WriteInt(19); w.WriteLong((int)(ImageAlignVertEnum)v); });
		typeDictionary.Add(typeof(AlignHorzEnum), (w, v) => { w.WriteInt(20); w.WriteLong((int)(AlignHorzEnum)v); });
		typeDictionary.Add(typeof(AlignVertEnum), (w, v) => { w.WriteInt(21); w.WriteLong((int)(AlignVertEnum)v); });
		typeDictionary.Add(typeof(TextPositionEnum), (w, v) => { w.WriteInt(22); w.WriteLong((int)(TextPositionEnum)v); });
		typeDictionary.Add(typeof(FlowAlignEnum), (w, v) => { w.WriteInt(23); w.WriteLong((int)(FlowAlignEnum)v); });
		typeDictionary.Add(typeof(WordWrapMode), (w, v) => { w.WriteInt(24); w.WriteLong((int)(WordWrapMode)v); });
		typeDictionary.Add(typeof(DateTime), (w, v) => { w.WriteInt(25); w.WriteDateTime((DateTime)v); });
		typeDictionary.Add(typeof(Type), (w, v) => { w.WriteInt(26); w.WriteType((Type)v); });
		typeDictionary.Add(typeof(Rectangle), (w, v) => { w.WriteInt(27); w.WriteRectangle((Rectangle)v); });
		typeDictionary.Add(typeof(Char), (w, v) => { w.WriteInt(28); w.WriteChar((Char)v); });
		typeDictionary.Add(typeof(Char[]), (w, v) => { w.WriteInt(29); w.WriteCharArray((Char[])v); });
		typeDictionary.Add(typeof(Int32[]), (w, v) => { w.WriteInt(32); w.WriteIntArray((Int32[])v); });
		typeDictionary.Add(typeof(String[]), (w, v) => { w.WriteInt(33); w.WriteStringArray((String[])v); });
		typeDictionary.Add(typeof(Single[]), (w, v) => { w.WriteInt(34); w.WriteFloatArray((Single[])v); });
		typeDictionary.Add(typeof(Double[]), (w, v) => { w.WriteInt(35); w.WriteDoubleArray((Double[])v); });
		typeDictionary.Add(typeof(Color[]), (w, v) => { w.WriteInt(36); w.WriteColorArray((Color[])v); });
		typeDictionary.Add(typeof(RectangleF), (w, v) => { w.WriteInt(38); w.WriteRectangleF((RectangleF)v); });
		typeDictionary.Add(typeof(PointF), (w, v) => { w.WriteInt(39); w.WritePointF((PointF)v); });
		typeDictionary.Add(typeof(byte[]), (w, v) => { w.WriteInt(40); w.WriteByteArray((byte[])v); });
		typeDictionary.Add(typeof(Unit[]), (w, v) => { w.WriteInt(42); w.WriteSerializableArray<Unit>((Unit[])v); });
		typeDictionary.Add(typeof(UnitPoint[]), (w, v) => { w.WriteInt(44); w.WriteSerializableArray<UnitPoint>((UnitPoint[])v); });
		typeDictionary.Add(typeof(RectangleD), (w, v) => { w.WriteInt(30); w.WriteRectangleD((RectangleD)v); });
		typeDictionary.Add(typeof(OffsetsD), (w, v) => { w.WriteInt(31); w.WriteOffsetsD((OffsetsD)v); });
		typeDictionary.Add(typeof(PointD[]), (w, v) => { w.WriteInt(41); w.WritePointDArray((PointD[])v); });
		typeDictionary.Add(typeof(PointD), (w, v) => { w.WriteInt(43); w.WritePointD((PointD)v); });
		typeDictionary.Add(typeof(PaperKind), (w, v) => { w.WriteInt(53); w.WriteLong((int)(PaperKind)v); });
	}

	public NativeSerializer(Stream stream) : base(stream)
	{
		writer = new LengthPrefixedWriter(stream);
	}

	/// <summary>
	/// Helper function to save the id of an object
	/// </summary>
	/// <param name="obj">Object whose id is saved; if null or not shared, 0 is written</param>
	private void WriteObjectId(object obj, bool shared)
	{
		if (shared && obj != null)
		{
			writer.Write(SerializationUtils.GetObjectId(obj));
			return;
		}
		writer.Write(0);
	}

	public override void Dispose()
	{
		if (writer != null)
		{
			writer.Close();
			writer = null;
		}
	}

	/// <summary>
	/// Write the type information (native data id or type name) of an object
	/// </summary>
	/// <param name="obj">Object whose type is saved</param>
	/// <param name="isType">if false, 0 is written instead of the type</param>
	public override void WriteObject(object obj, bool isType)
	{
		if (isType)
		{
			Type type = obj.GetType();
			int id = SerializationUtils.GetTypeId(type);
			if (id != 0)
			{
				// write native data id.
				WriteUInt32((uint)(id | int.MinValue));
				return;
			}
			// write type name.
			writer.WriteLengthPrefixedString(SerializationUtils.GetAliasName(type));
			return;
		}
		// null.
		WriteUInt32(0u);
	}

	/// <summary>
	/// Write a Int32 value to the storage.
	/// </summary>
	/// <param name="v">the value</param>
	public override void WriteInt(Int32 v)
	{
		writer.Write((Int32)v);
	}

	/// <summary>
	/// Write a Int64 value to the storage.
	/// </summary>
	/// <param name="v">the value</param>
	public override void WriteInt64(Int64 v)
	{
		writer.Write((Int64)v);
	}

	/// <summary>
	/// Write a String value to the storage.
	/// </summary>
	/// <param name="v">the value, could be null</param>
	public override void WriteString(string v)
	{
		if (v == null)
		{
			writer.Write(true);
			return;
		}
		writer.Write(false);
		writer.WriteLengthPrefixedString((string)v);
	}

	/// <summary>
	/// Write a bool value to the storage.
	/// </summary>
	/// <param name="v">the value</param>
	public override void WriteBool(bool v)
	{
		writer.Write((bool)v);
	}

	/// <summary>
	/// Write a long value to the storage.
	/// </summary>
	/// <param name="e">the value</param>
	public override void WriteLong(long e)
	{
		writer.Write((Int64)(e));
	}

	/// <summary>
	/// Write a double value to the storage.
	/// </summary>
	/// <param name="v">the value</param>
	public override void WriteDouble(double v)
	{
		writer.Write(v);
	}

	/// <summary>
	/// Write a byte value to the storage.
	/// </summary>
	/// <param name="v">the value</param>
	public override void WriteByte(byte v)
	{
		writer.Write(v);
	}

	/// <summary>
	/// Write a short value to the storage.
	/// </summary>
	/// <param name="v">the value</param>
	public override void WriteInt16(short v)
	{
		writer.Write(v);
	}

	/// <summary>
	/// Write a uint value to the storage.
	/// </summary>
	/// <param name="v">the value</param>
	public override void WriteUInt32(uint v)
	{
		writer.Write(v);
	}

	/// <summary>
	/// Write a ushort value to the storage.
	/// </summary>
	/// <param name="v">the value</param>
	public override void WriteUInt16(ushort v)
	{
		writer.Write(v);
	}

	/// <summary>
	/// Write a ulong value to the storage.
	/// </summary>
	/// <param name="v">the value</param>
	public override void WriteUInt64(ulong v)
	{
		writer.Write(v);
	}

	/// <summary>
	/// Write a float value to the storage.
	/// </summary>
	/// <param name="v">the value</param>
	public override void WriteFloat(float v)
	{
		writer.Write(v);
	}

	/// <summary>
	/// Write a decimal value to the storage.
	/// </summary>
	/// <param name="v">the value</param>
	public override void WriteDecimal(decimal v)
	{
		writer.Write(v);
	}

	/// <summary>
	/// Write a Color value to the storage.
	/// </summary>
	/// <param name="v">the value</param>
	public override void WriteColor(Color v)
	{
		writer.Write(v.ToArgb());
	}

	/// <summary>
	/// Write a DateTime value to the storage.
	/// </summary>
	/// <param name="v">the value</param>
	public override void WriteDateTime(DateTime v)
	{
		writer.Write(v.Ticks);
	}

	/// <summary>
	/// Write a Type value to the storage.
	/// </summary>
	/// <param name="v">the value</param>
	public override void WriteType(Type v)
	{
		if (v == null)
		{
			writer.WriteLengthPrefixedString(string.Empty);
			return;
		}
		writer.WriteLengthPrefixedString(SerializationUtils.GetAliasName(v));
	}

	/// <summary>
	/// Write a char value to the storage.
	/// </summary>
	/// <param name="v">the value</param>
	public override void WriteChar(char v)
	{
		writer.Write(v);
	}

	/// <summary>
	/// Write a Stream value to the storage.
	/// </summary>
	/// <param name="v">the value</param>
	public override void WriteStream(Stream v)
	{
		if (v == null)
		{
			this.WriteInt(0);
			return;
		}
		this.WriteInt((int)v.Length);
		v.Seek(0, SeekOrigin.Begin);
		Utils.CopyStream(v, this.writer.BaseStream);
	}

	/// <summary>
	/// Write a serializable object followed by an end block mark.
	/// </summary>
	/// <param name="sharedObj">the object</param>
	public override void WriteSerializable<T>(T sharedObj)
	{
		sharedObj.Serialize(this);
		WriteInt(0);
	}

	/// <summary>
	/// Write a IC1NativeSerializable value to the storage.
	/// </summary>
	/// <param name="v">the value</param>
	/// <param name="isContent">true if the object id is written.</param>
	/// <param name="writeType">true if the type information is written.</param>
	public override void WriteSerializedObject(IC1NativeSerializable v, bool isContent, bool writeType)
	{
		if (v == null)
		{
			writer.Write(true);
			return;
		}
		// Actual Object
		writer.Write(false);
		writer.Write((int)0x1);

		this.WriteObject(v, writeType);
		this.WriteObjectId(v, isContent);
		v.Serialize(this);
		this.WriteInt(0);

		SerializationUtils.CheckSerializeProgress(v);
	}

	/// <summary>
	/// Write an object using a custom serializer to the storage.
	/// </summary>
	/// <param name="v">the value</param>
	/// <param name="converter">the serializer for the value</param>
	/// <param name="isContent">true if the object id is written.</param>
	/// <param name="serializeContent">passed to the serializer.</param>
	/// <param name="writeType">true if the type information of the serializer is written.</param>
	public override void WriteSerializedObject(object v, CustomSerializer converter, bool isContent, bool serializeContent, bool writeType)
	{
		if (v == null)
		{
			writer.Write(true);
			return;
		}
		// Actual Object
		writer.Write(false);
		writer.Write((int)0x2);

		this.WriteObject(converter, writeType);
		this.WriteObjectId(v, isContent);
		converter.Serialize(this, v, serializeContent);

		SerializationUtils.CheckSerializeProgress(v);
	}

	/// <summary>
	/// Write a object to the storage.
	/// </summary>
	/// <param name="v">the value</param>
	/// <param name="isContent">true if the object id is written.</param>
	/// <param name="throwOnFailure">true if an exception is thrown when the object cannot be serialized</param>
	public override void WriteSerializedObject(object v, bool isContent, bool throwOnFailure)
	{
		if (v == null)
		{
			this.WriteBool(true);
			return;
		}

		IC1NativeSerializable serializable = v as IC1NativeSerializable;
		if (serializable != null)
		{
			this.WriteSerializedObject(serializable, isContent, true);
			return;
		}

		CustomSerializer converter = NativeObjectSerializer.FindSerializer(v);
		if (converter != null)
		{
			WriteSerializedObject(v, converter, isContent, true, true);
			return;
		}

		if (v is LengthBase)
		{
			WriteBool(false);
			WriteInt(49);
			WriteLength((LengthBase)v);
			return;
		}

		if (v is Image)
		{
			WriteBool(false);
			WriteInt(47);
			WriteImage((Image)v);
			return;
		}

		if (v is System.Drawing.Icon)
		{
			WriteBool(false);
			WriteInt(48);
			WriteIcon((System.Drawing.Icon)v);
			return;
		}

		WriteAction action;
		if (typeDictionary.TryGetValue(v.GetType(), out action))
		{
			WriteBool(false);
			// Just write, and call appropriate function according to the type.
			action(this, v);
			return;
		}

		// Legacy objects determined by type from TypeConverter.
		Type actualType = v.GetType();
		TypeConverter tc = NativeObjectSerializer.GetTypeConverter(actualType);

		// Only support TypeConverter that has string conversion in both direction.
		bool legacyDisabled = (tc == null || !tc.CanConvertFrom(typeof(string)) || !tc.CanConvertTo(typeof(string)));
		string strValue = null;

		if (!legacyDisabled)
		{
			// The conversion can fail due to invalid format
			try
			{
				strValue = (string)tc.ConvertTo(v, typeof(string));
			}
			catch
			{
				legacyDisabled = true;
			}
		}

		// There is no Legacy conversion for this object
		if (legacyDisabled)
		{
			if (throwOnFailure)
			{
				throw new Exception(string.Format(Strings.NativeSerializer.CannotSerializeObject, (v).GetType().Name));
			}
			this.writer.Write(true);
			return;
		}

		this.writer.Write(false);
		this.writer.Write(3);
		this.writer.WriteLengthPrefixedString(SerializationUtils.GetAliasName(actualType));
		this.writer.WriteLengthPrefixedString(strValue);
		this.WriteObjectId(v, isContent);
	}

	/// <summary>
	/// Write the id of a nested object to the storage
	/// </summary>
	/// <param name="v">the value</param>
	public override void WriteNestedObject(object v)
	{
		WriteObjectId(v, true);
	}

	/// <summary>
	/// Write a Image value to the storage
	/// </summary>
	/// <param name="v">the value</param>
	public override void WriteImage(Image v)
	{
		if (v == null)
		{
			WriteInt(0);
			return;
		}
		MemoryStream ms = GraphicsUtils.SaveImageToStream(v, v.RawFormat);
		if (ms == null)
		{
			ms = GraphicsUtils.SaveImageToStream(v, ImageFormat.Png);
		}
		WriteStream(ms);
	}

	/// <summary>
	/// Write a Icon value to the storage
	/// </summary>
	/// <param name="v">the value</param>
	public override void WriteIcon(System.Drawing.Icon v)
	{
		if (v == null)
		{
			WriteInt(0);
			return;
		}
		using (MemoryStream ms = new MemoryStream())
		{
			v.Save(ms);
			WriteStream(ms);
		}
	}

	/// <summary>
	/// Write a LengthBase value to the storage
	/// </summary>
	/// <param name="lo">the value</param>
	public override void WriteLength(LengthBase lo)
	{
		if (lo == null)
		{
			WriteInt(1);
			return;
		}
		else if (lo is LengthAuto)
		{
			// LengthAuto
			WriteInt(2);
		}
		else if (lo is LengthAbs)
		{
			// LengthAbs
			WriteInt(3);
			LengthAbs laObj = (LengthAbs)lo;
			WriteDouble(laObj.Value);
			WriteLong((int)laObj.Units);
		}
		else if (lo is LengthRef)
		{
			// LengthRef
			WriteInt(4);
			LengthRef lmObj = (LengthRef)lo;
			WriteLong((int)lmObj.Dimension);
			WriteSerializableArray<LengthRef.UnitRefElem>(lmObj.Elements);
		}
		else if (lo is LengthExp)
		{
			// LengthExp
			WriteInt(5);
			LengthExp lcObj = (LengthExp)lo;
			WriteInt(lcObj.Elements.Length);
			for (int i = 0; i < lcObj.Elements.Length; i++)
			{
				object elemObj = lcObj.Elements[i];
				if (elemObj == LengthExp.Add)
					WriteInt(6);
				else if (elemObj == LengthExp.Sub)
					WriteInt(7);
				else if (elemObj == LengthExp.Mul)
					WriteInt(8);
				else if (elemObj == LengthExp.Div)
					WriteInt(9);
				else if (elemObj == LengthExp.Percent)
					WriteInt(10);
				else if (elemObj == LengthExp.UnMinus)
					WriteInt(11);
				else if (elemObj == LengthExp.UnPlus)
					WriteInt(12);
				else if (elemObj == LengthExp.Bracket)
					WriteInt(1);
				else if (elemObj == LengthExp.EmptyArg)
					WriteInt(2);

				else if (lcObj.Elements[i] is LengthExp.OpFunction)
				{
					LengthExp.OpFunction opObj = (LengthExp.OpFunction)lcObj.Elements[i];
					if (opObj.FunctionAlg == LengthExp.Max)
						WriteInt(13);
					else if (opObj.FunctionAlg == LengthExp.Min)
						WriteInt(14);
					else
						throw new Exception();

					this.WriteInt(opObj.OperandCount);
				}
				else if (lcObj.Elements[i] is Unit)
				{
					// Embedded unit.
					WriteInt(3);
					WriteLength(((Unit)lcObj.Elements[i]).AsUnit);
				}
				else if (lcObj.Elements[i] is LengthBase)
				{
					WriteInt(4);
					WriteLength((LengthBase)lcObj.Elements[i]);
				}
				else
				{
					WriteInt(5);
					// A generic subexpression
					WriteSerializedObject(lcObj.Elements[i], false, true);
				}
			}
		}
	}
}

internal class NativeDeserializer : NativeReader
{
	class LengthPrefixedReader : BinaryReader
	{
		private byte[] m_ReadStringBuffer;
		private char[] m_ReadStringBufferX;

		public LengthPrefixedReader(Stream baseStream)
			: base(baseStream, Encoding.Unicode)
		{
		}

		protected override void Dispose(bool disposing)
		{
		}

		public new string ReadChars(int byteCount)
		{
			if (m_ReadStringBuffer == null || m_ReadStringBuffer.Length < byteCount)
			{
				m_ReadStringBuffer = new Byte[byteCount];
				m_ReadStringBufferX = new Char[byteCount / 2];
			}
			Read(this.m_ReadStringBuffer, 0, byteCount);
			Buffer.BlockCopy(m_ReadStringBuffer, 0, m_ReadStringBufferX, 0, byteCount);
			return new string(m_ReadStringBufferX, 0, byteCount / 2);
		}

		public string ReadLengthPrefixedString()
		{
			int byteCount = this.ReadInt32();
			return this.ReadChars(byteCount);
		}
	}

	private LengthPrefixedReader reader;

	public NativeDeserializer(Stream stream) : base(stream)
	{
		reader = new LengthPrefixedReader(stream);
	}

	/// <summary>
	/// Read the id of an object and register the object under it.
	/// </summary>
	/// <param name="obj">the object</param>
	private void ReadObjectId(object obj)
	{
		int id = this.reader.ReadInt32();
		SerializationUtils.RegisterReference(id, obj);
	}

	public override void Dispose()
	{
		if (reader != null)
		{
			reader.Close();
			reader = null;
		}
	}

	/// <summary>
	/// Read a type information from the stream.
	/// </summary>
	/// <param name="assemblyQualifiedName">type name, only valid if no native data id was stored.</param>
	/// <param name="nativeDataId">the native data id, or 0</param>
	public override void ReadStringAndInt(out string assemblyQualifiedName, out int nativeDataId)
	{
		assemblyQualifiedName = null;
		nativeDataId = ReadInt();
		if (nativeDataId == 0)
		{
			// null.
			return;
		}
		if ((nativeDataId & int.MinValue) == 0)
		{
			// stored a type name, the value read is its length
			assemblyQualifiedName = reader.ReadChars(nativeDataId);
			nativeDataId = 0;
		}
		else
		{
			// remove MSB.
			nativeDataId &= int.MaxValue;
		}
	}

	/// <summary>
	/// Read the next object reference id.
	/// </summary>
	/// <returns>true if it's an object reference</returns>
	public override bool ReadBool()
	{
		Position = reader.ReadInt32();
		return Position > 0;
	}

	/// <summary>
	/// Read an Int object from the current data stream.
	/// </summary>
	/// <returns>the read value</returns>
	public override int ReadInt()
	{
		return reader.ReadInt32();
	}

	/// <summary>
	/// Read a Int64 object from the current data stream.
	/// </summary>
	/// <returns>the read value</returns>
	public override Int64 ReadInt64()
	{
		return reader.ReadInt64();
	}

	/// <summary>
	/// Read a string object from the current data stream.
	/// </summary>
	/// <returns>the read value, could be null</returns>
	public override string ReadString()
	{
		if (reader.ReadBoolean())
		{
			return null;
		}
		return reader.ReadLengthPrefixedString();
	}

	/// <summary>
	/// Read a bool object from the current data stream.
	/// </summary>
	/// <returns>the read value</returns>
	public override bool ReadFlag()
	{
		return reader.ReadBoolean();
	}

	/// <summary>
	/// Read a long object from the current data stream.
	/// </summary>
	/// <returns>the read value</returns>
	public override Int64 ReadLong()
	{
		return reader.ReadInt64();
	}

	/// <summary>
	/// Read a double object from the current data stream.
	/// </summary>
	/// <returns>the read value</returns>
	public override double ReadDouble()
	{
		return reader.ReadDouble();
	}

	/// <summary>
	/// Read a byte object from the current data stream.
	/// </summary>
	/// <returns>the read value</returns>
	public override byte ReadByte()
	{
		return reader.ReadByte();
	}

	/// <summary>
	/// Read a short object from the current data stream.
	/// </summary>
	/// <returns>the read value</returns>
	public override Int16 ReadInt16()
	{
		return reader.ReadInt16();
	}

	/// <summary>
	/// Read a uint object from the current data stream.
	/// </summary>
	/// <returns>the read value</returns>
	public override UInt32 ReadUInt32()
	{
		return reader.ReadUInt32();
	}

	/// <summary>
	/// Read a ushort object from the current data stream.
	/// </summary>
	/// <returns>the read value</returns>
	public override UInt16 ReadUInt16()
	{
		return reader.ReadUInt16();
	}

	/// <summary>
	/// Read a ulong object from the current data stream.
	/// </summary>
	/// <returns>the read value</returns>
	public override UInt64 ReadUInt64()
	{
		return reader.ReadUInt64();
	}

	/// <summary>
	/// Read a float object from the current data stream.
	/// </summary>
	/// <returns>the read value</returns>
	public override float ReadFloat()
	{
		return reader.ReadSingle();
	}

	/// <summary>
	/// Read a decimal object from the current data stream.
	/// </summary>
	/// <returns>the read value</returns>
	public override decimal ReadDecimal()
	{
		return reader.ReadDecimal();
	}

	/// <summary>
	/// Read a Color object from the current data stream.
	/// </summary>
	/// <returns>the read value</returns>
	public override Color ReadColor()
	{
		return Color.FromArgb(reader.ReadInt32());
	}

	/// <summary>
	/// Read a DateTime object from the current data stream.
	/// </summary>
	/// <returns>the read value</returns>
	public override DateTime ReadDateTime()
	{
		return new DateTime(reader.ReadInt64());
	}

	/// <summary>
	/// Read a Type object from the current data stream.
	/// </summary>
	/// <returns>the read value</returns>
	public override Type ReadType()
	{
		string typeStr = reader.ReadLengthPrefixedString();
		if (string.IsNullOrEmpty(typeStr))
		{
			return null;
		}

		return SerializationUtils.ResolveType(typeStr);
	}

	/// <summary>
	/// Read a char object from the current data stream.
	/// </summary>
	/// <returns>the read value</returns>
	public override char ReadChar()
	{
		return reader.ReadChar();
	}

	/// <summary>
	/// Read a Stream object from the current data stream.
	/// </summary>
	/// <returns>the read value</returns>
	public override MemoryStream ReadStream()
	{
		int byteCount = ReadInt();
		if (byteCount <= 0)
		{
			return null;
		}
		byte[] buffer = new byte[byteCount];
		this.reader.Read(buffer, 0, byteCount);
		return new MemoryStream(buffer);
	}

	/// <summary>
	/// Read a serializable object from the storage.
	/// </summary>
	/// <param name="sharedObj">the object</param>
	public override void ReadSerializable<T>(ref T sharedObj)
	{
		sharedObj.Deserialize(this);
	}

	/// <summary>
	/// Read an object from the current data stream.
	/// </summary>
	/// <param name="obj">the object read in.</param>
	/// <param name="converter">the custom serializer, or null to look it up.</param>
	/// <param name="expectedType">expected type.</param>
	/// <returns>the read value</returns>
	public override Object ReadObject(object obj, CustomSerializer converter, Type expectedType)
	{
		// Is null object?
		if (reader.ReadBoolean())
			return null;

		int id = reader.ReadInt32();

		if (id == 1)
		{
			// Native objects
			string type;
			int nativeDataId;
			bool known;
			this.ReadStringAndInt(out type, out nativeDataId);
			SerializationUtils.PrepareValue(type, nativeDataId, expectedType, ref obj, out known);

			this.ReadObjectId(obj);
			if (!known)
				SerializationUtils.PushObject(obj);
			int oldRefId = this.Position;
			if (obj is C1.Util.CodeRange)
			{
				CodeRangeSerializer.Instance.Deserialize(this, typeof(C1.Util.CodeRange), -1, ref obj);
				this.SkipBlock();
			}
			else
				((IC1NativeSerializable)obj).Deserialize(this);

			this.Position = oldRefId;
			if (!known)
				SerializationUtils.PopObject();

			SerializationUtils.CheckDeserializeProgress(obj);
		}
		else if (id == 2)
		{
			// custom format objects
			string type;
			int nativeDataId;

			this.ReadStringAndInt(out type, out nativeDataId);
			if (converter == null)
				converter = SerializationUtils.GetSerializer(type, nativeDataId);

			// create object and deserialize from primitive values.
			int v = reader.ReadInt32();
			converter.Deserialize(this, expectedType, v, ref obj);
			SerializationUtils.CheckDeserializeProgress(obj);
		}
		else if (id == 49)
		{
			return this.ReadLength();
		}
		else if (id == 47)
		{
			return this.ReadImage();
		}
		else if (id == 48)
		{
			return this.ReadIcon();
		}
		else if (id == 3)
		{
			// value stored as a string of its type converter
			string typeStr = reader.ReadLengthPrefixedString();
			string value = reader.ReadLengthPrefixedString();
			expectedType = SerializationUtils.ResolveType(typeStr);
			if (expectedType != null)
			{
				TypeConverter legacyTc = NativeObjectSerializer.GetTypeConverter(expectedType);
				if (legacyTc != null && legacyTc.CanConvertFrom(typeof(string)))
				{
					try
					{
						// We should ignore the failed conversion, so we can recover the rest of the document.
						obj = legacyTc.ConvertFromString(value);
					}
					catch
					{
					}
				}
			}

			this.ReadObjectId(obj);
		}
		else if (id == 15)
		{
			return this.ReadFlag();
		}
		else if (id == 4)
		{
			return this.ReadByte();
		}
		else if (id == 11)
		{
			return this.ReadDecimal();
		}
		else if (id == 13)
		{
			return this.ReadDouble();
		}
		else if (id == 12)
		{
			return this.ReadFloat();
		}
		else if (id == 5)
		{
			return this.ReadInt();
		}
		else if (id == 6)
		{
			return this.ReadInt16();
		}
		else if (id == 7)
		{
			return this.ReadInt64();
		}
		else if (id == 14)
		{
			return this.ReadString();
		}
		else if (id == 8)
		{
			return this.ReadUInt32();
		}
		else if (id == 9)
		{
			return this.ReadUInt16();
		}
		else if (id == 10)
		{
			return this.ReadUInt64();
		}
		else if (id == 16)
		{
			return this.ReadColor();
		}
		else if (id == 18)
		{
			return (ImageAlignHorzEnum)(int)this.ReadLong();
		}
		else if (id == 19)
		{
			return (ImageAlignVertEnum)(int)this.ReadLong();
		}
		else if (id == 20)
		{
			return (AlignHorzEnum)(int)this.ReadLong();
		}
		else if (id == 21)
		{
			return (AlignVertEnum)(int)this.ReadLong();
		}
		else if (id == 22)
		{
			return (TextPositionEnum)(int)this.ReadLong();
		}
		else if (id == 23)
		{
			return (FlowAlignEnum)(int)this.ReadLong();
		}
		else if (id == 24)
		{
			return (WordWrapMode)(int)this.ReadLong();
		}
		else if (id == 25)
		{
			return this.ReadDateTime();
		}
		else if (id == 26)
		{
			return this.ReadType();
		}
		else if (id == 27)
		{
			return this.ReadRectangle();
		}
		else if (id == 28)
		{
			return this.ReadChar();
		}
		else if (id == 29)
		{
			return this.ReadCharArray();
		}
		else if (id == 32)
		{
			return this.ReadIntArray();
		}
		else if (id == 33)
		{
			return this.ReadStringArray();
		}
		else if (id == 34)
		{
			return this.ReadFloatArray();
		}
		else if (id == 35)
		{
			return this.ReadDoubleArray();
		}
		else if (id == 36)
		{
			return this.ReadColorArray();
		}
		else if (id == 37)
		{
			return this.ReadColorArray();
		}
		else if (id == 38)
		{
			return this.ReadRectangleF();
		}
		else if (id == 39)
		{
			return this.ReadPointF();
		}
		else if (id == 40)
		{
			return this.ReadByteArray();
		}
		else if (id == 42)
		{
			return this.ReadSerializableArray<Unit>();
		}
		else if (id == 44)
		{
			return this.ReadSerializableArray<UnitPoint>();
		}
		else if (id == 30)
		{
			return this.ReadRectangleD();
		}
		else if (id == 31)
		{
			return this.ReadOffsetsD();
		}
		else if (id == 41)
		{
			return this.ReadPointDArray();
		}
		else if (id == 43)
		{
			return this.ReadPointD();
		}
		else if (id == 45)
		{
			throw new Exception(Strings.NativeSerializer.InvalidStreamFormat);
		}
		else if (id == 53)
		{
			return (PaperKind)(int)this.ReadLong();
		}
		else if (id == 54)
		{
			return DBNull.Value;
		}
		else
		{
			throw new Exception(Strings.NativeSerializer.InvalidStreamFormat);
		}

		return obj;
	}

	/// <summary>
	/// Read an object reference and pass it to a handler
	/// </summary>
	/// <param name="handler">the handler receiving the object</param>
	public override void ReadList(ValueHandler handler)
	{
		int id = reader.ReadInt32();
		if (id != 0)
		{
			SerializationUtils.AddReferenceCallback(id, handler);
			return;
		}
		else
		{
			handler(null);
		}
	}

	/// <summary>
	/// Read an object reference to be added to a list
	/// </summary>
	public override void ReadList(IList toContentList)
	{
		int id = reader.ReadInt32();
		if (id != 0)
		{
			SerializationUtils.AddReferenceList(id, toContentList);
		}
	}

	/// <summary>
	/// Read end block tag from the current data stream
	/// </summary>
	public override void SkipBlock()
	{
		if (this.ReadInt() != 0)
			throw new Exception(Strings.NativeSerializer.InvalidStreamFormat);
	}

	/// <summary>
	/// Read an Image object from the current data stream
	/// </summary>
	/// <returns>the read image</returns>
	public override Image ReadImage()
	{
		MemoryStream ms = ReadStream();
		if (ms == null) return null;
		return Image.FromStream(ms);
	}

	/// <summary>
	/// Read an Icon object from the current data stream
	/// </summary>
	/// <returns>the read icon</returns>
	public override Icon ReadIcon()
	{
		MemoryStream ms = ReadStream();
		if (ms == null) return null;
		return new Icon(ms);
	}

	/// <summary>
	/// Read a LengthBase object from the current data stream
	/// </summary>
	/// <returns>the read LengthBase</returns>
	public override LengthBase ReadLength()
	{
		int p = this.ReadInt();

		switch (p)
		{
			case 1:		// null
				return null;
			case 2:		// Auto
				return LengthBase.Auto;
			case 3:		// values
				double value = ReadDouble();
				UnitTypeEnum units = (UnitTypeEnum)(int)ReadLong();
				return new LengthAbs(value, units);
			case 4:		// reference
				DimensionEnum dim = (DimensionEnum)(int)ReadLong();

				LengthRef.UnitRefElem[] multObjs = this.ReadSerializableArray<LengthRef.UnitRefElem>();
				return new LengthRef(multObjs, dim);

			case 5:		// LengthExp
				int count = this.ReadInt();
				object[] lenComp = new object[count];
				for (int i = 0; i < count; i++)
				{
					int comp = this.ReadInt();
					switch (comp)
					{
						case 1: // bracket
							lenComp[i] = LengthExp.Bracket;
							break;
						case 5:	// embedded
							lenComp[i] = ReadObject(null, null, null);
							break;
						case 2: // empty arg
							lenComp[i] = LengthExp.EmptyArg;
							break;
						case 4: // unit object
							lenComp[i] = ReadLength();
							break;
						case 13:// Max OpFunction
							lenComp[i] = new LengthExp.OpFunction(LengthExp.Max, ReadInt());
							break;
						case 14:// Min OpFunction
							lenComp[i] = new LengthExp.OpFunction(LengthExp.Min, ReadInt());
							break;
						case 6: // Add
							lenComp[i] = LengthExp.Add;
							break;
						case 9: // Div
							lenComp[i] = LengthExp.Div;
							break;
						case 8: // Mul
							lenComp[i] = LengthExp.Mul;
							break;
						case 10: // Percent
							lenComp[i] = LengthExp.Percent;
							break;
						case 7:	// Sub
							lenComp[i] = LengthExp.Sub;
							break;
						case 11:	// UnMinus
							lenComp[i] = LengthExp.UnMinus;
							break;
						case 12:	// UnPlus
							lenComp[i] = LengthExp.UnPlus;
							break;
						case 3:
							lenComp[i] = new Unit(ReadLength());
							break;
						default:
							throw new Exception();
					}
				}
				return new LengthExp(lenComp);
			default:
				throw new Exception();
		}
	}
}
