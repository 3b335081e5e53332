namespace Evdania.Viewer.ProjektEinstellungen {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.4016")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class Projekteinstellung {
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string dateinameField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string projektbezeichnungField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string kommentarField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private System.Collections.Generic.List<ProjekteinstellungProduktbezogeneEinstellungen> produktbezogeneEinstellungenField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private bool ignoreKoordinate0Field;

        #region public Eigenschaften

        public string Dateiname {
            get {
                return this.dateinameField;
            }
            set {
                this.dateinameField = value;
            }
        }
        
        public string Projektbezeichnung {
            get {
                return this.projektbezeichnungField;
            }
            set {
                this.projektbezeichnungField = value;
            }
        }
        
        public string Kommentar {
            get {
                return this.kommentarField;
            }
            set {
                this.kommentarField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ProduktbezogeneEinstellungen")]
        public System.Collections.Generic.List<ProjekteinstellungProduktbezogeneEinstellungen> ProduktbezogeneEinstellungen {
            get {
                return this.produktbezogeneEinstellungenField;
            }
            set {
                this.produktbezogeneEinstellungenField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(true)]
        public bool IgnoreKoordinate0 {
            get {
                return this.ignoreKoordinate0Field;
            }
            set {
                this.ignoreKoordinate0Field = value;
            }
        }

        #endregion

        #region public Methoden

        /// <summary>
        /// For serializing an instance automatically.
        /// </summary>
        public void Save(string dateiPfadName)
        {
            System.Exception ex;
            if (!SaveToFile(dateiPfadName, out ex))
                throw ex;
        }

        public Projekteinstellung()
        {
            if ((this.produktbezogeneEinstellungenField == null)) {
                this.produktbezogeneEinstellungenField = new System.Collections.Generic.List<ProjekteinstellungProduktbezogeneEinstellungen>();
            }
            this.ignoreKoordinate0Field = true;
        }

        /// <summary>
        /// Serializes current Projekteinstellung object into an XML document.
        /// </summary>
        /// <returns>string XML value</returns>
        public virtual string Serialize()
		{
            System.Xml.Serialization.XmlSerializer s = new System.Xml.Serialization.XmlSerializer(this.GetType());
            System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
            s.Serialize(memoryStream, this);
            memoryStream.Seek(0, System.IO.SeekOrigin.Begin);
            System.IO.StreamReader streamReader = new System.IO.StreamReader(memoryStream);
            return streamReader.ReadToEnd();
        }

		/// <summary>
        /// Deserializes a XML string content into an object.
        /// </summary>
        /// <returns>true if success, false if fail.</returns>
        public static bool Deserialize(string xml, out Projekteinstellung obj, out System.Exception exception)
		{
            exception = null;
            obj = null;

            try
            {
                System.IO.StringReader stringReader = new System.IO.StringReader(xml);
                System.Xml.XmlTextReader xmlReader = new System.Xml.XmlTextReader(stringReader);
                xmlReader.XmlResolver = null;
    			System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(Projekteinstellung));
			    obj = (Projekteinstellung)serializer.Deserialize(xmlReader);
                return true;
            }
            catch (System.Exception ex)
            {
                exception = ex;
                return false;
            }
		}

		/// <summary>
        /// For serializing an instance automatically.
        /// </summary>
        /// <returns>true if success or false if fail.</returns>
		public virtual bool SaveToFile(string fileName, out System.Exception exception)
		{
            exception = null;
            try
            {
                string sXml = this.Serialize();

                System.IO.FileInfo fi = new System.IO.FileInfo(fileName);
                System.IO.StreamWriter sw = fi.CreateText();
                sw.WriteLine(sXml);
                sw.Close();
                return true;
            }
            catch (System.Exception ex)
            {
                exception = ex;
                return false;
            }
        }

        /// <summary>
        /// For deserializing an instance automatically.
        /// </summary>
        /// <returns>true if success, false if fail.</returns>
        public static bool LoadFromFile(string fileName, out Projekteinstellung obj, out System.Exception exception)
		{
            exception = null;
            obj = null;

            try
            {
                System.IO.FileStream fs = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                System.IO.StreamReader sr = new System.IO.StreamReader(fs);
                string xml = sr.ReadToEnd();
                sr.Close();
                fs.Close();
                return Projekteinstellung.Deserialize(xml, out obj, out exception);
            }
            catch (System.Exception ex)
            {
                exception = ex;
                return false;
            }
        }
        #endregion
    }
}
