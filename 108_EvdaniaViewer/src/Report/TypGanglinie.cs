namespace Evdania.Viewer.Core.Report {
    using System.Collections.Generic;
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5420")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class TypGanglinie {
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private List<TypGanglinieVariable> variableField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private TypDiagrammAchse xAchseField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private TypGanglinieYAchse yAchseField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private List<TypGanglinieKonstante> konstanteField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private TypSqlChartType sqlChartTypeField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string displayNameField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string assemblyField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string klasseField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string nurSimulationszeitraumField;

        public TypGanglinie() {
            if ((this.sqlChartTypeField == null)) {
                this.sqlChartTypeField = new TypSqlChartType();
            }
            if ((this.konstanteField == null)) {
                this.konstanteField = new List<TypGanglinieKonstante>();
            }
            if ((this.yAchseField == null)) {
                this.yAchseField = new TypGanglinieYAchse();
            }
            if ((this.xAchseField == null)) {
                this.xAchseField = new TypDiagrammAchse();
            }
            if ((this.variableField == null)) {
                this.variableField = new List<TypGanglinieVariable>();
            }
        }

        [System.Xml.Serialization.XmlElement("Variable")]
        public List<TypGanglinieVariable> Variable {
            get {
                return this.variableField;
            }
            set {
                this.variableField = value;
            }
        }
         
        public TypDiagrammAchse XAchse {
            get {
                return this.xAchseField;
            }
            set {
                this.xAchseField = value;
            }
        }
        
        public TypGanglinieYAchse YAchse {
            get {
                return this.yAchseField;
            }
            set {
                this.yAchseField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("Konstante")]
        public List<TypGanglinieKonstante> Konstante {
            get {
                return this.konstanteField;
            }
            set {
                this.konstanteField = value;
            }
        }
        
        public TypSqlChartType SqlChartType {
            get {
                return this.sqlChartTypeField;
            }
            set {
                this.sqlChartTypeField = value;
            }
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
        public string Assembly {
            get {
                return this.assemblyField;
            }
            set {
                this.assemblyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Klasse {
            get {
                return this.klasseField;
            }
            set {
                this.klasseField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string NurSimulationszeitraum {
            get {
                return this.nurSimulationszeitraumField;
            }
            set {
                this.nurSimulationszeitraumField = value;
            }
        }

        #region Serialize/Deserialize

        /// <summary>
        /// Serializes current TypGanglinie object into an XML document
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
        /// Deserializes workflow markup into an TypGanglinie object
        /// </summary>
        /// <param name="xml">string workflow markup to deserialize</param>
        /// <param name="obj">Output TypGanglinie object</param>
        /// <param name="exception">output Exception value if deserialize failed</param>
        /// <returns>true if this TypGanglinie object was deserialized successfully, false otherwise</returns>
        public static bool Deserialize(string xml, out TypGanglinie obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                System.IO.StringReader st = new System.IO.StringReader(xml);
                System.Xml.XmlTextReader r = new System.Xml.XmlTextReader(st);
                r.XmlResolver = null;
                System.Xml.Serialization.XmlSerializer s = new System.Xml.Serialization.XmlSerializer(typeof(TypGanglinie));
                obj = (TypGanglinie)s.Deserialize(r);
                return true;
            } catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }

        /// <summary>
        /// Serializes current TypGanglinie object into file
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
        /// load stream from file and deserializes into TypGanglinie object
        /// </summary>
        /// <param name="fileName">name of file</param>
        /// <param name="obj">Output TypGanglinie object</param>
        /// <param name="exception">output Exception value if deserialize failed</param>
        /// <returns>true if can load the stream and deserializes into an object, false otherwise</returns>
        public static bool LoadFromFile(string fileName, out TypGanglinie obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                System.IO.FileStream xmlStream = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                System.IO.StreamReader sr = new System.IO.StreamReader(xmlStream);
                string xmlString = sr.ReadToEnd();
                sr.Close();
                xmlStream.Close();
                return TypGanglinie.Deserialize(xmlString, out obj, out exception);
            } catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }
        #endregion
    }
}
