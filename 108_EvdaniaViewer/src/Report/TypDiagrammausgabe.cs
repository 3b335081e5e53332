namespace Evdania.Viewer.Core.Report {
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5420")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class TypDiagrammausgabe {
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string nameField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string ganglinientypField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string abschnittsnameField;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="NMTOKEN")]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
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
        #region Serialize/Deserialize

        /// <summary>
        /// Serializes current TypDiagrammausgabe object into an XML document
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
        /// Deserializes workflow markup into an TypDiagrammausgabe object
        /// </summary>
        /// <param name="xml">string workflow markup to deserialize</param>
        /// <param name="obj">Output TypDiagrammausgabe object</param>
        /// <param name="exception">output Exception value if deserialize failed</param>
        /// <returns>true if this TypDiagrammausgabe object was deserialized successfully, false otherwise</returns>
        public static bool Deserialize(string xml, out TypDiagrammausgabe obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                System.IO.StringReader st = new System.IO.StringReader(xml);
                System.Xml.XmlTextReader r = new System.Xml.XmlTextReader(st);
                r.XmlResolver = null;
                System.Xml.Serialization.XmlSerializer s = new System.Xml.Serialization.XmlSerializer(typeof(TypDiagrammausgabe));
                obj = (TypDiagrammausgabe)s.Deserialize(r);
                return true;
            } catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }

        /// <summary>
        /// Serializes current TypDiagrammausgabe object into file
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
        /// load stream from file and deserializes into TypDiagrammausgabe object
        /// </summary>
        /// <param name="fileName">name of file</param>
        /// <param name="obj">Output TypDiagrammausgabe object</param>
        /// <param name="exception">output Exception value if deserialize failed</param>
        /// <returns>true if can load the stream and deserializes into an object, false otherwise</returns>
        public static bool LoadFromFile(string fileName, out TypDiagrammausgabe obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                System.IO.FileStream xmlStream = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                System.IO.StreamReader sr = new System.IO.StreamReader(xmlStream);
                string xmlString = sr.ReadToEnd();
                sr.Close();
                xmlStream.Close();
                return TypDiagrammausgabe.Deserialize(xmlString, out obj, out exception);
            } catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }
        #endregion

        public override string ToString() {
            string sElement = Name;

            if (Name.Length < 10)
            {
                sElement = Name.PadRight(10, ' ');
            }

            return sElement + " (" + this.Ganglinientyp + ")";
        }

        public static int CompareByElementname(TypDiagrammausgabe x, TypDiagrammausgabe y)
        {
            int retVal = 0;

            if (x.Name.Length != y.Name.Length) retVal = x.Name.Length.CompareTo(y.Name.Length);
            if (retVal == 0) retVal = (x.Name + x.Ganglinientyp).CompareTo(y.Name + y.Ganglinientyp);

            return retVal;
        }

        public static int CompareByGLTyp(TypDiagrammausgabe x, TypDiagrammausgabe y)
        {
            int retVal = 0;

            retVal = x.Ganglinientyp.CompareTo(y.Ganglinientyp);

            if (retVal == 0) retVal = x.Name.CompareTo(y.Name);

            return retVal;
        }
    }
}
