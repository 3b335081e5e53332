namespace Evdania.Viewer.Core.Report {
    using System.ComponentModel;
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5420")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class TypGanglinieKonstante {

        /// <summary>Einheitenreferenz der Konstanten (UnitReference der Viewdefinition).</summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string UnitReference { get; set; }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string bezeichnungField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string abfrageField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private int nachkommastellenField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string unitField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private bool linieZeichnenField;
        
        public TypGanglinieKonstante() {
            this.nachkommastellenField = 3;
            this.linieZeichnenField = false;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Bezeichnung {
            get {
                return this.bezeichnungField;
            }
            set {
                this.bezeichnungField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Abfrage {
            get {
                return this.abfrageField;
            }
            set {
                this.abfrageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(3)]
        public int Nachkommastellen {
            get {
                return this.nachkommastellenField;
            }
            set {
                this.nachkommastellenField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Unit {
            get {
                return this.unitField;
            }
            set {
                this.unitField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool LinieZeichnen {
            get {
                return this.linieZeichnenField;
            }
            set {
                this.linieZeichnenField = value;
            }
        }
        #region Serialize/Deserialize

        /// <summary>
        /// Serializes current TypGanglinieKonstante object into an XML document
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
        /// Deserializes workflow markup into an TypGanglinieKonstante object
        /// </summary>
        /// <param name="xml">string workflow markup to deserialize</param>
        /// <param name="obj">Output TypGanglinieKonstante object</param>
        /// <param name="exception">output Exception value if deserialize failed</param>
        /// <returns>true if this TypGanglinieKonstante object was deserialized successfully, false otherwise</returns>
        public static bool Deserialize(string xml, out TypGanglinieKonstante obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                System.IO.StringReader st = new System.IO.StringReader(xml);
                System.Xml.XmlTextReader r = new System.Xml.XmlTextReader(st);
                r.XmlResolver = null;
                System.Xml.Serialization.XmlSerializer s = new System.Xml.Serialization.XmlSerializer(typeof(TypGanglinieKonstante));
                obj = (TypGanglinieKonstante)s.Deserialize(r);
                return true;
            } catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }

        /// <summary>
        /// Serializes current TypGanglinieKonstante object into file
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
        /// load stream from file and deserializes into TypGanglinieKonstante object
        /// </summary>
        /// <param name="fileName">name of file</param>
        /// <param name="obj">Output TypGanglinieKonstante object</param>
        /// <param name="exception">output Exception value if deserialize failed</param>
        /// <returns>true if can load the stream and deserializes into an object, false otherwise</returns>
        public static bool LoadFromFile(string fileName, out TypGanglinieKonstante obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                System.IO.FileStream xmlStream = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                System.IO.StreamReader sr = new System.IO.StreamReader(xmlStream);
                string xmlString = sr.ReadToEnd();
                sr.Close();
                xmlStream.Close();
                return TypGanglinieKonstante.Deserialize(xmlString, out obj, out exception);
            } catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }
        #endregion
    }
}
