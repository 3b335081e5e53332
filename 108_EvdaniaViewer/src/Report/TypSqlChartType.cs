using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Evdania.Viewer.Core.Report
{
    [DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "2.0.50727.5420")]
    public class TypSqlChartType
    {
        [EditorBrowsable(EditorBrowsableState.Never)]
        private string sQLField;

        [EditorBrowsable(EditorBrowsableState.Never)]
        private System.Collections.Generic.List<TypDictionaryValueChartTypeWertezuordnung> dictionaryValueChartTypeField;

        public string SQL
        {
            get
            {
                return this.sQLField;
            }
            set
            {
                this.sQLField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("Wertezuordnung", typeof(TypDictionaryValueChartTypeWertezuordnung), IsNullable = false)]
        public System.Collections.Generic.List<TypDictionaryValueChartTypeWertezuordnung> DictionaryValueChartType
        {
            get
            {
                return this.dictionaryValueChartTypeField;
            }
            set
            {
                this.dictionaryValueChartTypeField = value;
            }
        }

        public TypSqlChartType()
        {
            if ((this.dictionaryValueChartTypeField == null))
            {
                this.dictionaryValueChartTypeField = new System.Collections.Generic.List<TypDictionaryValueChartTypeWertezuordnung>();
            }
        }

        #region Methoden

        /// <summary>
        /// Serialisierung eines TypSqlChartType-Objektes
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
        /// Derserialisierung einer TypSqlChartType-Datei
        /// </summary>
        public static bool Deserialize(string xml, out TypSqlChartType obj, out Exception exception)
        {
            exception = null;
            obj = null;
            try
            {
                System.IO.StringReader strReader = new System.IO.StringReader(xml);
                XmlTextReader xmlReader = new XmlTextReader(strReader);
                xmlReader.XmlResolver = null;
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(TypSqlChartType));
                obj = (TypSqlChartType)xmlSerializer.Deserialize(xmlReader);

                return true;
            }
            catch (Exception e)
            {
                exception = e;
                return false;
            }
        }

        /// <summary>
        /// Schreibt den Inhalt eines TypSqlChartType-Objektes in eine XML-Datei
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
        /// Erstellt ein TypSqlChartType-Objekt aus dem Inhalt einer XML-Datei
        /// </summary>
        /// <param name="fileName">Pfad zur Config Datei</param>
        /// <param name="obj">Das zu erstellende Objekt als TypSqlChartType</param>
        /// <returns>true wenn die Datei geladen werden konnte ansonsten false</returns>
        public static bool LoadFromFile(string fileName, out TypSqlChartType obj, out Exception exception)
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

                return TypSqlChartType.Deserialize(xmlizedString, out obj, out exception);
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
