using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;
using System.IO;
/*
 * Diese Datei ist programmatisch erstellt worden
 * Dort ist die Auswertung der Datei "GipsEinstellungen.xsd.
 */

namespace Evdania.Gips
{
    #pragma warning disable 1591

    /// <summary>
    /// Einstellungen des GipsNet-Programmes
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("Einstellungen", Namespace = "", IsNullable = false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class EinstellungenType
    {

        [System.Xml.Serialization.XmlAttributeAttribute("schemaLocation", Namespace = "http://www.w3.org/2001/XMLSchema-instance")]
        public string SchemaLocation = "GipsEinstellungen.xsd";

        private MRUType _mRU = null;

        private EinstellungsdialogType _einstellungsdialog = null;

        private DreifarbPlanType _dreifarbPlan = null;

        private string _beispielVerzeichnis = "BeispielGips";

        private string _helpfile = "gips.chm";

        private string _docFileDE = "gips.pdf";

        private string _docFileEN = "gips.en.pdf";

        private string _updateURL = "http://downloads.example/downloads/gips{0}{1}";

        private string _language;

        private bool _beispieldatenKopiert = false;

        private bool _showGipsOi = true;

        private bool _frageGipsOiDemo = true;

        public EinstellungenType()
        {
            this._dreifarbPlan = new DreifarbPlanType();
            this._einstellungsdialog = new EinstellungsdialogType();
            this._mRU = new MRUType();
            this._beispielVerzeichnis = "BeispielGips";
            this._helpfile = "gips.chm";
            this._docFileDE = "gips.pdf";
            this._docFileEN = "gips.en.pdf";
            this._updateURL = "http://downloads.example/downloads/gips{0}{1}";
            this._beispieldatenKopiert = false;
            this._showGipsOi = true;
            this._frageGipsOiDemo = true;
        }

        public MRUType MRU
        {
            get
            {
                return this._mRU;
            }
            set
            {
                this._mRU = value;
            }
        }

        public EinstellungsdialogType Einstellungsdialog
        {
            get
            {
                return this._einstellungsdialog;
            }
            set
            {
                this._einstellungsdialog = value;
            }
        }

        public DreifarbPlanType DreifarbPlan
        {
            get
            {
                return this._dreifarbPlan;
            }
            set
            {
                this._dreifarbPlan = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(@"BeispielGips")]
        public string BeispielVerzeichnis
        {
            get
            {
                return this._beispielVerzeichnis;
            }
            set
            {
                this._beispielVerzeichnis = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(@"gips.chm")]
        public string Helpfile
        {
            get
            {
                return this._helpfile;
            }
            set
            {
                this._helpfile = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(@"gips.pdf")]
        public string DocFileDE
        {
            get
            {
                return this._docFileDE;
            }
            set
            {
                this._docFileDE = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(@"gips.en.pdf")]
        public string DocFileEN
        {
            get
            {
                return this._docFileEN;
            }
            set
            {
                this._docFileEN = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(@"http://downloads.example/downloads/gips{0}{1}")]
        public string UpdateURL
        {
            get
            {
                return this._updateURL;
            }
            set
            {
                this._updateURL = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Language
        {
            get
            {
                return this._language;
            }
            set
            {
                this._language = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool BeispieldatenKopiert
        {
            get
            {
                return this._beispieldatenKopiert;
            }
            set
            {
                this._beispieldatenKopiert = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(true)]
        public bool ShowGipsOi
        {
            get
            {
                return this._showGipsOi;
            }
            set
            {
                this._showGipsOi = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(true)]
        public bool FrageGipsOiDemo
        {
            get
            {
                return this._frageGipsOiDemo;
            }
            set
            {
                this._frageGipsOiDemo = value;
            }
        }

        #region "Serialize/Deserialize"

        static XmlSerializer _serializerXml;
        static XmlSerializer SerializerXml
        {
            get
            {
                if (_serializerXml == null)
                    _serializerXml = new XmlSerializerFactory().CreateSerializer(typeof(EinstellungenType));
                return _serializerXml;
            }
        }

        /// <summary>
        /// Serializes current EinstellungenType object into an XML document
        /// </summary>
        /// <returns>string XML value</returns>
        public virtual string Serialize()
        {
            StreamReader stringStreamer = null;
            MemoryStream memoryStreamer = null;
            try
            {
                memoryStreamer = new MemoryStream();

                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;
                settings.IndentChars = "  ";
                settings.NewLineOnAttributes = true;
                settings.OmitXmlDeclaration = true;
                XmlWriter xMLWriter = XmlWriter.Create(memoryStreamer, settings);

                SerializerXml.Serialize(xMLWriter, this);
                memoryStreamer.Seek(0, SeekOrigin.Begin);
                stringStreamer = new StreamReader(memoryStreamer);
                return stringStreamer.ReadToEnd();
            }
            finally
            {
                if (stringStreamer != null) stringStreamer.Dispose();
                if (memoryStreamer != null) memoryStreamer.Dispose();
            }
        }

        /// <summary>
        /// Deserializes a EinstellungenType class from an XML string, does not raise exceptions
        /// </summary>
        /// <param name="input" type="string">string XML serialized input</param>
        /// <param name="obj" type="EinstellungenType">Output EinstellungenType object</param>
        /// <param name="exception" type="System.Exception">Output Exception value if deserialize failed</param>
        /// <returns>bool, if true, deserialize succeed</returns>
        public static bool Deserialize(string input, out EinstellungenType obj, out System.Exception exception)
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
        /// Deserializes a EinstellungenType class from an XML string, does not raise exceptions
        /// </summary>
        /// <param name="input" type="string">string XML serialized input</param>
        /// <param name="obj" type="EinstellungenType">Output EinstellungenType object</param>
        /// <returns>bool, if true, deserialize succeed</returns>
        public static bool Deserialize(string input, out EinstellungenType obj)
        {
            System.Exception exception = null;
            return Deserialize(input, out obj, out exception);
        }

        /// <summary>
        /// Deserializes a EinstellungenType class from an XML string.
        /// </summary>
        /// <param name="input" type="string">XML string input</param>
        /// <returns type="EinstellungenType">Returns EinstellungenType object or raises an exception</returns>
        public static EinstellungenType Deserialize(string input)
        {
            StringReader stringReader = null;
            try
            {
                stringReader = new StringReader(input);
                return ((EinstellungenType)(SerializerXml.Deserialize(XmlReader.Create(stringReader))));
            }
            finally
            {
                if (stringReader != null) stringReader.Dispose();
            }
        }

        /// <summary>
        /// Deserializes a EinstellungenType class from an XML stream.
        /// </summary>
        /// <param name="s" type="System.IO.Stream">XML stream as input</param>
        /// <returns type="EinstellungenType">Returns EinstellungenType object or raises an exception</returns>
        public static EinstellungenType Deserialize(Stream s)
        {
            return ((EinstellungenType)(SerializerXml.Deserialize(s)));
        }

        /// <summary>
        /// Serializes current EinstellungenType object into file, does not raise exceptions
        /// </summary>
        /// <param name="fileName" type="string">Full path of outupt xml file</param>
        /// <param name="exception" type="System.Exception">Output Exception value if failed</param>
        /// <returns>bool, if true, deserialize succeed</returns>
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

        /// <summary>
        /// Serializes current EinstellungenType object into a file
        /// </summary>
        /// <param name="fileName">Full path of outupt xml file</param>
        public virtual void SaveToFile(string fileName)
        {
            StreamWriter streamWriter = null;
            try
            {
                string xmlString = Serialize();
                FileInfo xmlFile = new FileInfo(fileName);
                streamWriter = xmlFile.CreateText();
                streamWriter.WriteLine(xmlString);
                streamWriter.Close();
            }
            finally
            {
                if (streamWriter != null) streamWriter.Dispose();
            }
        }

        /// <summary>
        /// Deserializes xml markup from file into an EinstellungenType object
        /// </summary>
        /// <param name="fileName">string xml file to load and deserialize</param>
        /// <returns type="bool">Output EinstellungenType object</returns>
        public static bool LoadFromFile(string fileName, out EinstellungenType obj, out System.Exception exception)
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
        /// Deserializes xml markup from file into an EinstellungenType object
        /// </summary>
        /// <param name="fileName">string xml file to load and deserialize</param>
        /// <param name="obj">Output EinstellungenType object</param>
        /// <returns type="bool">Output EinstellungenType object</returns>
        public static bool LoadFromFile(string fileName, out EinstellungenType obj)
        {
            System.Exception exception = null;
            return LoadFromFile(fileName, out obj, out exception);
        }

        /// <summary>
        /// Deserializes xml markup from file into an EinstellungenType object
        /// </summary>
        /// <param name="fileName">string xml file to load and deserialize</param>
        /// <returns type="EinstellungenType">Output EinstellungenType object</returns>
        public static EinstellungenType LoadFromFile(string fileName)
        {
            FileStream file = null;
            StreamReader sr = null;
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
                if (file != null) file.Dispose();
                if (sr != null) sr.Dispose();
            }
        }

        #endregion

        public virtual EinstellungenType Clone()
        {
            return ((EinstellungenType)(this.MemberwiseClone()));
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class MRUType
    {
        private System.Collections.Generic.List<string> _path = null;

        private int _maxMRU = 15;

        public MRUType()
        {
            this._path = new System.Collections.Generic.List<string>();
            this._maxMRU = 15;
        }

        [System.Xml.Serialization.XmlElementAttribute("Path")]
        public System.Collections.Generic.List<string> Path
        {
            get
            {
                return this._path;
            }
            set
            {
                this._path = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(15)]
        public int MaxMRU
        {
            get
            {
                return this._maxMRU;
            }
            set
            {
                this._maxMRU = value;
            }
        }

        #region "Serialize/Deserialize"

        static XmlSerializer _serializerXml;
        static XmlSerializer SerializerXml
        {
            get
            {
                if (_serializerXml == null)
                    _serializerXml = new XmlSerializerFactory().CreateSerializer(typeof(MRUType));
                return _serializerXml;
            }
        }

        /// <summary>
        /// Serializes current MRUType object into an XML document
        /// </summary>
        /// <returns>string XML value</returns>
        public virtual string Serialize()
        {
            StreamReader stringStreamer = null;
            MemoryStream memoryStreamer = null;
            try
            {
                memoryStreamer = new MemoryStream();

                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;
                settings.IndentChars = "  ";
                settings.NewLineOnAttributes = true;
                settings.OmitXmlDeclaration = true;
                XmlWriter xMLWriter = XmlWriter.Create(memoryStreamer, settings);

                SerializerXml.Serialize(xMLWriter, this);
                memoryStreamer.Seek(0, SeekOrigin.Begin);
                stringStreamer = new StreamReader(memoryStreamer);
                return stringStreamer.ReadToEnd();
            }
            finally
            {
                if (stringStreamer != null) stringStreamer.Dispose();
                if (memoryStreamer != null) memoryStreamer.Dispose();
            }
        }

        /// <summary>
        /// Deserializes a MRUType class from an XML string, does not raise exceptions
        /// </summary>
        /// <param name="input" type="string">string XML serialized input</param>
        /// <param name="obj" type="MRUType">Output MRUType object</param>
        /// <param name="exception" type="System.Exception">Output Exception value if deserialize failed</param>
        /// <returns>bool, if true, deserialize succeed</returns>
        public static bool Deserialize(string input, out MRUType obj, out System.Exception exception)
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
        /// Deserializes a MRUType class from an XML string, does not raise exceptions
        /// </summary>
        /// <param name="input" type="string">string XML serialized input</param>
        /// <param name="obj" type="MRUType">Output MRUType object</param>
        /// <returns>bool, if true, deserialize succeed</returns>
        public static bool Deserialize(string input, out MRUType obj)
        {
            System.Exception exception = null;
            return Deserialize(input, out obj, out exception);
        }

        /// <summary>
        /// Deserializes a MRUType class from an XML string.
        /// </summary>
        /// <param name="input" type="string">XML string input</param>
        /// <returns type="MRUType">Returns MRUType object or raises an exception</returns>
        public static MRUType Deserialize(string input)
        {
            StringReader stringReader = null;
            try
            {
                stringReader = new StringReader(input);
                return ((MRUType)(SerializerXml.Deserialize(XmlReader.Create(stringReader))));
            }
            finally
            {
                if (stringReader != null) stringReader.Dispose();
            }
        }

        /// <summary>
        /// Deserializes a MRUType class from an XML stream.
        /// </summary>
        /// <param name="s" type="System.IO.Stream">XML stream as input</param>
        /// <returns type="MRUType">Returns MRUType object or raises an exception</returns>
        public static MRUType Deserialize(Stream s)
        {
            return ((MRUType)(SerializerXml.Deserialize(s)));
        }

        /// <summary>
        /// Serializes current MRUType object into file, does not raise exceptions
        /// </summary>
        /// <param name="fileName" type="string">Full path of outupt xml file</param>
        /// <param name="exception" type="System.Exception">Output Exception value if failed</param>
        /// <returns>bool, if true, deserialize succeed</returns>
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

        /// <summary>
        /// Serializes current MRUType object into a file
        /// </summary>
        /// <param name="fileName">Full path of outupt xml file</param>
        public virtual void SaveToFile(string fileName)
        {
            StreamWriter streamWriter = null;
            try
            {
                string xmlString = Serialize();
                FileInfo xmlFile = new FileInfo(fileName);
                streamWriter = xmlFile.CreateText();
                streamWriter.WriteLine(xmlString);
                streamWriter.Close();
            }
            finally
            {
                if (streamWriter != null) streamWriter.Dispose();
            }
        }

        /// <summary>
        /// Deserializes xml markup from file into an MRUType object
        /// </summary>
        /// <param name="fileName">string xml file to load and deserialize</param>
        /// <returns type="bool">Output MRUType object</returns>
        public static bool LoadFromFile(string fileName, out MRUType obj, out System.Exception exception)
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
        /// Deserializes xml markup from file into an MRUType object
        /// </summary>
        /// <param name="fileName">string xml file to load and deserialize</param>
        /// <param name="obj">Output MRUType object</param>
        /// <returns type="bool">Output MRUType object</returns>
        public static bool LoadFromFile(string fileName, out MRUType obj)
        {
            System.Exception exception = null;
            return LoadFromFile(fileName, out obj, out exception);
        }

        /// <summary>
        /// Deserializes xml markup from file into an MRUType object
        /// </summary>
        /// <param name="fileName">string xml file to load and deserialize</param>
        /// <returns type="MRUType">Output MRUType object</returns>
        public static MRUType LoadFromFile(string fileName)
        {
            FileStream file = null;
            StreamReader sr = null;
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
                if (file != null) file.Dispose();
                if (sr != null) sr.Dispose();
            }
        }

        #endregion

        public virtual MRUType Clone()
        {
            return ((MRUType)(this.MemberwiseClone()));
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class DreifarbPlanType
    {

        private short _farbIndexEinstau = ((short)(2));

        private short _farbIndexFreispiegel = ((short)(3));

        private short _farbIndexUeberstau = ((short)(1));

        private short _farbIndexOhneErgebnis = ((short)(8));

        public DreifarbPlanType()
        {
            this._farbIndexEinstau = ((short)(2));
            this._farbIndexFreispiegel = ((short)(3));
            this._farbIndexUeberstau = ((short)(1));
            this._farbIndexOhneErgebnis = ((short)(8));
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(typeof(short), "2")]
        public short FarbIndexEinstau
        {
            get
            {
                return this._farbIndexEinstau;
            }
            set
            {
                this._farbIndexEinstau = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(typeof(short), "3")]
        public short FarbIndexFreispiegel
        {
            get
            {
                return this._farbIndexFreispiegel;
            }
            set
            {
                this._farbIndexFreispiegel = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(typeof(short), "1")]
        public short FarbIndexUeberstau
        {
            get
            {
                return this._farbIndexUeberstau;
            }
            set
            {
                this._farbIndexUeberstau = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(typeof(short), "8")]
        public short FarbIndexOhneErgebnis
        {
            get
            {
                return this._farbIndexOhneErgebnis;
            }
            set
            {
                this._farbIndexOhneErgebnis = value;
            }
        }

        #region "Serialize/Deserialize"

        static XmlSerializer _serializerXml;
        static XmlSerializer SerializerXml
        {
            get
            {
                if (_serializerXml == null)
                    _serializerXml = new XmlSerializerFactory().CreateSerializer(typeof(DreifarbPlanType));
                return _serializerXml;
            }
        }

        /// <summary>
        /// Serializes current DreifarbPlanType object into an XML document
        /// </summary>
        /// <returns>string XML value</returns>
        public virtual string Serialize()
        {
            StreamReader stringStreamer = null;
            MemoryStream memoryStreamer = null;
            try
            {
                memoryStreamer = new MemoryStream();

                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;
                settings.IndentChars = "  ";
                settings.NewLineOnAttributes = true;
                settings.OmitXmlDeclaration = true;
                XmlWriter xMLWriter = XmlWriter.Create(memoryStreamer, settings);

                SerializerXml.Serialize(xMLWriter, this);
                memoryStreamer.Seek(0, SeekOrigin.Begin);
                stringStreamer = new StreamReader(memoryStreamer);
                return stringStreamer.ReadToEnd();
            }
            finally
            {
                if (stringStreamer != null) stringStreamer.Dispose();
                if (memoryStreamer != null) memoryStreamer.Dispose();
            }
        }

        /// <summary>
        /// Deserializes a DreifarbPlanType class from an XML string, does not raise exceptions
        /// </summary>
        /// <param name="input" type="string">string XML serialized input</param>
        /// <param name="obj" type="DreifarbPlanType">Output DreifarbPlanType object</param>
        /// <param name="exception" type="System.Exception">Output Exception value if deserialize failed</param>
        /// <returns>bool, if true, deserialize succeed</returns>
        public static bool Deserialize(string input, out DreifarbPlanType obj, out System.Exception exception)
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
        /// Deserializes a DreifarbPlanType class from an XML string, does not raise exceptions
        /// </summary>
        /// <param name="input" type="string">string XML serialized input</param>
        /// <param name="obj" type="DreifarbPlanType">Output DreifarbPlanType object</param>
        /// <returns>bool, if true, deserialize succeed</returns>
        public static bool Deserialize(string input, out DreifarbPlanType obj)
        {
            System.Exception exception = null;
            return Deserialize(input, out obj, out exception);
        }

        /// <summary>
        /// Deserializes a DreifarbPlanType class from an XML string.
        /// </summary>
        /// <param name="input" type="string">XML string input</param>
        /// <returns type="DreifarbPlanType">Returns DreifarbPlanType object or raises an exception</returns>
        public static DreifarbPlanType Deserialize(string input)
        {
            StringReader stringReader = null;
            try
            {
                stringReader = new StringReader(input);
                return ((DreifarbPlanType)(SerializerXml.Deserialize(XmlReader.Create(stringReader))));
            }
            finally
            {
                if (stringReader != null) stringReader.Dispose();
            }
        }

        /// <summary>
        /// Deserializes a DreifarbPlanType class from an XML stream.
        /// </summary>
        /// <param name="s" type="System.IO.Stream">XML stream as input</param>
        /// <returns type="DreifarbPlanType">Returns DreifarbPlanType object or raises an exception</returns>
        public static DreifarbPlanType Deserialize(Stream s)
        {
            return ((DreifarbPlanType)(SerializerXml.Deserialize(s)));
        }

        /// <summary>
        /// Serializes current DreifarbPlanType object into file, does not raise exceptions
        /// </summary>
        /// <param name="fileName" type="string">Full path of outupt xml file</param>
        /// <param name="exception" type="System.Exception">Output Exception value if failed</param>
        /// <returns>bool, if true, deserialize succeed</returns>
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

        /// <summary>
        /// Serializes current DreifarbPlanType object into a file
        /// </summary>
        /// <param name="fileName">Full path of outupt xml file</param>
        public virtual void SaveToFile(string fileName)
        {
            StreamWriter streamWriter = null;
            try
            {
                string xmlString = Serialize();
                FileInfo xmlFile = new FileInfo(fileName);
                streamWriter = xmlFile.CreateText();
                streamWriter.WriteLine(xmlString);
                streamWriter.Close();
            }
            finally
            {
                if (streamWriter != null) streamWriter.Dispose();
            }
        }

        /// <summary>
        /// Deserializes xml markup from file into an DreifarbPlanType object
        /// </summary>
        /// <param name="fileName">string xml file to load and deserialize</param>
        /// <returns type="bool">Output DreifarbPlanType object</returns>
        public static bool LoadFromFile(string fileName, out DreifarbPlanType obj, out System.Exception exception)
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
        /// Deserializes xml markup from file into an DreifarbPlanType object
        /// </summary>
        /// <param name="fileName">string xml file to load and deserialize</param>
        /// <param name="obj">Output DreifarbPlanType object</param>
        /// <returns type="bool">Output DreifarbPlanType object</returns>
        public static bool LoadFromFile(string fileName, out DreifarbPlanType obj)
        {
            System.Exception exception = null;
            return LoadFromFile(fileName, out obj, out exception);
        }

        /// <summary>
        /// Deserializes xml markup from file into an DreifarbPlanType object
        /// </summary>
        /// <param name="fileName">string xml file to load and deserialize</param>
        /// <returns type="DreifarbPlanType">Output DreifarbPlanType object</returns>
        public static DreifarbPlanType LoadFromFile(string fileName)
        {
            FileStream file = null;
            StreamReader sr = null;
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
                if (file != null) file.Dispose();
                if (sr != null) sr.Dispose();
            }
        }

        #endregion

        public virtual DreifarbPlanType Clone()
        {
            return ((DreifarbPlanType)(this.MemberwiseClone()));
        }

    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class EinstellungsdialogType
    {

        private bool _createPolylineOnNewFlaeche = false;

        private bool _beschriftungsgruppeVerschiebenMitGummiband = false;

        private bool _dHausDEM = true;

        private bool _gHausDEM = true;

        public EinstellungsdialogType()
        {
            this._createPolylineOnNewFlaeche = false;
            this._beschriftungsgruppeVerschiebenMitGummiband = false;
            this._dHausDEM = true;
            this._gHausDEM = true;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool CreatePolylineOnNewFlaeche
        {
            get
            {
                return this._createPolylineOnNewFlaeche;
            }
            set
            {
                this._createPolylineOnNewFlaeche = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool BeschriftungsgruppeVerschiebenMitGummiband
        {
            get
            {
                return this._beschriftungsgruppeVerschiebenMitGummiband;
            }
            set
            {
                this._beschriftungsgruppeVerschiebenMitGummiband = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(true)]
        public bool DHausDEM
        {
            get
            {
                return this._dHausDEM;
            }
            set
            {
                this._dHausDEM = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(true)]
        public bool GHausDEM
        {
            get
            {
                return this._gHausDEM;
            }
            set
            {
                this._gHausDEM = value;
            }
        }

        #region "Serialize/Deserialize"

        static XmlSerializer _serializerXml;
        static XmlSerializer SerializerXml
        {
            get
            {
                if (_serializerXml == null)
                    _serializerXml = new XmlSerializerFactory().CreateSerializer(typeof(EinstellungsdialogType));
                return _serializerXml;
            }
        }

        /// <summary>
        /// Serializes current EinstellungsdialogType object into an XML document
        /// </summary>
        /// <returns>string XML value</returns>
        public virtual string Serialize()
        {
            StreamReader stringStreamer = null;
            MemoryStream memoryStreamer = null;
            try
            {
                memoryStreamer = new MemoryStream();

                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;
                settings.IndentChars = "  ";
                settings.NewLineOnAttributes = true;
                settings.OmitXmlDeclaration = true;
                XmlWriter xMLWriter = XmlWriter.Create(memoryStreamer, settings);

                SerializerXml.Serialize(xMLWriter, this);
                memoryStreamer.Seek(0, SeekOrigin.Begin);
                stringStreamer = new StreamReader(memoryStreamer);
                return stringStreamer.ReadToEnd();
            }
            finally
            {
                if (stringStreamer != null) stringStreamer.Dispose();
                if (memoryStreamer != null) memoryStreamer.Dispose();
            }
        }

        /// <summary>
        /// Deserializes a EinstellungsdialogType class from an XML string, does not raise exceptions
        /// </summary>
        /// <param name="input" type="string">string XML serialized input</param>
        /// <param name="obj" type="EinstellungsdialogType">Output EinstellungsdialogType object</param>
        /// <param name="exception" type="System.Exception">Output Exception value if deserialize failed</param>
        /// <returns>bool, if true, deserialize succeed</returns>
        public static bool Deserialize(string input, out EinstellungsdialogType obj, out System.Exception exception)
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
        /// Deserializes a EinstellungsdialogType class from an XML string, does not raise exceptions
        /// </summary>
        /// <param name="input" type="string">string XML serialized input</param>
        /// <param name="obj" type="EinstellungsdialogType">Output EinstellungsdialogType object</param>
        /// <returns>bool, if true, deserialize succeed</returns>
        public static bool Deserialize(string input, out EinstellungsdialogType obj)
        {
            System.Exception exception = null;
            return Deserialize(input, out obj, out exception);
        }

        /// <summary>
        /// Deserializes a EinstellungsdialogType class from an XML string.
        /// </summary>
        /// <param name="input" type="string">XML string input</param>
        /// <returns type="EinstellungsdialogType">Returns EinstellungsdialogType object or raises an exception</returns>
        public static EinstellungsdialogType Deserialize(string input)
        {
            StringReader stringReader = null;
            try
            {
                stringReader = new StringReader(input);
                return ((EinstellungsdialogType)(SerializerXml.Deserialize(XmlReader.Create(stringReader))));
            }
            finally
            {
                if (stringReader != null) stringReader.Dispose();
            }
        }

        /// <summary>
        /// Deserializes a EinstellungsdialogType class from an XML stream.
        /// </summary>
        /// <param name="s" type="System.IO.Stream">XML stream as input</param>
        /// <returns type="EinstellungsdialogType">Returns EinstellungsdialogType object or raises an exception</returns>
        public static EinstellungsdialogType Deserialize(Stream s)
        {
            return ((EinstellungsdialogType)(SerializerXml.Deserialize(s)));
        }

        /// <summary>
        /// Serializes current EinstellungsdialogType object into file, does not raise exceptions
        /// </summary>
        /// <param name="fileName" type="string">Full path of outupt xml file</param>
        /// <param name="exception" type="System.Exception">Output Exception value if failed</param>
        /// <returns>bool, if true, deserialize succeed</returns>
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

        /// <summary>
        /// Serializes current EinstellungsdialogType object into a file
        /// </summary>
        /// <param name="fileName">Full path of outupt xml file</param>
        public virtual void SaveToFile(string fileName)
        {
            StreamWriter streamWriter = null;
            try
            {
                string xmlString = Serialize();
                FileInfo xmlFile = new FileInfo(fileName);
                streamWriter = xmlFile.CreateText();
                streamWriter.WriteLine(xmlString);
                streamWriter.Close();
            }
            finally
            {
                if (streamWriter != null) streamWriter.Dispose();
            }
        }

        /// <summary>
        /// Deserializes xml markup from file into an EinstellungsdialogType object
        /// </summary>
        /// <param name="fileName">string xml file to load and deserialize</param>
        /// <returns type="bool">Output EinstellungsdialogType object</returns>
        public static bool LoadFromFile(string fileName, out EinstellungsdialogType obj, out System.Exception exception)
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
        /// Deserializes xml markup from file into an EinstellungsdialogType object
        /// </summary>
        /// <param name="fileName">string xml file to load and deserialize</param>
        /// <param name="obj">Output EinstellungsdialogType object</param>
        /// <returns type="bool">Output EinstellungsdialogType object</returns>
        public static bool LoadFromFile(string fileName, out EinstellungsdialogType obj)
        {
            System.Exception exception = null;
            return LoadFromFile(fileName, out obj, out exception);
        }

        /// <summary>
        /// Deserializes xml markup from file into an EinstellungsdialogType object
        /// </summary>
        /// <param name="fileName">string xml file to load and deserialize</param>
        /// <returns type="EinstellungsdialogType">Output EinstellungsdialogType object</returns>
        public static EinstellungsdialogType LoadFromFile(string fileName)
        {
            FileStream file = null;
            StreamReader sr = null;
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
                if (file != null) file.Dispose();
                if (sr != null) sr.Dispose();
            }
        }

        #endregion

        public virtual EinstellungsdialogType Clone()
        {
            return ((EinstellungsdialogType)(this.MemberwiseClone()));
        }

    }
}
#pragma warning restore 1591
