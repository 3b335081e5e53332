using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Xml;
using System.Windows.Forms;

namespace Evdania.Viewer.ProjektEinstellungen
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.4016")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TypDiagramm))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TypLaengsschnitt))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TypTabelle))]
    public class TypFenster {

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string nameField;

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private int xField;

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private int yField;

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private int heightField;

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private int widthField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int X {
            get {
                return this.xField;
            }
            set {
                this.xField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Y {
            get {
                return this.yField;
            }
            set {
                this.yField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Height {
            get {
                return this.heightField;
            }
            set {
                this.heightField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Width {
            get {
                return this.widthField;
            }
            set {
                this.widthField = value;
            }
        }

        /// <summary>
        /// Serializes current TypFenster object into an XML document
        /// </summary>
        /// <returns>string XML value</returns>
        public virtual string Serialize() {
            System.Xml.Serialization.XmlSerializer s = new System.Xml.Serialization.XmlSerializer(this.GetType());
            MemoryStream memoryStream = new MemoryStream();
            s.Serialize(memoryStream, this);
            memoryStream.Seek(0, SeekOrigin.Begin);
            StreamReader reader = new StreamReader(memoryStream);
            return reader.ReadToEnd();
        }

        /// <summary>
        /// Deserializes workflow markup into an TypFenster object
        /// </summary>
        /// <param name="xml">string workflow markup to deserialize</param>
        /// <param name="obj">Output TypFenster object</param>
        /// <param name="exception">output Exception value if deserialize failed</param>
        /// <returns>true if this TypFenster object can be deserialized</returns>
        public static bool Deserialize(string xml, out TypFenster obj, out System.Exception exception) {
            exception = null;
            obj = null;

            try {
                StringReader stringReader = new StringReader(xml);
                XmlTextReader xmlReader = new XmlTextReader(stringReader);
                xmlReader.XmlResolver = null;
                XmlSerializer serializer = new XmlSerializer(typeof(TypFenster));
                obj = ((TypFenster)(serializer.Deserialize(xmlReader)));
                return true;
            } catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }

        /// <summary>
        /// Serializes current TypFenster object into file
        /// </summary>
        /// <param name="fileName">full path of outupt xml file</param>
        /// <param name="exception">output Exception value if failed</param>
        /// <returns>true if can serialize and save into file; otherwise, false</returns>
        public virtual bool SaveToFile(string fileName, out System.Exception exception) {
            exception = null;
            try {
                string xmlString = Serialize();
                FileInfo xmlFile = new FileInfo(fileName);
                StreamWriter file = xmlFile.CreateText();
                file.WriteLine(xmlString);
                file.Close();
                return true;
            } catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }

        /// <summary>
        /// Deserializes xml markup from file into an TypFenster object
        /// </summary>
        /// <param name="fileName">string xml file to load and deserialize</param>
        /// <param name="obj">Output TypFenster object</param>
        /// <param name="exception">output Exception value if deserialize failed</param>
        /// <returns>true if this TypFenster object can be deserialized</returns>
        public static bool LoadFromFile(string fileName, out TypFenster obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                FileStream file = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                StreamReader sr = new StreamReader(file);
                string xmlString = sr.ReadToEnd();
                sr.Close();
                file.Close();

                return TypFenster.Deserialize(xmlString, out obj, out exception);
            } catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.4016")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class TypDiagramm : TypFenster {

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string ganglinientypField;

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string abschnittsnameField;

        public override string ToString() {
			String result = this.Name;

			if (this.Name.Length < 10) {
				result = this.Name.PadRight(10, ' ');
			}
            return result + " (" + this.Ganglinientyp + ")";
        }

        public static Int32 CompareByElementname(TypDiagramm x, TypDiagramm y) {
            Int32 cmpResult = 0;
            if (x.Name.Length != y.Name.Length) {
                cmpResult = x.Name.Length.CompareTo(y.Name.Length);
            }
            if (cmpResult == 0) {
                cmpResult = (x.Name + x.Ganglinientyp).CompareTo(y.Name + y.Ganglinientyp);
            }
            return cmpResult;
        }

        public static Int32 CompareByGLTyp(TypDiagramm x, TypDiagramm y) {
            Int32 cmpResult = 0;

            cmpResult = x.Ganglinientyp.CompareTo(y.Ganglinientyp);
            if (cmpResult == 0) {
                cmpResult = x.Name.CompareTo(y.Name);
            }
            return cmpResult;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Ganglinientyp {
            get {
                return this.ganglinientypField;
            }
            set {
                this.ganglinientypField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Abschnittsname {
            get {
                return this.abschnittsnameField;
            }
            set {
                this.abschnittsnameField = value;
            }
        }

        /// <summary>
        /// Serializes current TypDiagramm object into an XML document
        /// </summary>
        /// <returns>string XML value</returns>
        public virtual string Serialize() {
            System.Xml.Serialization.XmlSerializer s = new System.Xml.Serialization.XmlSerializer(this.GetType());
            MemoryStream memoryStream = new MemoryStream();
            s.Serialize(memoryStream, this);
            memoryStream.Seek(0, SeekOrigin.Begin);
            StreamReader reader = new StreamReader(memoryStream);
            return reader.ReadToEnd();
        }

        /// <summary>
        /// Deserializes workflow markup into an TypDiagramm object
        /// </summary>
        /// <param name="xml">string workflow markup to deserialize</param>
        /// <param name="obj">Output TypDiagramm object</param>
        /// <param name="exception">output Exception value if deserialize failed</param>
        /// <returns>true if this TypDiagramm object can be deserialized</returns>
        public static bool Deserialize(string xml, out TypDiagramm obj, out System.Exception exception) {
            exception = null;
            obj = null;

            try {
                StringReader stringReader = new StringReader(xml);
                XmlTextReader xmlReader = new XmlTextReader(stringReader);
                xmlReader.XmlResolver = null;
                XmlSerializer serializer = new XmlSerializer(typeof(TypDiagramm));
                obj = ((TypDiagramm)(serializer.Deserialize(xmlReader)));
                return true;
            } catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }

        /// <summary>
        /// Serializes current TypDiagramm object into file
        /// </summary>
        /// <param name="fileName">full path of outupt xml file</param>
        /// <param name="exception">output Exception value if failed</param>
        /// <returns>true if can serialize and save into file; otherwise, false</returns>
        public virtual bool SaveToFile(string fileName, out System.Exception exception) {
            exception = null;
            try {
                string xmlString = Serialize();
                FileInfo xmlFile = new FileInfo(fileName);
                StreamWriter file = xmlFile.CreateText();
                file.WriteLine(xmlString);
                file.Close();
                return true;
            } catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }

        /// <summary>
        /// Deserializes xml markup from file into an TypDiagramm object
        /// </summary>
        /// <param name="fileName">string xml file to load and deserialize</param>
        /// <param name="obj">Output TypDiagramm object</param>
        /// <param name="exception">output Exception value if deserialize failed</param>
        /// <returns>true if this TypDiagramm object can be deserialized</returns>
        public static bool LoadFromFile(string fileName, out TypDiagramm obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                FileStream file = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                StreamReader sr = new StreamReader(file);
                string xmlString = sr.ReadToEnd();
                sr.Close();
                file.Close();

                return TypDiagramm.Deserialize(xmlString, out obj, out exception);
            } catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.4016")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class TypLaengsschnitt : TypFenster {

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private List<string> knotenlisteField;

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private List<string> kantenlisteField;

        public override string ToString() {
            return this.Name;
        }

        public TypLaengsschnitt() {
            if ((this.kantenlisteField == null)) {
                this.kantenlisteField = new List<string>();
            }
            if ((this.knotenlisteField == null)) {
                this.knotenlisteField = new List<string>();
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Knotenliste")]
        public List<string> Knotenliste {
            get {
                return this.knotenlisteField;
            }
            set {
                this.knotenlisteField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Kantenliste")]
        public List<string> Kantenliste {
            get {
                return this.kantenlisteField;
            }
            set {
                this.kantenlisteField = value;
            }
        }

        /// <summary>
        /// Serializes current TypLaengsschnitt object into an XML document
        /// </summary>
        /// <returns>string XML value</returns>
        public virtual string Serialize() {
            System.Xml.Serialization.XmlSerializer s = new System.Xml.Serialization.XmlSerializer(this.GetType());
            MemoryStream memoryStream = new MemoryStream();
            s.Serialize(memoryStream, this);
            memoryStream.Seek(0, SeekOrigin.Begin);
            StreamReader reader = new StreamReader(memoryStream);
            return reader.ReadToEnd();
        }

        /// <summary>
        /// Deserializes workflow markup into an TypLaengsschnitt object
        /// </summary>
        /// <param name="xml">string workflow markup to deserialize</param>
        /// <param name="obj">Output TypLaengsschnitt object</param>
        /// <param name="exception">output Exception value if deserialize failed</param>
        /// <returns>true if this TypLaengsschnitt object can be deserialized</returns>
        public static bool Deserialize(string xml, out TypLaengsschnitt obj, out System.Exception exception) {
            exception = null;
            obj = null;

            try {
                StringReader stringReader = new StringReader(xml);
                XmlTextReader xmlReader = new XmlTextReader(stringReader);
                xmlReader.XmlResolver = null;
                XmlSerializer serializer = new XmlSerializer(typeof(TypLaengsschnitt));
                obj = ((TypLaengsschnitt)(serializer.Deserialize(xmlReader)));
                return true;
            } catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }

        /// <summary>
        /// Serializes current TypLaengsschnitt object into file
        /// </summary>
        /// <param name="fileName">full path of outupt xml file</param>
        /// <param name="exception">output Exception value if failed</param>
        /// <returns>true if can serialize and save into file; otherwise, false</returns>
        public virtual bool SaveToFile(string fileName, out System.Exception exception) {
            exception = null;

            try {
                string xmlString = Serialize();
                FileInfo xmlFile = new FileInfo(fileName);
                StreamWriter file = xmlFile.CreateText();
                file.WriteLine(xmlString);
                file.Close();
                return true;
            } catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }

        /// <summary>
        /// Deserializes xml markup from file into an TypLaengsschnitt object
        /// </summary>
        /// <param name="fileName">string xml file to load and deserialize</param>
        /// <param name="obj">Output TypLaengsschnitt object</param>
        /// <param name="exception">output Exception value if deserialize failed</param>
        /// <returns>true if this TypLaengsschnitt object can be deserialized</returns>
        public static bool LoadFromFile(string fileName, out TypLaengsschnitt obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                FileStream file = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                StreamReader sr = new StreamReader(file);
                string xmlString = sr.ReadToEnd();
                sr.Close();
                file.Close();

                return TypLaengsschnitt.Deserialize(xmlString, out obj, out exception);
            } catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.4016")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class TypTabelle : TypFenster {

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string tabellentitelField;

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string artField;

        public override string ToString() {
            return this.Tabellentitel;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Tabellentitel {
            get {
                return this.tabellentitelField;
            }
            set {
                this.tabellentitelField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Art {
            get {
                return this.artField;
            }
            set {
                this.artField = value;
            }
        }

        /// <summary>
        /// Serializes current TypTabelle object into an XML document
        /// </summary>
        /// <returns>string XML value</returns>
        public virtual string Serialize() {
            System.Xml.Serialization.XmlSerializer s = new System.Xml.Serialization.XmlSerializer(this.GetType());
            MemoryStream memoryStream = new MemoryStream();
            s.Serialize(memoryStream, this);
            memoryStream.Seek(0, SeekOrigin.Begin);
            StreamReader reader = new StreamReader(memoryStream);
            return reader.ReadToEnd();
        }

        /// <summary>
        /// Deserializes workflow markup into an TypTabelle object
        /// </summary>
        /// <param name="xml">string workflow markup to deserialize</param>
        /// <param name="obj">Output TypTabelle object</param>
        /// <param name="exception">output Exception value if deserialize failed</param>
        /// <returns>true if this TypTabelle object can be deserialized</returns>
        public static bool Deserialize(string xml, out TypTabelle obj, out System.Exception exception) {
            exception = null;
            obj = null;

            try {
                StringReader stringReader = new StringReader(xml);
                XmlTextReader xmlReader = new XmlTextReader(stringReader);
                xmlReader.XmlResolver = null;
                XmlSerializer serializer = new XmlSerializer(typeof(TypTabelle));
                obj = ((TypTabelle)(serializer.Deserialize(xmlReader)));
                return true;
            } catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }

        /// <summary>
        /// Serializes current TypTabelle object into file
        /// </summary>
        /// <param name="fileName">full path of outupt xml file</param>
        /// <param name="exception">output Exception value if failed</param>
        /// <returns>true if can serialize and save into file; otherwise, false</returns>
        public virtual bool SaveToFile(string fileName, out System.Exception exception) {
            exception = null;
            try {
                string xmlString = Serialize();
                FileInfo xmlFile = new FileInfo(fileName);
                StreamWriter file = xmlFile.CreateText();
                file.WriteLine(xmlString);
                file.Close();
                return true;
            } catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }

        /// <summary>
        /// Deserializes xml markup from file into an TypTabelle object
        /// </summary>
        /// <param name="fileName">string xml file to load and deserialize</param>
        /// <param name="obj">Output TypTabelle object</param>
        /// <param name="exception">output Exception value if deserialize failed</param>
        /// <returns>true if this TypTabelle object can be deserialized</returns>
        public static bool LoadFromFile(string fileName, out TypTabelle obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                FileStream file = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                StreamReader sr = new StreamReader(file);
                string xmlString = sr.ReadToEnd();
                sr.Close();
                file.Close();

                return TypTabelle.Deserialize(xmlString, out obj, out exception);
            } catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.4016")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ProjekteinstellungProduktbezogeneEinstellungen {

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private List<TypLaengsschnitt> laengsschnittFensterField;

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private List<TypDiagramm> ganglinienFensterField;

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private ProjekteinstellungProduktbezogeneEinstellungenBerichtseinstellungen berichtseinstellungenField;

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private List<TypTabelle> tabellenFensterField;

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string produktField;

        public ProjekteinstellungProduktbezogeneEinstellungen() {
            if ((this.tabellenFensterField == null)) {
                this.tabellenFensterField = new List<TypTabelle>();
            }
            if ((this.berichtseinstellungenField == null)) {
                this.berichtseinstellungenField = new ProjekteinstellungProduktbezogeneEinstellungenBerichtseinstellungen();
            }
            if ((this.ganglinienFensterField == null)) {
                this.ganglinienFensterField = new List<TypDiagramm>();
            }
            if ((this.laengsschnittFensterField == null)) {
                this.laengsschnittFensterField = new List<TypLaengsschnitt>();
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("LaengsschnittFenster")]
        public List<TypLaengsschnitt> LaengsschnittFenster {
            get {
                return this.laengsschnittFensterField;
            }
            set {
                this.laengsschnittFensterField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("GanglinienFenster")]
        public List<TypDiagramm> GanglinienFenster {
            get {
                return this.ganglinienFensterField;
            }
            set {
                this.ganglinienFensterField = value;
            }
        }

        public ProjekteinstellungProduktbezogeneEinstellungenBerichtseinstellungen Berichtseinstellungen {
            get {
                return this.berichtseinstellungenField;
            }
            set {
                this.berichtseinstellungenField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("TabellenFenster")]
        public List<TypTabelle> TabellenFenster {
            get {
                return this.tabellenFensterField;
            }
            set {
                this.tabellenFensterField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Produkt {
            get {
                return this.produktField;
            }
            set {
                this.produktField = value;
            }
        }

        /// <summary>
        /// Serializes current ProjekteinstellungProduktbezogeneEinstellungen object into an XML document
        /// </summary>
        /// <returns>string XML value</returns>
        public virtual string Serialize() {
            System.Xml.Serialization.XmlSerializer s = new System.Xml.Serialization.XmlSerializer(this.GetType());
            MemoryStream memoryStream = new MemoryStream();
            s.Serialize(memoryStream, this);
            memoryStream.Seek(0, SeekOrigin.Begin);
            StreamReader reader = new StreamReader(memoryStream);
            return reader.ReadToEnd();
        }

        /// <summary>
        /// Deserializes workflow markup into an ProjekteinstellungProduktbezogeneEinstellungen object
        /// </summary>
        /// <param name="xml">string workflow markup to deserialize</param>
        /// <param name="obj">Output ProjekteinstellungProduktbezogeneEinstellungen object</param>
        /// <param name="exception">output Exception value if deserialize failed</param>
        /// <returns>true if this ProjekteinstellungProduktbezogeneEinstellungen object can be deserialized</returns>
        public static bool Deserialize(string xml, out ProjekteinstellungProduktbezogeneEinstellungen obj, out System.Exception exception) {
            exception = null;
            obj = null;

            try {
                StringReader stringReader = new StringReader(xml);
                XmlTextReader xmlReader = new XmlTextReader(stringReader);
                xmlReader.XmlResolver = null;
                XmlSerializer serializer = new XmlSerializer(typeof(ProjekteinstellungProduktbezogeneEinstellungen));
                obj = ((ProjekteinstellungProduktbezogeneEinstellungen)(serializer.Deserialize(xmlReader)));
                return true;
            } catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }

        /// <summary>
        /// Serializes current ProjekteinstellungProduktbezogeneEinstellungen object into file
        /// </summary>
        /// <param name="fileName">full path of outupt xml file</param>
        /// <param name="exception">output Exception value if failed</param>
        /// <returns>true if can serialize and save into file; otherwise, false</returns>
        public virtual bool SaveToFile(string fileName, out System.Exception exception) {
            exception = null;
            try {
                string xmlString = Serialize();
                FileInfo xmlFile = new FileInfo(fileName);
                StreamWriter file = xmlFile.CreateText();
                file.WriteLine(xmlString);
                file.Close();
                return true;
            } catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }

        /// <summary>
        /// Deserializes xml markup from file into an ProjekteinstellungProduktbezogeneEinstellungen object
        /// </summary>
        /// <param name="fileName">string xml file to load and deserialize</param>
        /// <param name="obj">Output ProjekteinstellungProduktbezogeneEinstellungen object</param>
        /// <param name="exception">output Exception value if deserialize failed</param>
        /// <returns>true if this ProjekteinstellungProduktbezogeneEinstellungen object can be deserialized</returns>
        public static bool LoadFromFile(string fileName, out ProjekteinstellungProduktbezogeneEinstellungen obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                FileStream file = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                StreamReader sr = new StreamReader(file);
                string xmlString = sr.ReadToEnd();
                sr.Close();
                file.Close();

                return ProjekteinstellungProduktbezogeneEinstellungen.Deserialize(xmlString, out obj, out exception);
            } catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.4016")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ProjekteinstellungProduktbezogeneEinstellungenBerichtseinstellungen {

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private List<TypDiagramm> ganglinienBerichtField;

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private bool mitNachtraeglichDefiniertenGLsField;

        public ProjekteinstellungProduktbezogeneEinstellungenBerichtseinstellungen() {
            if ((this.ganglinienBerichtField == null)) {
                this.ganglinienBerichtField = new List<TypDiagramm>();
            }
            this.mitNachtraeglichDefiniertenGLsField = false;
        }

        [System.Xml.Serialization.XmlElementAttribute("GanglinienBericht")]
        public List<TypDiagramm> GanglinienBericht {
            get {
                return this.ganglinienBerichtField;
            }
            set {
                this.ganglinienBerichtField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool mitNachtraeglichDefiniertenGLs {
            get {
                return this.mitNachtraeglichDefiniertenGLsField;
            }
            set {
                this.mitNachtraeglichDefiniertenGLsField = value;
            }
        }

        /// <summary>
        /// Serializes current ProjekteinstellungProduktbezogeneEinstellungenBerichtseinstellungen object into an XML document
        /// </summary>
        /// <returns>string XML value</returns>
        public virtual string Serialize() {
            System.Xml.Serialization.XmlSerializer s = new System.Xml.Serialization.XmlSerializer(this.GetType());
            MemoryStream memoryStream = new MemoryStream();
            s.Serialize(memoryStream, this);
            memoryStream.Seek(0, SeekOrigin.Begin);
            StreamReader reader = new StreamReader(memoryStream);
            return reader.ReadToEnd();
        }

        /// <summary>
        /// Deserializes workflow markup into an ProjekteinstellungProduktbezogeneEinstellungenBerichtseinstellungen object
        /// </summary>
        /// <param name="xml">string workflow markup to deserialize</param>
        /// <param name="obj">Output ProjekteinstellungProduktbezogeneEinstellungenBerichtseinstellungen object</param>
        /// <param name="exception">output Exception value if deserialize failed</param>
        /// <returns>true if this ProjekteinstellungProduktbezogeneEinstellungenBerichtseinstellungen object can be deserialized</returns>
        public static bool Deserialize(string xml, out ProjekteinstellungProduktbezogeneEinstellungenBerichtseinstellungen obj, out System.Exception exception) {
            exception = null;
            obj = null;

            try {
                StringReader stringReader = new StringReader(xml);
                XmlTextReader xmlReader = new XmlTextReader(stringReader);
                xmlReader.XmlResolver = null;
                XmlSerializer serializer = new XmlSerializer(typeof(ProjekteinstellungProduktbezogeneEinstellungenBerichtseinstellungen));
                obj = ((ProjekteinstellungProduktbezogeneEinstellungenBerichtseinstellungen)(serializer.Deserialize(xmlReader)));
                return true;
            } catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }

        /// <summary>
        /// Serializes current ProjekteinstellungProduktbezogeneEinstellungenBerichtseinstellungen object into file
        /// </summary>
        /// <param name="fileName">full path of outupt xml file</param>
        /// <param name="exception">output Exception value if failed</param>
        /// <returns>true if can serialize and save into file; otherwise, false</returns>
        public virtual bool SaveToFile(string fileName, out System.Exception exception) {
            exception = null;
            try {
                string xmlString = Serialize();
                FileInfo xmlFile = new FileInfo(fileName);
                StreamWriter file = xmlFile.CreateText();
                file.WriteLine(xmlString);
                file.Close();
                return true;
            } catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }

        /// <summary>
        /// Deserializes xml markup from file into an ProjekteinstellungProduktbezogeneEinstellungenBerichtseinstellungen object
        /// </summary>
        /// <param name="fileName">string xml file to load and deserialize</param>
        /// <param name="obj">Output ProjekteinstellungProduktbezogeneEinstellungenBerichtseinstellungen object</param>
        /// <param name="exception">output Exception value if deserialize failed</param>
        /// <returns>true if this ProjekteinstellungProduktbezogeneEinstellungenBerichtseinstellungen object can be deserialized</returns>
        public static bool LoadFromFile(string fileName, out ProjekteinstellungProduktbezogeneEinstellungenBerichtseinstellungen obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                FileStream file = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                StreamReader sr = new StreamReader(file);
                string xmlString = sr.ReadToEnd();
                sr.Close();
                file.Close();

                return ProjekteinstellungProduktbezogeneEinstellungenBerichtseinstellungen.Deserialize(xmlString, out obj, out exception);
            } catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }
    }
}
