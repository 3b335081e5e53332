namespace Evdania.HE_Editor.Core.Datenuebernahme
{
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    /// <summary>
    /// Die Klasse <see cref="UebernahmeShortenTextOp" /> ermöglicht die Kürzung von Textwerten der HEManager-Datenbasis
    /// vor der Zuweisung über die Datenübernahme.
    /// Über die Eigenschaft <see cref="IUebernahmeTextOp.Apply" /> werden die Parameter (Anfangsposition 1-basiert,
    /// Länge des zu behaltenden Textes) genutzt, um einen Teil des übergebenen <i>Strings</i> zurückzugeben.
    /// </summary>
    [System.Serializable]
    public class UebernahmeShortenTextOp : IXmlSerializable, IUebernahmeTextOp
    {
        /// <summary>
        /// Anfangsposition (1-basiert) des zu übernehmenden Textes.
        /// </summary>
        public int StartPositionOneBased
        {
            get;
            private set;
        }

        /// <summary>
        /// Die Länge des zu übernehmenden Textes.
        /// </summary>
        public int Length
        {
            get;
            private set;
        }

        /// <summary>
        /// Die Bezeichnung ist nur informativ
        /// </summary>
        public string TextOpType
        {
            get { return GetType().Name; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UebernahmeShortenTextOp" /> class.
        /// </summary>
        public UebernahmeShortenTextOp() { }

        /// <summary>
        /// Konstruktor unter Angabe von Anfangsposition (1-basiert) und Länge des zu übernehmenden Textwertes
        /// </summary>
        /// <param name="startPositionOneBased">Anfangsposition (1-basiert) des zu übernehmenden Textes</param>
        /// <param name="length">Die Länge des zu übernehmenden Textes</param>
        public UebernahmeShortenTextOp(int startPositionOneBased, int length)
        {
            StartPositionOneBased = startPositionOneBased;
            Length = length;
        }

        /// <summary>
        /// Interface-Implementierung <see cref="IUebernahmeTextOp.Apply" />: Lesen des übergebenen Wertes in HEManager-Datenbasis
        /// und Rückgabe des Teilstrings durch <see cref="string.Substring(int)" />.
        /// </summary>
        /// <param name="str">Der zu verkürzende Zeichenkettenwert</param>
        /// <returns>Die hier ermittelte Zeichenkette</returns>
        public string Apply(string str)
        {
            // The stored start is 1-based: a value of 3 applied to "ABCDEFG" begins at index 2,
            // 'C'.
            var indexStart = StartPositionOneBased - 1;
            int len = str.Length;
            // A start past the end of the text yields an empty string rather than an out-of-range
            // exception.
            if (indexStart >= len)
            {
                return string.Empty;
            }
            // Wenn der Start-0-basiert + Länge größer als Stringlänge ist -> alles ab index zurückgeben
            if (indexStart + Length >= len)
            {
                return str.Substring(indexStart);
            }
            // Start 2, length 3 on "ABCDEFG" gives "BCD".
            return str.Substring(indexStart, Length);
        }

        /// <summary>
        /// Interface-Implementierung <see cref="IXmlSerializable.GetSchema" />
        /// </summary>
        /// <returns><see langword="null" /></returns>
        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Interface-Implementierung <see cref="IXmlSerializable.ReadXml" />
        /// </summary>
        /// <param name="reader">XmlReader-Stream</param>
        public void ReadXml(XmlReader reader)
        {
            var serInt = new XmlSerializer(typeof(int));
            // Moves past the enclosing start tag; the two ints follow as sibling elements in the
            // order WriteXml wrote them, start first, then length.
            reader.Read();
            StartPositionOneBased = (int)serInt.Deserialize(reader);
            // Relies on the reader being positioned on the second int element after the first
            // Deserialize; swapping the write order would silently swap start and length.
            Length = (int)serInt.Deserialize(reader);
            reader.ReadEndElement();
        }

        /// <summary>
        /// Interface-Implementierung <see cref="IXmlSerializable.WriteXml" />
        /// </summary>
        /// <param name="writer">XmlWriter-Stream</param>
        public void WriteXml(XmlWriter writer)
        {
            var serInt = new XmlSerializer(typeof(int));
            serInt.Serialize(writer, StartPositionOneBased);
            serInt.Serialize(writer, Length);
        }

    }

}
