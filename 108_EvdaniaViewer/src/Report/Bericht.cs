using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using Evdania.Extran.Database;

namespace Evdania.Viewer.Core.Report
{
    [GeneratedCodeAttribute("System.Xml", "2.0.50727.5420")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(AnonymousType = true)]
    [XmlRootAttribute("Bericht", Namespace = "", IsNullable = false)]
    public class Bericht
    {
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private System.Collections.Generic.List<string> includeField;

        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private System.Collections.Generic.List<SingleSqlExpression> sQLDeckblattField;

        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private System.Collections.Generic.List<TypEnum> enumField;

        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private System.Collections.Generic.List<BerichtAbschnitt> abschnittField;

        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private System.Collections.Generic.List<TypDiagrammausgabe> listeEigeneGanglinienField;

        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private System.Collections.Generic.List<TypParametergruppeToleranzWertepaar> parametergruppenToleranzField;

        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private string nameField;

        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private string bezeichnungField;

        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private bool inhaltsverzeichnisField;

        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private bool deckblattField;

        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private BerichtOrientierung orientierungField;

        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private bool mitDatumField;

        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private bool mitSeitenzahlField;

        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private bool mitBerichtskopfField;

        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private bool mitSeitenanzahlField;

        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private bool mitSeitenanzahlFieldSpecified;

        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private bool leereAbschnitteDruckenField;

        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private bool gemeinsameSkalierungField;

        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        private bool mitEigenerGanglinienlisteField;

        [XmlElementAttribute("Include")]
        public System.Collections.Generic.List<string> Include
        {
            get { return this.includeField; }
            set { this.includeField = value; }
        }

        [XmlElementAttribute("SQLDeckblatt")]
        public System.Collections.Generic.List<SingleSqlExpression> SQLDeckblatt
        {
            get { return this.sQLDeckblattField; }
            set { this.sQLDeckblattField = value; }
        }

        [XmlElementAttribute("Enum")]
        public System.Collections.Generic.List<TypEnum> Enum
        {
            get { return this.enumField; }
            set { this.enumField = value; }
        }

        [XmlElementAttribute("Abschnitt")]
        public System.Collections.Generic.List<BerichtAbschnitt> Abschnitt
        {
            get { return this.abschnittField; }
            set { this.abschnittField = value; }
        }

        [XmlElementAttribute("Sammelabschnitt")]
        public System.Collections.Generic.List<BerichtSammelabschnitt> Sammelabschnitt { get; set; } = new System.Collections.Generic.List<BerichtSammelabschnitt>();

        /// <summary>Die Abschnitte und die Sammelabschnitte des Berichts.</summary>
        [XmlIgnore]
        public System.Collections.Generic.IEnumerable<IAbschnitt> AlleAbschnitte
        {
            get
            {
                foreach (BerichtAbschnitt abschnitt in this.abschnittField)
                    yield return abschnitt;
                foreach (BerichtSammelabschnitt abschnitt in this.Sammelabschnitt)
                    yield return abschnitt;
            }
        }

        [XmlIgnore]
        public System.Collections.Generic.List<BerichtAbschnitt> AbschnittListe
        {
            get { return this.abschnittField; }
        }

        /// <summary>Der Gruppenfilter, auf den der Bericht beschränkt ist (leer: alle).</summary>
        [XmlIgnore]
        public string GruppenFilter { get; set; }

        /// <summary>Ein Bericht der Stammdaten (nicht der Ergebnisse).</summary>
        [XmlAttributeAttribute()]
        [DefaultValueAttribute(false)]
        public bool IstStammdatenbericht { get; set; }

        /// <summary>Die Bezeichnung bei einer Ergebnisauswertung (Minimum, Maximum, Summe).</summary>
        [XmlAttributeAttribute()]
        public string Bezeichnung2 { get; set; }

        /// <summary>Der Abschnitt oder Sammelabschnitt mit dem Namen; null, wenn es keinen gibt.</summary>
        public IAbschnitt GetAbschnittByName(string name)
        {
            foreach (IAbschnitt abschnitt in AlleAbschnitte)
                if (abschnitt.Name == name)
                    return abschnitt;
            return null;
        }

        [XmlElementAttribute("ListeEigeneGanglinien")]
        public System.Collections.Generic.List<TypDiagrammausgabe> ListeEigeneGanglinien
        {
            get { return this.listeEigeneGanglinienField; }
            set { this.listeEigeneGanglinienField = value; }
        }

        [XmlArrayItemAttribute("Wertepaar", IsNullable = false)]
        public System.Collections.Generic.List<TypParametergruppeToleranzWertepaar> ParametergruppenToleranz
        {
            get { return this.parametergruppenToleranzField; }
            set { this.parametergruppenToleranzField = value; }
        }

        [XmlAttributeAttribute(DataType = "Name")]
        public string Name
        {
            get { return this.nameField; }
            set { this.nameField = value; }
        }

        [XmlAttributeAttribute()]
        public string Bezeichnung
        {
            get { return this.bezeichnungField; }
            set { this.bezeichnungField = value; }
        }

        [XmlAttributeAttribute()]
        [DefaultValueAttribute(false)]
        public bool Inhaltsverzeichnis
        {
            get { return this.inhaltsverzeichnisField; }
            set { this.inhaltsverzeichnisField = value; }
        }

        [XmlAttributeAttribute()]
        [DefaultValueAttribute(false)]
        public bool Deckblatt
        {
            get { return this.deckblattField; }
            set { this.deckblattField = value; }
        }

        [XmlAttributeAttribute()]
        [DefaultValueAttribute(BerichtOrientierung.Hochformat)]
        public BerichtOrientierung Orientierung
        {
            get { return this.orientierungField; }
            set { this.orientierungField = value; }
        }

        [XmlAttributeAttribute()]
        [DefaultValueAttribute(true)]
        public bool MitDatum
        {
            get { return this.mitDatumField; }
            set { this.mitDatumField = value; }
        }

        [XmlAttributeAttribute()]
        [DefaultValueAttribute(true)]
        public bool MitSeitenzahl
        {
            get { return this.mitSeitenzahlField; }
            set { this.mitSeitenzahlField = value; }
        }

        [XmlAttributeAttribute()]
        [DefaultValueAttribute(true)]
        public bool MitBerichtskopf
        {
            get { return this.mitBerichtskopfField; }
            set { this.mitBerichtskopfField = value; }
        }

        [XmlAttributeAttribute()]
        public bool MitSeitenanzahl
        {
            get { return this.mitSeitenanzahlField; }
            set { this.mitSeitenanzahlField = value; }
        }

        [XmlIgnoreAttribute()]
        public bool MitSeitenanzahlSpecified
        {
            get { return this.mitSeitenanzahlFieldSpecified; }
            set { this.mitSeitenanzahlFieldSpecified = value; }
        }

        [XmlAttributeAttribute()]
        [DefaultValueAttribute(false)]
        public bool LeereAbschnitteDrucken
        {
            get { return this.leereAbschnitteDruckenField; }
            set { this.leereAbschnitteDruckenField = value; }
        }

        [XmlAttributeAttribute()]
        [DefaultValueAttribute(false)]
        public bool GemeinsameSkalierung
        {
            get { return this.gemeinsameSkalierungField; }
            set { this.gemeinsameSkalierungField = value; }
        }

        [XmlAttributeAttribute()]
        [DefaultValueAttribute(false)]
        public bool MitEigenerGanglinienliste
        {
            get { return this.mitEigenerGanglinienlisteField; }
            set { this.mitEigenerGanglinienlisteField = value; }
        }

        private List<TypDiagrammausgabe> listVordefGLs;

        /// <summary>
        /// Konstruktor
        /// </summary>
        public Bericht()
        {
            if (this.parametergruppenToleranzField == null)
            {
                this.parametergruppenToleranzField = new System.Collections.Generic.List<TypParametergruppeToleranzWertepaar>();
            }
            if (this.listeEigeneGanglinienField == null)
            {
                this.listeEigeneGanglinienField = new System.Collections.Generic.List<TypDiagrammausgabe>();
            }
            if (this.abschnittField == null)
            {
                this.abschnittField = new System.Collections.Generic.List<BerichtAbschnitt>();
            }
            if (this.enumField == null)
            {
                this.enumField = new System.Collections.Generic.List<TypEnum>();
            }
            if (this.includeField == null)
            {
                this.includeField = new System.Collections.Generic.List<string>();
            }
            this.inhaltsverzeichnisField = false;
            this.deckblattField = false;
            this.orientierungField = BerichtOrientierung.Hochformat;
            this.mitDatumField = true;
            this.mitSeitenzahlField = true;
            this.mitBerichtskopfField = true;
            this.leereAbschnitteDruckenField = false;
            this.gemeinsameSkalierungField = false;
            this.mitEigenerGanglinienlisteField = false;
        }

        #region Methoden

        /// <summary>
        /// Serialisierung des Objektes Bericht
        /// </summary>
        public virtual string Serialize()
        {
            XmlSerializer xmls = new XmlSerializer(GetType());
            MemoryStream stream = new MemoryStream();
            xmls.Serialize(stream, this);
            stream.Seek(0, SeekOrigin.Begin);

            StreamReader sr = new StreamReader(stream);
            return sr.ReadToEnd();
        }

        /// <summary>
        /// Deserialisierung des Objektes Bericht
        /// </summary>
        /// <param name="xml">Zu deserialisierendes Objekt im XML-Format</param>
        /// <param name="obj">Deserialisiertes Objekt vom Typ Bericht</param>
        /// <param name="exception">Aufgetretener Fehler</param>
        /// <returns>true wenn es beim Deserialisieren keine Ausnahme gab, ansonsten false</returns>
        public static bool Deserialize(string xml, out Bericht obj, out Exception exception)
        {
            exception = null;
            obj = null;
            try
            {
                StringReader strReader = new StringReader(xml);
                XmlTextReader xmlReader = new XmlTextReader(strReader);
                xmlReader.XmlResolver = null;
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(Bericht));
                obj = (Bericht)xmlSerializer.Deserialize(xmlReader);

                return true;
            }
            catch (Exception e)
            {
                exception = e;
                return false;
            }
        }

        /// <summary>
        /// Serialisiert das Objekt Bericht in eine XML-Datei
        /// </summary>
        /// <param name="fileName">XML-Datei die mit den serialisierten Daten des Objektes Bericht erstellt wird</param>
        /// <param name="exception">Aufgetretene Ausnahme</param>
        /// <returns>true wenn es keine Ausnahme beim Seriaisieren gab, ansonsten false</returns>
        public virtual bool SaveToFile(string fileName, out Exception exception)
        {
            exception = null;
            try
            {
                string xmlizedString = Serialize();
                FileInfo objFileInfo = new FileInfo(fileName);
                StreamWriter objStreamWriter = objFileInfo.CreateText();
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
        /// Deserialisiert eine XML-Datei in ein Objekt vom Typ Bericht
        /// </summary>
        /// <param name="fileName">Name der zu serialisierenden XML-Datei</param>
        /// <param name="obj">Object vom Typ Bericht</param>
        /// <param name="exception">Aufgetretener Fehler</param>
        /// <returns>true wenn Deserialisieren der Datei keinen Fehler erzeugt hat ansonsten false</returns>
        public static bool LoadFromFile(string fileName, out Bericht obj, out Exception exception)
        {
            exception = null;
            obj = null;
            try
            {
                FileStream objFileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                StreamReader streamReader = new StreamReader(objFileStream);
                string xmlizedString = streamReader.ReadToEnd();
                streamReader.Close();
                objFileStream.Close();

                return Deserialize(xmlizedString, out obj, out exception);
            }
            catch (Exception e)
            {
                exception = e;
                return false;
            }
        }

        /// <summary>
        /// Gibt eine Liste der Variablen zurück, die für eine Ganglinie vordefiniert sind
        /// und zur aktuellen Datenbank auch tatsächlich Werte enthalten
        /// </summary>
        /// <returns>Liste der Variablen</returns>
        public System.Collections.Generic.List<TypDiagrammausgabe> GetListVordefinierteGanglinien(DirectDatabase db)
        {
            if (this.listVordefGLs == null) // Vordefinierte Ganglinien nur ermitteln, wenn noch nicht geschehen
            {
                System.Collections.Generic.List<TypDiagrammausgabe> listTypDiagramme = new List<TypDiagrammausgabe>();
                foreach (BerichtAbschnitt abschnitt in Abschnitt)
                {
                    if (abschnitt.Item is TypGanglinie)
                    {
                        TypGanglinie ganglinie = abschnitt.Item as TypGanglinie;
                        System.Data.DataTable dtVars = GetVordefinierteVariablen(ganglinie, db);
                        if (dtVars != null && dtVars.Rows.Count >= 1)
                        {
                            for (int idx = 0; idx < dtVars.Rows.Count; idx++)
                            {
                                TypDiagrammausgabe diag = new TypDiagrammausgabe();
                                diag.Abschnittsname = abschnitt.Name;
                                diag.Ganglinientyp = ganglinie.DisplayName;
                                diag.Name = dtVars.Rows[idx].ItemArray[0].ToString();
                                listTypDiagramme.Add(diag);
                            }
                        }
                    }
                }
                this.listVordefGLs = listTypDiagramme;
            }
            return this.listVordefGLs;
        }

        /// <summary>
        /// Ganglinientypen aus Vorwerte.xml heraussuchen
        /// </summary>
        public DataTable HoleGanglinienTypen(XmlDocument docConfigFile)
        {
            if (docConfigFile == null)
            {
                return null;
            }

            DataTable dtTypen = new DataTable();

            DataColumn dc = new DataColumn();
            dc.DataType = System.Type.GetType("System.String");

            dc.ColumnName = "Abschnittsname";
            dtTypen.Columns.Add(dc);

            dc = new DataColumn();
            dc.DataType = System.Type.GetType("System.String");
            dc.ColumnName = "Diagrammname";
            dtTypen.Columns.Add(dc);

            #region DS2_1320_2009-07-01_neue Funktion: vordef. GL-Typen in Report-Datei schon mit Auswahl

            XmlNodeList xmlList = docConfigFile.SelectNodes("/Bericht/Abschnitt/Diagramm");
            foreach (XmlNode node in xmlList)
            {
                DataRow newRow = dtTypen.NewRow();
                newRow["Abschnittsname"] = node.ParentNode.Attributes["Name"].Value;
                newRow["Diagrammname"] = node.Attributes["DisplayName"].Value;
                dtTypen.Rows.Add(newRow);
            }

            #endregion

            return dtTypen;
        }

        /// <summary>
        /// Übergabewert true, wenn es in Vorwerte.xml wenigstens eine Ganglinie gibt
        /// die einen Typ enthält für den es in der DB wenigstens einen Datensatz gibt
        /// </summary>
        public bool HatSelektierbareGanglinien(XmlDocument docConfigFile, DatenbankManager datenbank)
        {
            bool hatWenigstensEineGanglinieRueckgabewert = false;

            // wenn die Datenbank keine Ganglinien hat, wird das schon selber hier beim
            // Öffnen der Datenbank abgefangen
            if (!datenbank.HatGanglinien)
            {
                return false;
            }

            if (docConfigFile == null)
            {
                return hatWenigstensEineGanglinieRueckgabewert;
            }

            DataTable dtGLTypen = HoleGanglinienTypen(docConfigFile);
            DataTable dtGLTypenDBInhalt = new DataTable();

            if (dtGLTypen != null && dtGLTypen.Rows.Count > 0 && dtGLTypen.Columns.Count > 1)
            {
                XmlNodeList listGangLinien = docConfigFile.SelectNodes("/Bericht/Abschnitt/Diagramm");

                if (listGangLinien != null)
                {
                    XmlNode xmlGanglinienNode = null;
                    foreach (DataRow datarow in dtGLTypen.Rows)
                    {
                        //dynamische ganglinien-sql-anweisungen können nur mit displayname
                        //identifiziert werde, nicht mit konkreten ganglinien-bezeichnung,
                        //da die ganglinien-sql-anweisungen nicht mit den konkreten
                        //ganglinien-bezeichnungen in der db arbeiten (z.b. waehlen-alle_pegel.sql).
                        string gaglinientypDisplayname = datarow[1].ToString();
                        foreach (XmlNode node in listGangLinien)
                        {
                            if (node.Attributes["DisplayName"].Value == gaglinientypDisplayname)
                            {
                                xmlGanglinienNode = node;
                                break;
                            }
                        }

                        if (xmlGanglinienNode != null)
                        {
                            XmlNode sqlStatementXmlNode = xmlGanglinienNode.SelectSingleNode("Variable[@Nummer=\"2\"]");
                            if (sqlStatementXmlNode != null)
                            {
                                string sqlStatement = sqlStatementXmlNode.SelectSingleNode("Select").InnerText;
                                try
                                {
                                    dtGLTypenDBInhalt = new DataTable();
                                    dtGLTypenDBInhalt.Load(
                                        datenbank.DB.ReadSelect(sqlStatement)
                                        );
                                }
                                catch
                                {
                                }

                                if (dtGLTypenDBInhalt.Rows.Count > 0)
                                {
                                    hatWenigstensEineGanglinieRueckgabewert = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            return hatWenigstensEineGanglinieRueckgabewert;
        }

        /// <summary>
        /// Die Variablen (erste Spalte) einer Abfrage.
        /// </summary>
        public static DataTable GetVordefinierteVariablen(string sql, DirectDatabase db)
        {
            DataTable dtVariablen = new DataTable();
            if (!string.IsNullOrEmpty(sql))
            {
                System.Data.Common.DbDataReader reader = db.ReadSelect(sql);
                dtVariablen.Load(reader);
                reader.Close();
            }

            return dtVariablen;
        }

        public static DataTable GetVordefinierteVariablen(TypGanglinie ganglinie,
            DirectDatabase db)
        {
            System.Data.DataTable dtVariablen = new DataTable();
            StringBuilder sbSelect = new StringBuilder();

            foreach (TypGanglinieVariable variable in ganglinie.Variable)
            {
                if (variable.Nummer.Equals("1"))
                {
                    XmlNode[] anyText = variable.Item as XmlNode[];
                    sbSelect.Append(anyText[0].InnerText);
                    break;
                }
            }
            if (sbSelect.Length > 0)
            {
                System.Data.Common.DbDataReader reader = db.ReadSelect(sbSelect.ToString());
                dtVariablen.Load(reader);
                reader.Close();
            }

            return dtVariablen;
        }

        /// <summary>
        /// Gibt den BerichtAbschnitt mit der angegebenen Bezeichnung zurück.
        /// </summary>
        /// <param name="abschnittsBezeichnung">Bezeichnung des Abschnitts</param>
        /// <returns>Abschnitt zur angegebenen Bezeichnung</returns>
        public BerichtAbschnitt GetAbschnitt(string abschnittsBezeichnung)
        {
            BerichtAbschnitt abschnittTemp = null;

            foreach (BerichtAbschnitt abschn in this.Abschnitt)
            {
                if (abschn.Bezeichnung.Equals(abschnittsBezeichnung))
                {
                    abschnittTemp = abschn;
                    break;
                }
            }

            return abschnittTemp;
        }

        #endregion // Methoden


    }

}
