namespace Evdania.Gui.Controls
{
    using System;
    using System.IO;
    using System.Xml;
    using System.Xml.Serialization;
    using System.Collections.Generic;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1067.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class SettingConfig {
        
        private List<SettingType> _settings;

        public SettingConfig() {
            this._settings = new List<SettingType>();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Setting", IsNullable=false)]
        public List<SettingType> Settings {
            get {
                return this._settings;
            }
            set {
                this._settings = value;
            }
        }
        
        private static System.Xml.Serialization.XmlSerializer serializer;        
        private static System.Xml.Serialization.XmlSerializer Serializer {
            get {
                if ((serializer == null)) {
                    serializer = new System.Xml.Serialization.XmlSerializerFactory().CreateSerializer(typeof(SettingConfig));
                }
                return serializer;
            }
        }

        // AUX-Methoden für die Serialisierung
        public virtual bool ShouldSerializeSettings() {
            return this.Settings != null && this.Settings.Count > 0;
        }
        
        /// <remarks/>
        public virtual string Serialize() {
            StreamReader reader = null;
            MemoryStream mem = null;
            try {
                mem = new MemoryStream();
                XmlWriterSettings setting = new XmlWriterSettings();
                setting.Indent = false;
                XmlWriter xmlWriter = XmlWriter.Create(mem, setting);
                Serializer.Serialize(xmlWriter, this);
                mem.Seek(0, SeekOrigin.Begin);
                reader = new StreamReader(mem);

                return reader.ReadToEnd();
            }
            finally {
                if ((reader != null)) {
                    reader.Dispose();
                }

                if ((mem != null)) {
                    mem.Dispose();
                }
            }
        }

        /// <remarks/>
        public static bool Deserialize(string input, out SettingConfig obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                obj = Deserialize(input);
                return true;
            }
            catch (Exception ex) {
                exception = ex;
                return false;
            }
        }
        
        /// <remarks/>
        public static bool Deserialize(string input, out SettingConfig obj) {
            System.Exception exception = null;
            return Deserialize(input, out obj, out exception);
        }
        
        /// <remarks/>
        public static SettingConfig Deserialize(string input) {
            StringReader reader = null;
            try {
                reader = new StringReader(input);
                return ((SettingConfig)(Serializer.Deserialize(XmlReader.Create(reader))));
            }
            finally {
                if ((reader != null)) {
                    reader.Dispose();
                }
            }
        }
        
        /// <remarks/>
        public static SettingConfig Deserialize(System.IO.Stream s) {
            return ((SettingConfig)(Serializer.Deserialize(s)));
        }
        
        /// <remarks/>
        public virtual bool SaveToFile(string fileName, out System.Exception exception) {
            exception = null;
            try {
                this.SaveToFile(fileName);
                return true;
            }
            catch (Exception e) {
                exception = e;
                return false;
            }
        }
        
        /// <remarks/>
        public virtual void SaveToFile(string fileName) {
            StreamWriter stream = null;
            try {
                string xmlString = this.Serialize();
                FileInfo fi = new FileInfo(fileName);
                stream = fi.CreateText();
                stream.WriteLine(xmlString);
                stream.Close();
            }
            finally {
                if ((stream != null)) {
                    stream.Dispose();
                }
            }
        }
        
        /// <remarks/>
        public static bool LoadFromFile(string fileName, out SettingConfig obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                obj = LoadFromFile(fileName);
                return true;
            }
            catch (Exception e) {
                exception = e;
                return false;
            }
        }
        
        /// <remarks/>
        public static bool LoadFromFile(string fileName, out SettingConfig obj) {
            System.Exception exception = null;
            return LoadFromFile(fileName, out obj, out exception);
        }
        
        /// <remarks/>
        public static SettingConfig LoadFromFile(string fileName) {
            FileStream file = null;
            StreamReader sr = null;
            try {
                file = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                sr = new StreamReader(file);
                string xmlString = sr.ReadToEnd();
                sr.Close();
                file.Close();
                return Deserialize(xmlString);
            }
            finally {
                if ((file != null)) {
                    file.Dispose();
                }

                if ((sr != null)) {
                    sr.Dispose();
                }
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1067.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class SettingType {
        
        private string _name;
        
        private string _wert;

        /// <remarks/>
        public string Name {
            get {
                return this._name;
            }
            set {
                this._name = value;
            }
        }
        
        /// <remarks/>
        public string Wert {
            get {
                return this._wert;
            }
            set {
                this._wert = value;
            }
        }

        private static System.Xml.Serialization.XmlSerializer serializer;
        private static System.Xml.Serialization.XmlSerializer Serializer {
            get {
                if (ReferenceEquals(serializer, null)) {
                    serializer = new System.Xml.Serialization.XmlSerializerFactory().CreateSerializer(typeof(SettingType));
                }
                return serializer;
            }
        }

        // Aux methods for serialization.
        public virtual bool ShouldSerializeName() {
            return !string.IsNullOrEmpty(this.Name);
        }
        
        /// <remarks/>
        public virtual bool ShouldSerializeWert() {
            return !string.IsNullOrEmpty(this.Wert);
        }
        
        /// <remarks/>
        public virtual string Serialize() {
            StreamReader reader = null;
            MemoryStream mem = null;
            try {
                mem = new MemoryStream();
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = false;
                XmlWriter xmlWriter = XmlWriter.Create(mem, settings);
                Serializer.Serialize(xmlWriter, this);
                mem.Seek(0, SeekOrigin.Begin);
                reader = new StreamReader(mem);

                return reader.ReadToEnd();
            }
            finally {
                if ((reader != null)) {
                    reader.Dispose();
                }

                if ((mem != null)) {
                    mem.Dispose();
                }
            }
        }
        
        /// <remarks/>
        public static bool Deserialize(string input, out SettingType obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                obj = Deserialize(input);
                return true;
            }
            catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }
        
        /// <remarks/>
        public static bool Deserialize(string input, out SettingType obj) {
            System.Exception exception = null;
            return Deserialize(input, out obj, out exception);
        }
        
        /// <remarks/>
        public static SettingType Deserialize(string input) {
            StringReader reader = null;
            try {
                reader = new StringReader(input);
                return ((SettingType)(Serializer.Deserialize(XmlReader.Create(reader))));
            }
            finally {
                if ((reader != null)) {
                    reader.Dispose();
                }
            }
        }
        
        /// <remarks/>
        public static SettingType Deserialize(System.IO.Stream s) {
            return ((SettingType)(Serializer.Deserialize(s)));
        }
        
        /// <remarks/>
        public virtual bool SaveToFile(string fileName, out System.Exception exception) {
            exception = null;
            try {
                SaveToFile(fileName);
                return true;
            }
            catch (System.Exception e) {
                exception = e;
                return false;
            }
        }
        
        /// <remarks/>
        public virtual void SaveToFile(string fileName) {
            StreamWriter stream = null;
            try {
                string xmlString = Serialize();
                FileInfo fi = new FileInfo(fileName);
                stream = fi.CreateText();
                stream.WriteLine(xmlString);
                stream.Close();
            }
            finally {
                if ((stream != null)) {
                    stream.Dispose();
                }
            }
        }
        
        /// <remarks/>
        public static bool LoadFromFile(string fileName, out SettingType obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                obj = LoadFromFile(fileName);
                return true;
            }
            catch (System.Exception e) {
                exception = e;
                return false;
            }
        }
        
        /// <remarks/>
        public static bool LoadFromFile(string fileName, out SettingType obj) {
            System.Exception exception = null;
            return LoadFromFile(fileName, out obj, out exception);
        }
        
        /// <remarks/>
        public static SettingType LoadFromFile(string fileName) {
            FileStream file = null;
            StreamReader sr = null;
            try {
                file = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                sr = new StreamReader(file);
                string xmlString = sr.ReadToEnd();
                sr.Close();
                file.Close();
                return Deserialize(xmlString);
            }
            finally {
                if ((file != null)) {
                    file.Dispose();
                }

                if ((sr != null)) {
                    sr.Dispose();
                }
            }
        }
    }
}
