using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Diagnostics;

namespace Evdania.Viewer.Viewer
{
    [XmlType(AnonymousType=true)]
    [GeneratedCode("System.Xml", "2.0.50727.5420")]
    [DebuggerStepThrough()]
    public class TypNetzansichtHintergrundbild
    {   
        [EditorBrowsable(EditorBrowsableState.Never)]
        private string sQLField;

        public string SQL {
            get {
                return this.sQLField;
            }
            set {
                this.sQLField = value;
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
        
        public static bool Deserialize(string xml, out TypNetzansichtHintergrundbild obj, out System.Exception exception)
        {
            exception = null;
            obj = null;
            try
            {
                StringReader stringReader = new StringReader(xml);
                XmlTextReader reader = new XmlTextReader(stringReader);
                reader.XmlResolver = null;
                XmlSerializer serializer = new XmlSerializer(typeof(TypNetzansichtHintergrundbild));
                obj = ((TypNetzansichtHintergrundbild)(serializer.Deserialize(reader)));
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
        
        public static bool LoadFromFile(string fileName, out TypNetzansichtHintergrundbild obj, out System.Exception exception)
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
