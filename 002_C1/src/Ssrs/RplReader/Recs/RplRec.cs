using System;
using System.Collections.Generic;

namespace C1.Ssrs.RplReader.Recs
{
    public class RecTableItem
    {
        public CreateRplRec CreateMethod;
        public object DefaultValue;
    }

    /// <summary>
    /// Maps a record type byte to its factory and default. Add throws on a duplicate key, including
    /// keys copied in from another table.
    /// </summary>
    public class RecTable : Dictionary<byte, RecTableItem>
    {
        public void Add(RecTable table)
        {
            foreach (var pair in table)
            {
                base.Add(pair.Key, pair.Value);
            }
        }
        public RecTableItem Add(byte recType, CreateRplRec createMethod, object defaultValue)
        {
            var item = new RecTableItem();
            item.CreateMethod = createMethod;
            item.DefaultValue = defaultValue;
            base.Add(recType, item);
            return item;
        }
    }

    public class RplRecs : System.Collections.Generic.List<RplRec>
    {
        /// <summary>
        /// Returns the first child with that type, or null. Later duplicates of the same type are
        /// ignored.
        /// </summary>
        public RplRec FindByRecType(byte recType)
        {
            foreach (var item in this)
            {
                if (item.RecType == recType)
                {
                    return item;
                }
            }
            return null;
        }
    }

    public abstract class RplRec
    {
        /// <summary>Line</summary>
        public const byte c_Line = 8;
        /// <summary>Image</summary>
        public const byte c_Image = 9;
        /// <summary>Chart</summary>
        public const byte c_Chart = 11;
        /// <summary>Map</summary>
        public const byte c_Map = 21;
        /// <summary>GaugePanel</summary>
        public const byte c_GaugePanel = 14;
        /// <summary>Rectangle</summary>
        public const byte c_Rectangle = 10;
        /// <summary>SubReport</summary>
        public const byte c_SubReport = 12;
        /// <summary>RichTextBox</summary>
        public const byte c_RichTextBox = 7;
        /// <summary>Tablix</summary>
        public const byte c_Tablix = 13;
        /// <summary>Measurements</summary>
        public const byte c_Measurements = 16;

        /// <summary>
        /// List of rec types, which may be child of a whole ReportItampsCollection
        /// </summary>
        public static readonly byte[] c_ReportItems = new byte[]
		{
			8,
			9,
			11,
			21,
			14,
			10,
			12,
			12,
			7,
			13
		};
        // Тип записи
        public byte RecType;

        /// <summary>
        /// Чтение записи RPL-потока
        /// </summary>
        /// <param name="rr">RPL-поток</param>
        protected abstract void Read(RplReader rr);

        /// <summary>
        /// Reads child records until the finish code or end of stream. Hitting end of stream first
        /// ends the loop quietly, without an error. A type byte missing from the table stops
        /// parsing with an exception.
        /// </summary>
        protected static void ReadChildren(RplReader rr, RplRecs children, RecTable table, byte finishCode)
        {
            while (!rr.Eof)
            {
                byte recType = rr.ReadByte();
                if (recType == finishCode)
                    break;

                RecTableItem item;
                if (!table.TryGetValue(recType, out item))
                    throw new RplParsingException(Strings.RplReaderInvalidChildRecord, recType);

                RplRec child = item.CreateMethod();
                // RecType is set before ReadRec, so the log and any reads that depend on the type
                // already see it.
                child.RecType = recType;
                child.ReadRec(rr);

                children.Add(child);
            }
        }


        /// <summary>
        /// Reads record from RPL-stream
        /// </summary>
        /// <param name="rr"></param>
        public void ReadRec(RplReader rr)
        {
            // Logging indents nested records by 2 while they are read, and restores the indent
            // only if Read returns normally.
            if (rr.Log != null)
            {
                rr.Log.Log("READING: 0x{0:X2} {1}", RecType, this.GetType().Name);
                rr.Log.Indent += 2;
            }
            Read(rr);
            if (rr.Log != null)
            {
                rr.Log.Indent -= 2;
                rr.Log.Log("READED : 0x{0:X2} {1} Value = {2}", RecType, this.GetType().Name, this.ToString());
            }
        }

    }

    /// <summary>
    /// Запись - обертка для значения
    /// </summary>
    /// <typeparam name="T">Тип значения</typeparam>
    public abstract class RplValueRec<T>:RplRec
    {
        // Значение записи
        public T Value;
        public override string ToString()
        {
            // Throws if Value is null, for example a null string or bytes value, whenever logging
            // is on.
            return Value.ToString();
        }
    }

    /// <summary>
    /// Запись контейнера - содержит другие записи
    /// </summary>
    public abstract class RplContainerRec : RplRec
    {
        //Дочерние записи
        public RplRecs Children = new RplRecs();
        protected abstract RecTable Table { get; }
        protected virtual byte FinishCode
        {
            // 0xFF ends a container unless a subclass overrides it.
            get { return 0xFF; }
        }

        protected override void Read(RplReader rr)
        {
            ReadChildren(rr, Children, Table, FinishCode);
        }

        /// <summary>
        /// Пытается получить значение дочерней записи
        /// </summary>
        /// <typeparam name="T">Тип значения дочерней записи</typeparam>
        /// <param name="childRecType">Тип дочерней записи</param>
        /// <param name="value">Значения дочерней записи (если она существует)</param>
        /// <returns>Истина, если дочерняя запись существует</returns>
        public bool TryGetValue<T>(byte childRecType, out T value)
        {
            // A missing child returns false. A child that is present but of another value type
            // throws rather than returning false.
            value = default(T);
            RplRec rec = Children.FindByRecType(childRecType);
            if (rec == null)
                return false;
            RplValueRec<T> childRec = rec as RplValueRec<T>;
            if (childRec == null)
                throw new RplParsingException(Strings.RplReaderValueNotExists, GetType().Name, childRecType);
            value = childRec.Value;
            return true;
        }

        /// <summary>
        /// Получить значение дочерней записи
        /// </summary>
        /// <typeparam name="T">Тип значения дочерней записи</typeparam>
        /// <param name="childRecType">тип дочерней записи</param>
        /// <returns>Значение дочерней записи</returns>
        public T GetValue<T>(byte childRecType)
        {
            RplRec rec = Children.FindByRecType(childRecType);
            if (rec == null)
            {
                RecTableItem item;
                // A missing child falls back to the table default. The cast throws if the stored
                // default's type does not match T, so for example GetValue<byte> needs a default
                // boxed as a byte.
                if (!Table.TryGetValue(childRecType, out item))
                    throw new RplParsingException(Strings.RplReaderValueNotExists, GetType().Name, childRecType);
                return (T)item.DefaultValue;
            }
            RplValueRec<T> childRec = rec as RplValueRec<T>;
            if (childRec == null)
                throw new RplParsingException(Strings.RplReaderValueNotExists, GetType().Name, childRecType);
            return childRec.Value;
        }

        /// <summary>
        /// Получить значение дочерней записи
        /// </summary>
        /// <typeparam name="T">Тип значения дочерней записи</typeparam>
        /// <param name="childRecType">Тип дочерней записи</param>
        /// <param name="defValue">Значение по умолчанию, если дочерней записи не существует</param>
        /// <returns>Значение дочерней записи</returns>
        public T GetValue<T>(byte childRecType, T defValue)
        {
            RplRec rec = Children.FindByRecType(childRecType);
            if (rec == null)
                return defValue;
            RplValueRec<T> childRec = rec as RplValueRec<T>;
            if (childRec == null)
                throw new RplParsingException(Strings.RplReaderValueNotExists, GetType().Name, childRecType);
            return childRec.Value;
        }

        /// <summary>
        /// Получить значение дочерней записи
        /// </summary>
        /// <typeparam name="T">Тип значения дочерней записи</typeparam>
        /// <param name="rcr1">Контейнер с основной записью</param>
        /// <param name="rcr2">Контейнер с записью по умолчанию</param>
        /// <param name="childRecType">Тип дочерней записи</param>
        /// <param name="defValue">Значение по умолчанию, если дочерней записи не существует</param>
        /// <returns>Значение дочерней записи</returns>
        public static T GetValue<T>(RplContainerRec rcr1, RplContainerRec rcr2, byte childRecType, T defValue)
        {
            T result;
            // The value comes from rcr1 if it has the child, then from rcr2, then defValue. Either
            // container may be null.
            if (rcr1 != null && rcr1.TryGetValue<T>(childRecType, out result))
            {
                return result;
            }
            if (rcr2 != null && rcr2.TryGetValue<T>(childRecType, out result))
            {
                return result;
            }
            return defValue;
        }

    }

    public enum RplSizeType
    {
        /// <summary>
        /// The order must match the Types array, since TryParse maps an index in that array to this
        /// enum.
        /// </summary>
        pt, pc, inch, mm, sm
    }

    public struct RplSize
    {
        /// <summary>Empty</summary>
        public static readonly RplSize Empty = new RplSize(0f, RplSizeType.pt);
        public static readonly RplSize OnePoint = new RplSize(1f, RplSizeType.pt);
        /// <summary>Значение размера шрифта по умолчанию</summary>
        public static readonly RplSize Def_FontSize = new RplSize(12f, RplSizeType.pt);

        static string[] Types = new[] { "pt", "pc", "in", "mm", "cm" };

        private float _value;
        private RplSizeType _type;

        public RplSize(float value, RplSizeType type)
        {
            _value = value;
            _type = type;
        }

        public float Value
        {
            get { return _value; }
        }

        public RplSizeType Type
        {
            get { return _type; }
        }

        public bool IsZero()
        {
            return _value == 0f;
        }

        public static bool TryParse(string s, out RplSize value)
        {
            value = RplSize.Empty;
            if (string.IsNullOrEmpty(s))
                return false;

            int pos = 0;
            // Digits, '.' and ',' make up the number. A string with no unit after them is
            // rejected. For example "12.5pt" splits into 12.5 and "pt".
            while (pos < s.Length && (Char.IsDigit(s, pos) || s[pos] == '.' || s[pos] == ','))
                pos++;
            if (pos >= s.Length)
                return false;

            // The number is parsed with the invariant culture, so ',' is read as a group
            // separator. "1,5mm" therefore parses as 15 millimetres.
            if (!Single.TryParse(s.Substring(0, pos), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out value._value))
                return false;
            var strSizeType = s.Substring(pos).Trim();

            for (pos = 0; pos < Types.Length; pos++)
            {
                // Units are matched ignoring case, so "PT" and "In" are accepted.
                if (String.Compare(Types[pos], strSizeType, StringComparison.CurrentCultureIgnoreCase) == 0)
                {
                    value._type = (RplSizeType)pos;
                    return true;
                }
            }

            return false;
        }

        public override string ToString()
        {
            // ToString writes the short unit codes from Types, so the text it produces parses back
            // to the same size.
            return _value.ToString(System.Globalization.CultureInfo.InvariantCulture) + Types[(int)_type];
        }
    }
    public class RplSizeRec : RplValueRec<RplSize>
    {
        protected override void Read(RplReader rr)
        {
            string str = rr.ReadString();
            // The size is written straight into Value, so on failure Value holds Empty, but the
            // record throws anyway.
            if (!RplSize.TryParse(str, out Value))
                throw new RplParsingException(Strings.RplReaderInvalidRplSize, str);
        }
    }

    public class ImageConsolidationOffsetsRec : RplValueRec<C1.Interop.Rect>
    {
        protected override void Read(RplReader rr)
        {
            // Four Int32 values are read in the order x, y, width, height.
            int x = rr.ReadInt32();
            int y = rr.ReadInt32();
            int width = rr.ReadInt32();
            int height = rr.ReadInt32();
            Value = new C1.Interop.Rect(x, y, width, height);
        }
    }

    /// <summary>
    /// Рek с полной информацией об изображении
    /// </summary>
    public class InlineSharedImageDataProperties : RplContainerRec
    {
        #region Declarations
        /// <summary>String: Тип изображения.</summary>
        public const byte c_ImageMimeType = 0x00;
        /// <summary>String: Название изображения</summary>
        public const byte c_ImageName = 0x01;
        /// <summary>Byte[]: Исходные данные изображения</summary>
        public const byte c_ImageData = 0x02;
        /// <summary>Int32: Ширина изображений. Считается в пикселях.</summary>
        public const byte c_Width = 0x03;
        /// <summary>Int32: Высота изображения. Считается в пикселях</summary>
        public const byte c_Height = 0x04;
        /// <summary>Float: Разрешение картинки по горизонтали</summary>
        public const byte c_HorizontalResolution = 0x05;
        /// <summary>Float: Разрешение картинки по вертикали</summary>
        public const byte c_VerticalResolution = 0x06;
        /// <summary>
        /// Enum: RawFormat картинки.
        /// </summary>
        public const byte c_RawFormat = 0x07;

        protected static readonly RecTable ChildTable;

        static InlineSharedImageDataProperties()
        {
            ChildTable = new RecTable();
            ChildTable.Add(c_ImageMimeType, () => { return new StringRec(); }, string.Empty);
            ChildTable.Add(c_ImageName, () => { return new StringRec(); }, string.Empty);
            ChildTable.Add(c_ImageData, () => { return new BytesRec(); }, null);
            ChildTable.Add(c_Width, () => { return new Int32Rec(); }, 0);
            ChildTable.Add(c_Height, () => { return new Int32Rec(); }, 0);
            ChildTable.Add(c_HorizontalResolution, () => { return new FloatRec(); }, 0f);
            ChildTable.Add(c_VerticalResolution, () => { return new FloatRec(); }, 0f);
            ChildTable.Add(c_RawFormat, () => { return new EnumRec<ImageRawFormat>(); }, ImageRawFormat.BMP);
        }
        #endregion

        protected override RecTable Table
        {
            get { return ChildTable; }
        }

        protected override void Read(RplReader rr)
        {
            base.Read(rr);
        }
    }

    public class NonSharedImageDataProperties : InlineSharedImageDataProperties
    {
        #region Declaration
        /// <summary>
        /// The "new" table hides the base table. It holds the base entries plus the consolidation
        /// offsets, and the Table override below returns it.
        /// </summary>
        protected static readonly new RecTable ChildTable;

        /// <summary>Rect: Записанный Consolidation Offsets, для формирования итоговой картинки внутри отчета, если это необходимо.</summary>
        /// <remarks>Только в версии 10.3</remarks>
        public const byte c_ImageConsolidationOffsets_10_3_1 = 0x25;

        /// <summary>Rect: Записанный Consolidation Offsets, для формирования итоговой картинки внутри отчета, если это необходимо.</summary>
        /// <remarks>Только в версии 10.6</remarks>
        public const byte c_ImageConsolidationOffsets_10_6 = 0x31;

        static NonSharedImageDataProperties()
        {
            ChildTable = new RecTable();
            // The base type's static table must already be built here. It is, because reading a
            // static field of the base type runs the base static constructor first.
            ChildTable.Add(InlineSharedImageDataProperties.ChildTable);
            ChildTable.Add(c_ImageConsolidationOffsets_10_3_1, () => { return new ImageConsolidationOffsetsRec(); }, C1.Interop.Rect.Empty);
            ChildTable.Add(c_ImageConsolidationOffsets_10_6, () => { return new ImageConsolidationOffsetsRec(); }, C1.Interop.Rect.Empty);
        }
        #endregion

        protected override RecTable Table
        {
            get { return ChildTable; }
        }

        protected override void Read(RplReader rr)
        {
            base.Read(rr);
        }
    }

    /// <summary>
    /// Рek - ссылка на информациооо об изображении по смещению в потоке
    /// </summary>
    public class UseSharedImageDataProperties : RplRec 
    {
        public long Offset;

        protected override void Read(RplReader rr)
        {
            Offset = rr.ReadInt64();
        }
    }

    /// <summary>
    /// Рек с данными об изображении.
    /// </summary>
    /// <remarks>
    /// Изображение может идти двумя разными способами, а именно - указанием на оригинал изображения в потоке через смещение,
    /// или указанием полного изображения в этом месте.
    /// Полное изобраение сразу добавляется в список уже отсмотренных, так что, если указывается смещение - оно должно быть уже в списке.
    /// </remarks>
    public class ImageDataProperties : RplRec
    {
        #region Declarations
        public const byte c_UseSharedImageDataProperties = 0x02;
        public const byte c_InlineSharedImageDataProperties = 0x00;
        public const byte c_NonSharedImageDataProperties = 0x01;

        /// <summary>Тип записи</summary>
        public byte ImagePropertiesType;
        /// <summary>Смещение начала данной записи в потоке - является ключом для словарей. </summary>
        public long Offset;
        /// <summary>Ссылка на общую информацию об изображении (если используется только ссылка).</summary>
        public ImageDataProperties SharedImageDataProperties;

        /// <summary>
        /// Общая информация об изображении (если используется ссылка)
        /// </summary>
        public UseSharedImageDataProperties UseSharedImageDataProperties;

        /// <summary>
        /// Общая информация (отдельный справочник)
        /// </summary>
        public InlineSharedImageDataProperties InlineSharedImageDataProperties;

        /// <summary>
        /// Неоптимизированная информация об изображении.
        /// </summary>
        public NonSharedImageDataProperties NonSharedImageDataProperties;
        #endregion

        protected override void Read(RplReader rr)
        {
            // The record type byte has already been read, so the start of the record sits one byte
            // back. That start is the key other records use when they point to it.
            Offset = rr.Offset - 1; //По сути, мы сейчас ушли на 1 после начала записи. Соответственно, берем на 1 меньше.
            ImagePropertiesType = rr.ReadByte();
            switch (ImagePropertiesType)
            {
                case c_UseSharedImageDataProperties:
                    {
                        UseSharedImageDataProperties = new UseSharedImageDataProperties();
                        UseSharedImageDataProperties.ReadRec(rr);
                        // A referenced image is looked up by offset, or read once by seeking
                        // there. ReadSharedImage puts the reader back at its current position
                        // afterwards.
                        SharedImageDataProperties = rr.ReadSharedImage(UseSharedImageDataProperties.Offset);

                    }
                    break;
                case c_InlineSharedImageDataProperties:
                    {
                        InlineSharedImageDataProperties = new InlineSharedImageDataProperties();
                        InlineSharedImageDataProperties.ReadRec(rr);
                        // An inline image is registered under its own start offset. Dictionary.Add
                        // throws if the same offset is registered twice.
                        rr.SharedImages.Add(Offset, this);
                    }
                    break;
                case c_NonSharedImageDataProperties:
                    {
                        NonSharedImageDataProperties = new NonSharedImageDataProperties();
                        NonSharedImageDataProperties.ReadRec(rr);
                    }
                    break;
                default:
                    throw new RplParsingException();
            }
        }
    }

    /// <summary>
    /// Фоновое изображения
    /// </summary>
    public class BackgroundImage : RplRec
    {
        #region Declarations
        /// <summary><see cref="ImageDataProperties"/></summary>
        public const byte c_ImageDataProperties = 0x2A;
        /// <summary><see cref="ImageDataProperties"/></summary>
        public ImageDataProperties ImageDataProperties;
        #endregion

        protected override void Read(RplReader rr)
        {
            // The image properties marker must come first. Any other byte stops parsing.
            if (rr.ReadByte() != c_ImageDataProperties)
            {
                throw new RplParsingException();
            }

            ImageDataProperties = new ImageDataProperties();
            ImageDataProperties.ReadRec(rr);
        }
    }
}
