namespace Evdania.HE_Editor.Core.Datenuebernahme
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;

    /// <summary>
    /// Die Klasse <see cref="UebernahmeZuordnungen" /> dient ausschließlich der Serialisierung von Abbildungen
    /// innerhalb der <i>HE-Manager</i>-Datenübernahme, speziell der Übernahme von Modellobjekten wie <see cref="Evdania.Extran.Database.EreignisbibliothekNetknotenDO" />
    /// auf HE-Editor-Domänen-Modellobjekten. <see cref="UebernahmeZuordnungen" /> fungiert als ein Wurzelelement für alle Abbildungen
    /// von Attributen auf Klassenebene (z.B. Abbildung des Attributs <i>Name</i> von <see cref="Evdania.Extran.Database.EreignisbibliothekOrtslageDO" /> 
    /// auf die Eigenschaft <see cref="Evdania.HE_Editor.DataObjects.Profil.SchachtNr" />.
    /// </summary>
    [System.Serializable]
    [XmlRoot("UebernahmeZuordnungen")]
    public class UebernahmeZuordnungen
    {
        private Type _forType;

        private string _typeString;

        /// <summary>
        /// Gibt den Typ an, auf welchen die hier abgebildeten Zuordnungen <see cref="UebernahmeZuordnung" />
        /// vorzunehmen sind.
        /// </summary>
        [XmlIgnore]
        public Type ForType
        {
            get
            {
                return _forType;
            }
            set
            {
                _forType = value;
                // Keeps TypeString in step so the serialized attribute always reflects the current
                // type; null clears both.
                TypeString = _forType?.AssemblyQualifiedName;
            }
        }

        /// <summary>
        /// Der <see cref="ForType" /> aus der Datenübernahme als String-Literal, sodass die Serialisierung funktionieren kann,
        /// weil der Setter des Konstruktors über die fehlende <i>XmlSerialization</i>-Unterstützung von <see cref="Type" /> nicht eingelesen werden kann.
        /// </summary>
        [XmlAttribute]
        public string TypeString
        {
            get
            {
                return _typeString;
            }
            set
            {
                _typeString = value;
                // This setter is what XmlSerializer calls on load, so ForType is restored here.
                // Type.GetType returns null when the assembly-qualified name cannot be resolved,
                // leaving ForType null while TypeString keeps the text.
                _forType = _typeString == null ? null : Type.GetType(_typeString);
            }
        }

        /// <summary>
        /// Liste von Abbildungen (<see cref="UebernahmeZuordnung" />) für eine Klasse <see cref="ForType" />
        /// </summary>
        public List<UebernahmeZuordnung> Zuordnungen
        {
            get;
            set;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UebernahmeZuordnungen" /> class.
        /// </summary>
        public UebernahmeZuordnungen()
        {
            // Always non-null after construction, so callers can add entries without a null check.
            Zuordnungen = new List<UebernahmeZuordnung>();
        }

        /// <summary>
        /// Erzeugt einen Serializer für den Typ <see cref="UebernahmeZuordnungen" />
        /// </summary>
        /// <returns>Das Serialisierungsobjekt</returns>
        public static XmlSerializer GetSerializer()
        {
            return new XmlSerializer(typeof(UebernahmeZuordnungen));
        }

    }

}
