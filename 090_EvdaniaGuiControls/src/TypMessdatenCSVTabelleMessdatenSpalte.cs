namespace Evdania.Gui.Controls {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5420")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class TypMessdatenCSVTabelleMessdatenSpalte : System.IComparable {
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private int indexQuellSpalteField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private bool ueberlesenField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string spaltennameZielField;

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string spalteDisplayNameField;

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string ausfallkennungField;

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string einheitField;


        public int CompareTo(object o) {
            TypMessdatenCSVTabelleMessdatenSpalte spalte= o as TypMessdatenCSVTabelleMessdatenSpalte;
            if(this.IndexQuellSpalte == spalte.IndexQuellSpalte) return 0;
            if(this.IndexQuellSpalte<spalte.IndexQuellSpalte) return -1;
            return 1;
        }

        public TypMessdatenCSVTabelleMessdatenSpalte() {
            this.ueberlesenField = true;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int IndexQuellSpalte {
            get {
                return this.indexQuellSpalteField;
            }
            set {
                this.indexQuellSpalteField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(true)]
        public bool Ueberlesen {
            get {
                return this.ueberlesenField;
            }
            set {
                this.ueberlesenField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SpaltennameZiel {
            get {
                return this.spaltennameZielField;
            }
            set {
                this.spaltennameZielField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SpalteDisplayName {
            get {
                return this.spalteDisplayNameField;
            }
            set {
                this.spalteDisplayNameField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Ausfallkennung {
            get {
                return this.ausfallkennungField;
            }
            set {
                this.ausfallkennungField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Einheit {
            get {
                return this.einheitField;
            }
            set {
                this.einheitField = value;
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
                out TypMessdatenCSVTabelleMessdatenSpalte obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                System.Xml.XmlTextReader tr = new System.Xml.XmlTextReader(new System.IO.StringReader(xml));
                tr.XmlResolver = null;
                System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(TypMessdatenCSVTabelleMessdatenSpalte));
                obj = (TypMessdatenCSVTabelleMessdatenSpalte)serializer.Deserialize(tr);
                return true;
            }
            catch (System.Exception e) {
                exception = e;
                return false;
            }
        }
        public virtual bool SaveToFile(string fileName, out System.Exception exception) {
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
                out TypMessdatenCSVTabelleMessdatenSpalte obj, out System.Exception exception) {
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

        public virtual TypMessdatenCSVTabelleMessdatenSpalte Clone() {
            return ((TypMessdatenCSVTabelleMessdatenSpalte)(this.MemberwiseClone()));
        }
    }
}
