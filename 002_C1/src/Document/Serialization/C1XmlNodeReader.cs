using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Text;
using C1.Interop;
using GrapeCity.Documents.Drawing;

namespace C1.Document.Serialization
{
	/// <summary>
	/// Reads object instances from the C1Xml format.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class C1XmlNodeReader : C1ReaderBase
	{
		/// <summary>
		/// Root element handed in at construction; ReadRoot reads the type and reference id from
		/// it, then deserializes its children.
		/// </summary>
		private XmlNodeWrapperBase _RootNode;
		/// <summary>
		/// Current position. Null-node cursor after ReadProp runs past the last sibling.
		/// </summary>
		private NodeCursor _Node;

		/// <summary>
		/// Initializes a new instance of the <see cref="C1XmlNodeReader"/> class.
		/// </summary>
		/// <param name="serializer">The serializer that uses this reader.</param>
		/// <param name="xmlNode">The <b>XmlNode</b> to read the object from.</param>
		public C1XmlNodeReader(C1Serializer serializer, XmlNodeWrapperBase xmlNode)
			: base(serializer)
		{
			_RootNode = xmlNode;
		}

		/// <summary>
		/// Type attribute wins over the fallback name; throws rather than returning null when
		/// neither names a resolvable type.
		/// </summary>
		private Type m_ReadTypeName(string typeName)
		{
			string tn = m_GetAttr(C1WriterReaderBase.c_AttrType);
			if (string.IsNullOrEmpty(tn))
				tn = typeName;
			if (string.IsNullOrEmpty(tn))
				throw new Exception(string.Format(Strings.TypeNameNotSpecified, FullCurrentNodeName));
			Type type = Serializer.m_ResolveTypeName(tn);
			if (type == null)
				throw new Exception(string.Format(Strings.CanNotResolveType, tn, FullCurrentNodeName));
			return type;
		}

		private string m_GetAttr(string attrName)
		{
			return _Node.Node.GetAttr(attrName);
		}

		/// <summary>
		/// A missing or non-integer reference id is ignored, so the object is simply not registered
		/// for later references.
		/// </summary>
		private void m_SetReferenceIdAttr(object obj)
		{
			string strId = m_GetAttr(C1WriterReaderBase.c_AttrRefId);
			int id;
			if (string.IsNullOrEmpty(strId) || !int.TryParse(strId, out id))
				return;
			Serializer.SetReference(id, obj);
		}

		// v must be null or IC1Serializable object. name is fallback type name
		private object m_ReadIC1Serializable(object v, string name, ReadUnknownObjectDelegate readUnknownObject)
		{
			string tn = null;
			if (v == null)
			{
				Type type = null;
				tn = m_GetAttr(C1WriterReaderBase.c_AttrType);
				if (string.IsNullOrEmpty(tn))
				{
					tn = name;
				}
				if (string.IsNullOrEmpty(tn))
				{
					if (readUnknownObject == null)
						throw new Exception(string.Format(Strings.TypeNameNotSpecified, FullCurrentNodeName));
				}
				else
				{
					type = Serializer.m_ResolveTypeName(tn);
					if (type == null)
					{
						if (readUnknownObject == null)
							throw new Exception(string.Format(Strings.CanNotResolveType, tn, FullCurrentNodeName));
					}
					else
					{
						v = Serializer.m_CreateInstance(type);
						if (v == null || !(v is IC1Serializable))
							throw new Exception(string.Format(Strings.IC1SerializableNotSupported, type.FullName));
					}
				}
			}

			// The id is registered before the children are read, so nested references back to this
			// object can find it. When v is still null here, null is what gets passed.
			m_SetReferenceIdAttr(v);
			// An element with no child elements is returned as is. For an unknown object the
			// delegate is then never called, and the result is null.
			XmlNodeWrapperBase node = _Node.Node.GetFirstChild();
			if (node != null)
			{
				// Saved cursor; the finally block puts it back so the caller resumes at this
				// element even if a child fails.
				var close = _Node;
				try
				{
					// A child-context cursor makes the first ReadProp stay on this first child
					// instead of skipping it.
					_Node = new NodeCursor(node, true);

					if (v == null)
					{
						v = readUnknownObject(this, tn);
					}
					else
					{
						((IC1Serializable)v).Deserialize(this);
					}
				}
				finally
				{
					_Node = close;
				}
			}

			return v;
		}

		private object m_ReadEnum()
		{
			Type type = m_ReadTypeName(null);
			if (!type.IsEnum)
				throw new Exception(string.Format(Strings.ExpectedEnumerationType, type.FullName));
			try
			{
				// Enum.Parse is case-sensitive here and accepts names, comma-separated flag names
				// or numeric text.
				return Enum.Parse(type, _Node.Node.GetInnerText());
			}
			catch
			{
				throw new Exception(string.Format(Strings.InvalidString, _Node.Node.GetInnerText(), type.FullName));
			}
		}

		private bool m_IsPropNull()
		{
			return (m_GetAttr(C1WriterReaderBase.c_AttrNull) == C1WriterReaderBase.c_AttrValTrue);
		}

		/// <summary>
		/// If the serializer already holds a root object, the type attribute is not read and that
		/// instance is filled in place.
		/// </summary>
		internal override void ReadRoot()
		{
			_Node = new NodeCursor(_RootNode, true);

			if (Serializer.RootObject == null)
			{
				Type rootType = m_ReadTypeName(null);
				Serializer.RootObject = (IC1Serializable)Serializer.m_CreateInstance(rootType);
			}

			m_SetReferenceIdAttr(Serializer.RootObject);

			XmlNodeWrapperBase doc = _RootNode.GetFirstChild();
			// A root with no child elements leaves the root object created but not deserialized.
			if (doc == null)
				return;
			_Node = new NodeCursor(doc, true);
			Serializer.RootObject.Deserialize(this);
		}

		/// <summary>
		/// Reads the string value of the property.
		/// </summary>
		/// <returns>A <see cref="String"/> read from the element.</returns>
		public override string ReadString()
		{
			return _Node.Node.GetInnerText();
		}

		/// <summary>
		/// Reads the bytes of the property.
		/// </summary>
		/// <returns>An <see cref="System.Byte"/>[] read from the element.</returns>
		public override byte[] ReadBytes()
		{
			return System.Convert.FromBase64String(ReadString());
		}

		/// <summary>
		/// Reads the image of the property.
		/// </summary>
		/// <returns>An <see cref="IImage"/> read from the element.</returns>
		[System.CLSCompliant(false)]
		public override IImage ReadImage()
		{
			byte[] bytes = System.Convert.FromBase64String(ReadString());
			return GrapeCity.Documents.Drawing.Image.FromBytes(bytes);
		}

		/// <summary>
		/// Reads the integer value of the property.
		/// </summary>
		/// <returns>An <see cref="Int32"/> read from the element.</returns>
		public override int ReadInt()
		{
			string str = ReadString();
			int i;
			// NumberStyles.Any admits thousands separators, currency signs and parentheses. With
			// the invariant culture, "(1,000)" parses to -1000.
			if (!int.TryParse(str, NumberStyles.Any, CultureInfo.InvariantCulture, out i))
				throw new Exception(string.Format(Strings.InvalidString, str, typeof(int)));
			return i;
		}

		/// <summary>
		/// Reads the char value of the property.
		/// </summary>
		/// <returns>A <see cref="Char"/> read from the element.</returns>
		public override char ReadChar()
		{
			string str = ReadString();
			// Only the first character counts; empty text throws, and "ab" reads as 'a'.
			if (string.IsNullOrEmpty(str))
				throw new Exception(string.Format(Strings.InvalidString, str, typeof(char)));
			return str[0];
		}

		/// <summary>
		/// Reads the long value of the property.
		/// </summary>
		/// <returns>A <see cref="Int64"/> read from the element.</returns>
		public override long ReadLong()
		{
			string str = ReadString();
			long l;
			if (!long.TryParse(str, NumberStyles.Any, CultureInfo.InvariantCulture, out l))
				throw new Exception(string.Format(Strings.InvalidString, str, typeof(long)));
			return l;
		}

		/// <summary>
		/// Reads the enum value of the property.
		/// </summary>
		/// <typeparam name="T">The type of the enum.</typeparam>
		/// <returns>A T (where T must be an <see cref="Enum"/>) read from the element.</returns>
		public override T ReadEnum<T>()
		{
			string str = ReadString();
			T t;
			// Enum.TryParse here is case-sensitive and also takes numeric text, so an undefined
			// value like "99" succeeds.
			if (!Enum.TryParse(str, out t))
				throw new Exception(string.Format(Strings.InvalidString, str, typeof(T)));
			return t;
		}

		/// <summary>
		/// Reads the nullable enum value of the property.
		/// </summary>
		/// <typeparam name="T">The type of the enum.</typeparam>
		/// <returns>A Nullable of T (where T must be an <see cref="Enum"/>) read from the element.</returns>
		public override T? ReadNullableEnum<T>()
		{
			if (m_IsPropNull())
				return null;
			return ReadEnum<T>();
		}

		/// <summary>
		/// Reads the boolean value of the property.
		/// </summary>
		/// <returns>A <see cref="Boolean"/> read from the element.</returns>
		public override bool ReadBool()
		{
			string str = ReadString();

			// Case-insensitive compare, so any casing of the writer's true and false tokens is
			// accepted.
			if (string.Compare(str, C1WriterReaderBase.c_AttrValTrue, true) == 0)
				return true;
			if (string.Compare(str, C1WriterReaderBase.c_AttrValFalse, true) == 0)
				return false;

			throw new Exception(string.Format(Strings.InvalidString, str, typeof(bool)));
		}

		/// <summary>
		/// Reads the nullable boolean value of the property.
		/// </summary>
		/// <returns>A <see cref="Nullable{Boolean}"/> read from the element.</returns>
		public override bool? ReadNullableBool()
		{
			if (m_IsPropNull())
				return null;
			return ReadBool();
		}

		/// <summary>
		/// Reads the double value of the property.
		/// </summary>
		/// <returns>A <see cref="Double"/> read from the element.</returns>
		public override double ReadDouble()
		{
			string str = ReadString();
			double d;
			if (!double.TryParse(str, NumberStyles.Any, CultureInfo.InvariantCulture, out d))
				throw new Exception(string.Format(Strings.InvalidString, str, typeof(double)));
			return d;
		}

		/// <summary>
		/// Reads the nullable double value of the property.
		/// </summary>
		/// <returns>A <see cref="Nullable{Double}"/> read from the element.</returns>
		public override double? ReadNullableDouble()
		{
			if (m_IsPropNull())
				return null;
			return ReadDouble();
		}

		/// <summary>
		/// Reads the float value of the property.
		/// </summary>
		/// <returns>A <see cref="Single"/> read from the element.</returns>
		public override float ReadFloat()
		{
			string str = ReadString();
			float f;
			if (!float.TryParse(str, NumberStyles.Any, CultureInfo.InvariantCulture, out f))
				throw new Exception(string.Format(Strings.InvalidString, str, typeof(float)));
			return f;
		}

		/// <summary>
		/// Reads the nullable color value of the property.
		/// </summary>
		/// <returns>A <see cref="Nullable{Color}"/> read from the element.</returns>
		public override Color? ReadNullableColor()
		{
			if (m_IsPropNull())
				return null;
			return ReadColor();
		}

		/// <summary>
		/// Reads the color value of the property.
		/// </summary>
		/// <returns>A <see cref="Color"/> read from the element.</returns>
		public override Color ReadColor()
		{
			string str = ReadString();
			Color c;
			if (!C1Colors.TryColorFromString(str, out c))
				throw new Exception(string.Format(Strings.InvalidString, str, typeof(Color)));
			return c;
		}

		/// <summary>
		/// Reads the <see cref="CultureInfo"/> of the property.
		/// </summary>
		/// <returns>A <see cref="CultureInfo"/> read from the element.</returns>
		public override CultureInfo ReadCultureInfo()
		{
			string str = ReadString();
			try
			{
				return new CultureInfo(str);
			}
			catch
			{
				throw new Exception(string.Format(Strings.InvalidString, str, typeof(CultureInfo)));
			}
		}

		/// <summary>
		/// Reads the byte value of the property.
		/// </summary>
		/// <returns>A <see cref="Byte"/> read from the element.</returns>
		public override byte ReadByte()
		{
			string str = ReadString();
			byte b;
			if (!byte.TryParse(str, NumberStyles.Any, CultureInfo.InvariantCulture, out b))
				throw new Exception(string.Format(Strings.InvalidString, str, typeof(byte)));
			return b;
		}

		/// <summary>
		/// Reads the DateTime value of the property.
		/// </summary>
		/// <returns>A <see cref="DateTime"/> read from the element.</returns>
		public override DateTime ReadDateTime()
		{
			string str = ReadString();
			DateTime dt;
			// Parses the writer's round-trip "o" output; DateTimeStyles.None keeps the parsed Kind
			// as TryParse decides it.
			if (!DateTime.TryParse(str, CultureInfo.InvariantCulture, DateTimeStyles.None, out dt))
				throw new Exception(string.Format(Strings.InvalidString, str, typeof(DateTime)));
			return dt;
		}

		/// <summary>
		/// Advances the reading position to the next element.
		/// </summary>
		/// <returns>Returns <b>true</b> if the next element was read successfully; <b>false</b> if there are no more elements to read.</returns>
		public override bool ReadProp()
		{
			// First call after entering a child list: keep the node and only clear the
			// child-context flag. For children A, B, the first two calls return A, then B.
			if (_Node.IsChildContext)
			{
				_Node = new NodeCursor(_Node.Node, false);
			}
			else
			{
				XmlNodeWrapperBase xn = _Node.Node.GetNextSibling();

				if (xn == null)
				{
					// Leaves an empty cursor, so FullCurrentNodeName gives an empty string and
					// further node reads on it must not be attempted.
					_Node = NodeCursor.Empty;
					return false;
				}
				_Node = new NodeCursor(xn, false);
			}
			m_PropName = _Node.Node.GetName();
			return true;
		}

		/// <summary>
		/// Reads the object.
		/// </summary>
		/// <param name="v">The <see cref="Object">instance</see> of the object being read.</param>
		/// <param name="type">The type of the object being read (optional).</param>
		/// <param name="fallbackTypeName">The fallback type name to be used if the actual type cannot be determined from the XmlReader.</param>
		/// <param name="readUnknownObject">A <see cref="ReadUnknownObjectDelegate">delegate</see> to be used to read unknown objects.</param>
		/// <returns>An <b>Object</b> read from the element.</returns>
		public override object ReadObject(object v, Type type, string fallbackTypeName, ReadUnknownObjectDelegate readUnknownObject)
		{
			// A null marker wins over every other attribute on the element.
			if (m_GetAttr(C1WriterReaderBase.c_AttrNull) == C1WriterReaderBase.c_AttrValTrue)
				return null;
			try
			{
				string sys = m_GetAttr(C1WriterReaderBase.c_AttrSys);
				// No sys attribute means a composite object, not a primitive value.
				if (string.IsNullOrEmpty(sys))
				{
					// IC1Serializable object
					return m_ReadIC1Serializable(v, fallbackTypeName, readUnknownObject);
				}

				switch (sys)
				{
					case C1WriterReaderBase.c_AttrSysEnum:
						return m_ReadEnum();

					case C1WriterReaderBase.c_AttrSysString:
						return ReadString();

					case C1WriterReaderBase.c_AttrSysInt:
						return ReadInt();

					case C1WriterReaderBase.c_AttrSysImage:
						return ReadImage();

					case C1WriterReaderBase.c_AttrSysColor:
						return ReadColor();

					case C1WriterReaderBase.c_AttrSysDouble:
						return ReadDouble();

					case C1WriterReaderBase.c_AttrSysFloat:
						return ReadFloat();

					case C1WriterReaderBase.c_AttrSysDateTime:
						return ReadDateTime();

					case C1WriterReaderBase.c_AttrSysBool:
						return ReadBool();

					case C1WriterReaderBase.c_AttrSysBytes:
						return ReadBytes();

					case C1WriterReaderBase.c_AttrSysPoint:
						return ReadPoint();

					default:
						throw new Exception(string.Format(Strings.UnknownType, sys));
				}
			}
			catch (Exception ex)
			{
				throw new Exception(string.Format(Strings.ReadObjectError, FullCurrentNodeName, ex.Message));
			}
		}

		/// <summary>
		/// Reads the IList object.
		/// </summary>
		/// <param name="v">The <see cref="IList">instance</see> of the list being read.</param>
		/// <param name="type">The type of the list being read (optional).</param>
		/// <param name="readUnknownItem">A <see cref="ReadUnknownObjectDelegate">delegate</see> to be used to read unknown items.</param>
		/// <returns>An <b>IList</b> read from the element.</returns>
		public override IList ReadCollection(IList v, Type type, ReadUnknownObjectDelegate readUnknownItem)
		{
			if (m_GetAttr(C1WriterReaderBase.c_AttrNull) == C1WriterReaderBase.c_AttrValTrue)
				return null;
			if (v == null)
			{
				if (type == null)
					type = m_ReadTypeName(null);
				v = Serializer.m_CreateInstance(type) as IList;
				if (v == null)
					throw new Exception(string.Format(Strings.IListNotSupported, type.FullName));
			}
			m_SetReferenceIdAttr(v);

			XmlNodeWrapperBase firstChild = _Node.Node.GetFirstChild();
			if (firstChild != null)
			{
				var close = _Node;
				try
				{
					// IC1SerializableCollection.Add is preferred over IList.Add when the list
					// implements both.
					IC1SerializableCollection svc = v as IC1SerializableCollection;
					_Node = new NodeCursor(firstChild, true);
					while (ReadProp())
					{
						string itemName = _Node.Node.GetName();
						// The item element's name serves as fallback type name when it has no type
						// attribute.
						object item = ReadObject(null, null, itemName, readUnknownItem);
						if (svc != null)
							svc.Add(item);
						else
							v.Add(item);
					}
				}
				finally
				{
					_Node = close;
				}
			}

			return v;
		}

		/// <summary>
		/// Reads the IDictionary object.
		/// </summary>
		/// <param name="v">The <see cref="IDictionary">instance</see> of the dictionary being read.</param>
		/// <param name="type">The type of the dictionary being read (optional).</param>
		/// <param name="readUnknownItem">A <see cref="ReadUnknownObjectDelegate">delegate</see> to be used to read unknown items.</param>
		/// <returns>An <b>IDictionary</b> read from the element.</returns>
		public override IDictionary ReadDictionary(IDictionary v, Type type, ReadUnknownObjectDelegate readUnknownItem)
		{
			if (m_GetAttr(C1WriterReaderBase.c_AttrNull) == C1WriterReaderBase.c_AttrValTrue)
				return null;
			if (v == null)
			{
				if (type == null)
					type = m_ReadTypeName(null);
				v = Serializer.m_CreateInstance(type) as IDictionary;
				if (v == null)
					throw new Exception(string.Format(Strings.IListNotSupported, type.FullName));
			}
			m_SetReferenceIdAttr(v);

			XmlNodeWrapperBase firstChild = _Node.Node.GetFirstChild();
			if (firstChild != null)
			{
				var close = _Node;
				try
				{
					_Node = new NodeCursor(firstChild, true);

					// Children alternate key, value. An odd trailing key is read and then dropped;
					// duplicate keys throw from IDictionary.Add.
					while (true)
					{
						// Key
						if (!ReadProp())
							break;
						object key = ReadObject(null, null, null, readUnknownItem);
						// Value
						if (!ReadProp())
							break;
						object value = ReadObject(null, null, null, readUnknownItem);
						// Add
						v.Add(key, value);
					}
				}
				finally
				{
					_Node = close;
				}
			}
			return v;
		}

		/// <summary>
		/// Gets an xPathlike full name of the current node.
		/// </summary>
		public string FullCurrentNodeName
		{
			get
			{
				if (_Node.Node == null)
					return string.Empty;

				StringBuilder sb = new StringBuilder(_Node.Node.GetName());
				// Builds "root/parent/node" by prepending each ancestor name. Document nodes add
				// their own name, such as "#document" for XmlDocument, or an empty segment for
				// LINQ to XML containers.
				for (XmlNodeWrapperBase n = _Node.Node.GetParent(); n != null; n = n.GetParent())
				{
					sb.Insert(0, '/');
					sb.Insert(0, n.GetName());
				}
				return sb.ToString();
			}
		}

		/// <summary>
		/// Gets the current XML element being read.
		/// </summary>
		public XmlNodeWrapperBase CurrentXmlElement
		{
			get
			{
				return _Node.Node;
			}
		}

		// The current node, and whether it is the first node of a newly entered child list.
		private struct NodeCursor
		{
			private XmlNodeWrapperBase xmlNode;
			private bool isChildContext;

			public NodeCursor(XmlNodeWrapperBase node, bool childContext)
			{
				xmlNode = node;
				isChildContext = childContext;
			}

			public XmlNodeWrapperBase Node
			{
				get
				{
					return xmlNode;
				}
			}

			public bool IsChildContext
			{
				get
				{
					return isChildContext;
				}
			}

			public bool IsNull
			{
				get
				{
					return (xmlNode == null);
				}
			}

			static public readonly NodeCursor Empty = new NodeCursor(null, false);
		}
	}
}
