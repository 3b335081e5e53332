namespace Evdania.Viewer.Core.Report {
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5420")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class TypGanglinieYAchse: TypDiagrammAchse {
        #region Serialize/Deserialize

        /// <summary>
        /// Serializes current TypGanglinieYAchse object into an XML document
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
        /// Deserializes workflow markup into an TypGanglinieYAchse object
        /// </summary>
        /// <param name="xml">string workflow markup to deserialize</param>
        /// <param name="obj">Output TypGanglinieYAchse object</param>
        /// <param name="exception">output Exception value if deserialize failed</param>
        /// <returns>true if this TypGanglinieYAchse object was deserialized successfully, false otherwise</returns>
        public static bool Deserialize(string xml, out TypGanglinieYAchse obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                System.IO.StringReader st = new System.IO.StringReader(xml);
                System.Xml.XmlTextReader r = new System.Xml.XmlTextReader(st);
                r.XmlResolver = null;
                System.Xml.Serialization.XmlSerializer s = new System.Xml.Serialization.XmlSerializer(typeof(TypGanglinieYAchse));
                obj = (TypGanglinieYAchse)s.Deserialize(r);
                return true;
            } catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }

        /// <summary>
        /// Serializes current TypGanglinieYAchse object into file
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
        /// load stream from file and deserializes into TypGanglinieYAchse object
        /// </summary>
        /// <param name="fileName">name of file</param>
        /// <param name="obj">Output TypGanglinieYAchse object</param>
        /// <param name="exception">output Exception value if deserialize failed</param>
        /// <returns>true if can load the stream and deserializes into an object, false otherwise</returns>
        public static bool LoadFromFile(string fileName, out TypGanglinieYAchse obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                System.IO.FileStream xmlStream = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                System.IO.StreamReader sr = new System.IO.StreamReader(xmlStream);
                string xmlString = sr.ReadToEnd();
                sr.Close();
                xmlStream.Close();
                return TypGanglinieYAchse.Deserialize(xmlString, out obj, out exception);
            } catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }
        #endregion
    }
}
