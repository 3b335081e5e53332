using System;
using System.ComponentModel;
using Evdania.Business.Framework;
using Evdania.Extran.Database;
using Evdania.Extran.Simulation;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Abwasserbehandlung eines Stoffes an einem Knoten: die Art der Behandlung und ihr Ausdruck
    /// (etwa aus dem Abschnitt [TREATMENT] einer SWMM-Datei). Der Name ist Knoten und Stoff, durch '_' verbunden.
    /// </summary>
    [Serializable]
    [Description("")]
    [ResultOutput("Abwasserbehandlung", true)]
    [DBModel("Abwasserbehandlung", true)]
    public class AbwasserbehandlungDO : EvdaniaObjektDO
    {
        protected string m_Knoten;
        protected string m_KnotenOld;
        private KnotenDO m_KnotenRef;
        protected string m_Stoff;
        protected string m_StoffOld;
        private StoffgroesseDO m_StoffRef;
        protected EAbwasserbehandlung m_Typ;
        protected EAbwasserbehandlung m_TypOld;
        protected string m_Ausdruck;
        protected string m_AusdruckOld;

        /// <summary>
        /// Name einer Behandlung aus Knoten und Stoff, etwa "S1_CSB".
        /// </summary>
        public static string GetName(string knoten, string stoff)
        {
            return knoten + "_" + stoff;
        }

        public void SetName()
        {
            Name = GetName(Knoten, Stoff);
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
        /// Modelle vor Version 8.5 hielten die Absetzwirkung als Zahl (0 oder 1) im Ausdruck; sie wird zu n oder y.
        /// </summary>
        public static void ConvertAbsetzwirkung(ExtranSystem system)
        {
            foreach (AbwasserbehandlungDO behandlung in system.GetList<AbwasserbehandlungDO>())
            {
                string ausdruck = behandlung.Ausdruck?.Trim();
                if (ausdruck == "0")
                {
                    behandlung.Ausdruck = "n";
                }
                else if (ausdruck == "1")
                {
                    behandlung.Ausdruck = "y";
                }
            }
        }

        public override int GetHelpId()
        {
            return 0;
        }

        [ResultOutput(30)]
        [DBModel(30)]
        [Description("Knoten, an dem behandelt wird")]
        [EvdaniaMetaData("AbwasserbehandlungDO_Knoten", -1, false, true, false, false, true, 30, true)]
        public string Knoten
        {
            get => m_Knoten;
            set
            {
                bool changed = value != m_Knoten;
                if (changed)
                {
                    SetModified();
                    m_Knoten = value;
                    NotifyPropertyChangedStarted("Knoten");
                }
                SetReferenceName(ref m_KnotenRef, m_Knoten);
                if (changed)
                {
                    NotifyPropertyChanged("Knoten");
                    NotifyPropertyChanged("KnotenRef");
                    NotifyPropertyChangedFinished("Knoten");
                }
            }
        }

        [ResultOutput("int?")]
        [DBModel("int?")]
        [Description("Referenz")]
        public KnotenDO KnotenRef
        {
            get => m_KnotenRef;
            set
            {
                bool changed = value != m_KnotenRef;
                if (changed)
                    NotifyPropertyChangedStarted("KnotenRef");
                SetReference(ref m_KnotenRef, ref m_Knoten, value);
                if (changed)
                {
                    SetModified();
                    NotifyPropertyChanged("KnotenRef");
                    NotifyPropertyChanged("Knoten");
                    NotifyPropertyChangedFinished("KnotenRef");
                }
            }
        }

        [ResultOutput(30)]
        [DBModel(30)]
        [Description("Behandelter Stoff")]
        [EvdaniaMetaData("AbwasserbehandlungDO_Stoff", -1, false, true, false, false, true, 30, true)]
        public string Stoff
        {
            get => m_Stoff;
            set
            {
                bool changed = value != m_Stoff;
                if (changed)
                {
                    SetModified();
                    m_Stoff = value;
                    NotifyPropertyChangedStarted("Stoff");
                }
                SetReferenceName(ref m_StoffRef, m_Stoff);
                if (changed)
                {
                    NotifyPropertyChanged("Stoff");
                    NotifyPropertyChanged("StoffRef");
                    NotifyPropertyChangedFinished("Stoff");
                }
            }
        }

        [ResultOutput("int?")]
        [DBModel("int?")]
        [Description("Referenz")]
        public StoffgroesseDO StoffRef
        {
            get => m_StoffRef;
            set
            {
                bool changed = value != m_StoffRef;
                if (changed)
                    NotifyPropertyChangedStarted("StoffRef");
                SetReference(ref m_StoffRef, ref m_Stoff, value);
                if (changed)
                {
                    SetModified();
                    NotifyPropertyChanged("StoffRef");
                    NotifyPropertyChanged("Stoff");
                    NotifyPropertyChangedFinished("StoffRef");
                }
            }
        }

        [ResultOutput("EAbwasserbehandlung")]
        [DBModel("EAbwasserbehandlung")]
        [Description("Art der Behandlung")]
        [EvdaniaMetaData("AbwasserbehandlungDO_Typ", -1, false, true, false, false, false, -1, true)]
        public EAbwasserbehandlung Typ
        {
            get => m_Typ;
            set
            {
                if (value == m_Typ)
                    return;
                SetModified();
                m_Typ = value;
                NotifyPropertyChangedStarted("Typ");
                NotifyPropertyChanged("Typ");
                NotifyPropertyChangedFinished("Typ");
            }
        }

        [ResultOutput(255)]
        [DBModel(255)]
        [Description("Ausdruck der Behandlung")]
        [EvdaniaMetaData("AbwasserbehandlungDO_Ausdruck", -1, false, true, false, false, false, 255, true)]
        public string Ausdruck
        {
            get => m_Ausdruck;
            set
            {
                if (value == m_Ausdruck)
                    return;
                SetModified();
                m_Ausdruck = value;
                NotifyPropertyChangedStarted("Ausdruck");
                NotifyPropertyChanged("Ausdruck");
                NotifyPropertyChangedFinished("Ausdruck");
            }
        }

        /// <summary>
        /// Gesamte zurückgehaltene Fracht (mg/s), die die Simulation setzt.
        /// </summary>
        [ResultOutput("double?")]
        [Description("Gesamte zurückgehaltene Fracht")]
        [Unit("mg_pro_s", "mg/s", "Milligramm pro Sekunde")]
        [EvdaniaMetaData("AbwasserbehandlungDO_FrachtZurueckgehalten", 2, false, true, true, true, false, -1, false)]
        public double? FrachtZurueckgehalten { get; set; }

        protected override void Copy2Old()
        {
            base.Copy2Old();
            m_KnotenOld = m_Knoten;
            m_StoffOld = m_Stoff;
            m_TypOld = m_Typ;
            m_AusdruckOld = m_Ausdruck;
        }

        protected override void CopyFromOld()
        {
            base.CopyFromOld();
            Knoten = m_KnotenOld;
            Stoff = m_StoffOld;
            Typ = m_TypOld;
            Ausdruck = m_AusdruckOld;
        }
    }
}
