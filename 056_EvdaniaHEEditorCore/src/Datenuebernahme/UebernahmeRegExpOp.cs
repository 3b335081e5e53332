namespace Evdania.HE_Editor.Core.Datenuebernahme
{
    using System.Text.RegularExpressions;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    /// <summary>
    /// Die Klasse <see cref="UebernahmeRegExpOp" /> ist eine <see cref="IUebernahmeTextOp" />
    /// und ermöglicht Transformationen des Quell-Strings anhand von <see cref="Regex" />.
    /// </summary>
    [System.Serializable]
    public class UebernahmeRegExpOp : IXmlSerializable, IUebernahmeTextOp
    {
        /// <summary>
        /// Enthält den ungeprüften RegExp-Text, nach welcher die Transformationen ausgeführt werden sollen.
        /// Siehe auch <see cref="Regex" />.
        /// </summary>
        public string Expression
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
        /// Initializes a new instance of the <see cref="UebernahmeRegExpOp" /> class.
        /// </summary>
        public UebernahmeRegExpOp() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="UebernahmeRegExpOp" /> class.
        /// </summary>
        /// <param name="regexp">Reguläre Ausdrucksdefinition</param>
        public UebernahmeRegExpOp(string regexp)
        {
            Expression = regexp;
        }

        /// <summary>
        /// Interface-Implementierung <see cref="IUebernahmeTextOp.Apply" />: Verarbeitung des <see cref="Match" />-Ergebnisses
        /// auf den RegExp-String.
        /// </summary>
        /// <param name="str">Der zu verarbeitende String</param>
        /// <returns>Das Ergebnis des Matchings, falls ein Treffer gefunden wurde, ansonsten <see cref="string.Empty" /></returns>
        public string Apply(string str)
        {
            // Only the first match is used; the expression is taken as stored, so an invalid
            // pattern surfaces here as an exception at apply time, not when it is loaded.
            var match = Regex.Match(str, Expression);
            // Returns on the first iteration, so this acts as an if: the matched substring on
            // success, otherwise an empty string.
            while (match.Success)
            {
                return match.Value;
            }
            return string.Empty;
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
            var serString = new XmlSerializer(typeof(string));
            // Steps into the enclosing element so the serializer reads the single string element
            // WriteXml produced.
            reader.Read();
            Expression = (string)serString.Deserialize(reader);
            reader.ReadEndElement();
        }

        /// <summary>
        /// Interface-Implementierung <see cref="IXmlSerializable.WriteXml" />
        /// </summary>
        /// <param name="writer">XmlWriter-Stream</param>
        public void WriteXml(XmlWriter writer)
        {
            var serString = new XmlSerializer(typeof(string));
            // Writes one string element inside the caller's element; ReadXml expects exactly this
            // single child.
            serString.Serialize(writer, Expression);
        }

    }

}
