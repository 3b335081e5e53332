using System;
using System.IO;
using System.Xml.Serialization;

namespace Evdania.Laengsschnitt.config
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class EvdaniaLaengsschnittTabelle
    {

        private EvdaniaLaengsschnittTabelleType tabelleField;

        private static XmlSerializer _serializer;

        private static XmlSerializer Serializer
        {
            get
            {
                if (_serializer == null)
                {
                    _serializer = new XmlSerializerFactory().CreateSerializer(typeof(EvdaniaLaengsschnittTabelle));
                }

                return _serializer;
            }
        }

        /// <summary>
        /// Loads the configuration.
        /// </summary>
        /// <param name="input">The input.</param>
        /// <returns>The configuration.</returns>
        public static EvdaniaLaengsschnittTabelle Deserialize(string input)
        {
            StringReader sr = null;
            try
            {
                sr = new System.IO.StringReader(input);
                return ((EvdaniaLaengsschnittTabelle)(Serializer.Deserialize(System.Xml.XmlReader.Create(sr))));

            }
            finally
            {
                if (sr != null)
                {
                    sr.Dispose();
                }
            }
        }

        /// <summary>
        /// Loads the EvdaniaLaengsschnittTabelle.
        /// </summary>
        /// <param name="fileName">The full filename.</param>
        /// <returns>The configuration.</returns>
        public static EvdaniaLaengsschnittTabelle LoadFromFile(string fileName)
        {
            FileStream fs = null;
            StreamReader sr = null;
            try
            {
                fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                sr = new StreamReader(fs);
                string xml = sr.ReadToEnd();
                sr.Close();
                fs.Close();

                return Deserialize(xml);
            }
            finally
            {
                fs?.Dispose();
                sr?.Dispose();
            }
        }

        /// <remarks/>
        public EvdaniaLaengsschnittTabelleType Tabelle
        {
            get { return this.tabelleField; }
            set { this.tabelleField = value; }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class EvdaniaLaengsschnittTabelleType
    {

        private EvdaniaLaengsschnittSpalteType[] spalteField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Spalte")]
        public EvdaniaLaengsschnittSpalteType[] Spalte
        {
            get { return this.spalteField; }
            set { this.spalteField = value; }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class EvdaniaLaengsschnittSpalteType
    {

        private string nameField;

        private string displayNameLongField;

        private string displayNameShortField;

        private string extensionField;

        private string unitField;

        private short nachkommastellenField;

        private bool nachkommastellenFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name
        {
            get { return this.nameField; }
            set { this.nameField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DisplayNameLong
        {
            get { return this.displayNameLongField; }
            set { this.displayNameLongField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DisplayNameShort
        {
            get { return this.displayNameShortField; }
            set { this.displayNameShortField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Extension
        {
            get { return this.extensionField; }
            set { this.extensionField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Unit
        {
            get { return this.unitField; }
            set { this.unitField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public short Nachkommastellen
        {
            get { return this.nachkommastellenField; }
            set { this.nachkommastellenField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NachkommastellenSpecified
        {
            get { return this.nachkommastellenFieldSpecified; }
            set { this.nachkommastellenFieldSpecified = value; }
        }
    }
}
