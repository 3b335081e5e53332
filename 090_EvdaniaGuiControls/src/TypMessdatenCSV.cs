namespace Evdania.Gui.Controls {
    using System.Xml.Serialization;
    



    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5420")]
    public class TypMessdatenCSV {

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private TypMessdatenCSVTabelle tabelleField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string feldtrennzeichenField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private bool feldtrennzeichenZusammenField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string dezimaltrennzeichenField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private bool datumZeitGetrenntField;

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private bool ignoreFirstRowField;

        public TypMessdatenCSV() {
            if ((this.tabelleField == null)) {
                this.tabelleField = new TypMessdatenCSVTabelle();
            }
            this.feldtrennzeichenZusammenField = false;
            this.ignoreFirstRowField = false;
        }
        
        public TypMessdatenCSVTabelle Tabelle {
            get {
                return this.tabelleField;
            }
            set {
                this.tabelleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Feldtrennzeichen {
            get {
                return this.feldtrennzeichenField;
            }
            set {
                this.feldtrennzeichenField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool FeldtrennzeichenZusammen {
            get {
                return this.feldtrennzeichenZusammenField;
            }
            set {
                this.feldtrennzeichenZusammenField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Dezimaltrennzeichen {
            get {
                return this.dezimaltrennzeichenField;
            }
            set {
                this.dezimaltrennzeichenField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool DatumZeitGetrennt {
            get {
                return this.datumZeitGetrenntField;
            }
            set {
                this.datumZeitGetrenntField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool IgnoreFirstRow {
            get {
                return this.ignoreFirstRowField;
            }
            set {
                this.ignoreFirstRowField = value;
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
                out TypMessdatenCSV obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                System.Xml.XmlTextReader tr = new System.Xml.XmlTextReader(new System.IO.StringReader(xml));
                tr.XmlResolver = null;
                System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(TypMessdatenCSV));
                obj = (TypMessdatenCSV)serializer.Deserialize(tr);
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
                out TypMessdatenCSV obj, out System.Exception exception) {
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

        public virtual TypMessdatenCSV Clone() {
            return ((TypMessdatenCSV)(this.MemberwiseClone()));
        }
    }

}
