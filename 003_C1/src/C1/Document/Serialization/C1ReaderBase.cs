using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Text;
using GrapeCity.Documents.Drawing;
using C1.Interop;

namespace C1.Document.Serialization
{
    /// <summary>
    /// Implementation of logic of reading objects from stream. 
    /// Not intended for the public consumption. Should not be used from user code.
    /// Subject to change without notice.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public abstract class C1ReaderBase : C1WriterReaderBase
    {
        /// <summary>
        /// Name of read field.
        /// </summary>
        protected string m_PropName;

        /// <summary>
        /// Closes the field opened by ReadProp, the reader-side counterpart of the writer's
        /// WriteEndProp.
        /// </summary>
        internal abstract void EndProp();

        /// <summary>
        /// Read object field. It can be used to know what particular object will be read in general.
        /// </summary>
        /// <returns>True if object was read, false if end of stream was reached.</returns>
        public abstract bool ReadProp();

        /// <summary>
        /// Read image field.
        /// </summary>
        /// <returns>Value of field.</returns>
        public abstract IImage ReadImage();

        /// <summary>
        /// Read object field. Call <see cref="M:C1.Document.Serialization.C1ReaderBase.ReadProp" /> to know what particular object will be read.
        /// </summary>
        /// <param name="v">Optional value to use for deserialized object. If null new instance of object will be created.</param>
        /// <param name="type">Optional value to use as type if type is not present in the stream.</param>
        /// <param name="fallbackTypeName">Optional data type name to use as type if data type name is not supported.</param>
        /// <param name="readUnknownObject">Optional delegate that is used when object with unknown data type name has been met.</param>
        /// <returns>Deserialized object value.</returns>
        public abstract object ReadObject(object v, Type type, string fallbackTypeName, ReadUnknownObjectDelegate readUnknownObject);

        /// <summary>
        /// Read collection field. Call <see cref="M:C1.Document.Serialization.C1ReaderBase.ReadProp" /> to know what particular collection will be read.
        /// </summary>
        /// <param name="v">Optional value to use for deserialized collection. If null new instance of collection will be created.</param>
        /// <param name="type">Optional value to use as type if type is not present in the stream.</param>
        /// <param name="readUnknownItem">Optional delegate that is used when items with unknown data type name has been met.</param>
        /// <returns>Deserialized collection value.</returns>
        public abstract IList ReadCollection(IList v, Type type, ReadUnknownObjectDelegate readUnknownItem);

        /// <summary>
        /// Read dictionary field.
        /// </summary>
        /// <param name="v">Optional value to use for deserialized dictionary. If null new instance of dictionary will be created.</param>
        /// <param name="type">Optional value to use as type if type is not present in the stream.</param>
        /// <param name="readUnknownItem">Optional delegate that is used when items with unknown data type name has been met.</param>
        /// <returns>Deserialized dictionary value.</returns>
        public abstract IDictionary ReadDictionary(IDictionary v, Type type, ReadUnknownObjectDelegate readUnknownItem);

        /// <summary>
        /// Read char field.
        /// </summary>
        /// <returns>Value of field.</returns>
        public abstract char ReadChar();

        /// <summary>
        /// Read string field.
        /// </summary>
        /// <returns>Value of field.</returns>
        public abstract string ReadString();

        /// <summary>
        /// Read int field.
        /// </summary>
        /// <returns>Value of field.</returns>
        public abstract int ReadInt();

        /// <summary>
        /// Read long field.
        /// </summary>
        /// <returns>Value of field.</returns>
        public abstract long ReadLong();

        /// <summary>
        /// Read enumeration value.
        /// </summary>
        /// <returns>Value of field.</returns>
        public abstract T ReadEnum<T>() where T : struct;

        /// <summary>
        /// Read nullable enumeration value.
        /// </summary>
        /// <returns>Value of field.</returns>
        public abstract T? ReadNullableEnum<T>() where T : struct;

        /// <summary>
        /// Read boolean field.
        /// </summary>
        /// <returns>Value of field.</returns>
        public abstract bool ReadBool();

        /// <summary>
        /// Read nullable boolean field.
        /// </summary>
        /// <returns>Value of field.</returns>
        public abstract bool? ReadNullableBool();

        /// <summary>
        /// Read double field.
        /// </summary>
        /// <returns>Value of field.</returns>
        public abstract double ReadDouble();

        /// <summary>
        /// Read nullable double field.
        /// </summary>
        /// <returns>Value of field.</returns>
        public abstract double? ReadNullableDouble();

        /// <summary>
        /// Read float field.
        /// </summary>
        /// <returns>Value of field.</returns>
        public abstract float ReadFloat();

        /// <summary>
        /// Read color field.
        /// </summary>
        /// <returns>Value of field.</returns>
        public abstract Color ReadColor();

        /// <summary>
        /// Read nullable color field.
        /// </summary>
        /// <returns>Value of field.</returns>
        public abstract Color? ReadNullableColor();

        /// <summary>
        /// Read culture info field.
        /// </summary>
        /// <returns>Value of field.</returns>
        public abstract CultureInfo ReadCultureInfo();

        /// <summary>
        /// Read byte field.
        /// </summary>
        /// <returns>Value of field.</returns>
        public abstract byte ReadByte();

        /// <summary>
        /// Read DateTime field.
        /// </summary>
        /// <returns>Value of field.</returns>
        public abstract DateTime ReadDateTime();

        /// <summary>
        /// Read byte array field.
        /// </summary>
        /// <returns>Value of field.</returns>
        public abstract byte[] ReadBytes();

        public C1ReaderBase(C1Serializer serializer)
            : base(serializer)
        {
        }

        /// <summary>
        /// Sets or clears every bit in mask from a single stored boolean, leaving the other bits of
        /// flags unchanged. For example, flags 0b0011, mask 0b0010 and a false value give 0b0001.
        /// </summary>
        public void ReadFlag(ref int flags, int mask)
        {
            if (ReadBool())
            {
                flags |= mask;
            }
            else
            {
                flags &= ~mask;
            }
        }

        /// <summary>
        /// A value that parses as an integer is taken as a code page number; anything else is
        /// looked up as an encoding name. GetEncoding throws when neither lookup matches.
        /// </summary>
        public Encoding ReadEncoding()
        {
            string text = ReadString();
            if (int.TryParse(text, out var result))
            {
                return Encoding.GetEncoding(result);
            }
            return Encoding.GetEncoding(text);
        }

        /// <summary>
        /// These parsers accept only the string forms written by the matching writer methods. Any
        /// other text throws instead of returning a default value.
        /// </summary>
        public Thickness ReadThickness()
        {
            if (!C1Serializer.TryThicknessFromString(ReadString(), out var result))
            {
                throw new Exception(string.Format(Strings.InvalidString, typeof(Thickness)));
            }
            return result;
        }

        public C1.Interop.Rect ReadRect()
        {
            if (!C1Serializer.TryRectFromString(ReadString(), out var result))
            {
                throw new Exception(string.Format(Strings.InvalidString, typeof(C1.Interop.Rect)));
            }
            return result;
        }

        public C1.Interop.Size ReadSize()
        {
            if (!C1Serializer.TrySizeFromString(ReadString(), out var result))
            {
                throw new Exception(string.Format(Strings.InvalidString, typeof(C1.Interop.Size)));
            }
            return result;
        }

        public C1.Interop.Point ReadPoint()
        {
            if (!C1Serializer.TryPointFromString(ReadString(), out var result))
            {
                throw new Exception(string.Format(Strings.InvalidString, typeof(C1.Interop.Point)));
            }
            return result;
        }

        public CornerRadius ReadCornerRadius()
        {
            if (!C1Serializer.TryCornerRadiusFromString(ReadString(), out var result))
            {
                throw new Exception(string.Format(Strings.InvalidString, typeof(CornerRadius)));
            }
            return result;
        }

        /// <summary>
        /// Replaces the brush held by the caller and moves the change handler across. The handler
        /// is detached from the old brush before the new one is stored, so the old brush no longer
        /// raises events into pceh. A null read value leaves brush null with no handler attached.
        /// </summary>
        public void ReadBrush(ref C1Brush brush, PropertyChangedEventHandler pceh)
        {
            // No type is given, so the stream must carry the brush type. The writer always writes
            // it, through WriteBrush.
            C1Brush c1Brush = ReadObject(null, null) as C1Brush;
            if (brush != null)
            {
                brush.PropertyChanged -= pceh;
            }
            brush = c1Brush;
            if (brush != null)
            {
                brush.PropertyChanged += pceh;
            }
        }

        public Type ReadType()
        {
            string text = ReadString();
            // Resolves the full type name written by WriteType and throws when the name cannot be
            // resolved, instead of returning null.
            Type type = Serializer.s(text);
            if (type == null)
            {
                throw new Exception(string.Format(Strings.InvalidString, typeof(Type)));
            }
            return type;
        }

        /// <summary>
        /// Read object field.
        /// </summary>
        /// <param name="v">Optional value to use for deserialized object. If null new instance of object will be created.</param>
        /// <param name="type">Optional value to use as type if type is not present in the stream.</param>
        /// <returns>Deserialized object value.</returns>
        public object ReadObject(object v, Type type)
        {
            // Passes no fallback type name and no handler for unknown objects.
            return ReadObject(v, type, null, null);
        }

        /// <summary>
        /// Read collection field.
        /// </summary>
        /// <param name="v">Optional value to use for deserialized collection. If null new instance of collection will be created.</param>
        /// <param name="type">Optional value to use as type if type is not present in the stream.</param>
        /// <returns>Deserialized collection value.</returns>
        public IList ReadCollection(IList v, Type type)
        {
            // Passes no handler for items of unknown type.
            return ReadCollection(v, type, null);
        }

        /// <summary>
        /// Name of current field to read. Is set by <see cref="M:C1.Document.Serialization.C1ReaderBase.ReadProp" />.
        /// </summary>
        public string PropName => m_PropName;
    }
}
