namespace Evdania.HE_Editor.Core.Datenuebernahme
{
    using System;
    using System.Globalization;
    using System.Reflection;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    /// <summary>
    /// Die Klasse <see cref="UebernahmeZuordnung" /> kapselt die Abbildung von einer Quell-Attributbeschreibung (z.B.
    /// <see cref="Evdania.Extran.Database.EreignisbibliothekOrtslageDO.OrtslageName" />) auf eine Zielattributbeschreibung wie z.B.
    /// Profil.
    /// <see cref="Evdania.HE_Editor.DataObjects.Profil.SchachtNr" />.
    /// </summary>
    [System.Serializable]
    public class UebernahmeZuordnung : IXmlSerializable
    {
        private Conversion _conversion;

        #region Konstruktors

        /// <summary>
        /// Initializes a new instance of the <see cref="UebernahmeZuordnung" /> class.
        /// </summary>
        public UebernahmeZuordnung() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="UebernahmeZuordnung" /> class.
        /// </summary>
        /// <param name="forPropertyInfo">Die Zieleigenschaft, auf welche zugeordnet werden soll</param>
        public UebernahmeZuordnung(PropertyInfo forPropertyInfo)
        {
            ForPropertyInfo = forPropertyInfo;
        }

        #endregion

        #region Auswahlen

        /// <summary>
        /// Gibt an, dass das Ziel ausgewählt wurde, aber der Wert kommt nicht explizit aus der Quelle, sondern dynamisch während
        /// der Datenübernahme
        /// </summary>
        public bool UseAutomaticValue
        {
            get;
            set;
        }

        /// <summary>
        /// Die Zieleigenschaft, auf welche zugeordnet werden soll
        /// </summary>
        public PropertyInfo ForPropertyInfo { get; set; }

        /// <summary>
        /// Der Attributname in der importierten Quelle, im Regelfall jedoch das importierte Attribut in einer DataTable-Referenz
        /// </summary>
        public string ColumnNameInFeatureSet { get; set; }

        /// <summary>
        /// Ob ein Zeichenkettenwert für die Zuordnung vorhanden ist
        /// </summary>
        public bool HasStringValue => !string.IsNullOrEmpty(StringValue);

        /// <summary>
        /// Der Zeichenkettenwert, welcher im Zuordnungsmapping angegeben wurde
        /// </summary>
        public string StringValue { get; set; }

        /// <summary>
        /// Ob ein numerischer Wert in <see cref="NumericValue" /> für die Zuordnung vorhanden ist.
        /// </summary>
        public bool HasNumericValue => NumericValue.HasValue;

        /// <summary>
        /// Der numerische Wert, welcher im Zuordnungsmapping angegeben wurde
        /// </summary>
        public int? NumericValue { get; set; }

        /// <summary>
        /// Ob ein boolescher Wert in <see cref="BoolValue" /> für die Zuordnung vorhanden ist.
        /// </summary>
        public bool HasBoolValue => BoolValue.HasValue;

        /// <summary>
        /// Der boolsche Wert, welcher im Zuordnungsmapping angegeben wurde
        /// </summary>
        public bool? BoolValue { get; set; }

        #endregion

        #region Konversions-/Mapping-Operatoren

        /// <summary>
        /// Enthält die als String vorhandene Konversionsbeschreibung für eine numerische Konversion.
        /// </summary>
        public bool HasConversionAsString => !string.IsNullOrEmpty(ConversionAsString);

        /// <summary>
        /// Enthält die als String vorhandene Konversionsbeschreibung für eine numerische Konversion.
        /// </summary>
        public string ConversionAsString { get; set; }

        /// <summary>
        /// Enthält die entstandene Aufzählung bestehend aus Kombinationen der Werte in der HEManager-Datenbasis mit den
        /// entsprechenden Ordinalwerten der zuzuordnenden Enumeration innerhalb der HE-Editor-Domäne.
        /// Im Gegensatz zu <see cref="TextOp" /> und damit zu <see cref="ConversionAsString" /> geht es nicht
        /// um numerische Differenzen, sondern um generische Korrespondenz-Tabellen ohne direkten logischen Zusammenhang.
        /// Ein Flag hierfür ist nötig, weil Enumerationen auch den Wert 0 haben könnten, welcher dann
        /// auch einer nichtinitialisierten Testgröße entspricht.
        /// </summary>
        public bool HasEnumMapping => EnumMapping != null;

        /// <summary>
        /// Enthält die entstandene Aufzählung bestehend aus Kombinationen der Werte in der HEManager-Datenbasis mit den
        /// entsprechenden Ordinalwerten der zuzuordnenden Enumeration innerhalb der HE-Editor-Domäne.
        /// Im Gegensatz zu <see cref="TextOp" /> und damit zu <see cref="ConversionAsString" /> geht es nicht
        /// um numerische Differenzen, sondern um generische Korrespondenz-Tabellen ohne direkten logischen Zusammenhang.
        /// </summary>
        public UebernahmeAufzaehlungMapping EnumMapping { get; set; }

        #region Boolsche Operatoren

        /// <summary>
        /// Enthält eine <see cref="IUebernahmeTextOp" />, die bei der Zuweisung genutzt wird, um eine Verkürzung
        /// des zu übernehmenden Textdatenfeldes zu erreichen.
        /// </summary>
        public bool HasTextOp => TextOp != null;

        /// <summary>
        /// Enthält eine <see cref="IUebernahmeTextOp" />, die bei der Zuweisung genutzt wird, um eine Verkürzung
        /// des zu übernehmenden Textdatenfeldes zu erreichen.
        /// </summary>
        public IUebernahmeTextOp TextOp { get; set; }

        /// <summary>
        /// Der Typbezeichner des <see cref="TextOp" />
        /// </summary>
        public string TextOpType => TextOp?.TextOpType;

        #endregion

        /// <summary>
        /// Indiziert, ob die Konversion vorhanden ist
        /// </summary>
        public bool HasConversion => Conversion != null;

        /// <summary>
        /// Enthält eine optionale numerische Konversion (siehe auch <see cref="Conversion" />),
        /// wenn z.B. ein Zielattribut in Metern angegeben ist, die Datenmodellierung jedoch eine andere
        /// Maßeinheit nutzt. Viele Attribute sind bereits typisiert und mit einer Einheit (<see cref="Evdania.Extran.Database.UnitAttribute" />)
        /// versehen.
        /// </summary>
        public Conversion Conversion
        {
            get
            {
                return _conversion;
            }
            set
            {
                _conversion = value;
                // Keeps the serialized description in step with the object; only the string
                // survives a write/read round trip, since the delegate cannot be stored and
                // Conversion stays null after ReadXml.
                ConversionAsString = _conversion?.ToString();
            }
        }

        #endregion

        #region Weitere Eigenschaften

        /// <summary>
        /// Der Wert gibt an, ob die Propiertyinformation in Propertoinformationenen-Liste (verweisDaten) bereits
        /// hinzugefügt ist.
        /// </summary>
        public bool RefErzeugen
        {
            get;
            set;
        }

        #endregion

        /// <summary>
        /// Interface-Methode für <see cref="IXmlSerializable" />
        /// </summary>
        /// <returns><see langword="null" /></returns>
        public XmlSchema GetSchema() { return null; }

        /// <summary>
        /// Interface-Methode für <see cref="IXmlSerializable" />
        /// </summary>
        /// <param name="writer">XmlWriter-Stream</param>
        public void WriteXml(XmlWriter writer)
        {
            if (ForPropertyInfo != null)
            {
                // Type and property are written as two attributes because PropertyInfo itself is
                // not XML-serializable; ReadXml resolves them again by reflection.
                writer.WriteAttributeString("AssemblyQualifiedTypeName", ForPropertyInfo.DeclaringType.AssemblyQualifiedName);
                writer.WriteAttributeString("PropertyName", ForPropertyInfo.Name);
            }
            if (!string.IsNullOrEmpty(ColumnNameInFeatureSet))
            {
                writer.WriteAttributeString("ColumnNameInFeatureSet", ColumnNameInFeatureSet);
            }
            if (HasNumericValue)
            {
                writer.WriteAttributeString("NumericValue", NumericValue.Value.ToString(CultureInfo.InvariantCulture));
            }
            if (HasStringValue)
            {
                writer.WriteAttributeString("StringValue", StringValue);
            }
            if (HasBoolValue)
            {
                // bool.ToString yields "True"/"False"; ReadXml lowercases before
                // XmlConvert.ToBoolean, which accepts only the lowercase forms.
                writer.WriteAttributeString("BoolValue", BoolValue.ToString());
            }
            if (HasConversionAsString)
            {
                writer.WriteAttributeString("ConversionAsString", ConversionAsString);
            }

            // Attributes must all be written before the child content below, since XmlWriter
            // cannot add attributes once an element's content has started.
            writer.WriteAttributeString("UseAutomaticValue", UseAutomaticValue.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString("HasEnumMapping", HasEnumMapping.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString("HasTextOp", HasTextOp.ToString(CultureInfo.InvariantCulture));

            // Enum mapping and text op are mutually exclusive on write: if both are set, only the
            // enum mapping is kept.
            if (HasEnumMapping)
            {
                EnumMapping?.WriteXml(writer);
            }
            else if (HasTextOp)
            {
                // The type name is stored as text so ReadXml can pick the concrete
                // IUebernahmeTextOp to create.
                writer.WriteAttributeString("TextOpType", TextOpType);
                TextOp.WriteXml(writer);
            }

        }

        /// <summary>
        /// Interface-Methode für <see cref="IXmlSerializable" />
        /// </summary>
        /// <param name="reader">XmlReader-Stream</param>
        public void ReadXml(XmlReader reader)
        {
            // Positions on the element so its attributes are readable; every attribute is read
            // before any child is consumed.
            reader.MoveToContent();

            if (reader.HasAttributes)
            {
                var asst = reader.GetAttribute("AssemblyQualifiedTypeName");
                var pn = reader.GetAttribute("PropertyName");
                if (!string.IsNullOrEmpty(asst) && !string.IsNullOrEmpty(pn))
                {
                    var clrType = Type.GetType(asst);
                    // Type.GetType returns null for an unresolvable name, which leaves
                    // ForPropertyInfo null just as a renamed property does, making
                    // IsValid false.
                    ForPropertyInfo = clrType?.GetProperty(pn);
                }
                ColumnNameInFeatureSet = reader.GetAttribute("ColumnNameInFeatureSet");
                StringValue = reader.GetAttribute("StringValue");
                var numericValue = reader.GetAttribute("NumericValue");
                if (numericValue != null)
                {
                    NumericValue = XmlConvert.ToInt32(numericValue);
                }
                var bl = reader.GetAttribute("BoolValue");
                if (bl != null)
                {
                    BoolValue = XmlConvert.ToBoolean(bl.ToLower());
                }

                ConversionAsString = reader.GetAttribute("ConversionAsString");
                // This attribute is always written by WriteXml; a file without it fails here.
                UseAutomaticValue = XmlConvert.ToBoolean(reader.GetAttribute("UseAutomaticValue").ToLower());

                var hasEnumMapping = reader.GetAttribute("HasEnumMapping");
                if (hasEnumMapping != null && XmlConvert.ToBoolean(hasEnumMapping.ToLower()))
                {
                    EnumMapping = new UebernahmeAufzaehlungMapping();
                    // Consumes the child list and the end tag of this element via ReadEndElement.
                    EnumMapping.ReadXml(reader);
                }

                var hasTextOp = reader.GetAttribute("HasTextOp");
                if (hasTextOp != null && XmlConvert.ToBoolean(hasTextOp.ToLower()))
                {
                    var textOpTypeStr = reader.GetAttribute("TextOpType");
                    // Only the two known type names are recognised; any other name leaves TextOp
                    // null before ReadXml is called on it.
                    if (textOpTypeStr == typeof(UebernahmeShortenTextOp).Name)
                    {
                        TextOp = new UebernahmeShortenTextOp();
                    }
                    else if (textOpTypeStr == typeof(UebernahmeRegExpOp).Name)
                    {
                        TextOp = new UebernahmeRegExpOp();
                    }
                    TextOp.ReadXml(reader);
                }
            }
            // Advances past this element; whether that skips further depends on how far the nested
            // reads above already went.
            reader.Read();
        }

        /// <summary>
        /// Überschreibung für eine textliche Zusammenfassung der wichtigsten Informationen
        /// </summary>
        /// <returns>Die textliche Zusammenfassung</returns>
        public override string ToString()
        {
            return $"Conversion: {_conversion}, UseAutomaticValue: {UseAutomaticValue}, ForPropertyInfo: {ForPropertyInfo}, ColumnNameInFeatureSet: {ColumnNameInFeatureSet}, HasStringValue: {HasStringValue}, StringValue: {StringValue}, HasNumericValue: {HasNumericValue}, NumericValue: {NumericValue}, HasConversionAsString: {HasConversionAsString}, ConversionAsString: {ConversionAsString}, HasEnumMapping: {HasEnumMapping}, EnumMapping: {EnumMapping}, HasConversion: {HasConversion}, Conversion: {Conversion}, IsValid: {IsValid}, IsZuweisungAusDatenquelle: {IsZuweisungAusDatenquelle}";
        }

        /// <summary>
        /// Gibt an, ob die Zuordnung sinnvoll zuweisbar ist.
        /// </summary>
        public bool IsValid
        {
            get
            {
                if (ForPropertyInfo == null)
                {
                    return false;
                }

                if (UseAutomaticValue)
                {
                    return true;
                }

                // Without a source column a fixed value is required. An empty StringValue still
                // counts here because only null is tested, although HasStringValue treats empty as
                // absent.
                if (string.IsNullOrWhiteSpace(ColumnNameInFeatureSet))
                {
                    if (!NumericValue.HasValue && StringValue == null && !BoolValue.HasValue)
                    {
                        return false;
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// Gibt an, ob die Zuordnung aus einer Datenquelle (Shape, Datenbank etc.) erfolgt.
        /// </summary>
        public bool IsZuweisungAusDatenquelle => !string.IsNullOrEmpty(ColumnNameInFeatureSet);

    }

}
