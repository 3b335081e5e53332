using Evdania.Viewer.Core;
using Evdania.Viewer.Core.Viewer;

namespace Evdania.Viewer.Viewer {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5420")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class TypSpalte {
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string nameField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string displayNameField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string formatField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private bool visibleField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string unitField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string enumField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private int positionField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private bool positionFieldSpecified;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string abVersionField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private TypAggregat aggregatField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private bool aggregatFieldSpecified;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private double faktorField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private double vergleichstoleranzField;

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string verglToleranzParamGruppeField;

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string invisibleKlasseField;

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private bool isViewSpalteField;

        /// <summary>
        /// Returns Toleranz.
        /// </summary>
        public double GetToleranz(ViewModus viewMode)
        {
            double toleranz = 0;

            if (Vergleichstoleranz > 0)
            {
                toleranz = Vergleichstoleranz;
            }
            else if (VerglToleranzParamGruppe != null && VerglToleranzParamGruppe.Length > 0)
            {
                System.Xml.XmlNode node = viewMode.Config.SelectSingleNode("/Viewdefinition/ParametergruppenToleranz");

                if(node == null)
                {
                    return toleranz;
                }

                foreach (System.Xml.XmlNode item in node)
                {
                    System.Xml.XmlNode nameNode = item.SelectSingleNode("@Name");
                    string ParaGruppe = nameNode != null ? nameNode.Value : null;

                    if (ParaGruppe != null && ParaGruppe.Length > 0 && ParaGruppe.Equals(VerglToleranzParamGruppe))
                    {
                        System.Xml.XmlNode toleranzNode = item.SelectSingleNode("@Vergleichstoleranz");
                        string value = toleranzNode != null ? toleranzNode.Value : null;
                        double.TryParse(value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out toleranz);
                    }
                }
            }

            return toleranz;
        }

        /// <summary>
        /// Returns the string representation of this instance.
        /// </summary>
        /// <returns>The string representation of this instance.</returns>
        public override string ToString()
        {
            if (!string.IsNullOrEmpty(displayNameField))
                return displayNameField;
            else 
                return nameField;
        }

        public TypSpalte() {
            this.visibleField = true;
            this.faktorField = 1D;
            this.vergleichstoleranzField = 0D;
            this.invisibleKlasseField = "";
            this.isViewSpalteField = false;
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
        public string DisplayName {
            get {
                return this.displayNameField;
            }
            set {
                this.displayNameField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Format {
            get {
                return this.formatField;
            }
            set {
                this.formatField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(true)]
        public bool Visible {
            get {
                return this.visibleField;
            }
            set {
                this.visibleField = value;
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
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="NMTOKEN")]
        public string Enum {
            get {
                return this.enumField;
            }
            set {
                this.enumField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Position {
            get {
                return this.positionField;
            }
            set {
                this.positionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PositionSpecified {
            get {
                return this.positionFieldSpecified;
            }
            set {
                this.positionFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string AbVersion {
            get {
                return this.abVersionField;
            }
            set {
                this.abVersionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public TypAggregat Aggregat {
            get {
                return this.aggregatField;
            }
            set {
                this.aggregatField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AggregatSpecified {
            get {
                return this.aggregatFieldSpecified;
            }
            set {
                this.aggregatFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(1)]
        public double Faktor {
            get {
                return this.faktorField;
            }
            set {
                this.faktorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(0)]
        public double Vergleichstoleranz {
            get {
                return this.vergleichstoleranzField;
            }
            set {
                this.vergleichstoleranzField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string VerglToleranzParamGruppe
        {
            get
            {
                return this.verglToleranzParamGruppeField;
            }
            set
            {
                this.verglToleranzParamGruppeField = value;
            }
        }

        [System.ComponentModel.DefaultValueAttribute("")]
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string InvisibleKlasse
        {
            get
            {
                return this.invisibleKlasseField;
            }
            set
            {
                this.invisibleKlasseField = value;
            }
        }

        [System.ComponentModel.DefaultValueAttribute(false)]
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool IsViewSpalte
        {
            get
            {
                return this.isViewSpalteField;
            }
            set
            {
                this.isViewSpalteField = value;
            }
        }
        
        /// <summary>
        /// Serializes current TypSpalte object into an XML document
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
        /// Deserializes workflow markup into an TypSpalte object
        /// </summary>
        /// <param name="xml">string workflow markup to deserialize</param>
        /// <param name="obj">Output TypSpalte object</param>
        /// <param name="exception">output Exception value if deserialize failed</param>
        /// <returns>true if this XmlSerializer can deserialize the object; otherwise, false</returns>
        public static bool Deserialize(string xml, out TypSpalte obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                System.IO.StringReader sr = new System.IO.StringReader( xml );
                System.Xml.XmlTextReader xtr = new System.Xml.XmlTextReader(sr);
                xtr.XmlResolver = null;
                System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(TypSpalte));
                obj = ((TypSpalte)(serializer.Deserialize(xtr)));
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
        /// Deserializes workflow markup into an TypSpalte object
        /// </summary>
        /// <param name="fileName">string xml file to load and deserialize</param>
        /// <param name="obj">Output TypSpalte object</param>
        /// <param name="exception">output Exception value if deserialize failed</param>
        /// <returns>true if this XmlSerializer can deserialize the object; otherwise, false</returns>
        public static bool LoadFromFile(string fileName, out TypSpalte obj, out System.Exception exception) {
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
