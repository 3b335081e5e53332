namespace Evdania.Viewer.Core.Report {
    using System;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5420")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class TypDiagrammAchse {

        /// <summary>Einheitenreferenz der Achse (UnitReference der Viewdefinition).</summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string UnitReference { get; set; }

        /// <summary>Zuschlag über dem größten Wert für das Maximum der Achse (0: keiner).</summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double MaxOffset { get; set; }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string displayNameField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string unitField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private TypEnumChartType typField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private bool typFieldSpecified;
        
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
        public string Unit {
            get {
                return this.unitField;
            }
            set {
                this.unitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public TypEnumChartType Typ {
            get {
                return this.typField;
            }
            set {
                this.typField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TypSpecified {
            get {
                return this.typFieldSpecified;
            }
            set {
                this.typFieldSpecified = value;
            }
        }

        #region Methoden

        /// <summary>
        /// Serialisierung eines TypDiagrammAchse-Objektes
        /// </summary>
        public virtual string Serialize()
        {
            XmlSerializer xmls = new XmlSerializer(this.GetType());
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            xmls.Serialize(stream, this);
            stream.Seek(0, System.IO.SeekOrigin.Begin);

            System.IO.StreamReader sr = new System.IO.StreamReader(stream);
            return sr.ReadToEnd();
        }

        /// <summary>
        /// Derserialisierung einer TypDiagrammAchse-Datei
        /// </summary>
        public static bool Deserialize(string xml, out TypDiagrammAchse obj, out Exception exception)
        {
            exception = null;
            obj = null;
            try
            {
                System.IO.StringReader strReader = new System.IO.StringReader(xml);
                System.Xml.XmlTextReader xmlReader = new System.Xml.XmlTextReader(strReader);
                xmlReader.XmlResolver = null;
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(TypDiagrammAchse));
                obj = (TypDiagrammAchse)xmlSerializer.Deserialize(xmlReader);

                return true;
            }
            catch (Exception e)
            {
                exception = e;
                return false;
            }
        }

        /// <summary>
        /// Schreibt den Inhalt eines TypDiagrammAchse-Objektes in eine XML-Datei
        /// </summary>
        public virtual bool SaveToFile(string fileName, out Exception exception)
        {
            exception = null;
            try
            {
                string xmlizedString = this.Serialize();
                System.IO.FileInfo objFileInfo = new System.IO.FileInfo(fileName);
                System.IO.StreamWriter objStreamWriter = objFileInfo.CreateText();
                objStreamWriter.WriteLine(xmlizedString);
                objStreamWriter.Close();
                return true;
            }
            catch (Exception e)
            {
                exception = e;
                return false;
            }
        }
        
        /// <summary>
        /// Erstellt ein TypDiagrammAchse-Objekt aus dem Inhalt einer XML-Datei
        /// </summary>
        /// <param name="fileName">Pfad zur Config Datei</param>
        /// <param name="obj">Das zu erstellende Objekt als TypDiagrammAchse</param>
        /// <returns>true wenn die Datei geladen werden konnte ansonsten false</returns>
        public static bool LoadFromFile(string fileName, out TypDiagrammAchse obj, out Exception exception)
        {
            exception = null;
            obj = null;
            try
            {
                System.IO.FileStream objFileStream = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                System.IO.StreamReader streamReader = new System.IO.StreamReader(objFileStream);
                string xmlizedString = streamReader.ReadToEnd();
                streamReader.Close();
                objFileStream.Close();

                return TypDiagrammAchse.Deserialize(xmlizedString, out obj, out exception);
            }
            catch (Exception e)
            {
                exception = e;
                return false;
            }
        }

        #endregion // Methoden
    }
}
