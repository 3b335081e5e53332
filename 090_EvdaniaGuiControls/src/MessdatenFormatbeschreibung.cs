namespace Evdania.Gui.Controls {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5420")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class MessdatenFormatbeschreibung {
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private System.Collections.Generic.List<TypMessdatenFormatbeschreibung> messdatenformatField;

        static private string Dateiname = @"\Messdatenformate.xml";


		public static void Load(ref MessdatenFormatbeschreibung obj, ref System.Exception exception) {
			if(!System.IO.File.Exists(System.Windows.Forms.Application.LocalUserAppDataPath+Dateiname)) {
				exception=null;
				obj = new MessdatenFormatbeschreibung();
				obj.Save();
			} else {
				LoadFromFile(System.Windows.Forms.Application.LocalUserAppDataPath+Dateiname, out obj, out exception);
			}
		}
        public void Save() {
			if(Dateiname!=null && Dateiname.Length>0) {
				System.Exception exception;
				SaveToFile(string.Format(System.Windows.Forms.Application.LocalUserAppDataPath+Dateiname), out exception);
			}
		}

        public MessdatenFormatbeschreibung() {
            if ((this.messdatenformatField == null)) {
                this.messdatenformatField = new System.Collections.Generic.List<TypMessdatenFormatbeschreibung>();
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Messdatenformat")]
        public System.Collections.Generic.List<TypMessdatenFormatbeschreibung> Messdatenformat {
            get {
                return this.messdatenformatField;
            }
            set {
                this.messdatenformatField = value;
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
                out MessdatenFormatbeschreibung obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                System.Xml.XmlTextReader tr = new System.Xml.XmlTextReader(new System.IO.StringReader(xml));
                tr.XmlResolver = null;
                System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(MessdatenFormatbeschreibung));
                obj = (MessdatenFormatbeschreibung)serializer.Deserialize(tr);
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
                out MessdatenFormatbeschreibung obj, out System.Exception exception) {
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

        public virtual MessdatenFormatbeschreibung Clone() {
            return ((MessdatenFormatbeschreibung)(this.MemberwiseClone()));
        }
	}
}
