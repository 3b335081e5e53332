namespace Evdania.Viewer.Core.Viewer {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5420")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class TypFilterElementtyp {
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string displayNameField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string elementtyptabelleField;

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string matchColumnField;

        /// <summary>
        /// Returns the string representation of this instance.
        /// </summary>
        /// <returns>The string representation of this instance.</returns>
        public override string ToString()
        {
            return DisplayName;
        }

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
        public string Elementtyptabelle {
            get {
                return this.elementtyptabelleField;
            }
            set {
                this.elementtyptabelleField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string MatchColumn {
            get {
                return this.matchColumnField;
            }
            set {
                this.matchColumnField = value;
            }
        }

        /// <summary>
        /// Serializes current TypFilterElementtyp object into an XML document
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
        /// Deserializes workflow markup into an TypFilterElementtyp object
        /// </summary>
        /// <param name="xml">string workflow markup to deserialize</param>
        /// <param name="obj">Output TypFilterElementtyp object</param>
        /// <param name="exception">output Exception value if deserialize failed</param>
        /// <returns>true if this XmlSerializer can deserialize the object; otherwise, false</returns>
        public static bool Deserialize(string xml, out TypFilterElementtyp obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                System.IO.StringReader sr = new System.IO.StringReader( xml );
                System.Xml.XmlTextReader xtr = new System.Xml.XmlTextReader(sr);
                xtr.XmlResolver = null;
                System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(TypFilterElementtyp));
                obj = ((TypFilterElementtyp)(serializer.Deserialize(xtr)));
                return (true);
            }
            catch (System.Exception ex) {
                exception = ex;
                return (false);
            }

        }

        public virtual bool SaveToFile(string fileName,out System.Exception exception) {
            exception = null;
            try {
                string xmlString = this.Serialize();

                System.IO.FileInfo file = new System.IO.FileInfo(fileName);                
                //write it to disk
                System.IO.StreamWriter sw = file.CreateText();
                sw.WriteLine(xmlString);
                sw.Close();

                return (true);
            }
            catch (System.Exception ex) {
                exception = ex;
                return (false);
            }
        }
        
        /// <summary>
        /// Deserializes workflow markup into an TypFilterElementtyp object
        /// </summary>
        /// <param name="fileName">string xml file to load and deserialize</param>
        /// <param name="obj">Output TypFilterElementtyp object</param>
        /// <param name="exception">output Exception value if deserialize failed</param>
        /// <returns>true if this XmlSerializer can deserialize the object; otherwise, false</returns>
        public static bool LoadFromFile(string fileName, out TypFilterElementtyp obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                System.IO.FileStream fs = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                System.IO.StreamReader sr = new System.IO.StreamReader(fs);
                string xmlString = sr.ReadToEnd();
                sr.Close();
                fs.Close();

                return Deserialize(xmlString, out obj, out exception);
            }
            catch (System.Exception ex) {
                exception = ex;
                return (false);
            }
        }
    }
}
