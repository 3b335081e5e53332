/*
 * Holds a time pattern made of four factor lists (hours of a weekday, hours of a weekend day, days
 * of the week and months) and multiplies the matching entries into one factor for any DateTime.
 * Each list has a static rule that raises a warning for negative entries and an error when its
 * rounded sum misses 24, 7 or 12. For storage, the lists are flattened into one key/value table
 * whose key blocks start at 0, 100, 200 and 300, and they are rebuilt from that table on load. The
 * exchange methods copy the lists and base fields to and from a ZeitmusterHec, and Copy2Old and
 * CopyFromOld take and restore a snapshot of the editable fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Data.Common;
using Evdania.Extran.Database;
using Evdania.Extran.Data.HECDataObjects;
using Evdania.Extran.Simulation;
using Evdania.Basestructures;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    ///<summary>Dieses Datenobjekt repräsentiert ein Zeitmuster.</summary>
    [Serializable]
    [DBModel("Zeitmuster", true)]
    [ResultOutput("Zeitmuster", true)]
    [HEConnect(true)]
    [Description("")] 
    public class ZeitmusterDO : ModellObjektDO
    {
        ///<summary>HilfKontext: Wird hier noch nicht unterstützt, liefert immmer 0
        /// </summary>
        public override int GetHelpId()
        {
            return 0;
        }
        #region "Felder"


        /// <summary>
        /// Hourly factors indexed by DateTime.Hour (0 to 23), read by GetFaktor on every day of the
        /// week; null or empty means the hour does not change the factor.
        /// </summary>
        protected List<double> m_FaktorStunde;
        /// <summary>
        /// Snapshot taken by Copy2Old and written back through the property by CopyFromOld; it
        /// holds the same list reference, not a separate copy.
        /// </summary>
        protected List<double> m_FaktorStundeOld;
        ///<summary>Die Summe der Stundenfaktoren muss 24 ergeben.
        /// Die Anzahl der Elemente des Zeitmusters muss 24 sein.
        ///</summary>
        public static ValidationRule<ZeitmusterDO> ruleZeitmusterFaktorStunde = new ValidationRule<ZeitmusterDO>(entity => ruleZeitmusterFaktorStunde.Validate(entity, entity.FaktorStunde),
            new CheckElement[]{new CheckCondition<ZeitmusterDO> {Condition = Me => Me.CheckFaktorStundeNotNeg(), Message = EvdaniaObjektDO.GetResourceString("ZeitmusterDO_FaktorStunde_ConditionValidator1"), Typ = Evdania.Basestructures.Enums.ValidationType.Warning},
                               new CheckCondition<ZeitmusterDO> {Condition = Me => Me.CheckPruefsummeStunde(), Message = EvdaniaObjektDO.GetResourceString("ZeitmusterDO_FaktorStunde_ConditionValidator2"), Typ = Evdania.Basestructures.Enums.ValidationType.Error}},
            "ruleZeitmusterFaktorStunde".GetHashCode(), "FaktorStunde");

        /// <summary>
        /// Day-of-week factors indexed by (int)DayOfWeek, so index 0 is Sunday and index 6 is
        /// Saturday.
        /// </summary>
        protected List<double> m_FaktorWochentag;
        protected List<double> m_FaktorWochentagOld;
        ///<summary>
        ///Die Summe der Faktoren für Wochentag muss 7 ergeben.
        ///Die Anzahl der Elemente des Zeitmusters muss 7 sein.</summary>
        public static ValidationRule<ZeitmusterDO> ruleZeitmusterFaktorWochentag = new ValidationRule<ZeitmusterDO>(entity => ruleZeitmusterFaktorWochentag.Validate(entity, entity.FaktorWochentag),
            new CheckElement[]{new CheckCondition<ZeitmusterDO> {Condition = Me => Me.CheckFaktorWochentagNotNeg(), Message = EvdaniaObjektDO.GetResourceString("ZeitmusterDO_FaktorWochentag_ConditionValidator1"), Typ = Evdania.Basestructures.Enums.ValidationType.Warning},
                               new CheckCondition<ZeitmusterDO> {Condition = Me => Me.CheckPruefsummeWochentag(), Message = EvdaniaObjektDO.GetResourceString("ZeitmusterDO_FaktorWochentag_ConditionValidator2"), Typ = Evdania.Basestructures.Enums.ValidationType.Error}},
            "ruleZeitmusterFaktorWochentag".GetHashCode(), "FaktorWochentag"); 

        /// <summary>
        /// Monthly factors indexed by Month - 1, so January is index 0 and December is index 11.
        /// </summary>
        protected List<double> m_FaktorMonat;
        protected List<double> m_FaktorMonatOld;
        ///<summary>Die Summe der Faktoren für Monat muss 12 ergeben.
        /// Die Anzahl der Monatsfaktoren muss 12 sein.</summary>
        public static ValidationRule<ZeitmusterDO> ruleZeitmusterFaktorMonat = new ValidationRule<ZeitmusterDO>(entity => ruleZeitmusterFaktorMonat.Validate(entity, entity.FaktorMonat),
            new CheckElement[]{new CheckCondition<ZeitmusterDO> {Condition = Me => Me.CheckFaktorMonatNotNeg(), Message = EvdaniaObjektDO.GetResourceString("ZeitmusterDO_FaktorMonat_ConditionValidator1"), Typ = Evdania.Basestructures.Enums.ValidationType.Warning},
                               new CheckCondition<ZeitmusterDO> {Condition = Me => Me.CheckPruefsummeMonat(), Message = EvdaniaObjektDO.GetResourceString("ZeitmusterDO_FaktorMonat_ConditionValidator2"), Typ = Evdania.Basestructures.Enums.ValidationType.Error}},
            "ruleZeitmusterFaktorMonat".GetHashCode(), "FaktorMonat"); 
        
        /// <summary>
        /// Additional hourly factors that GetFaktor applies only on Saturday and Sunday, on top of
        /// FaktorStunde rather than instead of it.
        /// </summary>
        protected List<double> m_FaktorStundeWochenende;
        protected List<double> m_FaktorStundeWochenendeOld;
        ///<summary>Die Summe der Stundenfaktoren muss 24 ergeben.
        ///Die Anzahl der Elemente des Zeitmusters muss 24 sein.</summary>
        public static ValidationRule<ZeitmusterDO> ruleZeitmusterFaktorStundeWochenende = new ValidationRule<ZeitmusterDO>(entity => ruleZeitmusterFaktorStundeWochenende.Validate(entity, entity.FaktorStundeWochenende),
            new CheckElement[]{new CheckCondition<ZeitmusterDO> {Condition = Me => Me.CheckFaktorStdWeNotNeg(), Message = EvdaniaObjektDO.GetResourceString("ZeitmusterDO_FaktorStundeWochenende_ConditionValidator1"), Typ = Evdania.Basestructures.Enums.ValidationType.Warning},
                               new CheckCondition<ZeitmusterDO> {Condition = Me => Me.CheckPruefsummeStdWe(), Message = EvdaniaObjektDO.GetResourceString("ZeitmusterDO_FaktorStundeWochenende_ConditionValidator2"), Typ = Evdania.Basestructures.Enums.ValidationType.Error}},
            "ruleZeitmusterFaktorStundeWochenende".GetHashCode(), "FaktorStundeWochenende");

        /// <summary>
        /// Zuletzt berechneter Faktor.
        /// </summary>
        private double lastFaktor;

        #endregion

        #region "Eigenschaften"
        ///<summary>Summe der Faktoren muss 24 ergeben.</summary>
        [EvdaniaMetaData("ZeitmusterDO_FaktorStunde",-1,false,true,false,false,false,-1,true)]
        [Description("Summe der Faktoren muss 24 ergeben.")]
        public List<double> FaktorStunde
        {
            get { return m_FaktorStunde;}
            set 
            {
                bool bConnectionchanged = false;
                // List does not overload ==, so the comparison is by reference: assigning the same
                // instance after editing it in place raises no change notifications, although the
                // rule below still runs.
                if (value != m_FaktorStunde)
                {
                    m_FaktorStunde = value;     
                    bConnectionchanged = true;
                }
                if (bConnectionchanged)
                {
                    NotifyPropertyChangedStarted("FaktorStunde");
                }
                // Validation runs on every assignment, even when nothing changed, and it runs
                // between the Started and the Changed notifications.
                ruleZeitmusterFaktorStunde.IsValid(this);
                if (bConnectionchanged)
                {
                    NotifyPropertyChanged("FaktorStunde"); 
                    NotifyPropertyChangedFinished("FaktorStunde");
                }
            }
        }
        ///<summary>Summe der Faktoren muss 7 ergeben.</summary>
        [EvdaniaMetaData("ZeitmusterDO_FaktorWochentag",-1,false,true,false,false,false,-1,true)]
        [Description("Summe der Faktoren muss 7 ergeben.")]
        public List<double> FaktorWochentag
        {
            get { return m_FaktorWochentag;}
            set 
            {
                bool bConnectionchanged = false;
                // Reference comparison, as in FaktorStunde: only a different list instance counts
                // as a change.
                if (value != m_FaktorWochentag)
                {
                    m_FaktorWochentag = value;     
                    bConnectionchanged = true;
                }
                if (bConnectionchanged)
                {
                    NotifyPropertyChangedStarted("FaktorWochentag");
                }
                ruleZeitmusterFaktorWochentag.IsValid(this);
                if (bConnectionchanged)
                {
                    NotifyPropertyChanged("FaktorWochentag"); 
                    NotifyPropertyChangedFinished("FaktorWochentag");
                }
            }
        }
        ///<summary>Summe der Faktoren muss 12 ergeben.</summary>
        [EvdaniaMetaData("ZeitmusterDO_FaktorMonat",-1,false,true,false,false,false,-1,true)]
        [Description("Summe der Faktoren muss 12 ergeben.")]
        public List<double> FaktorMonat
        {
            get { return m_FaktorMonat;}
            set 
            {
                bool bConnectionchanged = false;
                // Reference comparison: only a different list instance counts as a change.
                if (value != m_FaktorMonat)
                {
                    m_FaktorMonat = value;     
                    bConnectionchanged = true;
                }
                if (bConnectionchanged)
                {
                    NotifyPropertyChangedStarted("FaktorMonat");
                }
                ruleZeitmusterFaktorMonat.IsValid(this);
                if (bConnectionchanged)
                {
                    NotifyPropertyChanged("FaktorMonat"); 
                    NotifyPropertyChangedFinished("FaktorMonat");
                }
            }
        }
        ///<summary>Summe der Faktoren muss 24 ergeben.</summary>
        [EvdaniaMetaData("ZeitmusterDO_FaktorStundeWochenende",-1,false,true,false,false,false,-1,true)]
        [Description("Summe der Faktoren muss 24 ergeben.")]
        public List<double> FaktorStundeWochenende
        {
            get { return m_FaktorStundeWochenende;}
            set 
            {
                bool bConnectionchanged = false;
                // Reference comparison: only a different list instance counts as a change.
                if (value != m_FaktorStundeWochenende)
                {
                    m_FaktorStundeWochenende = value;     
                    bConnectionchanged = true;
                }
                if (bConnectionchanged)
                {
                    NotifyPropertyChangedStarted("FaktorStundeWochenende");
                }
                ruleZeitmusterFaktorStundeWochenende.IsValid(this);
                if (bConnectionchanged)
                {
                    NotifyPropertyChanged("FaktorStundeWochenende"); 
                    NotifyPropertyChangedFinished("FaktorStundeWochenende");
                }
            }
        }
        
        #endregion

        #region "DBModel"
        /// <summary>
        /// Liefert immer true
        /// </summary>
        /// <seealso cref="EvdaniaObjektDO.ModelOutput">
        /// <seealso cref="EvdaniaObjektDO.ShowOnRetrieve">
        /// </seealso>
        protected override bool ResultOutput { get {return true;} }

        /// <summary>
        /// Name der Ergebnis-Tabelle ist Zeitmuster.
        /// </summary>
        /// <seealso cref="EvdaniaObjektDO.ModelOutput">
        /// <seealso cref="EvdaniaObjektDO.ShowOnRetrieve">
        /// </seealso>
        protected override string ResultTable
        {
            get { return "Zeitmuster"; }
        }
/// <summary>
/// Modell-Output um in die SQLite-DB des Modells zu schreiben. 
/// Füge für jedes Attribut, dass in der DB gespeichert werden soll einen Parameter 
/// in der Funktion hinzu.
/// </summary>
/// <param name="command">Objekt mit allen Infos um das Statement ausführen zu können</param>
        private void ExecuteDbCommandResult(DbCommand command)
        {
            // Fills the parameters of the result-table statement, which has no colour columns, and
            // executes it at once; the command must already contain every parameter named here
            // except @Original_Id.
            command.Parameters["@Name"].Value = this.Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = this.Kommentar;
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, this.LastModified);
            // @Original_Id is set only when the statement declares it, so the same method serves
            // statements with and without that parameter.
            if (command.Parameters.IndexOf("@Original_Id") >= 0) command.Parameters["@Original_Id"].Value = Id;
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Modell-Output um in die SQLite-DB des Modells zu schreiben. Für objekte, die bei 
        /// RetrieveSchema = false angelegt werden
        /// </summary>
        /// <seealso cref="ModellObjektDO.FillFromDB(Database)">
        /// </seealso>
        protected override bool ModelOutput { get { return true; } }

        /// <summary>
        /// Modell-Output um in die SQLite-DB des Modells zu schreiben. 
        /// Füge für jedes Attribut, dass in der DB gespeichert werden soll einen Parameter 
        /// in der Funktion hinzu.
        /// </summary>
        /// <param name="command">Objekt mit allen Infos um das Statement ausführen zu können</param>
        private void ExecuteDbCommandStamm(DbCommand command)
        {
            // Fills the parameters of the model-table statement, including the three colour fields
            // that the result variant leaves out, and then executes it.
            command.Parameters["@Color"].Value = this.Color;
            command.Parameters["@ColorIndex"].Value = this.ColorIndex;
            command.Parameters["@ColorLayerName"].Value = this.ColorLayerName;
            command.Parameters["@Name"].Value = this.Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = this.Kommentar;
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, this.LastModified);
            if (command.Parameters.IndexOf("@Original_Id") >= 0) command.Parameters["@Original_Id"].Value = Id;
            command.ExecuteNonQuery();
        }
        #endregion

        #region "Methoden"
        
        protected override void Copy2Old()
        {
            // The factor fields are list references, so the snapshot points at the same list
            // objects; in-place edits made after this call also appear in the snapshot.
            m_FaktorStundeOld = m_FaktorStunde;
            m_FaktorWochentagOld = m_FaktorWochentag;
            m_FaktorMonatOld = m_FaktorMonat;
            m_FaktorStundeWochenendeOld = m_FaktorStundeWochenende;
            m_ColorOld = m_Color;
            m_ColorIndexOld = m_ColorIndex;
            m_ColorLayerNameOld = m_ColorLayerName;
            m_NameOld = m_Name;
            this.m_KommentarOld = this.m_Kommentar;
        }
        protected override void CopyFromOld()
        {
            // Restores through the public properties, so change notifications and the factor rules
            // fire once for each restored field, in this order.
            FaktorStunde = m_FaktorStundeOld;
            FaktorWochentag = m_FaktorWochentagOld;
            FaktorMonat = m_FaktorMonatOld;
            FaktorStundeWochenende = m_FaktorStundeWochenendeOld;
            Color = m_ColorOld;
            ColorIndex = m_ColorIndexOld;
            ColorLayerName = m_ColorLayerNameOld;
            Name = m_NameOld;
            Kommentar = this.m_KommentarOld;
        }
        /// <summary>
        /// Die Execute-Funktionen der DO-Klassen, die von ModellObjektDO oder ResultObjektDO erben 
        /// haben die identische Aufgabe: die Attribute der DO an die Datenbank übergeben
        /// </summary>
        /// <param name="command">Datenbank-Objekt mit den Infos für das Statement</param>
        protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
        {
            // The generic type argument alone selects the statement: ResultOutputAttribute writes
            // the result row, and any other attribute type writes the model row with colours.
            if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
                ExecuteDbCommandResult(command);
            else 
                ExecuteDbCommandStamm(command);
        }   	
        /// <summary>
        /// Prüft alle Validierungsregeln des Zeitmusters.
        /// </summary>
        public override bool Validate()
        {
            // Uses &= instead of &&, so every rule is evaluated and can report its messages even
            // after an earlier one has failed.
            bool bValid = base.Validate();
            bValid &= ruleZeitmusterFaktorStunde.IsValid(this);
            bValid &= ruleZeitmusterFaktorWochentag.IsValid(this);
            bValid &= ruleZeitmusterFaktorMonat.IsValid(this);
            bValid &= ruleZeitmusterFaktorStundeWochenende.IsValid(this);
            return bValid;
        }
        public override bool SetFromDataObjectHecGenerated(EvdaniaObjektDOHec itwhhec)
        {            

            // Any other exchange type is rejected with false and leaves this object unchanged.
            ZeitmusterHec hec = itwhhec as ZeitmusterHec;
            if (hec == null)
            {
                return false;                
            }
            else
            {
                // Assigning through the properties raises notifications and validation for each
                // list, just as an edit in the editor would.
                this.FaktorStunde = hec.FaktorStunde;
                 
                this.FaktorWochentag = hec.FaktorWochentag;
                 
                this.FaktorMonat = hec.FaktorMonat;
                 
                this.FaktorStundeWochenende = hec.FaktorStundeWochenende;
                this.Name = hec.Name;
                this.Id = hec.Id;
                this.Kommentar = hec.Kommentar;
                this.LastModified = hec.LastModified;
                // At most one geometry branch applies, chosen by which geometry interface this
                // object implements, and each is skipped when the exchange object lacks the
                // matching interface.
                if (this is IPunctualGeometry)
                {
                    var o1 = itwhhec as IPunctualGeometryHec;
                    if (o1 != null)
                    {
                        ((IPunctualGeometry)this).XKoordinate = o1.XKoordinate;
                        ((IPunctualGeometry)this).YKoordinate = o1.YKoordinate;
                    }
                }
                else if (this is ILineGeometry)
                {
                    var o1 = hec as ILineGeometryHec;
                    if (o1 != null)
                    {
                        HECConverterLineGeometry.Set((ILineGeometry)this,o1);                        
                    }
                }
                else if (this is IMultiPolygonGeometry)
                {
                    var o1 = hec as IMultiPolygonGeometryHec;
                    if (o1 != null)
                    {
                        HECConverterMultiPolygonGeometry.Set((IMultiPolygonGeometry)this,o1);                        
                    }
                }                
            }
            return true;
        }
        public override EvdaniaObjektDOHec GetDataObjectHecGenerated()
        {
            
            // Builds a new exchange object from the current field values; the factor lists are
            // handed over as they are held here.
            ZeitmusterHec hec = new ZeitmusterHec();
            hec.FaktorStunde = this.FaktorStunde;
              
            hec.FaktorWochentag = this.FaktorWochentag;
              
            hec.FaktorMonat = this.FaktorMonat;
              
            hec.FaktorStundeWochenende = this.FaktorStundeWochenende;
            hec.Name = this.Name;
            hec.Id = this.Id;
            hec.Kommentar = this.Kommentar;
            hec.LastModified = this.LastModified;
            var p1 = hec as IPunctualGeometryHec;
            var l1 = hec as ILineGeometryHec;
            var m1 = hec as IMultiPolygonGeometryHec;
            // The geometry data is copied only when both this object and the new exchange object
            // implement the same geometry interface, with the point case checked first.
            if (this is IPunctualGeometry && p1 != null)
            {
                p1.XKoordinate = ((IPunctualGeometry)this).XKoordinate;
                p1.YKoordinate = ((IPunctualGeometry)this).YKoordinate;
            }
            else if (this is ILineGeometry && l1 != null)
            {
                HECConverterLineGeometry.Get((ILineGeometry)this, l1);
            }
            else if (this is IMultiPolygonGeometry && m1 != null)
            {
                HECConverterMultiPolygonGeometry.Get((IMultiPolygonGeometry)this, m1);
            }
            return hec;            
        }
        
        
        #endregion

        /// <summary>
        /// Letzter benutzter Zeitpunkt. Dient als Puffer für GetFaktor
        /// </summary>
        private DateTime lastZeitpunkt = DateTime.MinValue;

        public ZeitmusterDO()
        {
        }
        

        /// <summary>
        /// Adds one key/value pair per list entry, with keys counting up from start; for example,
        /// start 200 and a seven-entry list give keys 200 to 206. A null list adds nothing.
        /// </summary>
        private void AppendList(int start, List<double> wertliste, FullyObservableCollection<EvdaniaKeyValuePair<double, double>> tabelle)
        {
            if (wertliste != null)
            {
                int i = start;
                foreach (double d in wertliste)
                {
                    // The int counter becomes the double key, and the list position alone
                    // determines the key.
                    tabelle.Add(new EvdaniaKeyValuePair<double, double>(i, d));
                    i++;
                }
            }
        }

        /// <summary>
        /// Tries strName first, then strName_1, strName_2 and so on, calling GetByName with false
        /// to probe each name and with true for the first name that probe returns null for.
        /// </summary>
        private static ZeitmusterDO CreateWithUniqueName(EvdaniaSystem extranSystem, string strName)
        {
            // When this probe returns null, the plain name is used without any suffix.
            ZeitmusterDO stm = extranSystem.GetByName<ZeitmusterDO>(strName, false);
            if (stm == null)
                stm = extranSystem.GetByName<ZeitmusterDO>(strName, true);
            else
            {
                bool Found = false;
                int i = 1;
                while (!Found)
                {
                    // For example, if "Muster" is taken, the next probe is "Muster_1".
                    stm = extranSystem.GetByName<ZeitmusterDO>(string.Format("{0}_{1}", strName, i), false);
                    if (stm == null)
                    {
                        stm = extranSystem.GetByName<ZeitmusterDO>(string.Format("{0}_{1}", strName, i), true);
                        Found = true;
                    }
                    i++;
                    // The counter is tested after every attempt, and the method returns null as
                    // soon as it exceeds 10, so callers must handle a null result.
                    if (i > 10)
                    {
                        //Sinnlos weiterzusuchen
                        return null;
                    }
                }
            }
            return stm;
        }

        /// <summary>
        /// Erstellt ein Zeitmuster nach Landsberg, BRD für Jahres- und Tagesgang
        /// </summary>
        /// <param name="extranSystem"></param>
        /// <param name="strName"></param>
        /// <returns></returns>
        public static ZeitmusterDO CreatePeriodischeVerdunstungBRD(EvdaniaSystem extranSystem, string strName)
        {
            // Convenience overload that sets both the monthly and the hourly pattern.
            return CreatePeriodischeVerdunstungBRD(extranSystem, strName, true, true);
        }

        /// <summary>
        /// Erstellt ein Zeitmuster nach Landsberg, BRD für Jahres- und/oder Tagesgang
        /// </summary>
        /// <param name="extranSystem"></param>
        /// <param name="strName"></param>
        /// <param name="jahresgang"></param>
        /// <param name="tagesgang">Bezeitmusteruht auf dem Kem-Verdunstungsmodells (Penman-Monteith). Das taglichen Maximum wird aus der Tagesmitteltemperatur abgeschätzt. Knapp 14 Stunden besitzen eine Verdunstung von mehr als 10% des Tagesmaximums.Die restlichen Stunden sind im nahezu verdunstungsfrei.</param>
        /// <returns></returns>
        public static ZeitmusterDO CreatePeriodischeVerdunstungBRD(EvdaniaSystem extranSystem, string strName, bool jahresgang, bool tagesgang)
        {
            // Returns null unchanged when CreateWithUniqueName finds no usable name.
            ZeitmusterDO stm = CreateWithUniqueName(extranSystem, strName);
            if (stm != null)
            {
                // Twelve monthly values, one per month in index order.
                double[] zeitmusterFaktorMonateBRD = new double[] { 
                    0.266,
                    0.420,
                    0.806,
                    1.174,
                    1.567,
                    1.717,
                    1.777,
                    1.572,
                    1.180,
                    0.813,
                    0.446,
                    0.261};
                // Twenty-four hourly values, one per hour starting at midnight.
                double[] zeitmusterFaktorTageBRD = new double[]{
                    0.25,
                    0.25,
                    0.25,
                    0.25,
                    0.3f,
                    0.4f,
                    0.55f,
                    0.65f,
                    0.75f,
                    1.0f,
                    1.5f,
                    1.8f,
                    1.95f,
                    2.0f,
                    2.0f,
                    1.95f,
                    1.8f,
                    1.6f,
                    1.3f,
                    1.05f,
                    0.85f,
                    0.7f,
                    0.5f,
                    0.35f  };
                // Writes the backing fields directly, so no change notifications or validation run
                // here; the weekday and weekend lists stay as they were.
                if (jahresgang)
                    stm.m_FaktorMonat = new List<double>(zeitmusterFaktorMonateBRD);
                if (tagesgang)
                    stm.m_FaktorStunde = new List<double>(zeitmusterFaktorTageBRD);
            }
            return stm;
        }



        /// <summary>
        /// Erzeugt eine Tabelle aus den vorhandenen Listen.
        /// Die Tabelle wird benötigt, um mit dem Editor editiert werden zu können bzw. um 
        /// in der DB gespeichert zu werden.
        /// Dazu werden die einzelnen Listen der Faktoren in einem Key-Value-Störage (z.B. einer DB-Tabelle) gespeichert
        /// Die Keys:
        /// 0...99 : StundenFaktoren (Werkstag (Mo-Fr))
        /// 100...199 : StundenFaktoren am Wochenende
        /// 200...299 : Wochentagsfaktoren
        /// 300...399 : Monatsfaktoren
        /// </summary>
        /// <returns></returns>
        public FullyObservableCollection<EvdaniaKeyValuePair<double, double>> ErzeugeTabelle()
        {
            // Key blocks: 0 for weekday hours, 100 for weekend hours, 200 for days of the week and
            // 300 for months. GetTable(tabelle) maps keys back by these block boundaries, so each
            // list must stay under 100 entries to survive the round trip.
            var tabelle = new FullyObservableCollection<EvdaniaKeyValuePair<double, double>>();
            AppendList(0,FaktorStunde,tabelle);
            AppendList(100, FaktorStundeWochenende, tabelle);
            AppendList(200, FaktorWochentag, tabelle);
            AppendList(300, FaktorMonat, tabelle);

            return tabelle;
        }


        public override void ExportToModelDB(Database.DirectDatabase db)
        {
            // The base row is written first, and then the flattened factor table is stored under
            // this object's Id.
            base.ExportToModelDB(db);
            Tabelleninhalte.ExportToModelDB(db, Id, ErzeugeTabelle());
        }
        public override void ExportToResultDB(Database.DirectDatabase db)
        {
            // Same order as the model export, but written to the result database.
            base.ExportToResultDB(db);
            Tabelleninhalte.ExportToResultDB(db, Id, ErzeugeTabelle());
        }
        public override void FillFromDB(Database.DirectDatabase db)
        {
            base.FillFromDB(db);
            // Base fields are loaded first so that Id is set before the factor table is read with
            // it.
            FullyObservableCollection<EvdaniaKeyValuePair<double, double>> tab = Tabelleninhalte.ReadFromDB(db, Id, false);
            // Without a stored table, the factor lists keep whatever they held before.
            if (tab == null) return;
            GetTable(tab);
            
        }
        public void GetTable(FullyObservableCollection<EvdaniaKeyValuePair<double, double>> tabelle)
        {
            // The key selects only the target list, not the position: values are appended in the
            // table's iteration order, and entries already in the lists are kept. For example, key
            // 205 with value 1.1 appends 1.1 to the day-of-week list.
            foreach (EvdaniaKeyValuePair<double, double> kv in tabelle)
            {
                // Keys of 300 and above, including those past 399, all go to the monthly list.
                if (kv.Key < 100)
                    GetTable(EZeitmuster.StundeAmTag).Add(kv.Value);
                else
                    if (kv.Key < 200)
                        GetTable(EZeitmuster.StundeAmWochenende).Add(kv.Value);
                    else
                        if (kv.Key < 300)
                            GetTable(EZeitmuster.Wochentag).Add(kv.Value);
                        else
                            GetTable(EZeitmuster.Monat).Add(kv.Value);
            }
        }

        /// <summary>
        /// Returns the list for the given kind and creates an empty one when it is null; an enum
        /// value not handled below returns null.
        /// </summary>
        public List<double> GetTable(EZeitmuster typ)
        {
            List<double> t = null;

            switch (typ)
            {
                case EZeitmuster.Monat:
                    // Creation goes through the property, so change notifications and the rule
                    // fire; the numbers given are only initial capacities, and the new list is
                    // empty.
                    if (FaktorMonat == null)
                        FaktorMonat = new List<double>(12);
                    t=m_FaktorMonat;
                    break;
                case EZeitmuster.StundeAmTag:
                    if (FaktorStunde == null)
                        FaktorStunde = new List<double>(24);
                    t = m_FaktorStunde;
                    break;
                case EZeitmuster.StundeAmWochenende:
                    if (FaktorStundeWochenende == null)
                        FaktorStundeWochenende = new List<double>(24);
                    t = m_FaktorStundeWochenende;
                    break;
                case EZeitmuster.Wochentag:
                    if (FaktorWochentag == null)
                        FaktorWochentag = new List<double>(7);
                    t = m_FaktorWochentag;
                    break;
            }
            return t;
        }
        /// <summary>
        /// Liefert den Faktor für die übergebene Zeit zurück.
        /// DateTime.DayOfWeek liefert einen Wert zwischen 0 (Sonntag) und 6 (Sonnabend)           /// </summary>
        /// <param name="Zeitpunkt"></param>
        /// <returns></returns>
        public double GetFaktor(DateTime zeitpunkt)
        {
            // Returns the cached lastFaktor when zeitpunkt equals lastZeitpunkt, which starts as
            // DateTime.MinValue.
            if (zeitpunkt == lastZeitpunkt)
                return lastFaktor;
            // Starts from the neutral value 1.0, so every null or empty list leaves the result
            // unchanged.
            double fak = 1.0;
            if (FaktorStunde != null && FaktorStunde.Count > 0)
            {
                // A non-empty list with fewer entries than the hour index throws
                // ArgumentOutOfRangeException; the same applies to the month and weekday lookups
                // below.
                fak *= FaktorStunde[zeitpunkt.Hour];
            }
            if (FaktorMonat != null && FaktorMonat.Count > 0)
            {
                fak *= FaktorMonat[zeitpunkt.Month - 1];
            }
            if (FaktorWochentag != null && FaktorWochentag.Count > 0)
            {
                fak *= FaktorWochentag[(int)zeitpunkt.DayOfWeek];
            }
            if (FaktorStundeWochenende != null && FaktorStundeWochenende.Count > 0)
            {
                // On weekends both hourly lists are applied. For example, Saturday 14:00 in March
                // with an hour factor of 2.0, a month factor of 1.5, a weekday factor of 1.0 and a
                // weekend hour factor of 1.2 gives 2.0 × 1.5 × 1.0 × 1.2 = 3.6.
                if (zeitpunkt.DayOfWeek == DayOfWeek.Sunday
                  || zeitpunkt.DayOfWeek == DayOfWeek.Saturday)
                {
                    fak *= FaktorStundeWochenende[zeitpunkt.Hour];
                }
            }
            // Every call overwrites lastFaktor, which CheckChanged and GetTagesgangMaximalFaktor
            // also read.
            lastFaktor = fak;
            return fak;
        }

        /// <summary>
        /// liefert das maximal möglichen Faktor für den übergebenen Zeitpunkt zurück, basierend auf dessen Tagesgang. 
        /// </summary>
        /// <param name="Zeitpunkt"></param>
        /// <returns></returns>
        public double GetTagesgangMaximalFaktor(DateTime zeitpunkt)
        {

            // Shares the cache check and the lastFaktor field with GetFaktor, so a call here
            // changes what the next CheckChanged compares against.
            if (zeitpunkt == lastZeitpunkt)
                return lastFaktor;
            double fak = 1.0;
            if (FaktorStunde != null && FaktorStunde.Count > 0)
            {
                // Uses the largest hourly factor instead of the one for the current hour; for
                // example, a maximum of 2.0 with a month factor of 1.5 gives 3.0 before the
                // weekday factor is applied.
                fak *= FaktorStunde.Max();
            }

            if (FaktorMonat != null && FaktorMonat.Count > 0)
            {
                fak *= FaktorMonat[zeitpunkt.Month - 1];
            }
            if (FaktorWochentag != null && FaktorWochentag.Count > 0)
            {
                fak *= FaktorWochentag[(int)zeitpunkt.DayOfWeek];
            }
            // The weekend factor for the actual hour is still applied here, as in GetFaktor.
            if (FaktorStundeWochenende != null && FaktorStundeWochenende.Count > 0)
            {
                if (zeitpunkt.DayOfWeek == DayOfWeek.Sunday
                  || zeitpunkt.DayOfWeek == DayOfWeek.Saturday)
                {
                    fak *= FaktorStundeWochenende[zeitpunkt.Hour];
                }
            }
            lastFaktor = fak;
            return fak;
        }
        /// <summary>
        /// Prüft alle Monatsfaktoren auf Plausibilität
        /// Alle Faktoren >0
        /// </summary>
        /// <returns></returns>
        public bool CheckFaktorMonatNotNeg()
        {
            // A null list counts as valid; only strictly negative entries fail, so zeros and an
            // empty list pass.
            if (m_FaktorMonat == null) return true;
            foreach (double d in m_FaktorMonat)
                if (d < 0)
                    return false;
            return true;
        }

        /// <summary>
        /// Prüft alle 0-24 Stundenfaktoren auf Plausibilität
        /// Alle Faktoren >0
        /// </summary>
        /// <returns></returns>
        public bool CheckFaktorStundeNotNeg()
        {
            // Null passes and only values below zero fail; the rule reports this result as a
            // warning.
            if (m_FaktorStunde == null) return true;
            foreach (double d in m_FaktorStunde)
                if (d < 0)
                    return false;
            return true;
        }
        /// <summary>
        /// Prüft alle 0-24 Stundenfaktoren-Wochenende auf Plausibilität
        /// Alle Faktoren >0
        /// </summary>
        /// <returns></returns>
        public bool CheckFaktorStdWeNotNeg()
        {
            // Null passes and only values below zero fail; the rule reports this result as a
            // warning.
            if (m_FaktorStundeWochenende == null) return true;
            foreach (double d in m_FaktorStundeWochenende)
                if (d < 0)
                    return false;
            return true;
        }

        public bool CheckChanged(DateTime zeitpunkt)
        {
            // C# evaluates the left operand first, so the previous lastFaktor is read before
            // GetFaktor overwrites it. For example, a previous value of 1.2 and a new value of 1.5
            // return true.
            if (lastFaktor == GetFaktor(zeitpunkt))
                return false;
            return true;
        }
        /// <summary>
        /// Prüft Faktoren für Wochentage auf Plausibilität
        /// Alle Faktoren >0
        /// </summary>
        /// <returns></returns>
        public bool CheckFaktorWochentagNotNeg()
        {
            // Null passes and only values below zero fail; the rule reports this result as a
            // warning.
            if (m_FaktorWochentag == null) return true;
            foreach (double d in m_FaktorWochentag)
                if (d < 0)
                    return false;
            return true;
        }

        
        /// <summary>
        /// Monatsfaktoren ergeben auf 12 aufsummiert. Mittlere Verteilung = 1
        /// </summary>
        /// <returns></returns>
        public bool CheckPruefsummeMonat()
        {
            // Null or empty lists pass, because an absent pattern has nothing to check; the entry
            // count is not checked here.
            if (m_FaktorMonat == null || m_FaktorMonat.Count == 0) return true;
            double dSumme = 0;
            foreach (double d in m_FaktorMonat)
            { dSumme += d; }
            // The sum is rounded to two decimals before comparing: 11.996 rounds to 12.0 and
            // passes, while 11.994 rounds to 11.99 and fails.
            if (Math.Round(dSumme, 2) != 12.0)
                return false;
            return true;
        }
        /// <summary>
        /// Stundenfaktoren ergeben auf 24 aufsummiert (1.0 mittl. Verteilung, >1.0 hauptsächl. tagsüber, <1.0 hauptsächl. nachts
        /// </summary>
        /// <returns></returns>
        public bool CheckPruefsummeStunde()
        {
            // Null or empty passes; otherwise the rounded sum must be exactly 24.
            if (m_FaktorStunde == null || m_FaktorStunde.Count == 0) return true;
            double dSumme = 0;
            foreach (double d in m_FaktorStunde)
            { dSumme += d; }
            // For example, 23.996 rounds to 24.0 and passes, while 23.994 rounds to 23.99 and
            // fails.
            if (Math.Round(dSumme, 2) != 24.0)
                return false;
            return true;
        }
        /// <summary>
        /// Stundenfaktoren ergeben auf 24 aufsummiert (1.0 mittl. Verteilung, >1.0 hauptsächl. tagsüber, <1.0 hauptsächl. nachts
        /// </summary>
        /// <returns></returns>
        public bool CheckPruefsummeStdWe()
        {
            // Null or empty passes; otherwise the rounded sum must be exactly 24.
            if (m_FaktorStundeWochenende == null || m_FaktorStundeWochenende.Count == 0) return true;
            double dSumme = 0;
            foreach (double d in m_FaktorStundeWochenende)
            { dSumme += d; }
            if (Math.Round(dSumme, 2) != 24.0)
                return false;
            return true;
        }
        /// <summary>
        /// Faktoren für Wochentage ergeben auf 7 aufsummiert. Mittlere Verteilung = 1
        /// </summary>
        /// <returns></returns>
        public bool CheckPruefsummeWochentag()
        {
            // Null or empty passes; otherwise the rounded sum must be exactly 7, for example seven
            // entries of 1.0 each.
            if (m_FaktorWochentag == null || m_FaktorWochentag.Count == 0) return true;
            double dSumme = 0;
            foreach (double d in m_FaktorWochentag)
            { dSumme += d; }
            if (Math.Round(dSumme, 2) != 7.0)
                return false;
            return true;
        }
        /// <summary>
        /// Summe der Monatsfaktoren (Sollwert 12)
        /// </summary>
        /// <returns></returns>
        public double  GetPruefsummeFaktorMonat()
        {
            // Unlike CheckPruefsummeMonat, a null list yields 0 here rather than counting as
            // valid.
            double dSumme = 0;
            if (m_FaktorMonat != null)
            {
                foreach (double d in m_FaktorMonat)
                { dSumme += d; }
            }
            // Rounded to two decimals, matching the value that the sum check compares.
            return Math.Round (dSumme,2);
        }
        /// <summary>
        /// Stundenfaktoren ergeben auf 24 aufsummiert (1.0 mittl. Verteilung, >1.0 hauptsächl. tagsüber, <1.0 hauptsächl. nachts
        /// </summary>
        /// <returns></returns>
        public double GetPruefsummeFaktorStunde()
        {
            // A null list yields 0; the sum is rounded to two decimals, as in
            // CheckPruefsummeStunde.
            double dSumme = 0;
            if (m_FaktorStunde != null)
            {
                foreach (double d in m_FaktorStunde)
                { dSumme += d; }
            }
            return Math.Round(dSumme, 2);
        }
        /// <summary>
        /// Stundenfaktoren ergeben auf 24 aufsummiert (1.0 mittl. Verteilung, >1.0 hauptsächl. tagsüber, <1.0 hauptsächl. nachts
        /// </summary>
        /// <returns></returns>
        public double GetPruefsummeFaktorStdWe()
        {
            // A null list yields 0; the sum is rounded to two decimals, as in
            // CheckPruefsummeStdWe.
            double dSumme = 0;
            if (m_FaktorStundeWochenende != null)
            {
                foreach (double d in m_FaktorStundeWochenende)
                { dSumme += d; }
            }
            return Math.Round(dSumme, 2);
        }
        /// <summary>
        /// Faktoren für Wochentage ergeben auf 7 aufsummiert. Mittlere Verteilung = 1
        /// </summary>
        /// <returns></returns>
        public double GetPruefsummeFaktorWochentag()
        {
            // A null list yields 0; the sum is rounded to two decimals, as in
            // CheckPruefsummeWochentag.
            double dSumme = 0;
            if (m_FaktorWochentag != null)
            {
                foreach (double d in m_FaktorWochentag)
                { dSumme += d; }
            }
            return Math.Round(dSumme, 2);
        }

    }

}
