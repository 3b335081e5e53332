// The report section classes of the report XML (BerichtAbschnitt, its diagram and table); one copy, taken over
// from the older viewer (108, Report/XmlVorlagenDefinition.cs), whose TypZeileInhalt and TypSpalte stand
// in BSD_HE_Viewer_Core_File1.cs.
namespace Evdania.Viewer.Core.Report
{
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using System.ComponentModel;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5420")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class BerichtAbschnitt : IAbschnitt
    {
        #region Fields
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private string abfrageField;
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private BerichtAbschnittAbfrage2 abfrage2Field;
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private object itemField;
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private string nameField;
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private string bezeichnungField;
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private string hinweistextField;
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private decimal schriftgroesseField;
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private bool schriftgroesseFieldSpecified;
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private decimal zeilenabstandField;
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private bool zeilenabstandFieldSpecified;
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private TypOrientierung orientierungField;
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private bool anzeigenField;
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private BerichtAbschnittEnumDisplayMode enumDisplayModeField;
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private string relevanteTabelleField;
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private bool hatDatenField;
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private bool bedingungShowAbschnittResultField;
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private string invisibleKlasseField;
        #endregion Fields
        #region Constructors
        public BerichtAbschnitt()
        {
            this.orientierungField = TypOrientierung.Hochformat;
            this.anzeigenField = true;
            this.enumDisplayModeField = BerichtAbschnittEnumDisplayMode.NurDisplayName;
            this.hatDatenField = true;
            this.bedingungShowAbschnittResultField = true;
            this.invisibleKlasseField = "";
        }
        #endregion Constructors
        #region Properties
        public string Abfrage
        {
            get
            {
                return this.abfrageField;
            }
            set
            {
                this.abfrageField = value;
            }
        }

        public BerichtAbschnittAbfrage2 Abfrage2
        {
            get
            {
                return this.abfrage2Field;
            }
            set
            {
                this.abfrage2Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Tabelle", typeof(BerichtAbschnittTabelle))]
        [System.Xml.Serialization.XmlElementAttribute("Zeilenweise", typeof(BerichtAbschnittZeilenweise))]
        [System.Xml.Serialization.XmlElementAttribute("Diagramm", typeof(BerichtAbschnittDiagramm))]
        public object Item
        {
            get
            {
                return this.itemField;
            }
            set
            {
                this.itemField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "NMTOKEN")]
        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Bezeichnung
        {
            get
            {
                return this.bezeichnungField;
            }
            set
            {
                this.bezeichnungField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Hinweistext
        {
            get
            {
                return this.hinweistextField;
            }
            set
            {
                this.hinweistextField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Schriftgroesse
        {
            get
            {
                return this.schriftgroesseField;
            }
            set
            {
                this.schriftgroesseField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SchriftgroesseSpecified
        {
            get
            {
                return this.schriftgroesseFieldSpecified;
            }
            set
            {
                this.schriftgroesseFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Zeilenabstand
        {
            get
            {
                return this.zeilenabstandField;
            }
            set
            {
                this.zeilenabstandField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ZeilenabstandSpecified
        {
            get
            {
                return this.zeilenabstandFieldSpecified;
            }
            set
            {
                this.zeilenabstandFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(TypOrientierung.Hochformat)]
        public TypOrientierung Orientierung
        {
            get
            {
                return this.orientierungField;
            }
            set
            {
                this.orientierungField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(true)]
        public bool Anzeigen
        {
            get
            {
                return this.anzeigenField;
            }
            set
            {
                this.anzeigenField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(BerichtAbschnittEnumDisplayMode.NurDisplayName)]
        public BerichtAbschnittEnumDisplayMode EnumDisplayMode
        {
            get
            {
                return this.enumDisplayModeField;
            }
            set
            {
                this.enumDisplayModeField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RelevanteTabelle
        {
            get
            {
                return this.relevanteTabelleField;
            }
            set
            {
                this.relevanteTabelleField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(true)]
        public bool HatDaten
        {
            get
            {
                return this.hatDatenField;
            }
            set
            {
                this.hatDatenField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(true)]
        public bool BedingungShowAbschnittResult
        {
            get
            {
                return this.bedingungShowAbschnittResultField;
            }
            set
            {
                this.bedingungShowAbschnittResultField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string InvisibleKlasse
        {
            get
            {
                return this.invisibleKlasseField;
            }
            set
            {
                this.invisibleKlasseField = value;
            }
        }
        /// <summary>Ein leerer Abschnitt wird nicht gedruckt.</summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool HideEmpty { get; set; }

        /// <summary>Nicht bei den Funktionen Minimum, Maximum und Summe der Datenbank.</summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool NotInMinMaxSum { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Visible { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VisibleSpecified { get; set; }

        /// <summary>Nur für den internen Gebrauch.</summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool InternalUse { get; set; }

        /// <summary>SQL, die "true" oder "false" liefert: ob der Abschnitt gedruckt wird.</summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SQLVisible { get; set; }

        /// <summary>Der Abschnitt wird als Unterabschnitt eines Sammelabschnitts gedruckt, für die Variable (@1).</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Unterabschnitt { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string UnterabschnittVariable { get; set; }
        #endregion Properties

        #region Methods
        public virtual string Serialize()
        {
            XmlSerializer ser = new XmlSerializer(this.GetType());
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            ser.Serialize(stream, this);
            stream.Seek(0, System.IO.SeekOrigin.Begin);
            System.IO.StreamReader reader = new System.IO.StreamReader(stream);
            return reader.ReadToEnd();
        }

        public static bool Deserialize(string xml, out BerichtAbschnitt obj, out System.Exception exception)
        {
            exception = null;
            obj = null;
            try
            {
                System.IO.StringReader sr = new System.IO.StringReader(xml);
                System.Xml.XmlTextReader xtr = new System.Xml.XmlTextReader(sr);
                xtr.XmlResolver = null;
                System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(BerichtAbschnitt));
                obj = (BerichtAbschnitt)serializer.Deserialize(xtr);
                return true;
            }
            catch (System.Exception ex)
            {
                exception = ex;
                return false;
            }
        }

        public virtual bool SaveToFile(string fileName, out System.Exception exception)
        {
            exception = null;
            try
            {
                string xml = this.Serialize();
                System.IO.FileInfo fi = new System.IO.FileInfo(fileName);
                System.IO.StreamWriter sw = fi.CreateText();
                sw.WriteLine(xml);
                sw.Close();
                return true;
            }
            catch (System.Exception ex)
            {
                exception = ex;
                return false;
            }
        }

        public static bool LoadFromFile(string fileName, out BerichtAbschnitt obj, out System.Exception exception)
        {
            exception = null;
            obj = null;
            try
            {
                System.IO.FileStream stream = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                System.IO.StreamReader sr = new System.IO.StreamReader(stream);
                string xml = sr.ReadToEnd();
                sr.Close();
                stream.Close();
                return BerichtAbschnitt.Deserialize(xml, out obj, out exception);
            }
            catch (System.Exception ex)
            {
                exception = ex;
                return false;
            }
        }
        #endregion Methods
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5420")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class BerichtAbschnittDiagramm : TypGanglinie
    {
        #region Methods
        public virtual string Serialize()
        {
            XmlSerializer ser = new XmlSerializer(this.GetType());
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            ser.Serialize(stream, this);
            stream.Seek(0, System.IO.SeekOrigin.Begin);
            System.IO.StreamReader reader = new System.IO.StreamReader(stream);
            return reader.ReadToEnd();
        }

        public static bool Deserialize(string xml, out BerichtAbschnittDiagramm obj, out System.Exception exception)
        {
            exception = null;
            obj = null;
            try
            {
                System.IO.StringReader sr = new System.IO.StringReader(xml);
                System.Xml.XmlTextReader xtr = new System.Xml.XmlTextReader(sr);
                xtr.XmlResolver = null;
                System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(BerichtAbschnittDiagramm));
                obj = (BerichtAbschnittDiagramm)serializer.Deserialize(xtr);
                return true;
            }
            catch (System.Exception ex)
            {
                exception = ex;
                return false;
            }
        }

        public virtual bool SaveToFile(string fileName, out System.Exception exception)
        {
            exception = null;
            try
            {
                string xml = this.Serialize();
                System.IO.FileInfo fi = new System.IO.FileInfo(fileName);
                System.IO.StreamWriter sw = fi.CreateText();
                sw.WriteLine(xml);
                sw.Close();
                return true;
            }
            catch (System.Exception ex)
            {
                exception = ex;
                return false;
            }
        }

        public static bool LoadFromFile(string fileName, out BerichtAbschnittDiagramm obj, out System.Exception exception)
        {
            exception = null;
            obj = null;
            try
            {
                System.IO.FileStream stream = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                System.IO.StreamReader sr = new System.IO.StreamReader(stream);
                string xml = sr.ReadToEnd();
                sr.Close();
                stream.Close();
                return BerichtAbschnittDiagramm.Deserialize(xml, out obj, out exception);
            }
            catch (System.Exception ex)
            {
                exception = ex;
                return false;
            }
        }
        #endregion Methods

    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5420")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class BerichtAbschnittTabelle
    {
        #region Fields
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private string variableField;
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private List<BerichtAbschnittTabelleZeile> zeileField;
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private decimal blockabstandField;
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private bool mitZellenRahmenField;
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private double breiteField;
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private bool breiteFieldSpecified;
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private string pKeySpalteField;
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private string spezGruppierungSpalteField;
        #endregion Fields
        #region Constructors
        public BerichtAbschnittTabelle()
        {
            if ((this.zeileField == null))
            {
                this.zeileField = new List<BerichtAbschnittTabelleZeile>();
            }
            this.blockabstandField = new decimal(0);
            this.mitZellenRahmenField = false;
            this.pKeySpalteField = "NAME";
        }
        #endregion Constructors
        #region Properties
        public string Variable
        {
            get
            {
                return this.variableField;
            }
            set
            {
                this.variableField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Zeile")]
        public List<BerichtAbschnittTabelleZeile> Zeile
        {
            get
            {
                return this.zeileField;
            }
            set
            {
                this.zeileField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(typeof(decimal), "0")]
        public decimal Blockabstand
        {
            get
            {
                return this.blockabstandField;
            }
            set
            {
                this.blockabstandField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool MitZellenRahmen
        {
            get
            {
                return this.mitZellenRahmenField;
            }
            set
            {
                this.mitZellenRahmenField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Breite
        {
            get
            {
                return this.breiteField;
            }
            set
            {
                this.breiteField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BreiteSpecified
        {
            get
            {
                return this.breiteFieldSpecified;
            }
            set
            {
                this.breiteFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute("NAME")]
        public string PKeySpalte
        {
            get
            {
                return this.pKeySpalteField;
            }
            set
            {
                this.pKeySpalteField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SpezGruppierungSpalte
        {
            get
            {
                return this.spezGruppierungSpalteField;
            }
            set
            {
                this.spezGruppierungSpalteField = value;
            }
        }
        #endregion Properties

        #region Methods
        public virtual string Serialize()
        {
            XmlSerializer ser = new XmlSerializer(this.GetType());
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            ser.Serialize(stream, this);
            stream.Seek(0, System.IO.SeekOrigin.Begin);
            System.IO.StreamReader reader = new System.IO.StreamReader(stream);
            return reader.ReadToEnd();
        }

        public static bool Deserialize(string xml, out BerichtAbschnittTabelle obj, out System.Exception exception)
        {
            exception = null;
            obj = null;
            try
            {
                System.IO.StringReader sr = new System.IO.StringReader(xml);
                System.Xml.XmlTextReader xtr = new System.Xml.XmlTextReader(sr);
                xtr.XmlResolver = null;
                System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(BerichtAbschnittTabelle));
                obj = (BerichtAbschnittTabelle)serializer.Deserialize(xtr);
                return true;
            }
            catch (System.Exception ex)
            {
                exception = ex;
                return false;
            }
        }

        public virtual bool SaveToFile(string fileName, out System.Exception exception)
        {
            exception = null;
            try
            {
                string xml = this.Serialize();
                System.IO.FileInfo fi = new System.IO.FileInfo(fileName);
                System.IO.StreamWriter sw = fi.CreateText();
                sw.WriteLine(xml);
                sw.Close();
                return true;
            }
            catch (System.Exception ex)
            {
                exception = ex;
                return false;
            }
        }

        public static bool LoadFromFile(string fileName, out BerichtAbschnittTabelle obj, out System.Exception exception)
        {
            exception = null;
            obj = null;
            try
            {
                System.IO.FileStream stream = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                System.IO.StreamReader sr = new System.IO.StreamReader(stream);
                string xml = sr.ReadToEnd();
                sr.Close();
                stream.Close();
                return BerichtAbschnittTabelle.Deserialize(xml, out obj, out exception);
            }
            catch (System.Exception ex)
            {
                exception = ex;
                return false;
            }
        }
        #endregion Methods
    }
}
