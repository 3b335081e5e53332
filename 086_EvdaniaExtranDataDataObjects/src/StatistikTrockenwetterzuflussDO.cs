/*
 * Computes and stores dry-weather inflow statistics for one structure (Bauwerk): four inflow
 * rates, split into domestic, rainwater, industrial and commercial wastewater, plus pollutant
 * loads and concentrations kept in per-substance entities. Calculate walks the structure's
 * catchment. It adds the flow and load of every individual discharger on each pipe, then the
 * dry-weather flow of each distinct sub-catchment, and finally turns loads into concentrations.
 * Property setters mark the object modified, keep the structure name and the object reference in
 * step, validate the reference and raise started/changed/finished notifications. A single
 * parameter mapping writes the object into either the result or the master database, and old-value
 * copies let an edit be rolled back.
 */
using System;
using System.Data;
using System.Data.Common;
using System.ComponentModel;
using System.Linq;
using Evdania.Basestructures;
using Evdania.Basestructures.Enums;
using Evdania.Extran.Database;
using DotSpatial.Data;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Statistik Trockenwetterzuflüsse je Bauwerk
    /// </summary>
    [Serializable]
    [Description("Statistik Trockenwetterzuflüsse je Bauwerk")]
    [ResultOutput("StatistikTrockenwetterzufluss", true)]
    [DBModel("StatistikTrockenwetterzufluss", true)]
    public class StatistikTrockenwetterzuflussDO : EvdaniaObjektDO
    {
#region Declarations

        /// <summary>
        ///Statistik Trockenwetterzufluss Referenz
        /// </summary>
        protected String m_Bauwerk;

        /// <summary>
        /// Alter Wert
        /// </summary>
        protected String m_BauwerkOld;

        /// <summary>
        ///Referenz zu Bauwerk
        /// </summary>
        private BauwerkDO m_BauwerkRef;

        /// <summary>
        /// Gültigkeitsregel für BauwerkRef
        /// </summary>
        public static ValidationRule<StatistikTrockenwetterzuflussDO> ruleStatistikTrockenwetterzuflussBauwerkRef;

        /// <summary>
        /// Abfluss häuslich
        /// </summary>
        protected Double m_AbflussrateHaeuslich;

        /// <summary>
        /// Alter Wert
        /// </summary>
        protected Double m_AbflussrateHaeuslichOld;

        /// <summary>
        /// Abfluss Regenwasser
        /// </summary>
        protected Double m_AbflussrateRegenwasser;

        /// <summary>
        /// Alter Wert
        /// </summary>
        protected Double m_AbflussrateRegenwasserOld;

        /// <summary>
        /// abfluss Industriell
        /// </summary>
        protected Double m_AbflussrateIndustriell;

        /// <summary>
        /// Alter Wert
        /// </summary>
        protected Double m_AbflussrateIndustriellOld;

        /// <summary>
        /// Abfluss Gewerblich
        /// </summary>
        protected Double m_AbflussrateGewerblich;

        /// <summary>
        /// Alter Wert
        /// </summary>
        protected Double m_AbflussrateGewerblichOld;

#endregion

        /// <summary>
        /// Runs once per type and builds the shared validation rule that every instance uses when
        /// its structure reference changes or is checked.
        /// </summary>
        static StatistikTrockenwetterzuflussDO()
        {
            // Reads the private field rather than the Bauwerk name, so validation judges the
            // resolved reference object.
            Func<StatistikTrockenwetterzuflussDO, ValidateResult> validate = entity =>
                ruleStatistikTrockenwetterzuflussBauwerkRef.Validate<BauwerkDO>(entity, entity.m_BauwerkRef);

            // Declares the Bauwerk reference as required (Optional = false); a missing reference
            // is reported with the Error validation type.
            var checkElements = new CheckElement[]
            {
                new CheckReference
                {
                    Reference = "Bauwerk",
                    Typ = ValidationType.Error,
                    Optional = false,
                    Category = "",
                    ErrorNumber = ""
                }
            };

            // The lambda above reads the static field when it runs, not when it is created, so
            // assigning the rule here, after building the lambda, is enough. The rule id is the
            // hash code of the rule's name string.
            ruleStatistikTrockenwetterzuflussBauwerkRef = new ValidationRule<StatistikTrockenwetterzuflussDO>(
                validate, checkElements, "ruleStatistikTrockenwetterzuflussBauwerkRef".GetHashCode(), "Bauwerk");
        }

        /// <inheritdoc />
        public override int GetHelpId()
        {
            // No help topic is assigned; the id is always 0.
            return 0;
        }

#region Properties

        [ResultOutput(30)]
        [DBModel(30)]
        [Description("")]
		[EvdaniaMetaData("StatistikTrockenwetterzuflussDO_Bauwerk", -1, false, true, true, false, true, 30, false)]
        public String Bauwerk
        {
            get
            {
                return m_Bauwerk;
            }
            set
            {
                var notification = false;
                // Trailing blanks are trimmed only when a system is attached and has TrimEnd
                // enabled. With trimming on, "B12  " is stored as "B12", so trailing spaces alone
                // never count as a change; null passes through untouched.
                if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null)
                {
                    value = value.TrimEnd();
                }
                if (value != m_Bauwerk)
                {
                    SetModified();
                    m_Bauwerk = value;
                    notification = true;
                }

                // Only a real change raises notifications, but reference resolution and validation
                // below run on every assignment, so setting the same name again still re-resolves
                // BauwerkRef.
                if(notification) { NotifyPropertyChangedStarted("Bauwerk"); }
                // The reference field is passed by ref so it can be re-resolved to match the
                // current name.
                SetReferenceName(ref m_BauwerkRef, m_Bauwerk);
                ruleStatistikTrockenwetterzuflussBauwerkRef.IsValid(this);

                if (notification) 
                {
                    NotifyPropertyChanged("Bauwerk");
                    // BauwerkRef is announced as well, since it follows the name.
                    NotifyPropertyChanged("BauwerkRef");
                    NotifyPropertyChangedFinished("Bauwerk");
                }
            }
        }

        /// <summary>
        ///Referenz
        /// </summary>
        [ResultOutput("int?")]
        [DBModel("int?")]
        [Description("Referenz")]
        public BauwerkDO  BauwerkRef
        {
            get
            {
                return m_BauwerkRef;
            }
            set
            {
                // Compares object identity, not equality, so a different instance with the same
                // data still counts as a change.
                var notification = !Object.ReferenceEquals(value, m_BauwerkRef);
                if (notification) { NotifyPropertyChangedStarted("BauwerkRef"); }
                // Keeps the name from before SetReference, so Bauwerk is announced only if the
                // reference change also changed the name.
                var m_OldName = m_Bauwerk;

                // Both the reference field and the name field are passed by ref so they can be
                // updated together.
                base.SetReference(ref m_BauwerkRef, ref m_Bauwerk, value);
                ruleStatistikTrockenwetterzuflussBauwerkRef.IsValid(this);

                if (notification)
                {
                    // Unlike the Bauwerk setter, this setter marks the object modified after
                    // SetReference and validation have run.
                    SetModified();
                    NotifyPropertyChanged("BauwerkRef");
                    NotifyPropertyChangedFinished("BauwerkRef");
                    if (m_OldName != m_Bauwerk) { NotifyPropertyChanged("Bauwerk"); }
                }
            }
        }

        [ResultOutput("double")]
        [DBModel("double")]
        [Description("")]
		[EvdaniaMetaData("StatistikTrockenwetterzuflussDO_AbflussrateHaeuslich", -1, false, true, true, false, false, -1, false)]
        public Double AbflussrateHaeuslich
        {
            get
            {
                return m_AbflussrateHaeuslich;
            }
            set
            {
                var notification = false;
                // The comparison is exact. Assigning NaN always counts as a change, because NaN
                // never equals itself.
                if (value != m_AbflussrateHaeuslich)
                {
                    SetModified();
                    m_AbflussrateHaeuslich = value;
                    notification = true;
                }
                // Started is raised after the field is already updated, followed by changed and
                // finished; the other three rate setters use the same order.
                if (notification) { NotifyPropertyChangedStarted("AbflussrateHaeuslich"); }
                if (notification)
                {
                    NotifyPropertyChanged("AbflussrateHaeuslich");
                    NotifyPropertyChangedFinished("AbflussrateHaeuslich");
                }
            }
        }

        [ResultOutput("double")]
        [DBModel("double")]
        [Description("")]
		[EvdaniaMetaData("StatistikTrockenwetterzuflussDO_AbflussrateRegenwasser", -1, false, true, true, false, false, -1, false)]
        public Double AbflussrateRegenwasser
        {
            get
            {
                return m_AbflussrateRegenwasser;
            }
            set
            {
                var notification = false;
                if (value != m_AbflussrateRegenwasser)
                {
                    SetModified();
                    m_AbflussrateRegenwasser = value;
                    notification = true;
                }
                if (notification) { NotifyPropertyChangedStarted("AbflussrateRegenwasser"); }
                if (notification)
                {
                    NotifyPropertyChanged("AbflussrateRegenwasser");
                    NotifyPropertyChangedFinished("AbflussrateRegenwasser");
                }
            }
        }

        [ResultOutput("double")]
        [DBModel("double")]
        [Description("")]
		[EvdaniaMetaData("StatistikTrockenwetterzuflussDO_AbflussrateIndustriell", -1, false, true, true, false, false, -1, false)]
        public Double AbflussrateIndustriell
        {
            get
            {
                return m_AbflussrateIndustriell;
            }
            set
            {
                var notification = false;
                if (value != m_AbflussrateIndustriell)
                {
                    SetModified();
                    m_AbflussrateIndustriell = value;
                    notification = true;
                }
                if (notification) { NotifyPropertyChangedStarted("AbflussrateIndustriell"); }
                if (notification)
                {
                    NotifyPropertyChanged("AbflussrateIndustriell");
                    NotifyPropertyChangedFinished("AbflussrateIndustriell");
                }
            }
        }

        [ResultOutput("double")]
        [DBModel("double")]
        [Description("")]
		[EvdaniaMetaData("StatistikTrockenwetterzuflussDO_AbflussrateGewerblich", -1, false, true, true, false, false, -1, false)]
        public Double AbflussrateGewerblich
        {
            get
            {
                return m_AbflussrateGewerblich;
            }
            set
            {
                var notification = false;
                if (value != m_AbflussrateGewerblich)
                {
                    SetModified();
                    m_AbflussrateGewerblich = value;
                    notification = true;
                }
                if (notification) { NotifyPropertyChangedStarted("AbflussrateGewerblich"); }
                if (notification)
                {
                    NotifyPropertyChanged("AbflussrateGewerblich");
                    NotifyPropertyChangedFinished("AbflussrateGewerblich");
                }
            }
        }
#endregion

        /// <summary>
        /// Boolscher Wert zeigt an, ob Objekt für die Ergebnisdatenbank sichtbar ist
        /// </summary>
        protected override bool ResultOutput
        {
            // Always true, so instances are written to the result database whenever
            // ExportToResultDB lets the export through.
            get { return true; }
        }

        /// <summary>
        /// gibt den Namen der Tabelle in der Ergebnisdatenbank an
        /// </summary>
        protected override string ResultTable
        {
            get { return "StatistikTrockenwetterzufluss"; }
        }

        /// <summary>
        /// Überträgt die Attribute des Objekts in die Parameter des DbCommand
        /// und führt dieses aus
        /// </summary>
        /// <param name="command"></param>
        private void ExecuteDbCommandResult(DbCommand command)
        {
			// Every named parameter except @Original_Id is expected to exist in the command.
			command.Parameters["@Bauwerk"].Value = Bauwerk;
			// Stores the referenced structure's Id, or DBNull when no reference is resolved.
			if (BauwerkRef != null) { command.Parameters["@BauwerkRef"].Value = BauwerkRef.Id; }
			else { command.Parameters["@BauwerkRef"].Value = DBNull.Value; }
	        command.Parameters["@AbflussrateHaeuslich"].Value =  AbflussrateHaeuslich;
	        command.Parameters["@AbflussrateRegenwasser"].Value =  AbflussrateRegenwasser;
	        command.Parameters["@AbflussrateIndustriell"].Value =  AbflussrateIndustriell;
	        command.Parameters["@AbflussrateGewerblich"].Value =  AbflussrateGewerblich;
			command.Parameters["@Name"].Value = Name;
			command.Parameters["@Id"].Value = Id;
			command.Parameters["@Kommentar"].Value = Kommentar;
			// LastModified is converted with the command passed in, so the stored date form can
			// follow that command's database.
			command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
			// @Original_Id is filled only when the command defines it, so commands without that
			// parameter are accepted too.
			if (command.Parameters.IndexOf("@Original_Id") >= 0) { command.Parameters["@Original_Id"].Value = Id; }
			command.ExecuteNonQuery();
        }


        /// <summary>
        /// Boolscher Wert zeigt an, ob Objekt für die Rechenkernschnittstelle sichtbar ist
        /// </summary>
        protected override bool ModelOutput
        {
            // Always true, so the object also takes part in master-data output through
            // ExecuteDbCommandStamm.
            get { return true; }
        }

        /// <summary>
        /// Überträgt die Attribute des Objekts in die Parameter des DbCommand
        /// und führt dieses aus
        /// </summary>
        /// <param name="command"></param>
        private void ExecuteDbCommandStamm(DbCommand command)
        {
			// Same mapping as ExecuteDbCommandResult; the two commands differ only in which
			// ExecuteDbCommand branch selects them.
			command.Parameters["@Bauwerk"].Value = Bauwerk;
			if (BauwerkRef != null) { command.Parameters["@BauwerkRef"].Value = BauwerkRef.Id; }
			else { command.Parameters["@BauwerkRef"].Value = DBNull.Value; }
	        command.Parameters["@AbflussrateHaeuslich"].Value =  AbflussrateHaeuslich;
	        command.Parameters["@AbflussrateRegenwasser"].Value =  AbflussrateRegenwasser;
	        command.Parameters["@AbflussrateIndustriell"].Value =  AbflussrateIndustriell;
	        command.Parameters["@AbflussrateGewerblich"].Value =  AbflussrateGewerblich;
			command.Parameters["@Name"].Value = Name;
			command.Parameters["@Id"].Value = Id;
			command.Parameters["@Kommentar"].Value = Kommentar;
			command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
			if (command.Parameters.IndexOf("@Original_Id") >= 0) { command.Parameters["@Original_Id"].Value = Id; }
			command.ExecuteNonQuery();
        }

        /// <summary>
        /// kopiert den aktuellen Wert nach Old (für einen Rollback beim Abbruch im Editor)
        /// </summary>
        protected override void Copy2Old()
        {
			// Snapshots the plain fields directly, without raising notifications; CopyFromOld
			// reads these values back.
			m_BauwerkOld = m_Bauwerk;
	        m_AbflussrateHaeuslichOld = m_AbflussrateHaeuslich;
	        m_AbflussrateRegenwasserOld = m_AbflussrateRegenwasser;
	        m_AbflussrateIndustriellOld = m_AbflussrateIndustriell;
	        m_AbflussrateGewerblichOld = m_AbflussrateGewerblich;
            m_NameOld = m_Name;
            sq = sp;
        }

        /// <summary>
        /// Holt den Old-Wert wieder zurück (bei Abbruch im Editor)
        /// </summary>
        protected override void CopyFromOld()
        {
            // Restores through the property setters, so values that differ from the current ones
            // raise notifications and mark the object modified, and BauwerkRef is re-resolved from
            // the restored name.
            Bauwerk = m_BauwerkOld;
			AbflussrateHaeuslich = m_AbflussrateHaeuslichOld;
			AbflussrateRegenwasser = m_AbflussrateRegenwasserOld;
			AbflussrateIndustriell = m_AbflussrateIndustriellOld;
			AbflussrateGewerblich = m_AbflussrateGewerblichOld;
            Name = m_NameOld;
            Kommentar = sq;
        }
	
        /// <summary>
        /// Tauscht Datensatzspezifische Datenbankbefehle für ein DbCommand aus
        /// </summary>
        /// <typeparam name="DBAttributeTyp">Datenbanattribut</typeparam>
        /// <param name="command">aktuelles Dbcommad</param>
        protected override void ExecuteDbCommand<DBAttributeTyp> (DbCommand command)
        {
            // The branch is picked by the generic type argument: ResultOutputAttribute selects the
            // result mapping, and any other attribute type selects the master mapping.
            if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
            {
                 ExecuteDbCommandResult(command);
            }
            else
            {
                ExecuteDbCommandStamm(command);
            }
        }


        /// <summary>
        /// Initialisierung von Referenzen im EvdaniaObjektDO
        /// </summary>
        public override void CheckReferences() {                   
		// Re-resolves the reference from the stored name and validates it before the base class
		// runs its own checks.
		this.SetReferenceName(ref m_BauwerkRef, m_Bauwerk);
            ruleStatistikTrockenwetterzuflussBauwerkRef.IsValid(this);

            base.CheckReferences();
        }

        /// <summary>
        /// Without a resolved structure nothing is computed. The rates are added to, never
        /// assigned, so they must hold their intended starting values before the call.
        /// </summary>
        public void Calculate()
        {
            if (BauwerkRef == null) return;

            // With no catchment, adding 0.0 leaves every rate as it was, so the setters raise
            // nothing and no substance entities are created.
            if (BauwerkRef.EinzugsgebietRef == null)
            {
                AddZuflussValues(EAbwasserArt.Regenwasser, 0.0);
                AddZuflussValues(EAbwasserArt.haeuslich, 0.0);
                AddZuflussValues(EAbwasserArt.industriell, 0.0);
                AddZuflussValues(EAbwasserArt.gewerblich, 0.0);
                return;
            }

            ProcessEinzugsgebiet(BauwerkRef);
        }

        private void ProcessEinzugsgebiet(BauwerkDO bauwerk)
        {
            // Makes sure each defined substance has a statistics entity first, so substances with
            // no load anywhere still get one.
            CreateBauwerkStoffe(bauwerk);

            // Individual dischargers are collected pipe by pipe across the whole catchment.
            foreach(var haltung in bauwerk.EinzugsgebietRef.GetObjektListe<RohrDO>())
            {
                CalculateZuflussAndFrachtrateFromEEL(bauwerk, haltung);
            }

            // Sub-catchment flows are added after the dischargers; both only add up, so this order
            // does not change the sums.
            CalculateZuflussAndFrachtrateFromSiedlungstyp(bauwerk);

            // Must come last, because concentrations divide the finished loads by the finished
            // rates.
            CalculateKonzentration(bauwerk);
        }

        private void CreateBauwerkStoffe(BauwerkDO bauwerk)
        {
            // One entity per substance name; the lookup by name in
            // GetCreateStatistikTrockenwetterzuflussStoff keeps repeated names from creating
            // duplicates.
            foreach(var stoffgroesse in bauwerk.EvdaniaSystem.GetList<StoffgroesseDO>())
            {
                GetCreateStatistikTrockenwetterzuflussStoff(bauwerk, stoffgroesse.Name);
            }
        }

        private void CalculateZuflussAndFrachtrateFromSiedlungstyp(BauwerkDO bauwerk )
        {
            // Distinct removes repeated sub-catchment references, so a sub-catchment drained by
            // several pipes is counted once. A null from pipes without a sub-catchment is skipped
            // in the loop.
            var teileinzugsgebiete = bauwerk.EinzugsgebietRef.GetObjektListe<RohrDO>()
                .Select(rohr => rohr.TeileinzugsgebietRef).Distinct();

            foreach(var teileinzugsgebiet in teileinzugsgebiete)
            {
                if (teileinzugsgebiet == null) continue;

                // Qs + Qf is always added as domestic flow. For example, Qs = 2.0 and Qf = 0.5 add
                // 2.5 to AbflussrateHaeuslich.
                var qTrocken = teileinzugsgebiet.Qs + teileinzugsgebiet.Qf;
                AddZuflussValues(EAbwasserArt.haeuslich, qTrocken);

                foreach(var siedlungsstypstoff in teileinzugsgebiet.ListRefs.OfType<StoffSiedlungstypDO>())
                {
                    var tsEntity = GetCreateStatistikTrockenwetterzuflussStoff(bauwerk, siedlungsstypstoff.StoffRef.Name);
                    // Load is concentration times flow divided by 1000: concentration 300 with
                    // flow 2.5 gives 750, stored as 0.75 and added to the domestic load.
                    tsEntity.FrachtrateHaeuslich += mg_to_g(siedlungsstypstoff.Konzentration * qTrocken);
                }
            }

        }

        private void CalculateZuflussAndFrachtrateFromEEL(BauwerkDO bauwerk, RohrDO haltung)
        {
            foreach(var eel in haltung.ListRefs.OfType<EinzeleinleiterDO>()) 
            {
                // A discharger without an inflow value adds neither load nor flow.
                if (!eel.Zufluss.HasValue) continue;

                foreach(var eelstoff in eel.ListRefs.OfType<StoffEinzeleinleiterDO>())
                {
                    var tsEntity = GetCreateStatistikTrockenwetterzuflussStoff(bauwerk, eelstoff.StoffRef.Name);

                    // Each substance load goes into the bucket for the discharger's wastewater
                    // type. A type outside these four cases adds no load, and AddZuflussValues
                    // ignores it as well.
                    switch (eel.Abwasserart)
                    {
                        case EAbwasserArt.haeuslich:
                            tsEntity.FrachtrateHaeuslich += mg_to_g(eelstoff.Konzentration * eel.Zufluss.Value);
                            break;
                        case EAbwasserArt.Regenwasser:
                            tsEntity.FrachtrateRegenwasser += mg_to_g(eelstoff.Konzentration * eel.Zufluss.Value);
                            break;
                        case EAbwasserArt.gewerblich:
                            tsEntity.FrachtrateGewerblich += mg_to_g(eelstoff.Konzentration * eel.Zufluss.Value);
                            break;
                        case EAbwasserArt.industriell:
                            tsEntity.FrachtrateIndustriell += mg_to_g(eelstoff.Konzentration * eel.Zufluss.Value);
                            break;
                    }
                }

                // The flow is added once per discharger, after all its substances, not once per
                // substance.
                AddZuflussValues(eel.Abwasserart, eel.Zufluss.Value);
            }
        }

        private void CalculateKonzentration(BauwerkDO bauwerk)
        {
            // Only substance entities found among the structure's references are processed; each
            // one is divided by the same four total rates.
            foreach(var stoffEntity in bauwerk.ListRefs.OfType<StatistikTrockenwetterzuflussStoffDO>())
            {
                var zufluss = GetZuflussValue(EAbwasserArt.haeuslich);
                // Zero flow leaves the concentration as it was, which avoids division by zero.
                // Example: load 0.75 becomes 750 and, divided by flow 2.5, gives concentration
                // 300.
                if(!zufluss.Equals(0d))
                    stoffEntity.KonzentrationHaeuslich = g_to_mg(stoffEntity.FrachtrateHaeuslich) / zufluss;

                zufluss = GetZuflussValue(EAbwasserArt.gewerblich);
                if(!zufluss.Equals(0d))
                    stoffEntity.KonzentrationGewerblich = g_to_mg(stoffEntity.FrachtrateGewerblich) / zufluss;

                zufluss = GetZuflussValue(EAbwasserArt.industriell);
                if(!zufluss.Equals(0d))
                    stoffEntity.KonzentrationIndustriell = g_to_mg(stoffEntity.FrachtrateIndustriell) / zufluss;

                zufluss = GetZuflussValue(EAbwasserArt.Regenwasser);
                if(!zufluss.Equals(0d))
                    stoffEntity.KonzentrationRegenwasser = g_to_mg(stoffEntity.FrachtrateRegenwasser) / zufluss;
            }
        }


        /// <summary>
        /// Matches on exact string equality of Stoff and takes the first match; a new entity is
        /// created only when none matches.
        /// </summary>
        private StatistikTrockenwetterzuflussStoffDO GetCreateStatistikTrockenwetterzuflussStoff(BauwerkDO bauwerk, string stoff)
        {
            var stoffEntity = bauwerk.ListRefs.FirstOrDefault(lr =>
                lr is StatistikTrockenwetterzuflussStoffDO entity
              && entity.Stoff == stoff) as StatistikTrockenwetterzuflussStoffDO;

              if(stoffEntity == null)
              {
                // The system must be an ExtranSystem; otherwise the cast throws
                // InvalidCastException.
                stoffEntity = ((ExtranSystem)bauwerk.EvdaniaSystem).CreateEntity<StatistikTrockenwetterzuflussStoffDO>();
                // The name joins the structure Id and the substance; Id 17 and substance "N" give
                // "STS_17_N".
                stoffEntity.Name = "STS_" + bauwerk.Id.ToString() + "_" + stoff;
                // The new entity is linked to the structure by name, through its Bauwerk property.
                stoffEntity.Bauwerk = bauwerk.Name;
                stoffEntity.Stoff = stoff;
              }

            return stoffEntity;
        }

        private void AddZuflussValues(EAbwasserArt art, double abfluss)
        {
            // Types other than these four change no rate.
            switch (art)
            {
                case EAbwasserArt.Regenwasser:
                    AbflussrateRegenwasser += abfluss;
                    break;
                case EAbwasserArt.haeuslich:
                    AbflussrateHaeuslich += abfluss;
                    break;
                case EAbwasserArt.gewerblich:
                    AbflussrateGewerblich += abfluss;
                    break;
                case EAbwasserArt.industriell:
                    AbflussrateIndustriell += abfluss;
                    break;
            }
        }

        /// <summary>
        /// Any other type returns 0.0, which CalculateKonzentration treats as no flow and so skips.
        /// </summary>
        private double GetZuflussValue(EAbwasserArt art)
        {
            switch (art)
            {
                case EAbwasserArt.Regenwasser:
                    return AbflussrateRegenwasser;
                case EAbwasserArt.haeuslich:
                    return AbflussrateHaeuslich;
                case EAbwasserArt.gewerblich:
                    return AbflussrateGewerblich;
                case EAbwasserArt.industriell:
                    return AbflussrateIndustriell;
                default:
                    return 0.0;
            }
        }

        /// <summary>
        /// Exports only when the first Extran parameter set exists and has TrockenwetterzuflussJa
        /// set.
        /// </summary>
        public override void ExportToResultDB(DirectDatabase resultDatabase)
        {
            try
            {
                var system = evdaniaSystem as ExtranSystem;
                // A missing system or an empty parameter list yields null and stops the export.
                var parametersTopographie = system?.GetEnum<ExtranParametersatzDO>().FirstOrDefault();

                if (parametersTopographie == null) return;
                if (!parametersTopographie.TrockenwetterzuflussJa) return;

                base.ExportToResultDB(resultDatabase);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Divides by 1000; mg_to_g and g_to_mg undo each other, so a load converted with one and
        /// then the other comes back unchanged.
        /// </summary>
        private double mg_to_g(double mg)
        {
            return mg / 1000.0;
        }

        /// <summary>
        /// Multiplies by 1000 to undo mg_to_g before dividing by the flow.
        /// </summary>
        private double g_to_mg(double g)
        {
            return g * 1000.0;
        }
    }
}
