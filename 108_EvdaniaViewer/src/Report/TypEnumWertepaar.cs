using System;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Evdania.Viewer.Core.Report
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5420")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class TypEnumWertepaar
    {
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private int wertField;

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string displayNameField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Wert
        {
            get
            {
                return this.wertField;
            }
            set
            {
                this.wertField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DisplayName
        {
            get
            {
                return this.displayNameField;
            }
            set
            {
                this.displayNameField = value;
            }
        }

        #region Methoden

        /// <summary>
        /// Serialisierung eines TypEnumWertepaar-Objektes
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
        /// Derserialisierung einer TypEnumWertepaar-Datei
        /// </summary>
        public static bool Deserialize(string xml, out TypEnumWertepaar obj, out Exception exception)
        {
            exception = null;
            obj = null;
            try
            {
                System.IO.StringReader strReader = new System.IO.StringReader(xml);
                XmlTextReader xmlReader = new XmlTextReader(strReader);
                xmlReader.XmlResolver = null;
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(TypEnumWertepaar));
                obj = (TypEnumWertepaar)xmlSerializer.Deserialize(xmlReader);

                return true;
            }
            catch (Exception e)
            {
                exception = e;
                return false;
            }
        }

        /// <summary>
        /// Schreibt den Inhalt eines TypEnumWertepaar-Objektes in eine XML-Datei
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
        /// Erstellt ein TypEnumWertepaar-Objekt aus dem Inhalt einer XML-Datei
        /// </summary>
        /// <param name="fileName">Pfad zur Config Datei</param>
        /// <param name="obj">Das zu erstellende Objekt als TypEnumWertepaar</param>
        /// <returns>true wenn die Datei geladen werden konnte ansonsten false</returns>
        public static bool LoadFromFile(string fileName, out TypEnumWertepaar obj, out Exception exception)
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

                return TypEnumWertepaar.Deserialize(xmlizedString, out obj, out exception);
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
