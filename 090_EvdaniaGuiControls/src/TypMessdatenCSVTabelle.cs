namespace Evdania.Gui.Controls {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5420")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class TypMessdatenCSVTabelle {
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private System.Collections.Generic.List<TypMessdatenCSVTabelleMessdatenSpalte> messdatenSpalteField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string tabellennameZielField;

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string tabelleDisplayNameField;

        public TypMessdatenCSVTabelle() {
            if ((this.messdatenSpalteField == null)) {
                this.messdatenSpalteField = new System.Collections.Generic.List<TypMessdatenCSVTabelleMessdatenSpalte>();
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("MessdatenSpalte")]
        public System.Collections.Generic.List<TypMessdatenCSVTabelleMessdatenSpalte> MessdatenSpalte {
            get {
                return this.messdatenSpalteField;
            }
            set {
                this.messdatenSpalteField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TabellennameZiel {
            get {
                return this.tabellennameZielField;
            }
            set {
                this.tabellennameZielField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TabelleDisplayName {
            get {
                return this.tabelleDisplayNameField;
            }
            set {
                this.tabelleDisplayNameField = value;
            }
        }
        
        public virtual string Serialize() {
            System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(this.GetType());
            System.IO.MemoryStream memStream = new System.IO.MemoryStream();
            serializer.Serialize(memStream, this);
            memStream.Seek(0, System.IO.SeekOrigin.Begin);
            return new System.IO.StreamReader(memStream).ReadToEnd();
        }
        public static bool Deserialize(string xml,
                out TypMessdatenCSVTabelle obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                System.Xml.XmlTextReader tr = new System.Xml.XmlTextReader(new System.IO.StringReader(xml));
                tr.XmlResolver = null;
                System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(TypMessdatenCSVTabelle));
                obj = (TypMessdatenCSVTabelle)serializer.Deserialize(tr);
                return true;
            }
            catch (System.Exception e) {
                exception = e;
                return false;
            }
        }
        public virtual bool SaveToFile(string fileName,
                out System.Exception exception) {
            exception=null;
            try {
                string xmlString = this.Serialize();
                System.IO.FileInfo fi = new System.IO.FileInfo(fileName);
                System.IO.StreamWriter stw = fi.CreateText();
                stw.WriteLine(xmlString);
                stw.Close();
                return true;
            }
            catch (System.Exception e) {
                exception = e;
                return false;
            }
        }

        public static bool LoadFromFile(string fileName,
                out TypMessdatenCSVTabelle obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                System.IO.FileStream file = System.IO.File.OpenRead(fileName);
                string xmlString = new System.IO.StreamReader(file).ReadToEnd();
                file.Close();
                return Deserialize(xmlString, out obj, out exception);
            }
            catch (System.Exception e) {
                exception = e;
                return false;
            }
        }

        public virtual TypMessdatenCSVTabelle Clone() {
            return ((TypMessdatenCSVTabelle)(this.MemberwiseClone()));
        }
    }
}
