using System;
using System.ComponentModel;
using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;
using Evdania.Extran.Database;
using Evdania.Extran.Simulation;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Abwasserbehandlung eines Stoffs an einem Schacht: Art der Behandlung und ihr Ausdruck; im
    /// Ergebnis die zurückgehaltene Fracht.
    /// </summary>
    [Serializable]
    [Description("Abwasserbehandlung")]
    [DBModel("Abwasserbehandlung", true)]
    [ResultOutput("Abwasserbehandlung", true)]
    public class AbwasserbehandlungDO : EvdaniaObjektDO, IAbwasserbehandlung
    {
        #region members
        protected EAbwasserbehandlung m_Typ;
        protected EAbwasserbehandlung m_TypOld;
        protected string m_Ausdruck;
        protected string m_AusdruckOld;
        protected double m_FrachtZurueckgehalten;
        protected string m_Knoten;
        protected string m_KnotenOld;
        private KnotenDO m_KnotenRef;
        public static ValidationRule<AbwasserbehandlungDO> ruleAbwasserbehandlungKnotenRef =
            new ValidationRule<AbwasserbehandlungDO>(
                entity => ruleAbwasserbehandlungKnotenRef.Validate(entity, entity.m_KnotenRef),
                new CheckReference
                {
                    Reference = nameof(Knoten),
                    Typ = ValidationType.Error,
                    Optional = false,
                    Category = "EXTRAN",
                    ErrorNumber = ""
                });
        protected string m_Stoff;
        protected string m_StoffOld;
        private StoffgroesseDO m_StoffRef;
        public static ValidationRule<AbwasserbehandlungDO> ruleAbwasserbehandlungStoffRef =
            new ValidationRule<AbwasserbehandlungDO>(
                entity => ruleAbwasserbehandlungStoffRef.Validate(entity, entity.m_StoffRef),
                new CheckReference
                {
                    Reference = nameof(Stoff),
                    Typ = ValidationType.Error,
                    Optional = false,
                    Category = "EXTRAN",
                    ErrorNumber = ""
                });
        #endregion

        public override int GetHelpId()
        {
            return 0;
        }

        /// <summary>Name einer Behandlung: Schacht und Stoff.</summary>
        public static string GetName(string knoten, string stoff)
        {
            return knoten + "_" + stoff;
        }

        /// <summary>
        /// Markiert jeden Knoten, an dem eine Behandlung steht, als Knoten mit Behandlung.
        /// </summary>
        public static void SetzeKnotenBehandlung(ExtranSystem system)
        {
            foreach (AbwasserbehandlungDO behandlung in system.GetList<AbwasserbehandlungDO>())
            {
                if (behandlung.KnotenRef != null)
                {
                    behandlung.KnotenRef.Behandlung = true;
                }
            }
        }

        /// <summary>
        /// Schritt der Umwandlung von Modelldatenbanken vor Version 8.5 (Absetzwirkung der
        /// Schächte). Die Absetzwirkung steht in diesem Datenmodell schon als Wahrheitswert am
        /// Speicherbauwerk; es bleibt nichts umzuwandeln.
        /// </summary>
        public static void ConvertAbsetzwirkung(ExtranSystem system)
        {
        }

        #region properties
        [DBModel("EAbwasserbehandlung")]
        [ResultOutput("EAbwasserbehandlung")]
        [Description("Art der Behandlung")]
        [EvdaniaMetaData("AbwasserbehandlungDO_Typ", -1, false, true, false, false, false, -1, true)]
        public EAbwasserbehandlung Typ
        {
            get { return m_Typ; }
            set
            {
                bool changed = false;
                if (value != m_Typ)
                {
                    SetModified();
                    m_Typ = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("Typ");
                    NotifyPropertyChanged("Typ");
                    NotifyPropertyChangedFinished("Typ");
                }
            }
        }

        [DBModel(255)]
        [ResultOutput(255)]
        [Description("Ausdruck der Behandlung")]
        [EvdaniaMetaData("AbwasserbehandlungDO_Ausdruck", -1, false, true, false, false, false, 255, true)]
        public string Ausdruck
        {
            get { return m_Ausdruck; }
            set
            {
                bool changed = false;
                if (value != m_Ausdruck)
                {
                    SetModified();
                    m_Ausdruck = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("Ausdruck");
                    NotifyPropertyChanged("Ausdruck");
                    NotifyPropertyChangedFinished("Ausdruck");
                }
            }
        }

        /// <summary>Zurückgehaltene Fracht (Ergebnis der Simulation).</summary>
        [ResultOutput("double")]
        [Description("Zurückgehaltene Fracht")]
        [EvdaniaMetaData("AbwasserbehandlungDO_FrachtZurueckgehalten", -1, true, true, false, false, false, -1, true)]
        public double FrachtZurueckgehalten
        {
            get { return m_FrachtZurueckgehalten; }
            set
            {
                if (value != m_FrachtZurueckgehalten)
                {
                    m_FrachtZurueckgehalten = value;
                    NotifyPropertyChanged("FrachtZurueckgehalten");
                }
            }
        }

        [DBModel(30)]
        [ResultOutput(30)]
        [Description("Schacht, an dem das Abwasser behandelt wird")]
        [EvdaniaMetaData("AbwasserbehandlungDO_Knoten", -1, false, true, false, false, true, 30, true)]
        public string Knoten
        {
            get { return m_Knoten; }
            set
            {
                bool changed = false;
                if ((evdaniaSystem != null) && evdaniaSystem.TrimEnd && (value != null))
                {
                    value = value.TrimEnd(null);
                }
                if (value != m_Knoten)
                {
                    SetModified();
                    m_Knoten = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("Knoten");
                }
                SetReferenceName(ref m_KnotenRef, m_Knoten);
                ruleAbwasserbehandlungKnotenRef.IsValid(this);
                if (changed)
                {
                    NotifyPropertyChanged("Knoten");
                    NotifyPropertyChanged("KnotenRef");
                    NotifyPropertyChangedFinished("Knoten");
                }
            }
        }

        [Description("Referenz")]
        public KnotenDO KnotenRef
        {
            get { return m_KnotenRef; }
            set
            {
                bool changed = value != m_KnotenRef;
                if (changed)
                {
                    NotifyPropertyChangedStarted("KnotenRef");
                }
                string name = m_Knoten;
                SetReference(ref m_KnotenRef, ref m_Knoten, value);
                ruleAbwasserbehandlungKnotenRef.IsValid(this);
                if (changed)
                {
                    SetModified();
                    NotifyPropertyChanged("KnotenRef");
                    NotifyPropertyChangedFinished("KnotenRef");
                    if (name != m_Knoten)
                        NotifyPropertyChanged("Knoten");
                }
            }
        }

        [DBModel(30)]
        [ResultOutput(30)]
        [Description("Behandelter Stoff")]
        [EvdaniaMetaData("AbwasserbehandlungDO_Stoff", -1, false, true, false, false, true, 30, true)]
        public string Stoff
        {
            get { return m_Stoff; }
            set
            {
                bool changed = false;
                if ((evdaniaSystem != null) && evdaniaSystem.TrimEnd && (value != null))
                {
                    value = value.TrimEnd(null);
                }
                if (value != m_Stoff)
                {
                    SetModified();
                    m_Stoff = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("Stoff");
                }
                SetReferenceName(ref m_StoffRef, m_Stoff);
                ruleAbwasserbehandlungStoffRef.IsValid(this);
                if (changed)
                {
                    NotifyPropertyChanged("Stoff");
                    NotifyPropertyChanged("StoffRef");
                    NotifyPropertyChangedFinished("Stoff");
                }
            }
        }

        [Description("Referenz")]
        public StoffgroesseDO StoffRef
        {
            get { return m_StoffRef; }
            set
            {
                bool changed = value != m_StoffRef;
                if (changed)
                {
                    NotifyPropertyChangedStarted("StoffRef");
                }
                string name = m_Stoff;
                SetReference(ref m_StoffRef, ref m_Stoff, value);
                ruleAbwasserbehandlungStoffRef.IsValid(this);
                if (changed)
                {
                    SetModified();
                    NotifyPropertyChanged("StoffRef");
                    NotifyPropertyChangedFinished("StoffRef");
                    if (name != m_Stoff)
                        NotifyPropertyChanged("Stoff");
                }
            }
        }

        #endregion

        #region DB methods
        protected override bool ResultOutput
        {
            get { return true; }
        }

        protected override bool ModelOutput
        {
            get { return true; }
        }

        protected override string ResultTable
        {
            get { return "Abwasserbehandlung"; }
        }

        protected override void ExecuteDbCommand<DBAttributeTyp>(System.Data.Common.DbCommand command)
        {
            command.Parameters["@Knoten"].Value = Knoten;
            command.Parameters["@Stoff"].Value = Stoff;
            command.Parameters["@Typ"].Value = Typ;
            command.Parameters["@Ausdruck"].Value = Ausdruck;
            // Nur die Ergebnisdatenbank hat die zurückgehaltene Fracht.
            if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
            {
                command.Parameters["@FrachtZurueckgehalten"].Value = FrachtZurueckgehalten;
            }
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
            {
                command.Parameters["@Original_Id"].Value = Id;
            }
            command.ExecuteNonQuery();
        }

        protected override void Copy2Old()
        {
            m_KnotenOld = m_Knoten;
            m_StoffOld = m_Stoff;
            m_TypOld = m_Typ;
            m_AusdruckOld = m_Ausdruck;
            m_NameOld = m_Name;
            KommentarOld = Kommentar;
        }

        protected override void CopyFromOld()
        {
            Knoten = m_KnotenOld;
            Stoff = m_StoffOld;
            Typ = m_TypOld;
            Ausdruck = m_AusdruckOld;
            Name = m_NameOld;
            Kommentar = KommentarOld;
        }

        public override void CheckReferences()
        {
            base.CheckReferences();
            SetReferenceName(ref m_KnotenRef, m_Knoten);
            ruleAbwasserbehandlungKnotenRef.IsValid(this);
            SetReferenceName(ref m_StoffRef, m_Stoff);
            ruleAbwasserbehandlungStoffRef.IsValid(this);
        }
        #endregion

        /// <summary>
        /// Die Ergebnisdatenbank, in der die Ergebnisse des letzten Rechenlaufs zu dieser Behandlung stehen.
        /// </summary>
        public DirectDatabase ErgebnisDatenbank { get; private set; }

        /// <summary>
        /// Nach dem Rechenlauf: die Ergebnisse der Behandlung werden aus der Ergebnisdatenbank gelesen.
        /// </summary>
        public void ConnectDTOToResultDB(DirectDatabase ergebnisDatenbank)
        {
            ErgebnisDatenbank = ergebnisDatenbank;
        }
    }
}
