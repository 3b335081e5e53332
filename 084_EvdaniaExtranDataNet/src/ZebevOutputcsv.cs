/*
 * Exports ZEBEV results from a report database into two file forms and carries an XML-serializable
 * set of extra simulation settings. ExportZebevCSV loads a parameter set and the network objects
 * into an ExtranSystem, links the ZEBEV edge maxima to their edges and hands everything to
 * ErgebnisZebevCSV. ExportZebevLAU reads the parameter table and stamm data directly and writes
 * header, element, dry weather and balance sections through ErgebnisLAU.
 * ExtranParameterErweiterung pairs each setting with a Specified flag and converts itself to and
 * from XML strings and files through one serializer shared by all instances.
 */
using System;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.Net.Properties;
using Evdania.Extran.Database;
using System.Linq;
using System.Data;
using Evdania.IO;

namespace Evdania.Extran.Data.Net
{
    public class ExportZebevCSV : ExportErgebnisBasis
    {
        public ExportZebevCSV(DirectDatabase datenbank, string dateiname) : base(datenbank, dateiname)
        {
        }

        /// <summary>
        /// Stops with an exception before anything is written when no ZEBEV parameter set exists or
        /// no network statistics row is found.
        /// </summary>
        public override void Exportieren()
        {
            ErgebnisZebevCSV ergebnisZebevCSV = new ErgebnisZebevCSV();
            ergebnisZebevCSV.Dateiname = m_strDateiname;
            // FirstOrDefault lets a missing ZEBEV program entry pass; its absence only leaves the
            // version unset and changes the error text below.
            EvdaniaProgInfo zebevInfo = m_db.GetProgInfos().Where(p => p.Programm.ToUpper() == "ZEBEV").FirstOrDefault();
            if (zebevInfo != null)
            	ergebnisZebevCSV.Version = zebevInfo.Version3;
            ExtranSystem es = new ExtranSystem();
            // Only the parameter set is loaded first, so the export can stop before the network
            // data are read.
            es.FillFromReportDatabase<ZebevParametersatzDO>(m_db);

            ZebevParametersatzDO parameters = es.GetFirst<ZebevParametersatzDO>();
            if (parameters == null)
            {
                // With a ZEBEV program entry but no parameter set the message is KeinCSVExport;
                // with neither it is KeinZEBEVParametersatz.
                if (zebevInfo != null)
                    throw new Exception(Resources.KeinCSVExport);
                else
                    throw new Exception(Resources.KeinZEBEVParametersatz);
            }
            // The statistics come straight from the database, outside the ExtranSystem.
            System.Collections.Generic.List<NetzStatistik> ListNetzStatistik = Evdania.Business.Framework.DatabaseEntity.FillFromDatabase<ResultOutputAttribute, NetzStatistik>(m_db);

            ergebnisZebevCSV.Kommentar1 = parameters.Kommentar1;
            ergebnisZebevCSV.Kommentar2 = parameters.Kommentar2;
            ergebnisZebevCSV.Anwendername = parameters.Anwendername;
            ergebnisZebevCSV.ExtranSystem = es;
            ergebnisZebevCSV.Parameter = parameters;
            // First throws when the statistics table is empty; only its first row reaches the
            // writer.
            ergebnisZebevCSV.Statistik = ListNetzStatistik.First();
            // All network object types are loaded before the maxima loop, because GetByName looks
            // the edges up in the system by name.
            es.FillFromReportDatabase<TeileinzugsgebietDO>(m_db);
            es.FillFromReportDatabase<RohrDO>(m_db);
            es.FillFromReportDatabase<PumpeDO>(m_db);
            es.FillFromReportDatabase<SchachtDO>(m_db);
            es.FillFromReportDatabase<AuslassDO>(m_db);
            es.FillFromReportDatabase<SpeicherschachtDO>(m_db);
            es.FillFromReportDatabase<HaltungHystemDO>(m_db);
            // Each maximum record is tied to its edge in both directions, so the writer can reach
            // the maximum from the edge and the edge from the maximum.
            foreach (KanteMaxZebev max in Evdania.Business.Framework.DatabaseEntity.FillFromDatabase<ResultOutputAttribute, KanteMaxZebev>(m_db))
            {
                KanteDO k = es.GetByName<KanteDO>(max.Kante);
                k.MaxZebev = max;
                max.KanteRef = k;
            }
            // Called once all object types and maxima are in the system.
            es.CheckAllReferences();
            // Open and Close follow each other directly; the writer works only from the data
            // attached to it above, and nothing is passed in between.
            ergebnisZebevCSV.Open();
            ergebnisZebevCSV.Close();
            // The report database link of the system is released only after the file is closed.
            es.DisconnectReportDatabase();
        }
    }

    public class ExportZebevLAU : ExportErgebnisBasis
    {            
        public ExportZebevLAU(DirectDatabase datenbank, string dateiname) : base(datenbank, dateiname)
        {            
        }

        /// <summary>
        /// Writes the LAU file: header values are set first, then after Open come the stamm data
        /// elements, the dry weather elements and the balance, in that order.
        /// </summary>
        public override void  Exportieren()
        {
            System.Collections.Generic.List<StammdatenElement> ListStammdatenElement = GetStammdatenElement();
            System.Collections.Generic.List<StammdatenKnoten> ListStammdatenKnoten = GetStammKnoten();
            ErgebnisLAU ergebnisLAU = new ErgebnisLAU();
            ergebnisLAU.Dateiname = m_strDateiname;

            // First throws InvalidOperationException when the program table has no ZEBEV entry, so
            // this export cannot run without one.
            EvdaniaProgInfo zebevInfo = m_db.GetProgInfos().Where(p => p.Programm.ToUpper() == "ZEBEV").First();
            ExtranSystem es = new ExtranSystem();
            // The parameter set is read as a raw table; an empty table stops the export and only
            // the first row is used.
            DataTable parameters = m_db.GetTable("ZEBEVPARAMETERSATZ");
            if (parameters.Rows.Count == 0)
            {
                throw new Exception(Resources.KeinExtranparametersatz);
            }            

            // Only the variables are loaded into the system; the other data are read through the
            // helper methods of the base class.
            es.FillFromReportDatabase<VariablenDO>(m_db);

            // Only the file name of the stored model database path is written: C:\daten\netz.db
            // becomes netz.db.
            string netzname = es.GetVariable("ModelDatabaseName");
            netzname = System.IO.Path.GetFileName(netzname);
            ergebnisLAU.Netzdatei = netzname;
            ergebnisLAU.Kommentar1 = parameters.Rows[0]["KOMMENTAR1"].ToString();
            ergebnisLAU.Kommentar2 = parameters.Rows[0]["KOMMENTAR2"].ToString();
            ergebnisLAU.Anwendername = parameters.Rows[0]["ANWENDERNAME"].ToString();
            // The counts are header values and are set before Open; pipes are counted in the Rohr
            // table, elements and shafts come from the stamm data lists.
            ergebnisLAU.AnzahlHaltungen = m_db.RowCountTable("Rohr");
            ergebnisLAU.AnzahlElemente = ListStammdatenElement.Count;
            ergebnisLAU.AnzahlSchaechte = ListStammdatenKnoten.Count;
            ergebnisLAU.Open();
            ergebnisLAU.StammdatenElement(ListStammdatenElement);
            ergebnisLAU.TrockenwetterElement(GetTrockendatenkante());
            // The balance section is the last one written before Close.
            ergebnisLAU.Bilanz(GetBilanzDaten(null));
            ergebnisLAU.Close();
            es.DisconnectReportDatabase();
        }
    }

    /// <summary>
    /// Holds optional extra EXTRAN settings for XML exchange. For each setting a value property is
    /// paired with a Specified flag: XmlSerializer writes the value only when its flag is true and
    /// sets the flag when reading finds the element. DebuggerStepThrough makes the debugger step
    /// over these members.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    public class ExtranParameterErweiterung
    {

        #region Properties

        /// <summary>
        /// Each private field backs one public property one to one; a false flag keeps its value
        /// out of the XML even when the value is not its default.
        /// </summary>
        private bool _gueteSimulation;

        private bool gueteSimulationFieldSpecified;

        private bool _ansatzDoppeltrapezSWMM;

        private bool ansatzDoppeltrapezSWMMFieldSpecified;

        private bool _ueberspringeStabilenZustand;

        private bool ueberspringeStabilenZustandFieldSpecified;

        private double _zeitschrittRohrverlaengerung;

        private bool zeitschrittRohrverlaengerungFieldSpecified;

        private double _courantFaktor;

        private bool courantFaktorFieldSpecified;

        private double _minimalerZeitschritt;

        private bool minimalerZeitschrittFieldSpecified;

        private bool _variablerZeitschritt;

        private bool variablerZeitschrittFieldSpecified;

        private double _hoehendifferenzEinstauiteration;

        private bool hoehendifferenzEinstauiterationFieldSpecified;

        private ExtranParameterErweiterungGrenzabflussKriterium _grenzabflussKriterium;

        private bool grenzabflussKriteriumFieldSpecified;

        private ExtranParameterErweiterungRoutingModell _routingModell;

        private bool routingModellFieldSpecified;

        private ExtranParameterErweiterungRauigkeitsansatz _rauigkeitsansatz;

        private bool rauigkeitsansatzFieldSpecified;

        private ExtranParameterErweiterungSchachtoberflaechenberechnung _schachtoberflaechenberechnung;

        private bool schachtoberflaechenberechnungFieldSpecified;

        private double _verdunstungsrate;

        private bool verdunstungsrateFieldSpecified;

        private bool _nurTrockenwetterinitialisierung;

        private bool nurTrockenwetterinitialisierungFieldSpecified;

        private int _trockenwetterKonstanteZeitschritte;

        private bool trockenwetterKonstanteZeitschritteFieldSpecified;

        private bool _trockenwetterIdealePumpe;

        private bool trockenwetterIdealePumpeFieldSpecified;

        /// <summary>
        /// The flag for FinalHotStart is declared further down, next to the serializer, and carries
        /// XmlIgnore.
        /// </summary>
        private string _finalHotStart;


        public bool GueteSimulation
        {
            get
            {
                return this._gueteSimulation;
            }
            set
            {
                this._gueteSimulation = value;
            }
        }

        /// <summary>
        /// Setting GueteSimulation does not set this flag; both must be set for the value to reach
        /// the XML, and the same holds for every pair below.
        /// </summary>
        public bool GueteSimulationSpecified
        {
            get
            {
                return gueteSimulationFieldSpecified;
            }
            set
            {
                gueteSimulationFieldSpecified = value;
            }
        }

        public bool AnsatzDoppeltrapezSWMM
        {
            get
            {
                return this._ansatzDoppeltrapezSWMM;
            }
            set
            {
                this._ansatzDoppeltrapezSWMM = value;
            }
        }

        public bool AnsatzDoppeltrapezSWMMSpecified
        {
            get
            {
                return ansatzDoppeltrapezSWMMFieldSpecified;
            }
            set
            {
                ansatzDoppeltrapezSWMMFieldSpecified = value;
            }
        }

        public bool UeberspringeStabilenZustand
        {
            get
            {
                return this._ueberspringeStabilenZustand;
            }
            set
            {
                this._ueberspringeStabilenZustand = value;
            }
        }

        public bool UeberspringeStabilenZustandSpecified
        {
            get
            {
                return ueberspringeStabilenZustandFieldSpecified;
            }
            set
            {
                ueberspringeStabilenZustandFieldSpecified = value;
            }
        }

        public double ZeitschrittRohrverlaengerung
        {
            get
            {
                return this._zeitschrittRohrverlaengerung;
            }
            set
            {
                this._zeitschrittRohrverlaengerung = value;
            }
        }

        public bool ZeitschrittRohrverlaengerungSpecified
        {
            get
            {
                return zeitschrittRohrverlaengerungFieldSpecified;
            }
            set
            {
                zeitschrittRohrverlaengerungFieldSpecified = value;
            }
        }




        public double CourantFaktor
        {
            get
            {
                return this._courantFaktor;
            }
            set
            {
                this._courantFaktor = value;
            }
        }

        public bool CourantFaktorSpecified
        {
            get
            {
                return courantFaktorFieldSpecified;
            }
            set
            {
                courantFaktorFieldSpecified = value;
            }
        }


        public double MinimalerZeitschritt
        {
            get
            {
                return this._minimalerZeitschritt;
            }
            set
            {
                this._minimalerZeitschritt = value;
            }
        }

        public bool MinimalerZeitschrittSpecified
        {
            get
            {
                return minimalerZeitschrittFieldSpecified;
            }
            set
            {
                minimalerZeitschrittFieldSpecified = value;
            }
        }

        public bool VariablerZeitschritt
        {
            get
            {
                return this._variablerZeitschritt;
            }
            set
            {
                this._variablerZeitschritt = value;
            }
        }

        public bool VariablerZeitschrittSpecified
        {
            get
            {
                return variablerZeitschrittFieldSpecified;
            }
            set
            {
                variablerZeitschrittFieldSpecified = value;
            }
        }


        public double HoehendifferenzEinstauiteration
        {
            get
            {
                return this._hoehendifferenzEinstauiteration;
            }
            set
            {
                this._hoehendifferenzEinstauiteration = value;
            }
        }

        public bool HoehendifferenzEinstauiterationSpecified
        {
            get
            {
                return hoehendifferenzEinstauiterationFieldSpecified;
            }
            set
            {
                hoehendifferenzEinstauiterationFieldSpecified = value;
            }
        }

        /// <summary>
        /// An enum setting left unset holds the member with value zero, which is written only when
        /// its flag is true.
        /// </summary>
        public ExtranParameterErweiterungGrenzabflussKriterium GrenzabflussKriterium
        {
            get
            {
                return this._grenzabflussKriterium;
            }
            set
            {
                this._grenzabflussKriterium = value;
            }
        }

        public bool GrenzabflussKriteriumSpecified
        {
            get
            {
                return grenzabflussKriteriumFieldSpecified;
            }
            set
            {
                grenzabflussKriteriumFieldSpecified = value;
            }
        }

        public ExtranParameterErweiterungRoutingModell RoutingModell
        {
            get
            {
                return this._routingModell;
            }
            set
            {
                this._routingModell = value;
            }
        }

        public bool RoutingModellSpecified
        {
            get
            {
                return routingModellFieldSpecified;
            }
            set
            {
                routingModellFieldSpecified = value;
            }
        }

        public ExtranParameterErweiterungRauigkeitsansatz Rauigkeitsansatz
        {
            get
            {
                return this._rauigkeitsansatz;
            }
            set
            {
                this._rauigkeitsansatz = value;
            }
        }

        public bool RauigkeitsansatzSpecified
        {
            get
            {
                return rauigkeitsansatzFieldSpecified;
            }
            set
            {
                rauigkeitsansatzFieldSpecified = value;
            }
        }

        public ExtranParameterErweiterungSchachtoberflaechenberechnung Schachtoberflaechenberechnung
        {
            get
            {
                return this._schachtoberflaechenberechnung;
            }
            set
            {
                this._schachtoberflaechenberechnung = value;
            }
        }

        public bool SchachtoberflaechenberechnungSpecified
        {
            get
            {
                return schachtoberflaechenberechnungFieldSpecified;
            }
            set
            {
                schachtoberflaechenberechnungFieldSpecified = value;
            }
        }

        public double Verdunstungsrate
        {
            get
            {
                return this._verdunstungsrate;
            }
            set
            {
                this._verdunstungsrate = value;
            }
        }

        public bool VerdunstungsrateSpecified
        {
            get
            {
                return verdunstungsrateFieldSpecified;
            }
            set
            {
                verdunstungsrateFieldSpecified = value;
            }
        }

        public bool NurTrockenwetterinitialisierung
        {
            get
            {
                return this._nurTrockenwetterinitialisierung;
            }
            set
            {
                this._nurTrockenwetterinitialisierung = value;
            }
        }


        public bool NurTrockenwetterinitialisierungSpecified
        {
            get
            {
                return nurTrockenwetterinitialisierungFieldSpecified;
            }
            set
            {
                nurTrockenwetterinitialisierungFieldSpecified = value;
            }
        }

        /// <summary>
        /// Written as an integer count only when TrockenwetterKonstanteZeitschritteSpecified is
        /// true.
        /// </summary>
        public int TrockenwetterKonstanteZeitschritte
        {
            get
            {
                return this._trockenwetterKonstanteZeitschritte;
            }
            set
            {
                this._trockenwetterKonstanteZeitschritte = value;
            }
        }


        public bool TrockenwetterKonstanteZeitschritteSpecified
        {
            get
            {
                return trockenwetterKonstanteZeitschritteFieldSpecified;
            }
            set
            {
                trockenwetterKonstanteZeitschritteFieldSpecified = value;
            }
        }

        public bool TrockenwetterIdealePumpe
        {
            get
            {
                return this._trockenwetterIdealePumpe;
            }
            set
            {
                this._trockenwetterIdealePumpe = value;
            }
        }

        public bool TrockenwetterIdealePumpeSpecified
        {
            get
            {
                return trockenwetterIdealePumpeFieldSpecified;
            }
            set
            {
                trockenwetterIdealePumpeFieldSpecified = value;
            }
        }

        /// <summary>
        /// The string is written only when FinalHotStartSpecified is true; a null value set here is
        /// not written either way.
        /// </summary>
        public string FinalHotStart
        {
            get
            {
                return this._finalHotStart;
            }
            set
            {
                this._finalHotStart = value;
            }
        }

        #endregion

        /// <summary>
        /// Created on first use and reused by every instance, because building an XmlSerializer for
        /// a type is costly.
        /// </summary>
        private static System.Xml.Serialization.XmlSerializer _serializer;

        private static System.Xml.Serialization.XmlSerializer SerializerXML
        {
            get
            {
                if ((_serializer == null))
                {
                    _serializer = new System.Xml.Serialization.XmlSerializerFactory().CreateSerializer(typeof(ExtranParameterErweiterung));
                }
                return _serializer;
            }
        }


        private bool _finalHotStartSpecified;

        /// <summary>
        /// XmlIgnore keeps the flag out of the XML; it acts only as the Specified switch for
        /// FinalHotStart.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FinalHotStartSpecified
        {
            get
            {
                return this._finalHotStartSpecified;
            }
            set
            {
                this._finalHotStartSpecified = value;
            }
        }

        /// <summary>
        /// Serializes into a memory stream, rewinds it and reads it back as text; the default
        /// writer settings give UTF-8 with an XML declaration.
        /// </summary>
        public virtual string Serialize()
        {
            System.IO.StreamReader reader = null;
            System.IO.MemoryStream stream = null;
            try
            {
                stream = new System.IO.MemoryStream();
                System.Xml.XmlWriterSettings settings = new System.Xml.XmlWriterSettings();  // this is how to set things like encoding
                System.Xml.XmlWriter writer = System.Xml.XmlWriter.Create(stream, settings);
                SerializerXML.Serialize(writer, this);
                // Rewinding is needed because writing leaves the position at the end, where
                // ReadToEnd would return nothing.
                stream.Seek(0, System.IO.SeekOrigin.Begin);
                reader = new System.IO.StreamReader(stream);
                return reader.ReadToEnd();
            }

            finally
            {
                // Disposing the reader also disposes the stream it wraps; the second Dispose on
                // the stream is harmless.
                if ((reader != null))
                {
                    reader.Dispose();
                }
                if ((stream != null))
                {
                    stream.Dispose();
                }
            }
        }

        /// <summary>
        /// Does not throw: on failure it returns false, leaves obj null and gives back the
        /// exception.
        /// </summary>
        public static bool Deserialize(string input, out ExtranParameterErweiterung obj, out System.Exception exception)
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
        /// Same as the overload above, but the exception is dropped and only the success flag is
        /// returned.
        /// </summary>
        public static bool Deserialize(string input, out ExtranParameterErweiterung obj)
        {
            System.Exception exception = null;
            return Deserialize(input, out obj, out exception);
        }

        /// <summary>
        /// Throws when the text is not valid XML or does not match this type; the string reader is
        /// disposed in either case.
        /// </summary>
        public static ExtranParameterErweiterung Deserialize(string input)
        {
            System.IO.StringReader stringReader = null;
            try
            {
                stringReader = new System.IO.StringReader(input);
                return ((ExtranParameterErweiterung)(SerializerXML.Deserialize(System.Xml.XmlReader.Create(stringReader))));
            }

            finally
            {
                if ((stringReader != null))
                {
                    stringReader.Dispose();
                }
            }
        }

        /// <summary>
        /// Reads from the current position of the stream and leaves the stream open for the caller.
        /// </summary>
        public static ExtranParameterErweiterung Deserialize(System.IO.Stream s)
        {
            return ((ExtranParameterErweiterung)(SerializerXML.Deserialize(s)));
        }

        /// <summary>
        /// Does not throw: any failure of writing or serializing is returned as false with the
        /// exception.
        /// </summary>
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
        /// CreateText creates or overwrites the file as UTF-8, and WriteLine adds a line break
        /// after the XML.
        /// </summary>
        public virtual void SaveToFile(string fileName)
        {
            System.IO.StreamWriter streamWriter = null;
            try
            {
                string xmlString = Serialize();
                System.IO.FileInfo xmlFile = new System.IO.FileInfo(fileName);
                streamWriter = xmlFile.CreateText();
                streamWriter.WriteLine(xmlString);
                streamWriter.Close();
            }

            finally
            {
                if ((streamWriter != null))
                {
                    streamWriter.Dispose();
                }
            }
        }

        /// <summary>
        /// Does not throw: on failure it returns false, leaves obj null and gives back the
        /// exception.
        /// </summary>
        public static bool LoadFromFile(string fileName, out ExtranParameterErweiterung obj, out System.Exception exception)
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
        /// Same as the overload above, but the exception is dropped and only the success flag is
        /// returned.
        /// </summary>
        public static bool LoadFromFile(string fileName, out ExtranParameterErweiterung obj)
        {
            System.Exception exception = null;
            return LoadFromFile(fileName, out obj, out exception);
        }

        /// <summary>
        /// Reads the whole file into a string and parses it with Deserialize(string); a missing
        /// file throws from the FileStream constructor before any parsing.
        /// </summary>
        public static ExtranParameterErweiterung LoadFromFile(string fileName)
        {
            System.IO.FileStream file = null;
            System.IO.StreamReader sr = null;
            try
            {
                file = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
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
