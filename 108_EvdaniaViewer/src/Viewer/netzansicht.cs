namespace Evdania.Viewer.Viewer
{
    using System.Xml.Serialization;
    using System.Diagnostics;
    using System;
    using System.IO;
    using System.ComponentModel;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5420")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class TypNetzansicht {
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private TypNetzansichtKnoten knotenField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private TypNetzansichtKanten kantenField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private TypNetzansichtEinzeleinleiter einzeleinleiterField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private TypNetzansichtHintergrundbild hintergrundbildField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private TypNetzansichtProjektEinstellungsDatei projektEinstellungsDateiField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private TypNetzansichtLaengsschnitt laengsschnittField;
        
        public TypNetzansicht() {
            this.laengsschnittField = new TypNetzansichtLaengsschnitt();
            this.projektEinstellungsDateiField = new TypNetzansichtProjektEinstellungsDatei();
            this.hintergrundbildField = new TypNetzansichtHintergrundbild();
            this.einzeleinleiterField = new TypNetzansichtEinzeleinleiter();
            this.kantenField = new TypNetzansichtKanten();
            this.knotenField = new TypNetzansichtKnoten();
        }
        
        public TypNetzansichtKnoten Knoten {
            get {
                return this.knotenField;
            }
            set {
                this.knotenField = value;
            }
        }
        
        public TypNetzansichtKanten Kanten {
            get {
                return this.kantenField;
            }
            set {
                this.kantenField = value;
            }
        }
        
        public TypNetzansichtEinzeleinleiter Einzeleinleiter {
            get {
                return this.einzeleinleiterField;
            }
            set {
                this.einzeleinleiterField = value;
            }
        }
        
        public TypNetzansichtHintergrundbild Hintergrundbild {
            get {
                return this.hintergrundbildField;
            }
            set {
                this.hintergrundbildField = value;
            }
        }
        
        public TypNetzansichtProjektEinstellungsDatei ProjektEinstellungsDatei {
            get {
                return this.projektEinstellungsDateiField;
            }
            set {
                this.projektEinstellungsDateiField = value;
            }
        }
        
        public TypNetzansichtLaengsschnitt Laengsschnitt {
            get {
                return this.laengsschnittField;
            }
            set {
                this.laengsschnittField = value;
            }
        }

        /// <summary>
        /// Serializes current TypNetzansicht object into an XML string
        /// </summary>
        /// <returns>string XML value</returns>
        public virtual string Serialize() {
            System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(this.GetType());
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            ser.Serialize(stream, this);
            stream.Seek(0, SeekOrigin.Begin);

            StreamReader sr = new StreamReader(stream);
            return sr.ReadToEnd();
        }

        /// <summary>
        /// Deserializes workflow markup into an TypNetzansicht object
        /// </summary>
        /// <param name="xml">string workflow markup to deserialize</param>
        /// <param name="obj">Output TypNetzansicht object</param>
        /// <param name="exception">output Exception value if deserialize failed</param>
        /// <returns>true if this XmlSerializer can deserialize the object; otherwise, false</returns>
        public static bool Deserialize(string xml, out TypNetzansicht obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                System.IO.StringReader strReader = new System.IO.StringReader(xml);
                System.Xml.XmlTextReader xmlReader = new System.Xml.XmlTextReader(strReader);
                xmlReader.XmlResolver = null;

                System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(typeof(TypNetzansicht));
                obj = ((TypNetzansicht)(ser.Deserialize(xmlReader)));
                return true;
            }
            catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }

        public virtual bool SaveToFile(string fileName, out System.Exception exception) {
            exception = null;
            try {
                string xmlString = Serialize();
                System.IO.FileInfo fileInfo = new System.IO.FileInfo(fileName);
                System.IO.StreamWriter streamWriter = fileInfo.CreateText();

                streamWriter.WriteLine(xmlString);
                streamWriter.Close();
                return true;
            }
            catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }

        /// <summary>
        /// Deserializes xml markup from file into an TypNetzansicht object
        /// </summary>
        /// <param name="fileName">string xml file to load and deserialize</param>
        /// <param name="obj">Output TypNetzansicht object</param>
        /// <param name="exception">output Exception value if deserialize failed</param>
        /// <returns>true if this XmlSerializer can deserialize the object; otherwise, false</returns>
        public static bool LoadFromFile(string fileName, out TypNetzansicht obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try
            {
                System.IO.FileStream fileStream = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                System.IO.StreamReader strReader = new System.IO.StreamReader(fileStream);
                string xmlString = strReader.ReadToEnd();
                strReader.Close();
                fileStream.Close();

                return Deserialize(xmlString, out obj, out exception);
            }
            catch (System.Exception ex)
            {
                exception = ex;
                return false;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5420")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class TypNetzansichtKnoten {
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string sQLField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private System.Collections.Generic.List<TypNetzansichtKnotenDiagramm> diagrammField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private System.Collections.Generic.List<TypNetzansichtKnotenInfo> infoField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private System.Collections.Generic.List<TypNetzansichtKnotenEinfaerben> einfaerbenField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string standardEinfaerbungField;
        
        public TypNetzansichtKnoten() {
            this.einfaerbenField = new System.Collections.Generic.List<TypNetzansichtKnotenEinfaerben>();
            this.infoField = new System.Collections.Generic.List<TypNetzansichtKnotenInfo>();
            this.diagrammField = new System.Collections.Generic.List<TypNetzansichtKnotenDiagramm>();
        }
        
        public string SQL {
            get {
                return this.sQLField;
            }
            set {
                this.sQLField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Diagramm")]
        public System.Collections.Generic.List<TypNetzansichtKnotenDiagramm> Diagramm {
            get {
                return this.diagrammField;
            }
            set {
                this.diagrammField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Info")]
        public System.Collections.Generic.List<TypNetzansichtKnotenInfo> Info {
            get {
                return this.infoField;
            }
            set {
                this.infoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Einfaerben")]
        public System.Collections.Generic.List<TypNetzansichtKnotenEinfaerben> Einfaerben {
            get {
                return this.einfaerbenField;
            }
            set {
                this.einfaerbenField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string StandardEinfaerbung {
            get {
                return this.standardEinfaerbungField;
            }
            set {
                this.standardEinfaerbungField = value;
            }
        }

        /// <summary>
        /// Serializes current TypNetzansichtKnoten object into an XML string
        /// </summary>
        /// <returns>string XML value</returns>
        public virtual string Serialize() {
            System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(this.GetType());
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            ser.Serialize(stream, this);
            stream.Seek(0, SeekOrigin.Begin);

            StreamReader sr = new StreamReader(stream);
            return sr.ReadToEnd();
        }

        /// <summary>
        /// Deserializes workflow markup into an TypNetzansichtKnoten object
        /// </summary>
        /// <param name="xml">string workflow markup to deserialize</param>
        /// <param name="obj">Output TypNetzansichtKnoten object</param>
        /// <param name="exception">output Exception value if deserialize failed</param>
        /// <returns>true if this XmlSerializer can deserialize the object; otherwise, false</returns>
        public static bool Deserialize(string xml, out TypNetzansichtKnoten obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                System.IO.StringReader strReader = new System.IO.StringReader(xml);
                System.Xml.XmlTextReader xmlReader = new System.Xml.XmlTextReader(strReader);
                xmlReader.XmlResolver = null;

                System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(typeof(TypNetzansichtKnoten));
                obj = ((TypNetzansichtKnoten)(ser.Deserialize(xmlReader)));
                return true;
            }
            catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }

        public virtual bool SaveToFile(string fileName, out System.Exception exception) {
            exception = null;
            try {
                string xmlString = Serialize();
                System.IO.FileInfo fileInfo = new System.IO.FileInfo(fileName);
                System.IO.StreamWriter streamWriter = fileInfo.CreateText();

                streamWriter.WriteLine(xmlString);
                streamWriter.Close();
                return true;
            }
            catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }

        /// <summary>
        /// Deserializes xml markup from file into an TypNetzansichtKnoten object
        /// </summary>
        /// <param name="fileName">string xml file to load and deserialize</param>
        /// <param name="obj">Output TypNetzansichtKnoten object</param>
        /// <param name="exception">output Exception value if deserialize failed</param>
        /// <returns>true if this XmlSerializer can deserialize the object; otherwise, false</returns>
        public static bool LoadFromFile(string fileName, out TypNetzansichtKnoten obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try
            {
                System.IO.FileStream fileStream = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                System.IO.StreamReader strReader = new System.IO.StreamReader(fileStream);
                string xmlString = strReader.ReadToEnd();
                strReader.Close();
                fileStream.Close();

                return Deserialize(xmlString, out obj, out exception);
            }
            catch (System.Exception ex)
            {
                exception = ex;
                return false;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5420")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class TypNetzansichtKnotenDiagramm {
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string internerNameField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string valueField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string InternerName {
            get {
                return this.internerNameField;
            }
            set {
                this.internerNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }

        /// <summary>
        /// Serializes current TypNetzansichtKnotenDiagramm object into an XML string
        /// </summary>
        /// <returns>string XML value</returns>
        public virtual string Serialize() {
            System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(this.GetType());
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            ser.Serialize(stream, this);
            stream.Seek(0, SeekOrigin.Begin);

            StreamReader sr = new StreamReader(stream);
            return sr.ReadToEnd();
        }

        /// <summary>
        /// Deserializes workflow markup into an TypNetzansichtKnotenDiagramm object
        /// </summary>
        /// <param name="xml">string workflow markup to deserialize</param>
        /// <param name="obj">Output TypNetzansichtKnotenDiagramm object</param>
        /// <param name="exception">output Exception value if deserialize failed</param>
        /// <returns>true if this XmlSerializer can deserialize the object; otherwise, false</returns>
        public static bool Deserialize(string xml, out TypNetzansichtKnotenDiagramm obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                System.IO.StringReader strReader = new System.IO.StringReader(xml);
                System.Xml.XmlTextReader xmlReader = new System.Xml.XmlTextReader(strReader);
                xmlReader.XmlResolver = null;

                System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(typeof(TypNetzansichtKnotenDiagramm));
                obj = ((TypNetzansichtKnotenDiagramm)(ser.Deserialize(xmlReader)));
                return true;
            }
            catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }

        public virtual bool SaveToFile(string fileName, out System.Exception exception) {
            exception = null;
            try {
                string xmlString = Serialize();
                System.IO.FileInfo fileInfo = new System.IO.FileInfo(fileName);
                System.IO.StreamWriter streamWriter = fileInfo.CreateText();

                streamWriter.WriteLine(xmlString);
                streamWriter.Close();
                return true;
            }
            catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }

        /// <summary>
        /// Deserializes xml markup from file into an TypNetzansichtKnotenDiagramm object
        /// </summary>
        /// <param name="fileName">string xml file to load and deserialize</param>
        /// <param name="obj">Output TypNetzansichtKnotenDiagramm object</param>
        /// <param name="exception">output Exception value if deserialize failed</param>
        /// <returns>true if this XmlSerializer can deserialize the object; otherwise, false</returns>
        public static bool LoadFromFile(string fileName, out TypNetzansichtKnotenDiagramm obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try
            {
                System.IO.FileStream fileStream = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                System.IO.StreamReader strReader = new System.IO.StreamReader(fileStream);
                string xmlString = strReader.ReadToEnd();
                strReader.Close();
                fileStream.Close();

                return Deserialize(xmlString, out obj, out exception);
            }
            catch (System.Exception ex)
            {
                exception = ex;
                return false;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5420")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class TypNetzansichtKnotenInfo {
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string elementtypNummerField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string ansichtField;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ElementtypNummer {
            get {
                return this.elementtypNummerField;
            }
            set {
                this.elementtypNummerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Ansicht {
            get {
                return this.ansichtField;
            }
            set {
                this.ansichtField = value;
            }
        }

        /// <summary>
        /// Serializes current TypNetzansichtKnotenInfo object into an XML string
        /// </summary>
        /// <returns>string XML value</returns>
        public virtual string Serialize() {
            System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(this.GetType());
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            ser.Serialize(stream, this);
            stream.Seek(0, SeekOrigin.Begin);

            StreamReader sr = new StreamReader(stream);
            return sr.ReadToEnd();
        }

        /// <summary>
        /// Deserializes workflow markup into an TypNetzansichtKnotenInfo object
        /// </summary>
        /// <param name="xml">string workflow markup to deserialize</param>
        /// <param name="obj">Output TypNetzansichtKnotenInfo object</param>
        /// <param name="exception">output Exception value if deserialize failed</param>
        /// <returns>true if this XmlSerializer can deserialize the object; otherwise, false</returns>
        public static bool Deserialize(string xml, out TypNetzansichtKnotenInfo obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                System.IO.StringReader strReader = new System.IO.StringReader(xml);
                System.Xml.XmlTextReader xmlReader = new System.Xml.XmlTextReader(strReader);
                xmlReader.XmlResolver = null;

                System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(typeof(TypNetzansichtKnotenInfo));
                obj = ((TypNetzansichtKnotenInfo)(ser.Deserialize(xmlReader)));
                return true;
            }
            catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }

        public virtual bool SaveToFile(string fileName, out System.Exception exception) {
            exception = null;
            try {
                string xmlString = Serialize();
                System.IO.FileInfo fileInfo = new System.IO.FileInfo(fileName);
                System.IO.StreamWriter streamWriter = fileInfo.CreateText();

                streamWriter.WriteLine(xmlString);
                streamWriter.Close();
                return true;
            }
            catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }

        /// <summary>
        /// Deserializes xml markup from file into an TypNetzansichtKnotenInfo object
        /// </summary>
        /// <param name="fileName">string xml file to load and deserialize</param>
        /// <param name="obj">Output TypNetzansichtKnotenInfo object</param>
        /// <param name="exception">output Exception value if deserialize failed</param>
        /// <returns>true if this XmlSerializer can deserialize the object; otherwise, false</returns>
        public static bool LoadFromFile(string fileName, out TypNetzansichtKnotenInfo obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try
            {
                System.IO.FileStream fileStream = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                System.IO.StreamReader strReader = new System.IO.StreamReader(fileStream);
                string xmlString = strReader.ReadToEnd();
                strReader.Close();
                fileStream.Close();

                return Deserialize(xmlString, out obj, out exception);
            }
            catch (System.Exception ex)
            {
                exception = ex;
                return false;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5420")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class TypNetzansichtKnotenEinfaerben {
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string displayNameField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string internerNameField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string invisibleKlasseField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string valueField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DisplayName {
            get {
                return this.displayNameField;
            }
            set {
                this.displayNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string InternerName {
            get {
                return this.internerNameField;
            }
            set {
                this.internerNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string InvisibleKlasse {
            get {
                return this.invisibleKlasseField;
            }
            set {
                this.invisibleKlasseField = value;
            }
        }
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }

        /// <summary>
        /// Serializes current TypNetzansichtKnotenEinfaerben object into an XML string
        /// </summary>
        /// <returns>string XML value</returns>
        public virtual string Serialize() {
            System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(this.GetType());
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            ser.Serialize(stream, this);
            stream.Seek(0, SeekOrigin.Begin);

            StreamReader sr = new StreamReader(stream);
            return sr.ReadToEnd();
        }

        /// <summary>
        /// Deserializes workflow markup into an TypNetzansichtKnotenEinfaerben object
        /// </summary>
        /// <param name="xml">string workflow markup to deserialize</param>
        /// <param name="obj">Output TypNetzansichtKnotenEinfaerben object</param>
        /// <param name="exception">output Exception value if deserialize failed</param>
        /// <returns>true if this XmlSerializer can deserialize the object; otherwise, false</returns>
        public static bool Deserialize(string xml, out TypNetzansichtKnotenEinfaerben obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                System.IO.StringReader strReader = new System.IO.StringReader(xml);
                System.Xml.XmlTextReader xmlReader = new System.Xml.XmlTextReader(strReader);
                xmlReader.XmlResolver = null;

                System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(typeof(TypNetzansichtKnotenEinfaerben));
                obj = ((TypNetzansichtKnotenEinfaerben)(ser.Deserialize(xmlReader)));
                return true;
            }
            catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }

        public virtual bool SaveToFile(string fileName, out System.Exception exception) {
            exception = null;
            try {
                string xmlString = Serialize();
                System.IO.FileInfo fileInfo = new System.IO.FileInfo(fileName);
                System.IO.StreamWriter streamWriter = fileInfo.CreateText();

                streamWriter.WriteLine(xmlString);
                streamWriter.Close();
                return true;
            }
            catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }

        /// <summary>
        /// Deserializes xml markup from file into an TypNetzansichtKnotenEinfaerben object
        /// </summary>
        /// <param name="fileName">string xml file to load and deserialize</param>
        /// <param name="obj">Output TypNetzansichtKnotenEinfaerben object</param>
        /// <param name="exception">output Exception value if deserialize failed</param>
        /// <returns>true if this XmlSerializer can deserialize the object; otherwise, false</returns>
        public static bool LoadFromFile(string fileName, out TypNetzansichtKnotenEinfaerben obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try
            {
                System.IO.FileStream fileStream = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                System.IO.StreamReader strReader = new System.IO.StreamReader(fileStream);
                string xmlString = strReader.ReadToEnd();
                strReader.Close();
                fileStream.Close();

                return Deserialize(xmlString, out obj, out exception);
            }
            catch (System.Exception ex)
            {
                exception = ex;
                return false;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5420")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class TypNetzansichtKanten {
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string sQLField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private System.Collections.Generic.List<TypNetzansichtKantenDiagramm> diagrammField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private System.Collections.Generic.List<TypNetzansichtKantenInfo> infoField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private System.Collections.Generic.List<TypNetzansichtKantenEinfaerben> einfaerbenField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private bool benutzeKnotenField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string standardEinfaerbungField;
        
        public TypNetzansichtKanten() {
            this.einfaerbenField = new System.Collections.Generic.List<TypNetzansichtKantenEinfaerben>();
            this.infoField = new System.Collections.Generic.List<TypNetzansichtKantenInfo>();
            this.diagrammField = new System.Collections.Generic.List<TypNetzansichtKantenDiagramm>();
        }
        
        public string SQL {
            get {
                return this.sQLField;
            }
            set {
                this.sQLField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Diagramm")]
        public System.Collections.Generic.List<TypNetzansichtKantenDiagramm> Diagramm {
            get {
                return this.diagrammField;
            }
            set {
                this.diagrammField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Info")]
        public System.Collections.Generic.List<TypNetzansichtKantenInfo> Info {
            get {
                return this.infoField;
            }
            set {
                this.infoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Einfaerben")]
        public System.Collections.Generic.List<TypNetzansichtKantenEinfaerben> Einfaerben {
            get {
                return this.einfaerbenField;
            }
            set {
                this.einfaerbenField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool BenutzeKnoten {
            get {
                return this.benutzeKnotenField;
            }
            set {
                this.benutzeKnotenField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string StandardEinfaerbung {
            get {
                return this.standardEinfaerbungField;
            }
            set {
                this.standardEinfaerbungField = value;
            }
        }

        /// <summary>
        /// Serializes current TypNetzansichtKanten object into an XML string
        /// </summary>
        /// <returns>string XML value</returns>
        public virtual string Serialize() {
            System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(this.GetType());
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            ser.Serialize(stream, this);
            stream.Seek(0, SeekOrigin.Begin);

            StreamReader sr = new StreamReader(stream);
            return sr.ReadToEnd();
        }

        /// <summary>
        /// Deserializes workflow markup into an TypNetzansichtKanten object
        /// </summary>
        /// <param name="xml">string workflow markup to deserialize</param>
        /// <param name="obj">Output TypNetzansichtKanten object</param>
        /// <param name="exception">output Exception value if deserialize failed</param>
        /// <returns>true if this XmlSerializer can deserialize the object; otherwise, false</returns>
        public static bool Deserialize(string xml, out TypNetzansichtKanten obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                System.IO.StringReader strReader = new System.IO.StringReader(xml);
                System.Xml.XmlTextReader xmlReader = new System.Xml.XmlTextReader(strReader);
                xmlReader.XmlResolver = null;

                System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(typeof(TypNetzansichtKanten));
                obj = ((TypNetzansichtKanten)(ser.Deserialize(xmlReader)));
                return true;
            }
            catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }

        public virtual bool SaveToFile(string fileName, out System.Exception exception) {
            exception = null;
            try {
                string xmlString = Serialize();
                System.IO.FileInfo fileInfo = new System.IO.FileInfo(fileName);
                System.IO.StreamWriter streamWriter = fileInfo.CreateText();

                streamWriter.WriteLine(xmlString);
                streamWriter.Close();
                return true;
            }
            catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }

        /// <summary>
        /// Deserializes xml markup from file into an TypNetzansichtKanten object
        /// </summary>
        /// <param name="fileName">string xml file to load and deserialize</param>
        /// <param name="obj">Output TypNetzansichtKanten object</param>
        /// <param name="exception">output Exception value if deserialize failed</param>
        /// <returns>true if this XmlSerializer can deserialize the object; otherwise, false</returns>
        public static bool LoadFromFile(string fileName, out TypNetzansichtKanten obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try
            {
                System.IO.FileStream fileStream = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                System.IO.StreamReader strReader = new System.IO.StreamReader(fileStream);
                string xmlString = strReader.ReadToEnd();
                strReader.Close();
                fileStream.Close();

                return Deserialize(xmlString, out obj, out exception);
            }
            catch (System.Exception ex)
            {
                exception = ex;
                return false;
            }
        }
    }
}
