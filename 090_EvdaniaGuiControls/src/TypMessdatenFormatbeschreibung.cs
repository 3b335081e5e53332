namespace Evdania.Gui.Controls {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5420")]
    public class TypMessdatenFormatbeschreibung {
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private object itemField;

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string nameField;

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string kommentarField;

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private bool isValidField;

        public TypMessdatenFormatbeschreibung(EMessdatenQuellTyp typ) {
			switch (typ) {
			    case EMessdatenQuellTyp.CSV:
				    itemField = (new TypMessdatenCSV());
                    (itemField as TypMessdatenCSV).Tabelle = new TypMessdatenCSVTabelle();
                    break;
                case EMessdatenQuellTyp.MDB:
                    itemField = (new TypMessdatenMDB());
                    break;
            }
        }

        public override string ToString() {
            return Name;
        }

        public TypMessdatenFormatbeschreibung() {
            this.isValidField = true;
        }

        [System.Xml.Serialization.XmlElementAttribute("FormatCSV", typeof(TypMessdatenCSV))]
        [System.Xml.Serialization.XmlElementAttribute("FormatMDB", typeof(TypMessdatenMDB))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Kommentar {
            get {
                return this.kommentarField;
            }
            set {
                this.kommentarField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(true)]
        public bool IsValid {
            get {
                return this.isValidField;
            }
            set {
                this.isValidField = value;
            }
        }

        
        public virtual string Serialize() {
            System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(this.GetType());
            System.IO.MemoryStream memStream = new System.IO.MemoryStream();
            serializer.Serialize(memStream, this);
            memStream.Seek(0, System.IO.SeekOrigin.Begin);
            return new System.IO.StreamReader(memStream).ReadToEnd();
        }
        public static bool Deserialize(string xml, out TypMessdatenFormatbeschreibung obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                System.Xml.XmlTextReader tr = new System.Xml.XmlTextReader(new System.IO.StringReader(xml));
                tr.XmlResolver = null;
                System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(TypMessdatenFormatbeschreibung));
                obj = (TypMessdatenFormatbeschreibung)serializer.Deserialize(tr);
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
                out TypMessdatenFormatbeschreibung obj, out System.Exception exception) {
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

        public virtual TypMessdatenFormatbeschreibung Clone() {
            return ((TypMessdatenFormatbeschreibung)(this.MemberwiseClone()));
        }
    }
}
