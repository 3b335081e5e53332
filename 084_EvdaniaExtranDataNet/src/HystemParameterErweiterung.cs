/*
 * Three optional settings are kept as nullable fields and round-tripped through XmlSerializer.
 * Each setting has a plain property that reads false or 0 when unset, and an XmlIgnore'd companion
 * named with the Specified suffix. XmlSerializer uses that companion to decide whether to write
 * the element and to tell whether the XML supplied it. The string, stream and file helpers all go
 * through one lazily created static serializer. The file methods build on Serialize and
 * Deserialize(string). The overloads with out parameters turn any exception into a false return.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using System.Xml;
using System.IO;

using Evdania.Extran.Data.DataObjects;

namespace Evdania.Extran.Data.Net
{
    //################################################
    [Serializable]
    [System.Diagnostics.DebuggerStepThrough()]
    public class HystemParameterErweiterung
    {
        /// <summary>
        /// null means the setting is absent. The public getters hide this, so only the Specified
        /// properties can tell absence from false or 0.
        /// </summary>
        private bool? _gueteSimulation;
        private int? _zeitschrittlaenge;
        private bool? _welleNachErgebnisDB;

        #region Properties

        //#####################################
        public bool GueteSimulation
        {
            // An unset value and an explicit false both read as false here.
            get { return _gueteSimulation != null && _gueteSimulation.Value; }
            set { _gueteSimulation = value; }
        }
        [XmlIgnore()]
        public bool GueteSimulationSpecified
        {
            // XmlSerializer reads this before writing; false leaves the GueteSimulation element
            // out of the XML.
            get { return _gueteSimulation != null; }
            // Setting true is ignored because assigning GueteSimulation already fills the field.
            // Setting false discards any stored value.
            set { if (!value) _gueteSimulation = null; }
        }

        //#####################################
        public int Zeitschrittlaenge
        {
            // Unset reads as 0, so a caller cannot tell 0 from missing without
            // ZeitschrittlaengeSpecified.
            get { if (_zeitschrittlaenge == null) return 0; else return _zeitschrittlaenge.Value; }
            set { _zeitschrittlaenge = value; }
        }
        [XmlIgnore()]
        public bool ZeitschrittlaengeSpecified
        {
            get { return _zeitschrittlaenge != null; }
            // Same rule as GueteSimulationSpecified: only false has an effect, and it clears the
            // value.
            set { if (!value) _zeitschrittlaenge = null; }
        }

        //#####################################
        public bool WelleNachErgebnisDB
        {
            // Unset and explicit false both read as false.
            get { return _welleNachErgebnisDB != null && _welleNachErgebnisDB.Value; }
            set { _welleNachErgebnisDB = value; }
        }
        [XmlIgnore()]
        public bool WelleNachErgebnisDBSpecified
        {
            get { return _welleNachErgebnisDB != null; }
            // Only false has an effect; it removes the value so the element is not written.
            set { if (!value) _welleNachErgebnisDB = null; }
        }

        #endregion // Properties

        //*******************************************************
        #region Serialization

        private static XmlSerializer _serializer;

        /// <summary>
        /// Built on first use and kept in a static field, so every instance and call after that
        /// shares one serializer.
        /// </summary>
        private static XmlSerializer SerializerXML
        {
            get
            {
                if (_serializer == null)
                    _serializer = new XmlSerializerFactory().CreateSerializer(typeof(HystemParameterErweiterung));
                return _serializer;
            }
        }


        /// <summary>
        /// Serialize the data object into a <see cref="System.String"/>.
        /// </summary>
        /// <returns><see cref="System.String"/> representation of the data.</returns>
        public virtual string Serialize()
        {
            // The XML is written into memory and then read back as text, so the string matches
            // what XmlSerializer produced with default writer settings.
            StreamReader streamReader = null;
            MemoryStream memoryStream = null;
            try
            {
                memoryStream = new MemoryStream();
                XmlWriterSettings settings = new XmlWriterSettings();
                XmlWriter xmlTextWriter = XmlWriter.Create(memoryStream, settings);
                SerializerXML.Serialize(xmlTextWriter, this);
                // The write leaves the stream position at the end, so without this rewind
                // ReadToEnd would return an empty string.
                memoryStream.Seek(0, SeekOrigin.Begin);
                streamReader = new StreamReader(memoryStream);
                return streamReader.ReadToEnd();

            }
            finally
            {
                // Disposing the reader also closes the memory stream, so the second Dispose below
                // has no further effect.
                if (streamReader != null) streamReader.Dispose();
                if (memoryStream != null) memoryStream.Dispose();
            }
        }

        /// <summary>
        /// Deserialize the <see cref="System.String"/> into the data object.
        /// </summary>
        /// <param name="input"><see cref="System.String"/> to be deserialized.</param>
        /// <param name="obj">HystemParameterErweiterung object or null in case of error.</param>
        /// <param name="exception">Exception details in case of error.</param>
        /// <returns>true if the input could be deserialized; otherwise, false</returns>
        public static bool Deserialize(string input, out HystemParameterErweiterung obj, out Exception exception)
        {
            // Both out values are set before the attempt. On failure obj stays null and exception
            // holds the cause. On success exception stays null.
            exception = null;
            obj = null;
            try
            {
                // Any error from parsing, including null input or XML that does not match this
                // type, ends in the catch and a false result.
                obj = Deserialize(input);
                return true;
            }
            catch (Exception e)
            {
                exception = e;
                return false;
            }
        }
        /// <summary>
        /// Same as the overload above, but the exception is dropped and only true or false is
        /// reported.
        /// </summary>
        public static bool Deserialize(string input, out HystemParameterErweiterung obj)
        {
            Exception exception;
            return Deserialize(input, out obj, out exception);
        }
        /// <summary>
        /// Throws on failure. A null input throws ArgumentNullException from StringReader.
        /// XmlSerializer reports malformed or mismatched XML as an InvalidOperationException that
        /// wraps the parse error.
        /// </summary>
        public static HystemParameterErweiterung Deserialize(string input)
        {
            StringReader stringReader = null;
            try
            {
                stringReader = new StringReader(input);
                return ((HystemParameterErweiterung)(SerializerXML.Deserialize(XmlReader.Create(stringReader))));
            }
            finally
            {
                if (stringReader != null) stringReader.Dispose();
            }
        }
        /// <summary>
        /// Reads from the stream's current position and does not close it; the caller keeps
        /// ownership of the stream.
        /// </summary>
        public static HystemParameterErweiterung Deserialize(System.IO.Stream s)
        {
            return ((HystemParameterErweiterung)(SerializerXML.Deserialize(s)));
        }


        /// <summary>
        /// Serializes current HystemParameterErweiterung object into file 
        /// </summary>
        /// <param name="fileName">full path of outupt xml file</param>
        /// <param name="exception">exception</param>
        /// <returns>true if can serialize and save into file; otherwise, false</returns>
        public virtual bool SaveToFile(string fileName, out Exception exception)
        {
            // exception stays null on success. Any I/O or serialization error becomes a false
            // return with the cause in exception.
            exception = null;
            try
            {
                SaveToFile(fileName);
                return true;
            }
            catch (Exception e)
            {
                exception = e;
                return false;
            }
        }
        /// <summary>
        /// Produces the string first and only then opens the file. A serialization failure
        /// therefore leaves an existing file untouched.
        /// </summary>
        public virtual void SaveToFile(string fileName)
        {
            StreamWriter streamWriter = null;
            try
            {
                string xmlString = Serialize();
                System.IO.FileInfo file = new System.IO.FileInfo(fileName);
                // CreateText creates the file or overwrites an existing one. A missing directory
                // throws DirectoryNotFoundException.
                streamWriter = file.CreateText();
                // WriteLine puts a line break after the XML; Deserialize still accepts it, because
                // trailing whitespace after the root element is allowed.
                streamWriter.WriteLine(xmlString);
                streamWriter.Close();
            }
            finally
            {
                // Dispose after the explicit Close has no further effect. The finally block still
                // releases the writer when writing throws before Close.
                if (streamWriter != null) streamWriter.Dispose();
            }
        }

        /// <summary>
        /// Deserializes xml markup from file into an HystemParameterErweiterung object
        /// </summary>
        /// <param name="fileName">string filename: full path and filename for reading</param>
        /// <param name="obj">HystemParameterErweiterung object or null in case of error</param>
        /// <param name="exception">exception</param>
        /// <returns>true if the file could be loaded; otherwise, false</returns>
        public static bool LoadFromFile(string fileName, out HystemParameterErweiterung obj, out Exception exception)
        {
            // Sets obj to null first, so a failure from a missing file or bad XML returns false
            // with a null obj.
            exception = null;
            obj = null;
            try
            {
                // All reading and parsing errors from the overload below end in the catch.
                obj = LoadFromFile(fileName);
                return true;
            }
            catch (Exception e)
            {
                exception = e;
                return false;
            }
        }
        /// <summary>
        /// Same as the overload above, but the exception is dropped.
        /// </summary>
        public static bool LoadFromFile(string fileName, out HystemParameterErweiterung obj)
        {
            Exception exception;
            return LoadFromFile(fileName, out obj, out exception);
        }
        /// <summary>
        /// Reads the whole file into a string and parses it with Deserialize(string); the file is
        /// closed again before parsing starts.
        /// </summary>
        public static HystemParameterErweiterung LoadFromFile(string fileName)
        {
            FileStream fileStream = null;
            StreamReader streamReader = null;
            try
            {
                // FileMode.Open needs an existing file; otherwise FileNotFoundException is thrown.
                fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                streamReader = new StreamReader(fileStream);
                string xmlString = streamReader.ReadToEnd();
                streamReader.Close();
                fileStream.Close();
                return Deserialize(xmlString);
            }
            finally
            {
                // After the explicit Close calls these Dispose calls do nothing more. They still
                // release the handles if reading throws first.
                if (fileStream != null) fileStream.Dispose();
                if (streamReader != null) streamReader.Dispose();
            }
        }

        #endregion // Serialization
    }
}
