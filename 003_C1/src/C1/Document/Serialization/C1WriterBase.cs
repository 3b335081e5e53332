using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Runtime.CompilerServices;
using GrapeCity.Documents.Drawing;
using C1.Interop;

namespace C1.Document.Serialization
{
    /// <summary>
    /// Implementation of logic of serializing objects to stream.
    /// Not intended for the public consumption. Should not be used from user code.
    /// Subject to change without notice.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public abstract class C1WriterBase : C1WriterReaderBase
    {
        /// <summary>
        /// Signature shared by every entry in the type table, so one lookup can both pick the wire
        /// tag and write the boxed value.
        /// </summary>
        private delegate void WriteHandler(C1WriterBase writer, object value);

        /// <summary>
        /// Pairs the built-in type tag written into the field header with the routine that writes
        /// the value body.
        /// </summary>
        private class WriterEntry
        {
            /// <summary>
            /// Tag passed as the sys argument of WriteStartProp; a non-null tag marks the field as
            /// a built-in primitive rather than an object.
            /// </summary>
            public string SysName;

            public WriteHandler Writer;

            public WriterEntry(string sysName, WriteHandler writer)
            {
                this.SysName = sysName;
                this.Writer = writer;
            }
        }

        /// <summary>
        /// Lookup is by exact runtime type, so a subclass or an implementing class of a listed type
        /// does not match. For example, an object whose runtime type implements IImage is never
        /// found under typeof(IImage), and a long or a byte falls through to the unsupported branch
        /// in WriteObject.
        /// </summary>
        private static Dictionary<Type, WriterEntry> writerEntries = new Dictionary<Type, WriterEntry>
        {
            {
                typeof(int),
                new WriterEntry(C1WriterReaderBase.f, delegate(C1WriterBase w, object v)
                {
                    w.WriteInt((int)v);
                })
            },
            {
                typeof(string),
                new WriterEntry(C1WriterReaderBase.e, delegate(C1WriterBase w, object v)
                {
                    w.WriteString((string)v);
                })
            },
            {
                typeof(double),
                new WriterEntry(C1WriterReaderBase.h, delegate(C1WriterBase w, object v)
                {
                    w.WriteDouble((double)v);
                })
            },
            {
                typeof(float),
                new WriterEntry(C1WriterReaderBase.i, delegate(C1WriterBase w, object v)
                {
                    w.WriteFloat((float)v);
                })
            },
            {
                typeof(Color),
                new WriterEntry(C1WriterReaderBase.j, delegate(C1WriterBase w, object v)
                {
                    w.WriteColor((Color)v);
                })
            },
            {
                typeof(DateTime),
                new WriterEntry(C1WriterReaderBase.l, delegate(C1WriterBase w, object v)
                {
                    w.WriteDateTime((DateTime)v);
                })
            },
            {
                typeof(bool),
                new WriterEntry(C1WriterReaderBase.m, delegate(C1WriterBase w, object v)
                {
                    w.WriteBool((bool)v);
                })
            },
            {
                typeof(IImage),
                new WriterEntry(C1WriterReaderBase.k, delegate(C1WriterBase w, object v)
                {
                    w.WriteImage((IImage)v);
                })
            },
            {
                typeof(byte[]),
                new WriterEntry(C1WriterReaderBase.n, delegate(C1WriterBase w, object v)
                {
                    w.WriteBytes((byte[])v);
                })
            },
            {
                typeof(C1.Interop.Point),
                new WriterEntry(C1WriterReaderBase.o, delegate(C1WriterBase w, object v)
                {
                    w.WritePoint((C1.Interop.Point)v);
                })
            }
        };

        /// <summary>
        /// Initialize a new instance of <see cref="C1WriterBase" /> class.
        /// </summary>
        /// <param name="serializer">Instance of <see cref="C1Serializer" /> class.</param>
        public C1WriterBase(C1Serializer serializer)
            : base(serializer)
        {
        }

        /// <summary>
        /// Called before writing field with <paramref name="name" /> parameter. Always followed by call to <see cref="M:C1.Document.Serialization.C1WriterBase.WriteEndProp" />.
        /// </summary>
        /// <param name="name">Name of field.</param>
        /// <param name="isNull">True if field has null value.</param>
        /// <param name="sys">If null field is an object. If not null field is a primitive built-in type.</param>
        ///             <param name="type">Optional data type if sys is null. If null type will be taken from object being saved.</param>
        /// <param name="typeNameEncoding">Optional data type name encoding mode</param>
        /// <param name="refId">Identificator for reference object.</param>
        protected abstract void WriteStartProp(string name, bool isNull, string sys, Type type, C1TypeNameEncodingMode typeNameEncoding, int refId);

        /// <summary>
        /// Closes the field opened by the last WriteStartProp. Every start must be paired with
        /// exactly one end, even for null or skipped values, or the nesting of later fields shifts.
        /// </summary>
        protected abstract void WriteEndProp();

        protected abstract void WriteChar(char v);

        protected abstract void WriteString(string v);

        protected abstract void WriteInt(int v);

        protected abstract void WriteLong(long v);

        protected abstract void WriteEnum<T>(T v) where T : struct;

        protected abstract void WriteBool(bool v);

        protected abstract void WriteDouble(double v);

        protected abstract void WriteFloat(float v);

        protected abstract void WriteColor(Color v);

        protected abstract void WriteCultureInfo(CultureInfo cultureInfo);

        protected abstract void WriteByte(byte v);

        protected abstract void WriteDateTime(DateTime v);

        protected abstract void WriteImage(IImage image);

        protected abstract void WriteBytes(byte[] v);

        /// <summary>
        /// Point, Size, Thickness, Rect and CornerRadius are all written as strings produced by
        /// C1Serializer. The matching Read methods parse them back with the TryXFromString
        /// counterparts and throw when parsing fails.
        /// </summary>
        protected void WritePoint(C1.Interop.Point v)
        {
            WriteString(C1Serializer.PointToString(v));
        }

        protected void WriteSize(C1.Interop.Size v)
        {
            WriteString(C1Serializer.SizeToString(v));
        }

        protected void WriteThickness(Thickness v)
        {
            WriteString(C1Serializer.ThicknessToString(v));
        }

        protected void WriteRect(C1.Interop.Rect v)
        {
            WriteString(C1Serializer.RectToString(v));
        }

        protected void WriteCornerRadius(CornerRadius v)
        {
            WriteString(C1Serializer.CornerRadiusToString(v));
        }

        /// <summary>
        /// Types are always stored with the full type name encoding, whatever mode the enclosing
        /// field uses, so ReadType can resolve them without extra context.
        /// </summary>
        protected void WriteType(Type type)
        {
            WriteString(Serializer.b(type, C1TypeNameEncodingMode.FullName));
        }

        /// <summary>
        /// This overload always passes the reference id from Serializer.e and always records the
        /// runtime type, so value must not be null.
        /// </summary>
        internal void WriteSerializable(string name, IC1Serializable value, C1TypeNameEncodingMode typeNameEncoding)
        {
            WriteStartProp(name, isNull: false, null, value.GetType(), typeNameEncoding, Serializer.e(value));
            value.Serialize(this);
            WriteEndProp();
        }

        /// <summary>
        /// Null is written as an empty field that carries no type and a reference id of 0.
        /// </summary>
        internal void WriteSerializable(string name, IC1Serializable value, bool canBeReferenced, C1TypeNameEncodingMode typeNameEncoding)
        {
            if (value == null)
            {
                WriteStartProp(name, isNull: true, null, null, C1TypeNameEncodingMode.None, 0);
            }
            else
            {
                // Type information is omitted when encoding is None, so the reader must then be
                // given the type. A reference id of 0 means the object is not tracked for shared
                // references.
                WriteStartProp(name, isNull: false, null, (typeNameEncoding == C1TypeNameEncodingMode.None) ? null : value.GetType(), typeNameEncoding, canBeReferenced ? Serializer.e(value) : 0);
                // The object writes its own nested fields between the start and end of this field.
                value.Serialize(this);
            }
            WriteEndProp();
        }

        /// <summary>
        /// Called to write object to writer.
        /// </summary>
        /// <param name="name">Name of field.</param>
        /// <param name="v">Value of field.</param>
        /// <param name="canBeReferenced">True if this object may have more than one reference.</param>
        /// <param name="writeType">True if type of object should be written, false if type should be read from object.</param>
        public void WriteObject(string name, IC1Serializable v, bool canBeReferenced, bool writeType)
        {
            WriteSerializable(name, v, canBeReferenced, writeType ? C1TypeNameEncodingMode.FullName : C1TypeNameEncodingMode.None);
        }

        /// <summary>
        /// Called to write object to writer.
        /// </summary>
        /// <param name="name">Name of field.</param>
        /// <param name="v">Value of field.</param>
        /// <param name="canBeReferenced">True if this object may have more than one reference.</param>
        /// <param name="writeType">True if type of object should be written, false if type should be read from object.</param>
        /// <param name="throwExceptionIfCanNotBeSerialized">Indicates if exception should be thrown if <paramref name="v" /> can not be serialized or saved
        /// as just named field without value. Exception is always thrown for objects
        /// null values are always written, but empty fields saved for objects that can not be serialized)</param>
        public void WriteObject(string name, object v, bool canBeReferenced, bool writeType, bool throwExceptionIfCanNotBeSerialized)
        {
            WriteObject(name, v, canBeReferenced, writeType ? C1TypeNameEncodingMode.FullName : C1TypeNameEncodingMode.None, throwExceptionIfCanNotBeSerialized);
        }

        /// <summary>
        /// Called to write object to writer.
        /// </summary>
        /// <param name="name">Name of field.</param>
        /// <param name="v">Value of field.</param>
        /// <param name="canBeReferenced">True if this object may have more than one reference.</param>
        /// <param name="typeNameEncoding">Data type name encoding mode.</param>
        /// <param name="throwExceptionIfCanNotBeSerialized">Indicates if exception should be thrown if <paramref name="v" /> can not be serialized or saved
        /// as just named field without value. Exception is always thrown for objects
        /// null values are always written, but empty fields saved for objects that can not be serialized)</param>
        public void WriteObject(string name, object v, bool canBeReferenced, C1TypeNameEncodingMode typeNameEncoding, bool throwExceptionIfCanNotBeSerialized)
        {
            // Null values are always written as an explicit null field;
            // throwExceptionIfCanNotBeSerialized has no effect here.
            if (v == null)
            {
                WriteStartProp(name, isNull: true, null, null, C1TypeNameEncodingMode.None, 0);
                WriteEndProp();
                return;
            }
            // Objects that serialize themselves take priority over the built-in table, even when
            // they also match a table entry.
            if (v is IC1Serializable v2)
            {
                WriteSerializable(name, v2, canBeReferenced, typeNameEncoding);
                return;
            }
            Type type = v.GetType();
            // Enums are checked before the table because no enum type is listed in it. The value
            // is stored by name through ToString, with a reference id of 0, so a flags value comes
            // out as a comma-separated list of names.
            if (type.IsEnum)
            {
                WriteStartProp(name, isNull: false, C1WriterReaderBase.g, type, typeNameEncoding, 0);
                WriteString(v.ToString());
                WriteEndProp();
            }
            else if (writerEntries.TryGetValue(type, out var value))
            {
                // Built-in values carry their tag instead of a type name, so the type encoding is
                // forced to None.
                WriteStartProp(name, isNull: false, value.SysName, null, C1TypeNameEncodingMode.None, (canBeReferenced ? Serializer.e(v) : 0));
                value.Writer(this, v);
                WriteEndProp();
            }
            else
            {
                // For an unsupported type the caller chooses between failing the whole write and
                // storing an empty null field. The second choice silently loses the value, and the
                // reader gets null back.
                if (throwExceptionIfCanNotBeSerialized)
                {
                    throw new Exception(string.Format(Strings.CannotSerializeObject, type.Name));
                }
                WriteStartProp(name, isNull: true, null, null, C1TypeNameEncodingMode.None, 0);
                WriteEndProp();
            }
        }

        /// <summary>
        /// Called to write collection (list) of objects or types to writer.
        /// </summary>
        /// <param name="name">Name of field.</param>
        /// <param name="v">Value of field.</param>
        /// <param name="canBeReferenced">True if this object may have more than one reference.</param>
        /// <param name="writeType">True if type of object should be written, false if type should be read from object.</param>
        /// <param name="itemsCanBeReferenced">True if items (without system data type name) in a collection may have more than one reference.</param>
        /// <param name="throwExceptionIfCanNotBeSerialized">Indicates if exception should be thrown if items in<paramref name="v" /> collection can not be serialized 
        /// or saved as just named fields without value. Exception is always thrown for objects.</param>
        public void WriteCollection(string name, ICollection v, bool canBeReferenced, bool writeType, bool itemsCanBeReferenced, bool throwExceptionIfCanNotBeSerialized)
        {
            WriteCollection(name, v, canBeReferenced, writeType ? C1TypeNameEncodingMode.FullName : C1TypeNameEncodingMode.None, itemsCanBeReferenced, C1TypeNameEncodingMode.FullName, throwExceptionIfCanNotBeSerialized);
        }

        /// <summary>
        /// Called to write collection (list) of objects or types to writer.
        /// </summary>
        /// <param name="name">Name of field.</param>
        /// <param name="v">Value of field.</param>
        /// <param name="canBeReferenced">True if this object may have more than one reference.</param>
        /// <param name="collectionTypeNameEncoding">Data type name encoding mode for collection type.</param>
        /// <param name="itemsCanBeReferenced">True if items (without system data type name) in a collection may have more than one reference.</param>
        /// <param name="itemsTypeNameEncoding">Data type name encoding mode for child elements.</param>
        /// <param name="throwExceptionIfCanNotBeSerialized">Indicates if exception should be thrown if items in<paramref name="v" /> collection can not be serialized 
        /// or saved as just named fields without value. Exception is always thrown for objects.</param>
        public void WriteCollection(string name, ICollection v, bool canBeReferenced, C1TypeNameEncodingMode collectionTypeNameEncoding, bool itemsCanBeReferenced, C1TypeNameEncodingMode itemsTypeNameEncoding, bool throwExceptionIfCanNotBeSerialized)
        {
            // A null collection is written as a null field, while an empty collection is written
            // as a non-null field that has no children. This lets the reader tell the two apart.
            if (v == null)
            {
                WriteStartProp(name, isNull: true, null, null, C1TypeNameEncodingMode.None, 0);
                WriteEndProp();
                return;
            }
            WriteStartProp(name, isNull: false, null, (collectionTypeNameEncoding == C1TypeNameEncodingMode.None) ? null : v.GetType(), collectionTypeNameEncoding, canBeReferenced ? Serializer.e(v) : 0);
            foreach (object item in v)
            {
                if (item == null)
                {
                    // Null items keep their position in the list as empty "Item" fields, so the
                    // order of the other items is preserved.
                    WriteStartProp("Item", isNull: true, null, null, C1TypeNameEncodingMode.None, 0);
                    WriteEndProp();
                    continue;
                }
                // The serializer may map an item type to a short name. When it does, that name
                // becomes the field name and the full type name is not written. Items with no
                // mapped name fall back to "Item" and use the items' own type encoding.
                string text = Serializer.c(item.GetType());
                if (string.IsNullOrEmpty(text))
                {
                    WriteObject("Item", item, itemsCanBeReferenced, itemsTypeNameEncoding, throwExceptionIfCanNotBeSerialized);
                }
                else
                {
                    WriteObject(text, item, itemsCanBeReferenced, writeType: false, throwExceptionIfCanNotBeSerialized);
                }
            }
            WriteEndProp();
        }

        /// <summary>
        /// Called to write dictionary to writer. 
        /// </summary>
        /// <param name="name">Name of field.</param>
        /// <param name="v">Value of field.</param>
        /// <param name="canBeReferenced">True if this object may have more than one reference.</param>
        /// <param name="collectionTypeNameEncoding">Data type name encoding mode for collection type.</param>
        /// <param name="itemsCanBeReferenced">True if items (key and values) in a collection may have more than one reference.</param>
        /// <param name="itemsTypeNameEncoding">Data type name encoding mode for child items.</param>
        /// <param name="throwExceptionIfCanNotBeSerialized">Indicates if exception should be thrown if items in <paramref name="v" /> collection can not be serialized
        /// or saved as just named fields without value. Exception is always thrown for objects.</param>
        public void WriteDictionary(string name, IDictionary v, bool canBeReferenced, C1TypeNameEncodingMode collectionTypeNameEncoding, bool itemsCanBeReferenced, C1TypeNameEncodingMode itemsTypeNameEncoding, bool throwExceptionIfCanNotBeSerialized)
        {
            if (v == null)
            {
                WriteStartProp(name, isNull: true, null, null, C1TypeNameEncodingMode.None, 0);
                WriteEndProp();
                return;
            }
            WriteStartProp(name, isNull: false, null, (collectionTypeNameEncoding == C1TypeNameEncodingMode.None) ? null : v.GetType(), collectionTypeNameEncoding, canBeReferenced ? Serializer.e(v) : 0);
            // Entries are written as pairs: a "Key" field followed at once by a "Value" field. The
            // reader depends on this alternation, so the two writes must stay in this order.
            IDictionaryEnumerator enumerator = v.GetEnumerator();
            while (enumerator.MoveNext())
            {
                WriteObject("Key", enumerator.Key, itemsCanBeReferenced, itemsTypeNameEncoding, throwExceptionIfCanNotBeSerialized);
                WriteObject("Value", enumerator.Value, itemsCanBeReferenced, itemsTypeNameEncoding, throwExceptionIfCanNotBeSerialized);
            }
            WriteEndProp();
        }

        /// <summary>
        /// Called to write GrapeCity.Documents.Drawing.IImage to writer.
        /// </summary>
        /// <param name="name">Name of field.</param>
        /// <param name="v">Value of field.</param>
        public void WriteImage(string name, IImage v)
        {
            // The field is always marked non-null, so a null image is handed straight to the
            // abstract WriteImage.
            WriteStartProp(name, isNull: false, null, null, C1TypeNameEncodingMode.None, 0);
            WriteImage(v);
            WriteEndProp();
        }

        /// <summary>
        /// Called to write string to writer.
        /// </summary>
        /// <param name="name">Name of field.</param>
        /// <param name="v">Value of field.</param>
        public void WriteString(string name, string v)
        {
            WriteStartProp(name, isNull: false, null, null, C1TypeNameEncodingMode.None, 0);
            WriteString(v);
            WriteEndProp();
        }

        /// <summary>
        /// Called to write string to writer if value is not default.
        /// </summary>
        /// <param name="name">Name of field.</param>
        /// <param name="v">Value of field.</param>
        /// <param name="dv">Default value of field.</param>
        public void WriteString(string name, string v, string dv)
        {
            // Uses ordinal string equality, so a null v matches a null default and is skipped. A
            // non-null v is written even when the default is null, and the reverse also holds.
            if (v != dv)
            {
                WriteString(name, v);
            }
        }

        /// <summary>
        /// Called to write not empty string to writer.
        /// </summary>
        /// <param name="name">Name of field.</param>
        /// <param name="v">Value of field.</param>
        public void WriteIfNotNullOrEmpty(string name, string v)
        {
            // Null and "" are both skipped, so when reading, an absent field has to stand for
            // either one.
            if (!string.IsNullOrEmpty(v))
            {
                WriteString(name, v);
            }
        }

        /// <summary>
        /// Called to write char to writer.
        /// </summary>
        /// <param name="name">Name of field.</param>
        /// <param name="v">Value of field.</param>
        public void WriteChar(string name, char v)
        {
            WriteStartProp(name, isNull: false, null, null, C1TypeNameEncodingMode.None, 0);
            WriteChar(v);
            WriteEndProp();
        }

        public void WriteChar(string name, char v, char dv)
        {
            if (v != dv)
            {
                WriteChar(name, v);
            }
        }

        /// <summary>
        /// Called to write int to writer.
        /// </summary>
        /// <param name="name">Name of field.</param>
        /// <param name="v">Value of field.</param>
        public void WriteInt(string name, int v)
        {
            WriteStartProp(name, isNull: false, null, null, C1TypeNameEncodingMode.None, 0);
            WriteInt(v);
            WriteEndProp();
        }

        /// <summary>
        /// Called to write int to writer if value is not default.
        /// </summary>
        /// <param name="name">Name of field.</param>
        /// <param name="v">Value of field.</param>
        /// <param name="dv">Default value of field.</param>
        public void WriteInt(string name, int v, int dv)
        {
            if (v != dv)
            {
                WriteInt(name, v);
            }
        }
        /// <summary>
        /// Called to write long to writer.
        /// </summary>
        /// <param name="name">Name of field.</param>
        /// <param name="v">Value of field.</param>
        public void WriteLong(string name, long v)
        {
            WriteStartProp(name, isNull: false, null, null, C1TypeNameEncodingMode.None, 0);
            WriteLong(v);
            WriteEndProp();
        }

        /// <summary>
        /// Called to write long to writer if value is not default.
        /// </summary>
        /// <param name="name">Name of field.</param>
        /// <param name="v">Value of field.</param>
        /// <param name="dv">Default value of field.</param>
        public void WriteLong(string name, long v, long dv)
        {
            if (v != dv)
            {
                WriteLong(name, v);
            }
        }

        /// <summary>
        /// Called to write enumeration value to writer.
        /// </summary>
        /// <param name="name">Name of field.</param>
        /// <param name="v">Value of field.</param>
        public void WriteEnum<T>(string name, T v) where T : struct
        {
            WriteStartProp(name, isNull: false, null, null, C1TypeNameEncodingMode.None, 0);
            WriteEnum(v);
            WriteEndProp();
        }

        /// <summary>
        /// Called to write enumeration value to writer if value is not default.
        /// </summary>
        /// <param name="name">Name of field.</param>
        /// <param name="v">Value of field.</param>
        /// <param name="dv">Default value of field.</param>
        public void WriteEnum<T>(string name, T v, T dv) where T : struct
        {
            if (!v.Equals(dv))
            {
                WriteEnum(name, v);
            }
        }

        /// <summary>
        /// Called to write nullable enumeration value to writer.
        /// </summary>
        /// <param name="name">Name of field.</param>
        /// <param name="v">Value of field.</param>
        public void WriteNullableEnum<T>(string name, T? v) where T : struct
        {
            // A nullable value with no value produces a null field that has no body, and the
            // matching ReadNullable method must handle that case.
            WriteStartProp(name, !v.HasValue, null, null, C1TypeNameEncodingMode.None, 0);
            if (v.HasValue)
            {
                WriteEnum(v.Value);
            }
            WriteEndProp();
        }

        /// <summary>
        /// Called to write nullable enumeration value to writer if value is not default.
        /// </summary>
        /// <param name="name">Name of field.</param>
        /// <param name="v">Value of field.</param>
        /// <param name="dv">Default value of field.</param>
        public void WriteNullableEnum<T>(string name, T? v, T? dv) where T : struct
        {
            // Equal nulls are skipped; a null compared with a non-null default is written as an
            // explicit null field.
            if (!v.Equals(dv))
            {
                WriteNullableEnum(name, v);
            }
        }

        /// <summary>
        /// Called to write boolean value to writer.
        /// </summary>
        /// <param name="name">Name of field.</param>
        /// <param name="v">Value of field.</param>
        public void WriteBool(string name, bool v)
        {
            WriteStartProp(name, isNull: false, null, null, C1TypeNameEncodingMode.None, 0);
            WriteBool(v);
            WriteEndProp();
        }

        /// <summary>
        /// Called to write boolean value to writer if value is not default.
        /// </summary>
        /// <param name="name">Name of field.</param>
        /// <param name="v">Value of field.</param>
        /// <param name="dv">Default value of field.</param>
        public void WriteBool(string name, bool v, bool dv)
        {
            if (v != dv)
            {
                WriteBool(name, v);
            }
        }

        /// <summary>
        /// Called to write nullable boolean value to writer.
        /// </summary>
        /// <param name="name">Name of field.</param>
        /// <param name="v">Value of field.</param>
        public void WriteNullableBool(string name, bool? v)
        {
            WriteStartProp(name, !v.HasValue, null, null, C1TypeNameEncodingMode.None, 0);
            if (v.HasValue)
            {
                WriteBool(v.Value);
            }
            WriteEndProp();
        }

        /// <summary>
        /// Called to write nullable boolean value to writer if value is not default.
        /// </summary>
        /// <param name="name">Name of field.</param>
        /// <param name="v">Value of field.</param>
        /// <param name="dv">Default value of field.</param>
        public void WriteNullableBool(string name, bool? v, bool? dv)
        {
            if (v != dv)
            {
                WriteNullableBool(name, v);
            }
        }

        /// <summary>
        /// Called to write double value to writer.
        /// </summary>
        /// <param name="name">Name of field.</param>
        /// <param name="v">Value of field.</param>
        public void WriteDouble(string name, double v)
        {
            WriteStartProp(name, isNull: false, null, null, C1TypeNameEncodingMode.None, 0);
            WriteDouble(v);
            WriteEndProp();
        }

        /// <summary>
        /// Called to write double value to writer if value is not default.
        /// </summary>
        /// <param name="name">Name of field.</param>
        /// <param name="v">Value of field.</param>
        /// <param name="dv">Default value of field.</param>
        public void WriteDouble(string name, double v, double dv)
        {
            // Uses AreDoublesSame instead of ==, so values it treats as the same as the default
            // are not written.
            if (!Utils.AreDoublesSame(v, dv))
            {
                WriteDouble(name, v);
            }
        }

        /// <summary>
        /// Called to write nullable double value to writer.
        /// </summary>
        /// <param name="name">Name of field.</param>
        /// <param name="v">Value of field.</param>
        public void WriteNullableDouble(string name, double? v)
        {
            WriteStartProp(name, !v.HasValue, null, null, C1TypeNameEncodingMode.None, 0);
            if (v.HasValue)
            {
                WriteDouble(v.Value);
            }
            WriteEndProp();
        }

        /// <summary>
        /// Called to write nullable double value to writer if value is not default.
        /// </summary>
        /// <param name="name">Name of field.</param>
        /// <param name="v">Value of field.</param>
        /// <param name="dv">Default value of field.</param>
        public void WriteNullableDouble(string name, double? v, double? dv)
        {
            // Nullable Equals compares exactly, not through AreDoublesSame as the non-nullable
            // overload does.
            if (!v.Equals(dv))
            {
                WriteNullableDouble(name, v);
            }
        }

        /// <summary>
        /// Called to write float value to writer.
        /// </summary>
        /// <param name="name">Name of field.</param>
        /// <param name="v">Value of field.</param>
        public void WriteFloat(string name, float v)
        {
            WriteStartProp(name, isNull: false, null, null, C1TypeNameEncodingMode.None, 0);
            WriteFloat(v);
            WriteEndProp();
        }

        /// <summary>
        /// Called to write float value to writer if value is not default.
        /// </summary>
        /// <param name="name">Name of field.</param>
        /// <param name="v">Value of field.</param>
        /// <param name="dv">Default value of field.</param>
        public void WriteFloat(string name, float v, float dv)
        {
            // Plain == applies here, so NaN never equals a NaN default and is always written.
            if (v != dv)
            {
                WriteFloat(name, v);
            }
        }

        /// <summary>
        /// Stores a single bit of flags as a boolean, skipping it when the bit state equals dv.
        /// ReadFlag restores it. For example, with flags 0b0101 and mask 0b0100 the field holds
        /// true.
        /// </summary>
        public void WriteFlag(string name, int flags, int mask, bool dv)
        {
            WriteBool(name, Utils.GetFlag(flags, mask), dv);
        }

        /// <summary>
        /// Called to write color value to writer.
        /// </summary>
        /// <param name="name">Name of field.</param>
        /// <param name="v">Value of field.</param>
        public void WriteColor(string name, Color v)
        {
            WriteStartProp(name, isNull: false, null, null, C1TypeNameEncodingMode.None, 0);
            WriteColor(v);
            WriteEndProp();
        }

        /// <summary>
        /// Called to write color value to writer if value is not default.
        /// </summary>
        /// <param name="name">Name of field.</param>
        /// <param name="v">Value of field.</param>
        /// <param name="dv">Default value of field.</param>
        public void WriteColor(string name, Color v, Color dv)
        {
            // Colors are compared with AreColorsEqual, not Color ==, which also compares names and
            // not just the ARGB value.
            if (!C1Colors.AreColorsEqual(v, dv))
            {
                WriteColor(name, v);
            }
        }

        /// <summary>
        /// Called to write nullable color value to writer.
        /// </summary>
        /// <param name="name">Name of field.</param>
        /// <param name="v">Value of field.</param>
        public void WriteNullableColor(string name, Color? v)
        {
            WriteStartProp(name, !v.HasValue, null, null, C1TypeNameEncodingMode.None, 0);
            if (v.HasValue)
            {
                WriteColor(v.Value);
            }
            WriteEndProp();
        }

        /// <summary>
        /// Called to write nullable color value to writer if value is not default.
        /// </summary>
        /// <param name="name">Name of field.</param>
        /// <param name="v">Value of field.</param>
        /// <param name="dv">Default value of field.</param>
        public void WriteNullableColor(string name, Color? v, Color? dv)
        {
            // Uses the Color? == operator, not AreColorsEqual as the non-nullable overload does.
            if (v != dv)
            {
                WriteNullableColor(name, v);
            }
        }

        /// <summary>
        /// Called to write culture info value to writer.
        /// </summary>
        /// <param name="name">Name of field.</param>
        /// <param name="v">Value of field.</param>
        public void WriteCultureInfo(string name, CultureInfo v)
        {
            if (v == null)
            {
                WriteStartProp(name, isNull: true, null, null, C1TypeNameEncodingMode.None, 0);
            }
            else
            {
                WriteStartProp(name, isNull: false, null, null, C1TypeNameEncodingMode.None, 0);
                WriteCultureInfo(v);
            }
            WriteEndProp();
        }

        /// <summary>
        /// Called to write culture info value to writer if value is not default.
        /// </summary>
        /// <param name="name">Name of field.</param>
        /// <param name="v">Value of field.</param>
        /// <param name="dv">Default value of field.</param>
        public void WriteCultureInfo(string name, CultureInfo v, CultureInfo dv)
        {
            // Two cultures counted as the same by IsCulturesSame are not written, and null against
            // null counts as the same here.
            if (!Utils.IsCulturesSame(v, dv))
            {
                WriteCultureInfo(name, v);
            }
        }

        /// <summary>
        /// Called to write encoding value to writer.
        /// </summary>
        /// <param name="name">Name of field.</param>
        /// <param name="v">Value of field.</param>
        public void WriteEncoding(string name, System.Text.Encoding v)
        {
            WriteStartProp(name, isNull: false, null, null, C1TypeNameEncodingMode.None, 0);
            // The encoding is stored by WebName. ReadEncoding also accepts a numeric code page. v
            // must not be null.
            WriteString(v.WebName);
            WriteEndProp();
        }

        /// <summary>
        /// Called to write byte value to writer.
        /// </summary>
        /// <param name="name">Name of field.</param>
        /// <param name="v">Value of field.</param>
        public void WriteByte(string name, byte v)
        {
            WriteStartProp(name, isNull: false, null, null, C1TypeNameEncodingMode.None, 0);
            WriteByte(v);
            WriteEndProp();
        }

        /// <summary>
        /// Called to write byte value to writer if value is not default.
        /// </summary>
        /// <param name="name">Name of field.</param>
        /// <param name="v">Value of field.</param>
        /// <param name="dv">Default value of field.</param>
        public void WriteByte(string name, byte v, byte dv)
        {
            if (v != dv)
            {
                WriteByte(name, v);
            }
        }

        /// <summary>
        /// Called to write C1.Interop.Point value to writer.
        /// </summary>
        /// <param name="name">Name of field.</param>
        /// <param name="v">Value of field.</param>
        public void WritePoint(string name, C1.Interop.Point v)
        {
            WriteStartProp(name, isNull: false, null, null, C1TypeNameEncodingMode.None, 0);
            WritePoint(v);
            WriteEndProp();
        }

        /// <summary>
        /// Called to write C1.Interop.Point value to writer if value is not default.
        /// </summary>
        /// <param name="name">Name of field.</param>
        /// <param name="v">Value of field.</param>
        /// <param name="dv">Default value of field.</param>
        public void WritePoint(string name, C1.Interop.Point v, C1.Interop.Point dv)
        {
            if (v != dv)
            {
                WritePoint(name, v);
            }
        }

        /// <summary>
        /// Called to write C1.Interop.Size value to writer.
        /// </summary>
        /// <param name="name">Name of field.</param>
        /// <param name="v">Value of field.</param>
        public void WriteSize(string name, C1.Interop.Size v)
        {
            WriteStartProp(name, isNull: false, null, null, C1TypeNameEncodingMode.None, 0);
            WriteSize(v);
            WriteEndProp();
        }

        /// <summary>
        /// Called to write C1.Interop.Size value to writer if value is not default.
        /// </summary>
        /// <param name="name">Name of field.</param>
        /// <param name="v">Value of field.</param>
        /// <param name="dv">Default value of field.</param>
        public void WriteSize(string name, C1.Interop.Size v, C1.Interop.Size dv)
        {
            if (v != dv)
            {
                WriteSize(name, v);
            }
        }

        /// <summary>
        /// Called to write C1.Interop.Thickness value to writer.
        /// </summary>
        /// <param name="name">Name of field.</param>
        /// <param name="v">Value of field.</param>
        public void WriteThickness(string name, Thickness v)
        {
            WriteStartProp(name, isNull: false, null, null, C1TypeNameEncodingMode.None, 0);
            WriteThickness(v);
            WriteEndProp();
        }

        /// <summary>
        /// Called to write C1.Interop.Thickness value to writer if value is not default.
        /// </summary>
        /// <param name="name">Name of field.</param>
        /// <param name="v">Value of field.</param>
        /// <param name="dv">Default value of field.</param>
        public void WriteThickness(string name, Thickness v, Thickness dv)
        {
            if (v != dv)
            {
                WriteThickness(name, v);
            }
        }

        /// <summary>
        /// Called to write Rect value to writer.
        /// </summary>
        /// <param name="name">Name of field.</param>
        /// <param name="v">Value of field.</param>
        public void WriteRect(string name, C1.Interop.Rect v)
        {
            WriteStartProp(name, isNull: false, null, null, C1TypeNameEncodingMode.None, 0);
            WriteRect(v);
            WriteEndProp();
        }

        /// <summary>
        /// Called to write Rect value to writer if value is not default.
        /// </summary>
        /// <param name="name">Name of field.</param>
        /// <param name="v">Value of field.</param>
        /// <param name="dv">Default value of field.</param>
        public void WriteRect(string name, C1.Interop.Rect v, C1.Interop.Rect dv)
        {
            if (v != dv)
            {
                WriteRect(name, v);
            }
        }

        /// <summary>
        /// Called to write CornerRadius value to writer.
        /// </summary>
        /// <param name="name">Name of field.</param>
        /// <param name="v">Value of field.</param>
        public void WriteCornerRadius(string name, CornerRadius v)
        {
            WriteStartProp(name, isNull: false, null, null, C1TypeNameEncodingMode.None, 0);
            WriteCornerRadius(v);
            WriteEndProp();
        }

        /// <summary>
        /// Called to write CornerRadius value to writer if value is not default.
        /// </summary>
        /// <param name="name">Name of field.</param>
        /// <param name="v">Value of field.</param>
        /// <param name="dv">Default value of field.</param>
        public void WriteCornerRadius(string name, CornerRadius v, CornerRadius dv)
        {
            if (!v.Equals(dv))
            {
                WriteCornerRadius(name, v);
            }
        }

        /// <summary>
        /// Called to write C1Brush value to writer.
        /// </summary>
        /// <param name="name">Name of field.</param>
        /// <param name="v">Value of field.</param>
        public void WriteBrush(string name, C1Brush v)
        {
            // Brushes are written with their full type name so the reader can recreate the exact
            // brush subclass. They are never shared by reference.
            WriteObject(name, v, canBeReferenced: false, writeType: true);
        }

        /// <summary>
        /// Called to write C1Brush value to writer if value is not default.
        /// </summary>
        /// <param name="name">Name of field.</param>
        /// <param name="v">Value of field.</param>
        /// <param name="dv">Default value of field.</param>
        public void WriteBrush(string name, C1Brush v, Color dv)
        {
            // Skipped only when v is a solid brush whose color equals dv. A null brush or any
            // other brush type is always written, including a null field for null.
            if (!(v is C1SolidBrush b) || !C1Colors.AreColorsEqual(b.Color, dv))
            {
                WriteBrush(name, v);
            }
        }

        /// <summary>
        /// Called to write Type value to writer.
        /// </summary>
        /// <param name="name">Name of field.</param>
        /// <param name="v">Value of field.</param>
        public void WriteType(string name, Type v)
        {
            WriteStartProp(name, isNull: false, null, null, C1TypeNameEncodingMode.None, 0);
            WriteType(v);
            WriteEndProp();
        }

        /// <summary>
        /// Called to write type value to writer if value is not default.
        /// </summary>
        /// <param name="name">Name of field.</param>
        /// <param name="v">Value of field.</param>
        /// <param name="dv">Default value of field.</param>
        public void WriteType(string name, Type v, Type dv)
        {
            // Reference equality of Type: a null v written against a non-null default reaches
            // WriteType with null.
            if (v != dv)
            {
                WriteType(name, v);
            }
        }

        /// <summary>
        /// Called to write byte array to writer.
        /// </summary>
        /// <param name="name">Name of field.</param>
        /// <param name="v">Value of field.</param>
        public void WriteBytes(string name, byte[] v)
        {
            // Null and empty arrays are kept distinct: null becomes a null field, while an empty
            // array is written with a body of zero length.
            if (v == null)
            {
                WriteStartProp(name, isNull: true, null, null, C1TypeNameEncodingMode.None, 0);
            }
            else
            {
                WriteStartProp(name, isNull: false, null, null, C1TypeNameEncodingMode.None, 0);
                WriteBytes(v);
            }
            WriteEndProp();
        }

        /// <summary>
        /// Called to write byte array to writer if it is not empty.
        /// </summary>
        /// <param name="name">Name of field.</param>
        /// <param name="v">Value of field.</param>
        public void WriteBytesIfNotEmpty(string name, byte[] v)
        {
            if (v != null && v.Length != 0)
            {
                WriteBytes(name, v);
            }
        }
    }
}
