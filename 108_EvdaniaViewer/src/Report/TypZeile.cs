namespace Evdania.Viewer.Core.Report {
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5420")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class TypZeile {
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private TypZeilenbeschriftung beschriftungField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private TypZeileInhalt inhaltField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private TypZeilenbeschriftung textHintenField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string abstandField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private TypZeileFormat formatField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string invisibleKlasseField;
        
        public TypZeile() {
            if ((this.textHintenField == null)) {
                this.textHintenField = new TypZeilenbeschriftung();
            }
            if ((this.inhaltField == null)) {
                this.inhaltField = new TypZeileInhalt();
            }
            if ((this.beschriftungField == null)) {
                this.beschriftungField = new TypZeilenbeschriftung();
            }
            this.formatField = TypZeileFormat.Standard;
        }
        
        public TypZeilenbeschriftung Beschriftung {
            get {
                return this.beschriftungField;
            }
            set {
                this.beschriftungField = value;
            }
        }
        
        public TypZeileInhalt Inhalt {
            get {
                return this.inhaltField;
            }
            set {
                this.inhaltField = value;
            }
        }
        
        public TypZeilenbeschriftung TextHinten {
            get {
                return this.textHintenField;
            }
            set {
                this.textHintenField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Abstand {
            get {
                return this.abstandField;
            }
            set {
                this.abstandField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(TypZeileFormat.Standard)]
        public TypZeileFormat Format {
            get {
                return this.formatField;
            }
            set {
                this.formatField = value;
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
        #region Serialize/Deserialize

        /// <summary>
        /// Serializes current TypZeile object into an XML document
        /// </summary>
        /// <returns>string XML value</returns>
        public virtual string Serialize() {
            System.Xml.Serialization.XmlSerializer s = new System.Xml.Serialization.XmlSerializer(this.GetType());
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            s.Serialize(ms, this);
            ms.Seek(0, System.IO.SeekOrigin.Begin);
            System.IO.StreamReader sr = new System.IO.StreamReader(ms);
            return sr.ReadToEnd();
        }

        /// <summary>
        /// Deserializes workflow markup into an TypZeile object
        /// </summary>
        /// <param name="xml">string workflow markup to deserialize</param>
        /// <param name="obj">Output TypZeile object</param>
        /// <param name="exception">output Exception value if deserialize failed</param>
        /// <returns>true if this TypZeile object was deserialized successfully, false otherwise</returns>
        public static bool Deserialize(string xml, out TypZeile obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                System.IO.StringReader st = new System.IO.StringReader(xml);
                System.Xml.XmlTextReader r = new System.Xml.XmlTextReader(st);
                r.XmlResolver = null;
                System.Xml.Serialization.XmlSerializer s = new System.Xml.Serialization.XmlSerializer(typeof(TypZeile));
                obj = (TypZeile)s.Deserialize(r);
                return true;
            } catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }

        /// <summary>
        /// Serializes current TypZeile object into file
        /// </summary>
        /// <param name="fileName">full path of outupt xml file</param>
        /// <param name="exception">output Exception value if failed</param>
        /// <returns>true if can serialize and save into file; otherwise, false</returns>
        public virtual bool SaveToFile(string fileName, out System.Exception exception) {
            exception = null;
            try {
                string xmlString = Serialize();
                System.IO.FileInfo xmlFile = new System.IO.FileInfo(fileName);
                System.IO.StreamWriter sw = xmlFile.CreateText();
                sw.WriteLine(xmlString);
                sw.Close();
                return true;
            } catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }

        /// <summary>
        /// load stream from file and deserializes into TypZeile object
        /// </summary>
        /// <param name="fileName">name of file</param>
        /// <param name="obj">Output TypZeile object</param>
        /// <param name="exception">output Exception value if deserialize failed</param>
        /// <returns>true if can load the stream and deserializes into an object, false otherwise</returns>
        public static bool LoadFromFile(string fileName, out TypZeile obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                System.IO.FileStream xmlStream = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                System.IO.StreamReader sr = new System.IO.StreamReader(xmlStream);
                string xmlString = sr.ReadToEnd();
                sr.Close();
                xmlStream.Close();
                return TypZeile.Deserialize(xmlString, out obj, out exception);
            } catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }
        #endregion
    }
}
