/*
 * Two abstract stream-based bases define the primitive read and write calls that concrete
 * subclasses implement, and build tagged properties and count-prefixed arrays on top of them. A
 * property is written as an Int32 id followed by its value. The IfChanged, IfSet and IfNotEmpty
 * variants write nothing at all when they skip, so a reader sees no id for that property. Arrays
 * are written as an Int32 count followed by each element, and the reader turns a count of 0 back
 * into null. Reads must follow exactly the order and types used by the writer, because no
 * composite here carries field markers beyond the property id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Text;
using C1.FenleVel;
using C1.FenleVel.NativeSerialization;

/// <summary>
/// Subclasses supply the primitive encodings and this class only combines them, so the actual byte
/// layout of every composite below depends on how the subclass implements WriteInt, WriteDouble and
/// the other abstract members.
/// </summary>
internal abstract class NativeWriter : SerializerBase2
{
  public abstract void WriteObject(object val, bool flag);
  public abstract void WriteInt(int val);
  public abstract void WriteInt64(long val);
  public abstract void WriteString(string val);
  public abstract void WriteBool(bool val);
  public abstract void WriteLong(long val);
  public abstract void WriteDouble(double val);
  public abstract void WriteByte(byte val);
  public abstract void WriteInt16(short val);
  public abstract void WriteUInt32(uint val);
  public abstract void WriteUInt16(ushort val);
  public abstract void WriteUInt64(ulong val);
  public abstract void WriteFloat(float val);
  public abstract void WriteDecimal(decimal val);
  public abstract void WriteColor(System.Drawing.Color val);
  public abstract void WriteDateTime(System.DateTime val);
  public abstract void WriteType(System.Type val);
  public abstract void WriteChar(char val);
  public abstract void WriteStream(System.IO.Stream val);
  public abstract void WriteSerializable<T>(T val) where T : IC1NativeSerializable;
  public abstract void WriteSerializedObject(IC1NativeSerializable val, bool writeCount, bool prefixType);
  public abstract void WriteSerializedObject(object val, CustomSerializer serializer, bool writeType, bool writeCount, bool prefixType);
  public abstract void WriteSerializedObject(object val, bool writeCount, bool prefixType);
  public abstract void WriteNestedObject(object val);
  public abstract void WriteImage(System.Drawing.Image val);
  public abstract void WriteIcon(System.Drawing.Icon val);
  public abstract void WriteLength(LengthBase val);

  public NativeWriter(Stream stream) : base(stream)
  {
  }

#region Public Wrappers

  /// <summary>
  /// The id is written before the value even when val is null; what the stream then holds for a
  /// null image depends on the subclass's WriteImage.
  /// </summary>
  public void WriteImageProperty(int id, System.Drawing.Image val)
  {
    WriteInt(id);
    WriteImage(val);
  }

  /// <summary>
  /// When val is null, neither the id nor the value is written, so the property is absent from the
  /// stream rather than stored as null.
  /// </summary>
  public void WriteImagePropertyIfSet(int id, System.Drawing.Image val)
  {
    if (val != null)
      WriteImageProperty(id, val);
  }

  public void WriteIconProperty(int id, System.Drawing.Icon val)   
  {
    WriteInt(id);
    WriteIcon(val);
  }

  public void WriteIconPropertyIfSet(int id, System.Drawing.Icon val)   
  {
    if (val != null)
      WriteIconProperty(id, val);
  }

  /// <summary>
  /// Only the code page number is stored, and ReadEncoding rebuilds the encoding from it with
  /// Encoding.GetEncoding. val must not be null, because CodePage is read from it directly.
  /// </summary>
  public void WriteEncodingProperty(int id, System.Text.Encoding val)
  {
    WriteInt(id);
    WriteInt(val.CodePage);
  }

  public void WriteIntProperty(int id, int val)
  {
    WriteInt(id);
    WriteInt(val);
  }

  /// <summary>
  /// Nothing is written when the value equals the default. For example, (5, 0, 0) writes nothing,
  /// while (5, 3, 0) writes 5 and then 3.
  /// </summary>
  public void WriteIntPropertyIfChanged(int id, int val, int defVal)
  {
    if (val != defVal)
      WriteIntProperty(id, val);
  }

  public void WriteInt64Property(int id, long val)
  {
    WriteInt(id);
    WriteInt64(val);
  }

  public void WriteStringProperty(int id, string val)
  {
    WriteInt(id);
    WriteString(val);
  }

  /// <summary>
  /// Both a null string and an empty string are skipped, so a reader cannot tell which of the two
  /// it was.
  /// </summary>
  public void WriteStringPropertyIfNotEmpty(int id, string val)
  {
    if (!String.IsNullOrEmpty(val))
      WriteStringProperty(id, val);      
  }

  public void WriteBoolProperty(int id, bool val)
  {
    WriteInt(id);
    WriteBool(val);
  }

  public void WriteBoolPropertyIfChanged(int id, bool val, bool defVal)
  {
    if (val != defVal)
      WriteBoolProperty(id, val);
  }

  public void WriteLongProperty(int id, long val)
  {
    WriteInt(id);
    WriteLong(val);
  }

  public void WriteLongPropertyIfChanged(int id, long val, long defVal)
  {
    if (val != defVal)
      WriteLongProperty(id, val);
  }

  public void WriteDoubleProperty(int id, double val)
  {
    WriteInt(id);
    WriteDouble(val);
  }

  /// <summary>
  /// The check uses !=, and NaN != NaN is true, so a NaN value is always written even when the
  /// default is also NaN.
  /// </summary>
  public void WriteDoublePropertyIfChanged(int id, double val, double defVal)
  {
    if (val != defVal)
      WriteDoubleProperty(id, val);
  }

  public void WriteByteProperty(int id, byte val)
  {
    WriteInt(id);
    WriteByte(val);
  }

  public void WriteBytePropertyIfChanged(int id, byte val, byte defVal)
  {
    if (val != defVal)
      WriteByteProperty(id, val);
  }

  public void WriteInt16Property(int id, short val)
  {
    WriteInt(id);
    WriteInt16(val);
  }

  public void WriteUInt32Property(int id, uint val)
  {
    WriteInt(id);
    WriteUInt32(val);
  }

  public void WriteUInt16Property(int id, ushort val)
  {
    WriteInt(id);
    WriteUInt16(val);
  }

  public void WriteUInt64Property(int id, ulong val)
  {
    WriteInt(id);
    WriteUInt64(val);
  }
  
  public void WriteUInt64PropertyIfChanged(int id, ulong val, ulong defVal)
  {
    if (val != defVal)
      WriteUInt64Property(id, val);
  }

  public void WriteFloatProperty(int id, Single val)
  {
    WriteInt(id);
    WriteFloat(val);
  }

  /// <summary>
  /// Same != check as the double version, so a float NaN is always written.
  /// </summary>
  public void WriteFloatPropertyIfChanged(int id, Single val, Single defVal)
  {
    if (val != defVal)
      WriteFloatProperty(id, val);
  }

  public void WriteDecimalProperty(int id, Decimal val)
  {
    WriteInt(id);
    WriteDecimal(val);
  }

  public void WriteDecimalPropertyIfChanged(int id, Decimal val, Decimal defVal)
  {
    if (val != defVal)
      WriteDecimalProperty(id, val);
  }

  public void WriteColorProperty(int id, System.Drawing.Color val)
  {
    WriteInt(id);
    WriteColor(val);
  }

  /// <summary>
  /// Equality is decided by Utils.IsColorEquals and not by the Color == operator.
  /// </summary>
  public void WriteColorPropertyIfChanged(int id, System.Drawing.Color val, System.Drawing.Color defVal)
  {
    if (!Utils.IsColorEquals(val, defVal))
      WriteColorProperty(id, val);
  }

  public void WriteDateTimeProperty(int id, System.DateTime val)
  {
    WriteInt(id);
    WriteDateTime(val);
  }

  public void WriteDateTimePropertyIfChanged(int id, System.DateTime val, System.DateTime defVal)
  {
    if (val != defVal)
      WriteDateTimeProperty(id, val);
  }

  public void WriteTypeProperty(int id, System.Type val)
  {
    WriteInt(id);
    WriteType(val);
  }

  public void WriteTypePropertyIfSet(int id, System.Type val)
  {
    if (val != null)
      WriteTypeProperty(id, val);
  }

  public void WriteCharProperty(int id, System.Char val)
  {
    WriteInt(id);
    WriteChar(val);
  }

  public void WriteCharPropertyIfChanged(int id, System.Char val, System.Char defVal)
  {
    if (val != defVal)
      WriteCharProperty(id, val);
  }

  public void WriteStreamProperty(int id, System.IO.Stream val)
  {
    WriteInt(id);
    WriteStream(val);
  }

  public void WriteSerializableProperty<T>(int id, T val) where T : IC1NativeSerializable
  {
    WriteInt(id);
    WriteSerializable(val);
  }

  /// <summary>
  /// Equals is called on val, so for a reference-type T a null val throws before anything is
  /// written.
  /// </summary>
  public void WriteSerializablePropertyIfChanged<T>(int id, T val, T defVal) where T : IC1NativeSerializable
  {
    if (!val.Equals(defVal))
      WriteSerializableProperty(id, val);
  }

  public void WriteSerializableItemProperty(int id, IC1NativeSerializable val, bool writeCount, bool prefixType)
  {
    WriteInt(id);
    WriteSerializedObject(val, writeCount, prefixType);
  }

  public void WriteSerializableItemPropertyIfSet(int id, IC1NativeSerializable val, bool writeCount, bool prefixType)
  {
    if (val != null)
      WriteSerializableItemProperty(id, val, writeCount, prefixType);
  }

  public void WriteSerializedObjectProperty(int id, object val, CustomSerializer serializer, bool writeType, bool writeCount, bool prefixType)
  {
    WriteInt(id);
    WriteSerializedObject(val, serializer, writeType, writeCount, prefixType);
  }

  public void WriteSerializedObjectPropertyIfSet(int id, object val, CustomSerializer serializer, bool writeType, bool writeCount, bool prefixType)      
  {
    if (val != null)
      WriteSerializedObjectProperty(id, val, serializer, writeType, writeCount, prefixType);
  }

  public void WriteObjectProperty(int id, object val, bool writeCount, bool prefixType)
  {
    WriteInt(id);
    WriteSerializedObject(val, writeCount, prefixType);
  }

  public void WriteObjectPropertyIfSet(int id, object val, bool writeCount, bool prefixType)
  {
    if (val != null)
      WriteObjectProperty(id, val, writeCount, prefixType);
  }

  /// <summary>
  /// Unlike the other unconditional property writers, this one skips a null value itself and writes
  /// neither the id nor the value.
  /// </summary>
  public void WriteNestedObjectProperty(int id, object val)      
  {
    if (val != null) {
      WriteInt(id);
      WriteNestedObject(val);
    }
  }

  /// <summary>
  /// The id is always written. A null array then goes to WriteSerializableArray as count 0, which
  /// ReadSerializableArray returns as null.
  /// </summary>
  public void WriteSerializableArrayProperty<T>(int id, T[] val) where T : IC1NativeSerializable
  {
    WriteInt(id);
    WriteSerializableArray(val);
  }

  /// <summary>
  /// A null or empty array writes nothing, not even the id, so these wrappers never produce the
  /// count-0 form in the stream.
  /// </summary>
  public void WriteObjectArrayProperty(int id, object[] val, bool writeCount, bool prefixType)
  {
    if (val != null && val.Length > 0) {
      WriteInt(id);
      WriteObjectArray(val, writeCount, prefixType);
    }
  }

  public void WriteIntArrayProperty(int id, Int32[] val)
  {
    if (val != null && val.Length > 0) {
      WriteInt(id);
      WriteIntArray(val);
    }
  }

  public void WriteStringArrayProperty(int id, String[] val)
  {
    if (val != null && val.Length > 0) {
      WriteInt(id);
      WriteStringArray(val);
    }
  }
  
  public void WriteDictionaryProperty(int id, Dictionary<string, string> val)
  {
    if (val != null && val.Count > 0) {
      WriteInt(id);
      WriteDictionary(val);
    }
  }

  public void WriteFloatArrayProperty(int id, Single[] val)
  {
    if (val != null && val.Length > 0) {
      WriteInt(id);
      WriteFloatArray(val);
    }
  }

  public void WriteDoubleArrayProperty(int id, Double[] val)
  {
    if (val != null && val.Length > 0) {
      WriteInt(id);
      WriteDoubleArray(val);
    }
  }

  /// <summary>
  /// Unlike the other array properties, this one writes the id even for a null or empty array, so
  /// the stream then holds count 0.
  /// </summary>
  public void WriteColorArrayProperty(int id, System.Drawing.Color[] val)
  {
    WriteInt(id);
    WriteColorArray(val);
  }

  public void WriteRectangleFProperty(int id, System.Drawing.RectangleF val)
  {
    WriteInt(id);
    WriteRectangleF(val);
  }

  public void WritePointFProperty(int id, System.Drawing.PointF val)
  {
    WriteInt(id);
    WritePointF(val);
  }

  public void WriteRectangleProperty(int id, System.Drawing.Rectangle val)
  {
    WriteInt(id);
    WriteRectangle(val);
  }

  public void WriteByteArrayProperty(int id, Byte[] val)
  {
    if (val != null && val.Length > 0) {
      WriteInt(id);
      WriteByteArray(val);
    }
  }

  public void WriteCharArrayProperty(int id, Char[] val)
  {
    if (val != null && val.Length > 0) {
      WriteInt(id);
      WriteCharArray(val);
    }
  }

  public void WriteRectangleDProperty(int id, RectangleD val)
  {
    WriteInt(id);
    WriteRectangleD(val);
  }

  /// <summary>
  /// Empty here means all four components are zero. For example, X=0, Y=0, Width=0, Height=5 is
  /// still written.
  /// </summary>
  public void WriteRectangleDPropertyIfNotEmpty(int id, RectangleD val)
  {
    if (val.X != 0 || val.Y != 0 || val.Width != 0 || val.Height != 0)
      WriteRectangleDProperty(id, val);
  }

  public void WriteOffsetsDProperty(int id, OffsetsD val)      
  {
    WriteInt(id);
    WriteOffsetsD(val);
  }

  public void WriteOffsetsDPropertyIfNotEmpty(int id, OffsetsD val)      
  {
    if (!val.IsEmpty)
      WriteOffsetsDProperty(id, val);
  }

  public void WritePointDProperty(int id, PointD val)
  {
    WriteInt(id);
    WritePointD(val);
  }

  public void WritePointDArrayProperty(int id, PointD[] val)
  {
    if (val != null && val.Length > 0) {
      WriteInt(id);
      WritePointDArray(val);
    }
  }

  /// <summary>
  /// Only non-null, non-empty lists are written. They go through the custom-serializer path with
  /// writeCount and prefixType both false.
  /// </summary>
  public void WriteListProperty(int id, IList val, CustomSerializer serializer, bool writeType)
  {
    if (val != null && val.Count > 0)
      WriteSerializedObjectProperty(id, val, serializer, writeType, false, false);
  }

  /// <summary>
  /// A style is written only when its ShouldSerialize returns true. It is written as a serializable
  /// item with writeCount true and prefixType false.
  /// </summary>
  public void WriteStyleProperty(int id, Style val)      
  {
    if (val != null && val.ShouldSerialize()) 
      WriteSerializableItemProperty(id, val, true, false);
  }

  public void WriteRectangleArrayProperty(int id, System.Drawing.Rectangle[] val)
  {
    if (val != null && val.Length > 0) {
      WriteInt(id);
      WriteRectangleArray(val);
    }
  }

#endregion // Public Wrappers


#region Actual Implementation

  /// <summary>
  /// Array format is an Int32 count followed by each element. Null writes count 0, the same as an
  /// empty array, so both read back as null.
  /// </summary>
  public void WriteSerializableArray<T>(T[] val) where T : IC1NativeSerializable
  {
    if (val == null) {
      WriteInt(0);
      return;
    }

    WriteInt(val.Length);
    foreach (T s in val)
      WriteSerializable(s);
  }

  public void WriteObjectArray(object[] val, bool writeCount, bool prefixType)
  {
    if (val == null) {
      WriteInt(0);
      return;
    }

    WriteInt(val.Length);
    for (int i = 0; i < val.Length; i++) 
      WriteSerializedObject(val[i], writeCount, prefixType);
  }

  public void WriteIntArray(Int32[] val)
  {
    if (val == null) {
      WriteInt(0);
      return;
    }

    WriteInt(val.Length);
    for (int i = 0; i < val.Length; i++) 
      WriteInt(val[i]);
  }

  public void WriteStringArray(String[] val)
  {
     if (val == null) {
      WriteInt(0);
      return;
    }

    WriteInt(val.Length);
    for (int i = 0; i < val.Length; i++) 
      WriteString(val[i]);
  }

  /// <summary>
  /// Writes the count, then a key string and a value string per entry, in the dictionary's
  /// enumeration order. ReadDictionary reads the pairs in the same interleaved order.
  /// </summary>
  public void WriteDictionary(Dictionary<string, string> val)
  {
    if (val == null) {
      WriteInt(0);
      return;
    }

    WriteInt(val.Count);
    foreach (KeyValuePair<string, string> kvp in val) {
      WriteString(kvp.Key);
      WriteString(kvp.Value);
    }
  }

  public void WriteFloatArray(Single[] val)
  {
    if (val == null) {
      WriteInt(0);
      return;
    }

    WriteInt(val.Length);
    for (int i = 0; i < val.Length; i++) 
      WriteFloat(val[i]);
  }

  public void WriteDoubleArray(Double[] val)
  {
    if (val == null) {
      WriteInt(0);
      return;
    }

    WriteInt(val.Length);
    for (int i = 0; i < val.Length; i++) 
      WriteDouble(val[i]);
  }

  public void WriteColorArray(System.Drawing.Color[] val)
  {
    if (val == null) {
      WriteInt(0);
      return;
    }

    WriteInt(val.Length);
    for (int i = 0; i < val.Length; i++) 
      WriteColor(val[i]);
  }


  #region WriteMatrix

  /// <summary>
  /// Six zeros stand in for a null matrix. WriteMatrix(null) therefore writes count 6 and six
  /// zeros, and ReadMatrix turns these into an all-zero Matrix, not null.
  /// </summary>
  private static readonly float[] m_emptyMatrix = new float[6];

  /// <summary>
  /// Matrix.Elements holds the six affine values m11, m12, m21, m22, dx, dy, which ReadMatrix
  /// passes back to the Matrix constructor in the same order.
  /// </summary>
  public void WriteMatrix(Matrix matrix)
  {
    if (matrix == null)
      WriteFloatArray(m_emptyMatrix);
    else
      WriteFloatArray(matrix.Elements);
  }


  #endregion


  /// <summary>
  /// Fixed layout with no count: X, Y, Width, Height as floats. ReadRectangleF reads them back in
  /// the same order.
  /// </summary>
  public void WriteRectangleF(System.Drawing.RectangleF val)
  {
    WriteFloat(val.X);
    WriteFloat(val.Y);
    WriteFloat(val.Width);
    WriteFloat(val.Height);
  }

  public void WritePointF(System.Drawing.PointF val)
  {
    WriteFloat(val.X);
    WriteFloat(val.Y);
  }

  /// <summary>
  /// Same layout as WriteRectangleF, but the four values are written as ints.
  /// </summary>
  public void WriteRectangle(System.Drawing.Rectangle val)
  {
    WriteInt(val.X);
    WriteInt(val.Y);
    WriteInt(val.Width);
    WriteInt(val.Height);
  }

  public void WriteByteArray(Byte[] val)
  {
    if (val == null) {
      WriteInt(0);
      return;
    }

    WriteInt(val.Length);
    for (int i = 0; i < val.Length; i++) 
      WriteByte(val[i]);
  }

  public void WriteCharArray(Char[] val)
  {
    if (val == null) {
      WriteInt(0);
      return;
    }

    WriteInt(val.Length);
    for (int i = 0; i < val.Length; i++) 
      WriteChar(val[i]);
  }

  /// <summary>
  /// Four doubles in X, Y, Width, Height order, matching ReadRectangleD.
  /// </summary>
  public void WriteRectangleD(RectangleD val)
  {
    WriteDouble(val.X);
    WriteDouble(val.Y);
    WriteDouble(val.Width);
    WriteDouble(val.Height);
  }

  /// <summary>
  /// The order Left, Top, Right, Bottom must match the initializer order in ReadOffsetsD.
  /// </summary>
  public void WriteOffsetsD(OffsetsD val)      
  {
    WriteDouble(val.Left);
    WriteDouble(val.Top);
    WriteDouble(val.Right);
    WriteDouble(val.Bottom);    
  }

  public void WritePointD(PointD val)
  {
    WriteDouble(val.X);
    WriteDouble(val.Y);
  }

  /// <summary>
  /// Count followed by each point as two doubles (X, Y). For example, two points produce an Int32
  /// and four doubles.
  /// </summary>
  public void WritePointDArray(PointD[] val)
  {
    if (val == null) {
      WriteInt(0);
      return;
    }

    WriteInt(val.Length);
    for (int i = 0; i < val.Length; i++) 
      WritePointD(val[i]);
  }

  public void WriteRectangleArray(System.Drawing.Rectangle[] val)
  {
    if (val == null) {
      WriteInt(0);
      return;
    }

    WriteInt(val.Length);
    for (int i = 0; i < val.Length; i++) 
      WriteRectangle(val[i]);
  }

#endregion // Actual Implementation
}


/// <summary>
/// Mirror of NativeWriter. Subclasses supply the primitive reads, and this class rebuilds
/// encodings, arrays and geometry from them in the order the writer used.
/// </summary>
internal abstract class NativeReader : SerializerBase2
{
  /// <summary>
  /// Backing field for Position. No method in this class reads or changes it.
  /// </summary>
  private int m_position;

  public abstract void ReadStringAndInt(out string str, out int val);
  public abstract bool ReadBool();
  public abstract int ReadInt();
  public abstract long ReadInt64();
  public abstract string ReadString();
  public abstract bool ReadFlag();
  public abstract long ReadLong();
  public abstract double ReadDouble();
  public abstract byte ReadByte();
  public abstract short ReadInt16();
  public abstract uint ReadUInt32();
  public abstract ushort ReadUInt16();
  public abstract ulong ReadUInt64();
  public abstract float ReadFloat();
  public abstract decimal ReadDecimal();
  public abstract System.Drawing.Color ReadColor();
  public abstract System.DateTime ReadDateTime();
  public abstract System.Type ReadType();
  public abstract char ReadChar();
  public abstract MemoryStream ReadStream();
  public abstract void ReadSerializable<T>(ref T val) where T : IC1NativeSerializable;
  public abstract object ReadObject(object val, CustomSerializer serializer, Type type);
  public abstract void ReadList(ValueHandler handler);
  public abstract void ReadList(IList list);
  public abstract void SkipBlock();
  public abstract System.Drawing.Image ReadImage();
  public abstract System.Drawing.Icon ReadIcon();
  public abstract LengthBase ReadLength();

  public NativeReader(Stream stream) : base(stream)
  {
  }

  #region Public Wrappers

  /// <summary>
  /// Reads the stored code page and rebuilds the encoding from it. Encoding.GetEncoding throws if
  /// the number is not a known code page.
  /// </summary>
  public System.Text.Encoding ReadEncoding()      
  {
    return System.Text.Encoding.GetEncoding(ReadInt());
  }

  /// <summary>
  /// A count of 0 gives null, not an empty array. A negative count makes the array allocation throw
  /// OverflowException.
  /// </summary>
  public T[] ReadSerializableArray<T>() where T : IC1NativeSerializable
  {
    int count = ReadInt();
    if (count == 0) 
      return null;

    T[] res = new T[count];
    for (int i = 0; i < count; i++)
      ReadSerializable(ref res[i]); 

    return res;
  }

  public T[] ReadObjectArray<T>()      
  {
    int count = ReadInt();
    if (count == 0) 
      return null;

    T[] res = new T[count];
    for (int i = 0; i < count; i++)
      res[i] = (T)ReadObject(null, null, null);

    return res;
  }

  public Int32[] ReadIntArray()
  {
    int count = ReadInt();
    if (count == 0) 
      return null;

    Int32[] res = new Int32[count];
    for (int i = 0; i < count; i++)
      res[i] = ReadInt(); 

    return res;
  }

  public String[] ReadStringArray()
  {
    int count = ReadInt();
    if (count == 0) 
      return null;

    String[] res = new String[count];
    for (int i = 0; i < count; i++)
      res[i] = ReadString(); 

    return res;
  }

  public Dictionary<string, string> ReadDictionary()
  {
    int count = ReadInt();
    if (count == 0)
      return null;

    Dictionary<string, string> res = new Dictionary<string, string>();
    for (int i = 0; i < count; i++)
    {
      string key = ReadString();
      string val = ReadString();
      // Add throws on a duplicate key. Data written by WriteDictionary from a Dictionary cannot
      // contain duplicates.
      res.Add(key, val);
    }
    return res;
  }

  public Single[] ReadFloatArray()
  {
    int count = ReadInt();
    if (count == 0) 
      return null;

    Single[] res = new Single[count];
    for (int i = 0; i < count; i++)
      res[i] = ReadFloat(); 

    return res;
  }

  public Double[] ReadDoubleArray()
  {
    int count = ReadInt();
    if (count == 0) 
      return null;

    Double[] res = new Double[count];
    for (int i = 0; i < count; i++)
      res[i] = ReadDouble(); 

    return res;
  }

  public System.Drawing.Color[] ReadColorArray()
  {
    int count = ReadInt();
    if (count == 0) 
      return null;

    System.Drawing.Color[] res = new System.Drawing.Color[count];
    for (int i = 0; i < count; i++)
      res[i] = ReadColor(); 

    return res;
  }

  #region ReadMatrix

  /// <summary>
  /// Returns the raw stored floats without building a Matrix, so the caller gets null when the
  /// stored count is 0.
  /// </summary>
  public Single[] ReadMatrixElements()
  {
    return ReadFloatArray();
  }

  /// <summary>
  /// Indexes elements 0 to 5 directly, so it expects the six values WriteMatrix always writes,
  /// including the six zeros for a null matrix.
  /// </summary>
  public Matrix ReadMatrix()
  {
    Single[] elements = ReadFloatArray();
    return new Matrix(elements[0], elements[1], elements[2], elements[3], elements[4], elements[5]);
  }

  #endregion

  public System.Drawing.RectangleF ReadRectangleF()
  {
    // C# evaluates arguments left to right, so the four reads happen in X, Y, Width, Height order,
    // matching WriteRectangleF.
    return new System.Drawing.RectangleF(ReadFloat(), ReadFloat(), ReadFloat(), ReadFloat());
  }

  public System.Drawing.PointF ReadPointF()
  {
    return new System.Drawing.PointF(ReadFloat(), ReadFloat());
  }

  public System.Drawing.Rectangle ReadRectangle()
  {
    // Left-to-right argument evaluation keeps the int reads in X, Y, Width, Height order, matching
    // WriteRectangle.
    return new System.Drawing.Rectangle(ReadInt(), ReadInt(), ReadInt(), ReadInt());
  }

  public Byte[] ReadByteArray()
  {
    int count = ReadInt();
    if (count == 0) 
      return null;

    Byte[] res = new Byte[count];
    for (int i = 0; i < count; i++)
      res[i] = ReadByte(); 

    return res;
  }

  public Char[] ReadCharArray()
  {
    int count = ReadInt();
    if (count == 0) 
      return null;

    Char[] res = new Char[count];
    for (int i = 0; i < count; i++)
      res[i] = ReadChar(); 

    return res;
  }

  public RectangleD ReadRectangleD()
  {
    return new RectangleD(ReadDouble(), ReadDouble(), ReadDouble(), ReadDouble());
  }

  public OffsetsD ReadOffsetsD()      
  {
    // Object initializer assignments run in the order written, so the reads follow WriteOffsetsD's
    // Left, Top, Right, Bottom order.
    return new OffsetsD() { Left = ReadDouble(), Top = ReadDouble(), Right = ReadDouble(), Bottom = ReadDouble() };    
  }

  public PointD ReadPointD()
  {
    // The two double reads are X then Y, through left-to-right argument evaluation, matching
    // WritePointD.
    return new PointD(ReadDouble(), ReadDouble());
  }

  public PointD[] ReadPointDArray()
  {
    int count = ReadInt();
    if (count == 0) 
      return null;

    PointD[] res = new PointD[count];
    for (int i = 0; i < count; i++)
      res[i] = ReadPointD(); 

    return res;
  }

  /// <summary>
  /// Each element takes four ints, so a count of n consumes 4n ints after the count. A count of 0
  /// returns null.
  /// </summary>
  public System.Drawing.Rectangle[] ReadRectangleArray()
  {
    int count = ReadInt();
    if (count == 0) 
      return null;

    System.Drawing.Rectangle[] res = new System.Drawing.Rectangle[count];
    for (int i = 0; i < count; i++)
      res[i] = ReadRectangle(); 

    return res;
  }

  /// <summary>
  /// Passes the existing style and typeof(Style) to ReadObject. The cast throws if the object it
  /// returns is not a Style.
  /// </summary>
  public Style ReadStyle(Style val)
  {
    return (Style)ReadObject(val, null, typeof(Style));
  }

  /// <summary>
  /// Plain stored value with an internal setter. Nothing here advances it as data is read.
  /// </summary>
  public int Position
  {
    get { return m_position; }
    internal set { m_position = value; }
  }
#endregion
}
