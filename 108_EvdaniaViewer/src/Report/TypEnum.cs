using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Evdania.Viewer.Core.Report
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5420")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class TypEnum
    {
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private System.Collections.Generic.List<TypEnumWertepaar> wertepaarField;

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private string nameField;

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private bool immerUebersetzenField;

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

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "NMTOKEN")]
        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool ImmerUebersetzen
        {
            get
            {
                return this.immerUebersetzenField;
            }
            set
            {
                this.immerUebersetzenField = value;
            }
        }

        public TypEnum()
        {
            if ((this.wertepaarField == null))
            {
                this.wertepaarField = new System.Collections.Generic.List<TypEnumWertepaar>();
            }
            this.immerUebersetzenField = false;
        }

        /// <summary>
        /// Serialisierung eines TypEnum-Objektes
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
        /// Derserialisierung einer TypEnum-Datei
        /// </summary>
        public static bool Deserialize(string xml, out TypEnum obj, out Exception exception)
        {
            exception = null;
            obj = null;
            try
            {
                System.IO.StringReader strReader = new System.IO.StringReader(xml);
                XmlTextReader xmlReader = new XmlTextReader(strReader);
                xmlReader.XmlResolver = null;
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(TypEnum));
                obj = (TypEnum)xmlSerializer.Deserialize(xmlReader);

                return true;
            }
            catch (Exception e)
            {
                exception = e;
                return false;
            }
        }

        /// <summary>
        /// Schreibt den Inhalt eines TypEnum-Objektes in eine XML-Datei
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
        /// Erstellt ein TypEnum-Objekt aus dem Inhalt einer XML-Datei
        /// </summary>
        /// <param name="fileName">Pfad zur Config Datei</param>
        /// <param name="obj">Das zu erstellende Objekt als TypEnum</param>
        /// <returns>true wenn die Datei geladen werden konnte ansonsten false</returns>
        public static bool LoadFromFile(string fileName, out TypEnum obj, out Exception exception)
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

                return TypEnum.Deserialize(xmlizedString, out obj, out exception);
            }
            catch (Exception e)
            {
                exception = e;
                return false;
            }
        }
    }
}
