using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.CodeDom.Compiler;
using System.Xml;
using System.Xml.Serialization;
using System.Diagnostics;
using System.IO;

namespace Evdania.HE_Editor.Core
{
    [SerializableAttribute()]
    [GeneratedCodeAttribute("System.Xml", "4.6.1055.0")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class TabelleType
    {

        private List<SpalteType> _spalte;

        private static System.Xml.Serialization.XmlSerializer serializer;

        public TabelleType()
        {
            this._spalte = new List<SpalteType>();
        }

        [System.Xml.Serialization.XmlElementAttribute("Spalte")]
        public List<SpalteType> Spalte
        {
            get
            {
                return this._spalte;
            }
            set
            {
                this._spalte = value;
            }
        }
        private static XmlSerializer Serializer
        {
            get
            {
                if ((serializer == null))
                {
                    serializer = new XmlSerializerFactory().CreateSerializer(typeof(TabelleType));
                }
                return serializer;
            }
        }

        public virtual bool ShouldSerializeSpalte()
        {
            return ((Spalte != null)
                        && (Spalte.Count > 0));
        }

        /// <summary>
        /// Serializes current TabelleType object into an XML document
        /// </summary>
        /// <returns>string XML value</returns>
        public virtual string Serialize()
        {
            System.IO.StreamReader streamReader = null;
            System.IO.MemoryStream memoryStream = null;
            try
            {
                memoryStream = new System.IO.MemoryStream();
                XmlWriterSettings xws = new XmlWriterSettings();
                xws.Indent = false;
                XmlWriter xw = XmlWriter.Create(memoryStream, xws);
                Serializer.Serialize(xw, this);
                memoryStream.Seek(0, System.IO.SeekOrigin.Begin);
                streamReader = new System.IO.StreamReader(memoryStream);
                return streamReader.ReadToEnd();
            }
            finally
            {
                if ((streamReader != null))
                {
                    streamReader.Dispose();
                }
                if ((memoryStream != null))
                {
                    memoryStream.Dispose();
                }
            }
        }

        /// <summary>
        /// Deserializes workflow markup into an TabelleType object
        /// </summary>
        /// <param name="input">string workflow markup to deserialize</param>
        /// <param name="obj">Output TabelleType object</param>
        /// <param name="exception">output Exception value if deserialize failed</param>
        /// <returns>true if this TabelleType is deserialized</returns>
        public static bool Deserialize(string input, out TabelleType obj, out System.Exception exception)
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

        /// <summary>
        /// Deserializes workflow markup into an TabelleType object
        /// </summary>
        /// <param name="input">string workflow markup to deserialize</param>
        /// <param name="obj">Output TabelleType object</param>
        /// <returns>true if this TabelleType is deserialized</returns>
        public static bool Deserialize(string input, out TabelleType obj)
        {
            System.Exception exception;
            return Deserialize(input, out obj, out exception);
        }


        /// <summary>
        /// Deserializes workflow markup into an TabelleType object
        /// </summary>
        /// <param name="input">string workflow markup to deserialize</param>
        /// <returns>Output TabelleType object</returns>
        public static TabelleType Deserialize(string input)
        {
            System.IO.StringReader sr = null;
            try
            {
                sr = new System.IO.StringReader(input);
                return ((TabelleType)(Serializer.Deserialize(XmlReader.Create(sr))));
            }
            finally
            {
                if ((sr != null))
                {
                    sr.Dispose();
                }
            }
        }


        /// <summary>
        /// Deserializes workflow markup into an TabelleType object
        /// </summary>
        /// <param name="s">Stream to read XML from</param>
        /// <returns>Output TabelleType object</returns>
        public static TabelleType Deserialize(System.IO.Stream s)
        {
            return ((TabelleType)(Serializer.Deserialize(s)));
        }

        /// <summary>
        /// Serializes current TabelleType object into file
        /// </summary>
        /// <param name="fileName">full path of outupt xml file</param>
        /// <param name="exception">output Exception value if failed</param>
        /// <returns>true if can serialize and save into file; otherwise, false</returns>
        public virtual bool SaveToFile(string fileName, out System.Exception exception)
        {
            exception = null;
            try
            {
                SaveToFile(fileName);
                return true;
            }
            catch (System.Exception ex)
            {
                exception = ex;
                return false;
            }
        }

        /// <summary>
        /// Serializes current TabelleType object into file
        /// </summary>
        /// <param name="fileName">full path of outupt xml file</param>
        public virtual void SaveToFile(string fileName)
        {
            System.IO.StreamWriter sw = null;
            try
            {
                string xmlString = Serialize();
                System.IO.FileInfo xmlFile = new System.IO.FileInfo(fileName);
                sw = xmlFile.CreateText();
                sw.WriteLine(xmlString);
                sw.Close();
            }
            finally
            {
                if ((sw != null))
                {
                    sw.Dispose();
                }
            }
        }

        /// <summary>
        /// Deserializes xml markup from file into an TabelleType object
        /// </summary>
        /// <param name="fileName">string xml file to load and deserialize</param>
        /// <param name="obj">Output TabelleType object</param>
        /// <param name="exception">output Exception value if deserialize failed</param>
        /// <returns>true if can load and deserialize from file; otherwise, false</returns>
        public static bool LoadFromFile(string fileName, out TabelleType obj, out System.Exception exception)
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

        /// <summary>
        /// Deserializes xml markup from file into an TabelleType object
        /// </summary>
        /// <param name="fileName">string xml file to load and deserialize</param>
        /// <param name="obj">Output TabelleType object</param>
        /// <returns>true if can load and deserialize from file; otherwise, false</returns>
        public static bool LoadFromFile(string fileName, out TabelleType obj)
        {
            System.Exception exception;
            return LoadFromFile(fileName, out obj, out exception);
        }

        /// <summary>
        /// Deserializes xml markup from file into an TabelleType object
        /// </summary>
        /// <param name="fileName">string xml file to load and deserialize</param>
        /// <returns>Output TabelleType object</returns>
        public static TabelleType LoadFromFile(string fileName)
        {
            System.IO.FileStream file = null;
            System.IO.StreamReader sr = null;
            try
            {
                file = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                sr = new StreamReader(file);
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

    [SerializableAttribute()]
    [GeneratedCodeAttribute("System.Xml", "4.6.1055.0")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class SpalteType
    {

        private bool _shouldSerializeNachkommastellen;

        private string _name;

        private string _displayNameLong;

        private string _displayNameShort;

        private string _extension;

        private string _unit;

        private Nullable<short> _nachkommastellen;

        private static System.Xml.Serialization.XmlSerializer serializer;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DisplayNameLong
        {
            get
            {
                return this._displayNameLong;
            }
            set
            {
                this._displayNameLong = value;
            }
        }


        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DisplayNameShort
        {
            get
            {
                return this._displayNameShort;
            }
            set
            {
                this._displayNameShort = value;
            }
        }


        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Extension
        {
            get
            {
                return this._extension;
            }
            set
            {
                this._extension = value;
            }
        }


        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Unit
        {
            get
            {
                return this._unit;
            }
            set
            {
                this._unit = value;
            }
        }


        [System.Xml.Serialization.XmlAttributeAttribute()]
        public short Nachkommastellen
        {
            get
            {
                if ((this._nachkommastellen.HasValue))
                {
                    return this._nachkommastellen.Value;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                this._nachkommastellen = value;
                this._shouldSerializeNachkommastellen = true;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NachkommastellenSpecified
        {
            get
            {
                return this._nachkommastellen.HasValue;
            }
            set
            {
                if ((value == false))
                {
                    this._nachkommastellen = new Nullable<short>();
                }
            }
        }

        private static XmlSerializer Serializer
        {
            get
            {
                if ((serializer == null))
                {
                    serializer = new XmlSerializerFactory().CreateSerializer(typeof(SpalteType));
                }
                return serializer;
            }
        }


        public virtual bool ShouldSerializeNachkommastellen()
        {
            if (_shouldSerializeNachkommastellen)
                return true;

            return (_nachkommastellen != 0);
        }

        public virtual bool ShouldSerializeName()
        {
            return (string.IsNullOrEmpty(Name) == false);
        }

        public virtual bool ShouldSerializeDisplayNameLong()
        {
            return (string.IsNullOrEmpty(DisplayNameLong) == false);
        }

        public virtual bool ShouldSerializeDisplayNameShort()
        {
            return (string.IsNullOrEmpty(DisplayNameShort) == false);
        }

        public virtual bool ShouldSerializeExtension()
        {
            return (string.IsNullOrEmpty(Extension) == false);
        }

        public virtual bool ShouldSerializeUnit()
        {
            return (string.IsNullOrEmpty(Unit) == false);
        }


        public virtual string Serialize()
        {
            System.IO.StreamReader streamReader = null;
            System.IO.MemoryStream memoryStream = null;
            try
            {
                memoryStream = new System.IO.MemoryStream();
                XmlWriterSettings xws = new XmlWriterSettings();
                xws.Indent = false;
                XmlWriter xw = XmlWriter.Create(memoryStream, xws);
                Serializer.Serialize(xw, this);
                memoryStream.Seek(0, System.IO.SeekOrigin.Begin);
                streamReader = new System.IO.StreamReader(memoryStream);
                return streamReader.ReadToEnd();
            }
            finally
            {
                if ((streamReader != null))
                {
                    streamReader.Dispose();
                }
                if ((memoryStream != null))
                {
                    memoryStream.Dispose();
                }
            }
        }

        /// <summary>
        /// Deserializes workflow markup into an SpalteType object
        /// </summary>
        /// <param name="input">string workflow markup to deserialize</param>
        /// <param name="obj">Output SpalteType object</param>
        /// <param name="exception">output Exception value if deserialize failed</param>
        /// <returns>true if this SpalteType is deserialized</returns>
        public static bool Deserialize(string input, out SpalteType obj, out System.Exception exception)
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

        /// <summary>
        /// Deserializes workflow markup into an SpalteType object
        /// </summary>
        /// <param name="input">string workflow markup to deserialize</param>
        /// <param name="obj">Output SpalteType object</param>
        /// <returns>true if this SpalteType is deserialized</returns>
        public static bool Deserialize(string input, out SpalteType obj)
        {
            System.Exception exception;
            return Deserialize(input, out obj, out exception);
        }


        /// <summary>
        /// Deserializes workflow markup into an SpalteType object
        /// </summary>
        /// <param name="input">string workflow markup to deserialize</param>
        /// <returns>Output SpalteType object</returns>
        public static SpalteType Deserialize(string input)
        {
            System.IO.StringReader sr = null;
            try
            {
                sr = new System.IO.StringReader(input);
                return ((SpalteType)(Serializer.Deserialize(XmlReader.Create(sr))));
            }
            finally
            {
                if ((sr != null))
                {
                    sr.Dispose();
                }
            }
        }


        /// <summary>
        /// Deserializes workflow markup into an SpalteType object
        /// </summary>
        /// <param name="s">Stream to read XML from</param>
        /// <returns>Output SpalteType object</returns>
        public static SpalteType Deserialize(System.IO.Stream s)
        {
            return ((SpalteType)(Serializer.Deserialize(s)));
        }

        /// <summary>
        /// Serializes current SpalteType object into file
        /// </summary>
        /// <param name="fileName">full path of outupt xml file</param>
        /// <param name="exception">output Exception value if failed</param>
        /// <returns>true if can serialize and save into file; otherwise, false</returns>
        public virtual bool SaveToFile(string fileName, out System.Exception exception)
        {
            exception = null;
            try
            {
                SaveToFile(fileName);
                return true;
            }
            catch (System.Exception ex)
            {
                exception = ex;
                return false;
            }
        }

        /// <summary>
        /// Serializes current SpalteType object into file
        /// </summary>
        /// <param name="fileName">full path of outupt xml file</param>
        public virtual void SaveToFile(string fileName)
        {
            System.IO.StreamWriter sw = null;
            try
            {
                string xmlString = Serialize();
                System.IO.FileInfo xmlFile = new System.IO.FileInfo(fileName);
                sw = xmlFile.CreateText();
                sw.WriteLine(xmlString);
                sw.Close();
            }
            finally
            {
                if ((sw != null))
                {
                    sw.Dispose();
                }
            }
        }

        /// <summary>
        /// Deserializes xml markup from file into an SpalteType object
        /// </summary>
        /// <param name="fileName">string xml file to load and deserialize</param>
        /// <param name="obj">Output SpalteType object</param>
        /// <param name="exception">output Exception value if deserialize failed</param>
        /// <returns>true if can load and deserialize from file; otherwise, false</returns>
        public static bool LoadFromFile(string fileName, out SpalteType obj, out System.Exception exception)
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

        /// <summary>
        /// Deserializes xml markup from file into an SpalteType object
        /// </summary>
        /// <param name="fileName">string xml file to load and deserialize</param>
        /// <param name="obj">Output SpalteType object</param>
        /// <returns>true if can load and deserialize from file; otherwise, false</returns>
        public static bool LoadFromFile(string fileName, out SpalteType obj)
        {
            System.Exception exception;
            return LoadFromFile(fileName, out obj, out exception);
        }

        /// <summary>
        /// Deserializes xml markup from file into an SpalteType object
        /// </summary>
        /// <param name="fileName">string xml file to load and deserialize</param>
        /// <returns>Output SpalteType object</returns>
        public static SpalteType LoadFromFile(string fileName)
        {
            System.IO.FileStream file = null;
            System.IO.StreamReader sr = null;
            try
            {
                file = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                sr = new StreamReader(file);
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
