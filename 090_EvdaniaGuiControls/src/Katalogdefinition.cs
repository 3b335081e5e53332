namespace Evdania.Gui.Controls {
    using System.Xml.Serialization;
    using System;
    using System.IO;
    using System.Collections.Generic;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/HE-GUI-Katalog.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/HE-GUI-Katalog.xsd", IsNullable=false)]
    public class Katalogdefinition {
        /// <summary>
        /// Dictionary vom <see cref="TypEnum.Name"/> in das <see cref="TypEnum"/>
        /// </summary>
        private Dictionary<string, TypEnum> _dictEnum = null;
        private Dictionary<string, TypEnum> DictEnum {
            get {
                if (_dictEnum == null) {
                    if (this.Enum == null) {
                        return null;
                    }
                    _dictEnum = new Dictionary<string, TypEnum>();
                    foreach (TypEnum enumDef in this.Enum) {
                        _dictEnum.Add(enumDef.Name, enumDef);
                    }
                }
                return _dictEnum;
            }
        }

        public TypEnum GetTypEnum(System.Type type)
        {
            TypEnum result = null;
            if (DictEnum.TryGetValue(type.Name, out result))
            {               
                return result;
            }
            return result;

        }
        public TypEnum GetTypEnum(string typeName)
        {
            TypEnum result = null;
            if (DictEnum.TryGetValue(typeName, out result))
            {
                return result;
            }
            return result;

        }

        public string GetEnumString(System.Type type, int value)
        {
            TypEnum enumDef = GetTypEnum(type);

            if (enumDef != null)
            {
                foreach (TypEnumWertepaar wertepaar in enumDef.Wertepaar)
                {
                    if (wertepaar.Wert == value)
                    {
                        return wertepaar.DisplayName;
                    }
                }
            }
            return "";

        }

        public string GetEnumString(string typeName, int value)
        {
            TypEnum enumDef = GetTypEnum(typeName);

            if (enumDef != null)
            {
                foreach (TypEnumWertepaar wertepaar in enumDef.Wertepaar)
                {
                    if (wertepaar.Wert == value)
                    {
                        return wertepaar.DisplayName;
                    }
                }
            }
            return "";

        }
        /// <summary>
        /// Liefert eine Enum Liste mit den entsprechenden <see cref="EnumListItem"/>
        /// </summary>
        /// <param name="type">
        /// Enum DatenType
        /// </param>
        /// <returns>
        /// GenericList vom Enumtyp <see cref="EnumListItem"/>
        /// wird fuer die Anzeige und die Zuordnung des Wertes bzw. Attributwertes verwendet
        /// </returns>
        public static EnumList GetEnumList(System.Type type)
        {
            EnumList enumList = new EnumList(type);
            
           return enumList;
        }

        public Katalogdefinition() {
            this.vordefinierteZeitmusterField = new System.Collections.Generic.List<KatalogdefinitionZeitmuster>();
            this.tabelleField = new System.Collections.Generic.List<KatalogdefinitionTabelle>();
            this.enumField = new System.Collections.Generic.List<TypEnum>();
            this.includeField = new System.Collections.Generic.List<string>();
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Include")]
        public System.Collections.Generic.List<string> Include {
            get {
                return this.includeField;
            }
            set {
                this.includeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Enum")]
        public System.Collections.Generic.List<TypEnum> Enum {
            get {
                return this.enumField;
            }
            set {
                this.enumField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Tabelle")]
        public System.Collections.Generic.List<KatalogdefinitionTabelle> Tabelle {
            get {
                return this.tabelleField;
            }
            set {
                this.tabelleField = value;
            }
        }
        
        public TypNetzansicht Netzansicht {
            get {
                return this.netzansichtField;
            }
            set {
                this.netzansichtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Zeitmuster", IsNullable=false)]
        public System.Collections.Generic.List<KatalogdefinitionZeitmuster> VordefinierteZeitmuster {
            get {
                return this.vordefinierteZeitmusterField;
            }
            set {
                this.vordefinierteZeitmusterField = value;
            }
        }

        private List<string> includeField;
        
        private List<TypEnum> enumField;
        
        private List<KatalogdefinitionTabelle> tabelleField;
        
        private TypNetzansicht netzansichtField;
        
        private List<KatalogdefinitionZeitmuster> vordefinierteZeitmusterField;


        private static System.Xml.Serialization.XmlSerializer _serializerXml = null;
        private static System.Xml.Serialization.XmlSerializer SerializerXml
        {
            get
            {
                if (_serializerXml == null)
                {
                    _serializerXml = new System.Xml.Serialization.XmlSerializerFactory().CreateSerializer(typeof(Katalogdefinition));
                }
                return _serializerXml;
            }
        }

        public virtual bool ShouldSerializeInclude()
        {
            return this.Include != null && this.Include.Count > 0;
        }

        public virtual bool ShouldSerializeEnum()
        {
            return this.Enum != null && this.Enum.Count > 0;
        }

        public virtual bool ShouldSerializeTabelle()
        {
            return this.Tabelle != null && this.Tabelle.Count > 0;
        }

        public virtual bool ShouldSerializeVordefinierteZeitmuster()
        {
            return this.VordefinierteZeitmuster != null && this.VordefinierteZeitmuster.Count > 0;
        }

        public virtual bool ShouldSerializeNetzansicht()
        {
            return this.netzansichtField != null;
        }


        public virtual string Serialize()
        {
            System.IO.StreamReader sr = null;
            System.IO.MemoryStream ms = null;
            try
            {
                ms = new System.IO.MemoryStream();

                System.Xml.XmlWriterSettings settings = new System.Xml.XmlWriterSettings();

                System.Xml.XmlWriter xwriter = System.Xml.XmlWriter.Create(ms, settings);

                Katalogdefinition.SerializerXml.Serialize(xwriter, this);
                ms.Seek(0, System.IO.SeekOrigin.Begin);

                sr = new System.IO.StreamReader(ms);
                return sr.ReadToEnd();
            }
            finally
            {
                if (sr != null)
                    sr.Dispose();
                if (ms != null)
                    ms.Dispose();
            }
        }
        public static bool Deserialize(string input, out Katalogdefinition obj, out System.Exception exception)
        {
            exception = null;
            obj = null;
            try
            {
                obj = Deserialize(input);
                return true;
            }
            catch (System.Exception ex)
            {
                exception = ex;
                return false;
            }
        }

        public static bool Deserialize(string input, out Katalogdefinition obj)
        {
            System.Exception exception = null;
            return Deserialize(input, out obj, out exception);
        }

        public static Katalogdefinition Deserialize(string input)
        {
            System.IO.StringReader sr = null;
            try
            {
                sr = new System.IO.StringReader(input);
                return ((Katalogdefinition)(Katalogdefinition.SerializerXml.Deserialize(System.Xml.XmlReader.Create(sr))));
            }
            finally
            {
                if (sr != null)
                {
                    sr.Dispose();
                }
            }
        }

        public static Katalogdefinition Deserialize(System.IO.Stream s)
        {
            return ((Katalogdefinition)(Katalogdefinition.SerializerXml.Deserialize(s)));
        }
        public virtual bool SaveToFile(string fileName, out System.Exception exception)
        {
            exception = null;
            try
            {
                SaveToFile(fileName);
                return true;
            }
            catch (System.Exception e)
            {
                exception = e;
                return false;
            }
        }

        public virtual void SaveToFile(string fileName)
        {
            System.IO.StreamWriter sw = null;
            try
            {
                string xmlString = Serialize();
                System.IO.FileInfo file = new System.IO.FileInfo(fileName);
                sw = file.CreateText();
                sw.WriteLine(xmlString);
                sw.Close();
            }
            finally
            {
                if (sw != null)
                    sw.Dispose();
            }
        }

        public static bool LoadFromFile(string fileName, out Katalogdefinition obj, out System.Exception exception)
        {
            exception = null;
            obj = null;
            try
            {
                obj = LoadFromFile(fileName);
                return true;
            }
            catch (System.Exception ex)
            {
                exception = ex;
                return false;
            }
        }

        public static bool LoadFromFile(string fileName, out Katalogdefinition obj)
        {
            System.Exception exception = null;
            return LoadFromFile(fileName, out obj, out exception);
        }

        public static Katalogdefinition LoadFromFile(string fileName)
        {
            System.IO.FileStream file = null;
            System.IO.StreamReader sr = null;
            try
            {
                file = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                sr = new System.IO.StreamReader(file);
                string xmlString = sr.ReadToEnd();
                sr.Close();
                file.Close();

                return Deserialize(xmlString);
            }
            finally
            {
                if (file != null)
                    file.Dispose();
                if (sr != null)
                    sr.Dispose();
            }
        }

    }    
}
