using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace Evdania.Extran.Data.ExtranIO
{
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ControlParCtlViewFensterTabelle {
        
        private static System.Xml.Serialization.XmlSerializer _serializerXml;

        [System.Xml.Serialization.XmlElementAttribute("ElementTabelle")]
        public System.Collections.Generic.List<ControlParCtlViewFensterTabelleElementTabelle> ElementTabelle { get; set; }

        public ControlParCtlViewFensterTabelle() 
        {
            this.ElementTabelle = new System.Collections.Generic.List<ControlParCtlViewFensterTabelleElementTabelle>();
        }

        private static System.Xml.Serialization.XmlSerializer SerializerXml
        {
            get { 
                if ((_serializerXml == null)) {
                    _serializerXml = new System.Xml.Serialization.XmlSerializerFactory().CreateSerializer(typeof(ControlParCtlViewFensterTabelle));
                }
                return _serializerXml;
            }
        }
        
        public virtual bool ShouldSerializeElementTabelle() 
        {
            return ((this.ElementTabelle != null) 
                        && (this.ElementTabelle.Count > 0));
        }
        
        public virtual string Serialize()
        {
            StreamReader reader = null;
            MemoryStream memStream = null;
            try
            {
                memStream = new MemoryStream();
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;
                settings.IndentChars = ("  ");
                XmlWriter xmlWriter = XmlWriter.Create(memStream, settings);
                SerializerXml.Serialize(xmlWriter, this);
                memStream.Seek(0, SeekOrigin.Begin);
                reader = new StreamReader(memStream);
                return reader.ReadToEnd();
            }
            finally
            {
                if ((reader != null))
                {
                    reader.Dispose();
                }
                if ((memStream != null))
                {
                    memStream.Dispose();
                }
            }
        }
        
        public static bool Deserialize(string input, out ControlParCtlViewFensterTabelle obj, out System.Exception exception)
        {
            exception = null;
            obj = default(ControlParCtlViewFensterTabelle);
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
        
        public static bool Deserialize(string input, out ControlParCtlViewFensterTabelle obj)
        {
            System.Exception exception = null;
            return Deserialize(input, out obj, out exception);
        }
        
        public static ControlParCtlViewFensterTabelle Deserialize(string input)
        {
            StringReader sr = null;
            try
            {
                sr = new StringReader(input);
                return ((ControlParCtlViewFensterTabelle)(SerializerXml.Deserialize(XmlReader.Create(sr))));
            }
            finally
            {
                if ((sr != null))
                {
                    sr.Dispose();
                }
            }
        }
        
        public static ControlParCtlViewFensterTabelle Deserialize(System.IO.Stream s)
        {
            return ((ControlParCtlViewFensterTabelle)(SerializerXml.Deserialize(s)));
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
            System.IO.StreamWriter sr = null;
            try
            {
                string xmlString = Serialize();
                System.IO.FileInfo xmlFile = new System.IO.FileInfo(fileName);
                sr = xmlFile.CreateText();
                sr.WriteLine(xmlString);
                sr.Close();
            }
            finally
            {
                if ((sr != null))
                {
                    sr.Dispose();
                }
            }
        }
        
        public static bool LoadFromFile(string fileName, out ControlParCtlViewFensterTabelle obj, out System.Exception exception)
        {
            exception = null;
            obj = default(ControlParCtlViewFensterTabelle);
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
        
        public static bool LoadFromFile(string fileName, out ControlParCtlViewFensterTabelle obj)
        {
            System.Exception exception = null;
            return LoadFromFile(fileName, out obj, out exception);
        }
        
        public static ControlParCtlViewFensterTabelle LoadFromFile(string fileName)
        {
            System.IO.FileStream file = null;
            System.IO.StreamReader sr = null;
            try
            {
                file = new System.IO.FileStream(fileName, FileMode.Open, FileAccess.Read);
                sr = new System.IO.StreamReader(file);
                string xmlString = sr.ReadToEnd();
                sr.Close();
                file.Close();
                return Deserialize(xmlString);
            }
            finally
            {
                if ((file != null))
                {
                    file.Dispose();
                }
                if ((sr != null))
                {
                    sr.Dispose();
                }
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ControlParCtlViewFensterTabelleElementTabelle {
        
        private static System.Xml.Serialization.XmlSerializer _serializerXml;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="token")]
        public string InternerName { get; set; }

        private static System.Xml.Serialization.XmlSerializer SerializerXml
        {
            get { 
                if ((_serializerXml == null)) {
                    _serializerXml = new System.Xml.Serialization.XmlSerializerFactory().CreateSerializer(typeof(ControlParCtlViewFensterTabelleElementTabelle));
                }
                return _serializerXml;
            }
        }

        public virtual string Serialize()
        {
            StreamReader reader = null;
            MemoryStream memStream = null;
            try
            {
                memStream = new MemoryStream();
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;
                settings.IndentChars = ("  ");
                XmlWriter xmlWriter = XmlWriter.Create(memStream, settings);
                SerializerXml.Serialize(xmlWriter, this);
                memStream.Seek(0, SeekOrigin.Begin);
                reader = new StreamReader(memStream);
                return reader.ReadToEnd();
            }
            finally
            {
                if ((reader != null))
                {
                    reader.Dispose();
                }
                if ((memStream != null))
                {
                    memStream.Dispose();
                }
            }
        }
        
        public static bool Deserialize(string input, out ControlParCtlViewFensterTabelleElementTabelle obj, out System.Exception exception)
        {
            exception = null;
            obj = default(ControlParCtlViewFensterTabelleElementTabelle);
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
        
        public static bool Deserialize(string input, out ControlParCtlViewFensterTabelleElementTabelle obj)
        {
            System.Exception exception = null;
            return Deserialize(input, out obj, out exception);
        }
        
        public static ControlParCtlViewFensterTabelleElementTabelle Deserialize(string input)
        {
            StringReader sr = null;
            try
            {
                sr = new StringReader(input);
                return ((ControlParCtlViewFensterTabelleElementTabelle)(SerializerXml.Deserialize(XmlReader.Create(sr))));
            }
            finally
            {
                if ((sr != null))
                {
                    sr.Dispose();
                }
            }
        }
        
        public static ControlParCtlViewFensterTabelleElementTabelle Deserialize(System.IO.Stream s)
        {
            return ((ControlParCtlViewFensterTabelleElementTabelle)(SerializerXml.Deserialize(s)));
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
            System.IO.StreamWriter sr = null;
            try
            {
                string xmlString = Serialize();
                System.IO.FileInfo xmlFile = new System.IO.FileInfo(fileName);
                sr = xmlFile.CreateText();
                sr.WriteLine(xmlString);
                sr.Close();
            }
            finally
            {
                if ((sr != null))
                {
                    sr.Dispose();
                }
            }
        }
        
        public static bool LoadFromFile(string fileName, out ControlParCtlViewFensterTabelleElementTabelle obj, out System.Exception exception)
        {
            exception = null;
            obj = default(ControlParCtlViewFensterTabelleElementTabelle);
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
        
        public static bool LoadFromFile(string fileName, out ControlParCtlViewFensterTabelleElementTabelle obj)
        {
            System.Exception exception = null;
            return LoadFromFile(fileName, out obj, out exception);
        }
        
        public static ControlParCtlViewFensterTabelleElementTabelle LoadFromFile(string fileName)
        {
            System.IO.FileStream file = null;
            System.IO.StreamReader sr = null;
            try
            {
                file = new System.IO.FileStream(fileName, FileMode.Open, FileAccess.Read);
                sr = new System.IO.StreamReader(file);
                string xmlString = sr.ReadToEnd();
                sr.Close();
                file.Close();
                return Deserialize(xmlString);
            }
            finally
            {
                if ((file != null))
                {
                    file.Dispose();
                }
                if ((sr != null))
                {
                    sr.Dispose();
                }
            }
        }
    }
}
