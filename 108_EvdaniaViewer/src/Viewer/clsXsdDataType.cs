using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using System.Xml;
using System.Diagnostics;

namespace Evdania.Viewer.Viewer
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5420")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class TypEnum {
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private System.Collections.Generic.List<TypEnumWertepaar> wertepaarField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string nameField;

        public TypEnum() {
            if ((this.wertepaarField == null)) {
                this.wertepaarField = new System.Collections.Generic.List<TypEnumWertepaar>();
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Wertepaar")]
        public System.Collections.Generic.List<TypEnumWertepaar> Wertepaar
        {
            get
            {
                return this.wertepaarField;
            }
            set
            {
                this.wertepaarField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="NMTOKEN")]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }

        public virtual string Serialize()
        {
            XmlSerializer serializer = new XmlSerializer(this.GetType());
            MemoryStream memoryStream = new MemoryStream();
            serializer.Serialize(memoryStream, this);
            memoryStream.Seek(0, SeekOrigin.Begin);
            StreamReader reader = new StreamReader(memoryStream);
            return reader.ReadToEnd();
        }
        
        public static bool Deserialize(string xml, out TypEnum obj, out System.Exception exception)
        {
            exception = null;
            obj = null;
            try
            {
                StringReader stringReader = new StringReader(xml);
                XmlTextReader reader = new XmlTextReader(stringReader);
                reader.XmlResolver = null;
                XmlSerializer serializer = new XmlSerializer(typeof(TypEnum));
                obj = ((TypEnum)(serializer.Deserialize(reader)));
                return true;
            }
            catch (System.Exception ex)
            {
                exception = ex;
                return false;
            }
        }
        
        public virtual bool SaveToFile(string fileName, out System.Exception exception)
        {
            exception = null;
            try
            {
                string xmlString = Serialize();
                FileInfo fileInfo = new FileInfo(fileName);
                StreamWriter streamWriter = fileInfo.CreateText();
                streamWriter.WriteLine(xmlString);
                streamWriter.Close();
                return true;
            }
            catch (System.Exception ex)
            {
                exception = ex;
                return false;
            }
        }
        
        public static bool LoadFromFile(string fileName, out TypEnum obj, out System.Exception exception)
        {
            exception = null;
            obj = null;
            try
            {
                FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                StreamReader reader = new StreamReader(fileStream);
                string xml = reader.ReadToEnd();
                reader.Close();
                fileStream.Close();
                return Deserialize(xml, out obj, out exception);
            }
            catch (System.Exception ex)
            {
                exception = ex;
                return false;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5420")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class TypEnumWertepaar {
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private int wertField;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string displayNameField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Wert {
            get {
                return this.wertField;
            }
            set {
                this.wertField = value;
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

        public virtual string Serialize()
        {
            XmlSerializer serializer = new XmlSerializer(this.GetType());
            MemoryStream memoryStream = new MemoryStream();
            serializer.Serialize(memoryStream, this);
            memoryStream.Seek(0, SeekOrigin.Begin);
            StreamReader reader = new StreamReader(memoryStream);
            return reader.ReadToEnd();
        }
        
        public static bool Deserialize(string xml, out TypEnumWertepaar obj, out System.Exception exception)
        {
            exception = null;
            obj = null;
            try
            {
                StringReader stringReader = new StringReader(xml);
                XmlTextReader reader = new XmlTextReader(stringReader);
                reader.XmlResolver = null;
                XmlSerializer serializer = new XmlSerializer(typeof(TypEnumWertepaar));
                obj = ((TypEnumWertepaar)(serializer.Deserialize(reader)));
                return true;
            }
            catch (System.Exception ex)
            {
                exception = ex;
                return false;
            }
        }
        
        public virtual bool SaveToFile(string fileName, out System.Exception exception)
        {
            exception = null;
            try
            {
                string xmlString = Serialize();
                FileInfo fileInfo = new FileInfo(fileName);
                StreamWriter streamWriter = fileInfo.CreateText();
                streamWriter.WriteLine(xmlString);
                streamWriter.Close();
                return true;
            }
            catch (System.Exception ex)
            {
                exception = ex;
                return false;
            }
        }
        
        public static bool LoadFromFile(string fileName, out TypEnumWertepaar obj, out System.Exception exception)
        {
            exception = null;
            obj = null;
            try
            {
                FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                StreamReader reader = new StreamReader(fileStream);
                string xml = reader.ReadToEnd();
                reader.Close();
                fileStream.Close();
                return Deserialize(xml, out obj, out exception);
            }
            catch (System.Exception ex)
            {
                exception = ex;
                return false;
            }
        }
    }
}
