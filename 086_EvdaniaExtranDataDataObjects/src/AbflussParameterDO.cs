using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;
using Evdania.Extran.Database;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Abflussparametersatz einer Fläche: Abflussbeiwerte, Verluste, Speicherkonstanten, die
    /// Bodenklasse der unbefestigten Flächen und die Parameter der Schneeräumung. Flächen,
    /// Flurstücke, Fremdwasser- und Stoffparameter verweisen über den Namen darauf.
    /// </summary>
    [Serializable]
    [Description("Abflussparameter")]
    [DBModel(s_constDBModelType, true)]
    [ResultOutput(s_constDBModelType, true)]
    public class AbflussParameterDO : ModellObjektDO
    {
        /// <summary>Name des Datenmodells und der Tabelle.</summary>
        public const string s_constDBModelType = "AbflussParameter";

        #region members
        protected ETypFlaechenArt m_Typ;
        protected ETypFlaechenArt m_TypOld;
        protected double m_AbflussbeiwertAnfang;
        protected double m_AbflussbeiwertAnfangOld;
        protected double m_AbflussbeiwertEnde;
        protected double m_AbflussbeiwertEndeOld;
        protected double m_Muldenverlust;
        protected double m_MuldenverlustOld;
        protected double m_Benetzungsverlust;
        protected double m_BenetzungsverlustOld;
        protected bool m_SpeicherkonstanteKonstant;
        protected bool m_SpeicherkonstanteKonstantOld;
        protected double m_CharakteristischeRegenspende;
        protected double m_CharakteristischeRegenspendeOld;
        protected double m_SpeicherkonstanteMin;
        protected double m_SpeicherkonstanteMinOld;
        protected double m_SpeicherkonstanteMax;
        protected double m_SpeicherkonstanteMaxOld;
        protected bool m_SpeicherkonstanteKonstant2;
        protected bool m_SpeicherkonstanteKonstant2Old;
        protected double m_CharakteristischeRegenspende2;
        protected double m_CharakteristischeRegenspende2Old;
        protected double m_SpeicherkonstanteMin2;
        protected double m_SpeicherkonstanteMin2Old;
        protected double m_SpeicherkonstanteMax2;
        protected double m_SpeicherkonstanteMax2Old;
        protected double m_BenetzungSpeicherStart;
        protected double m_BenetzungSpeicherStartOld;
        protected double m_MuldenauffuellgradStart;
        protected double m_MuldenauffuellgradStartOld;
        protected bool m_JahresgangVerluste;
        protected bool m_JahresgangVerlusteOld;
        protected double? m_Bemessungsregenspende;
        protected double? m_BemessungsregenspendeOld;
        protected double m_PlowableFraction;
        protected double m_PlowableFractionOld;
        protected double m_DepthSnowRemoval;
        protected double m_DepthSnowRemovalOld;
        protected double m_WatershedFraction;
        protected double m_WatershedFractionOld;
        protected double m_ImperviousFraction;
        protected double m_ImperviousFractionOld;
        protected double m_MeltFraction;
        protected double m_MeltFractionOld;
        protected string m_Bodenklasse;
        protected string m_BodenklasseOld;
        private BodenklasseDO m_BodenklasseRef;
        public static ValidationRule<AbflussParameterDO> ruleAbflussParameterBodenklasseRef =
            new ValidationRule<AbflussParameterDO>(
                entity => ruleAbflussParameterBodenklasseRef.Validate(entity, entity.m_BodenklasseRef),
                new CheckReference
                {
                    Reference = nameof(Bodenklasse),
                    Typ = ValidationType.Error,
                    Optional = true,
                    Category = "EXTRAN",
                    ErrorNumber = ""
                });
        protected string m_Verdunstung;
        protected string m_VerdunstungOld;
        private VerdunstungDO m_VerdunstungRef;
        public static ValidationRule<AbflussParameterDO> ruleAbflussParameterVerdunstungRef =
            new ValidationRule<AbflussParameterDO>(
                entity => ruleAbflussParameterVerdunstungRef.Validate(entity, entity.m_VerdunstungRef),
                new CheckReference
                {
                    Reference = nameof(Verdunstung),
                    Typ = ValidationType.Error,
                    Optional = true,
                    Category = "EXTRAN",
                    ErrorNumber = ""
                });

        private List<double> m_PlowableList = new List<double>();
        private List<double> m_ImperviousList = new List<double>();
        private List<double> m_PerviousList = new List<double>();
        private List<string> m_InfoList = new List<string>();
        #endregion

        public override int GetHelpId()
        {
            return 0;
        }

        /// <summary>
        /// The snow table over the set's impervious and pervious lists, as HystemParametersatzDO
        /// builds it; a list that does not hold the table's 10 values takes the first row's list (the plowable
        /// list the default curve, the info list the rows' depth ratios). Table_ab holds the set's own rows.
        /// </summary>
        public SnowAreaTable InitSnwoLists()
        {
            SnowAreaTable snowareatable = new SnowAreaTable(this.ImperviousList, this.PerviousList);
            if (this.ImperviousList.Count != 10)
            {
                this.ImperviousList = snowareatable.Table[0].ImperviousList;
            }
            if (this.PerviousList.Count != 10)
            {
                this.PerviousList = snowareatable.Table[0].PerviousList;
            }
            if (this.PlowableList.Count != 10)
            {
                this.PlowableList = new SnowAreaTable(null, null).Table[0].ImperviousList;
            }
            if (this.InfoList.Count != 10)
            {
                this.InfoList = snowareatable.Table.Select(row => row.DepthRatio.ToString("0.0")).ToList();
            }
            for (int i = 0; i < 10; i++)
            {
                snowareatable.Table_ab.Add(new AbflussSnowRow(this, i));
            }
            return (snowareatable);
        }

        /// <summary>
        /// Standardparametersatz einer Flächenart: der vorgegebene ("Pre.") oder, wenn es ihn nicht
        /// gibt, der Standardsatz ("Std.") für befestigte bzw. unbefestigte Flächen.
        /// </summary>
        public static AbflussParameterDO GetDefaultSatz(EvdaniaSystem system, ETypFlaechenArt typ)
        {
            if (system == null)
                return null;
            string art = typ == ETypFlaechenArt.Unbefestigt ? "Unbefestigt" : "Befestigt";
            return system.GetByName<AbflussParameterDO>("Pre." + art) ?? system.GetByName<AbflussParameterDO>("Std." + art);
        }

        /// <summary>
        /// Erster vorhandener Abflussparametersatz der Flächenart oder, wenn es keinen gibt, ein neu
        /// angelegter dieser Art (Name nach der Art, wie beim Import aus ISYBAU-XML).
        /// </summary>
        public static AbflussParameterDO GetFirstExistungOrCreateNew(EvdaniaSystem system, ETypFlaechenArt typ)
        {
            AbflussParameterDO satz = system.GetList<AbflussParameterDO>().FirstOrDefault(p => p.Typ == typ && !p.IsDeleted());
            if (satz == null)
            {
                satz = system.CreateEntity<AbflussParameterDO>();
                satz.Name = typ.ToString();
                satz.Typ = typ;
            }
            return satz;
        }

        /// <summary>
        /// Legt aus einem Hystem-Parametersatz die Standardparametersätze der befestigten Flächen ("Std.Befestigt",
        /// Werte der undurchlässigen Flächen) und der unbefestigten Flächen ("Std.Unbefestigt", Werte der durchlässigen
        /// Flächen) an oder überschreibt ihre Verluste und Abflussbeiwerte.
        /// </summary>
        public static void CreateStandardParametersaetzeAusHystem(EvdaniaSystem system, HysParParametersatzDO par)
        {
            AbflussParameterDO befestigt = system.GetByName<AbflussParameterDO>("Std.Befestigt", true);
            befestigt.Typ = ETypFlaechenArt.Befestigt;
            befestigt.Benetzungsverlust = par.BenetzungsverlustU;
            befestigt.Muldenverlust = par.MuldenverlustU;
            befestigt.AbflussbeiwertAnfang = par.AbflusswirksamerAnteilAnfU;
            befestigt.AbflussbeiwertEnde = par.AbflusswirksamerAnteilEndeU;
            if (par.MuldenauffuellgradU.HasValue)
                befestigt.MuldenauffuellgradStart = par.MuldenauffuellgradU.Value;

            AbflussParameterDO unbefestigt = system.GetByName<AbflussParameterDO>("Std.Unbefestigt", true);
            unbefestigt.Typ = ETypFlaechenArt.Unbefestigt;
            unbefestigt.Benetzungsverlust = par.BenetzungsverlustD ?? 0;
            unbefestigt.Muldenverlust = par.MuldenverlustD;
            unbefestigt.AbflussbeiwertAnfang = par.AbflusswirksamerAnteilAnfD;
            unbefestigt.AbflussbeiwertEnde = par.AbflusswirksamerAnteilEndeD ?? par.AbflusswirksamerAnteilAnfD;
        }

        /// <summary>
        /// Legt aus den Werten des Abflussparameter-Assistenten (056) die Parametersätze "&lt;prefix&gt;Befestigt" und
        /// "&lt;prefix&gt;Unbefestigt" an (wie <see cref="CreateStandardParametersaetzeAusHystem"/>, mit dem Präfix "Pre."
        /// die Sätze, die <see cref="GetDefaultSatz"/> zuerst nimmt); die unbefestigten mit der gewählten Bodenklasse.
        /// </summary>
        public static void CreateStandardParametersaetze(EvdaniaSystem system, HysParParametersatzDO par, string prefix, BodenklasseDO bodenklasse)
        {
            AbflussParameterDO befestigt = system.GetByName<AbflussParameterDO>(prefix + "Befestigt", true);
            befestigt.Typ = ETypFlaechenArt.Befestigt;
            befestigt.Benetzungsverlust = par.BenetzungsverlustU;
            befestigt.Muldenverlust = par.MuldenverlustU;
            befestigt.AbflussbeiwertAnfang = par.AbflusswirksamerAnteilAnfU;
            befestigt.AbflussbeiwertEnde = par.AbflusswirksamerAnteilEndeU;
            if (par.MuldenauffuellgradU.HasValue)
                befestigt.MuldenauffuellgradStart = par.MuldenauffuellgradU.Value;

            AbflussParameterDO unbefestigt = system.GetByName<AbflussParameterDO>(prefix + "Unbefestigt", true);
            unbefestigt.Typ = ETypFlaechenArt.Unbefestigt;
            unbefestigt.Benetzungsverlust = par.BenetzungsverlustD ?? 0;
            unbefestigt.Muldenverlust = par.MuldenverlustD;
            unbefestigt.AbflussbeiwertAnfang = par.AbflusswirksamerAnteilAnfD;
            unbefestigt.AbflussbeiwertEnde = par.AbflusswirksamerAnteilEndeD ?? par.AbflusswirksamerAnteilAnfD;
            unbefestigt.BodenklasseRef = bodenklasse;
        }

        /// <summary>
        /// Legt für den Ansatz nach DWA-A 102 die Parametersätze "&lt;prefix&gt;Befestigt" und "&lt;prefix&gt;Unbefestigt"
        /// an, soweit es sie nicht gibt (mit den Werten eines neuen Satzes: die Tabellenwerte des Arbeitsblatts liegen
        /// nicht vor); mit <paramref name="stoffgroessenAnlegen"/> bekommen beide zu jedem Stoff des Modells ihren
        /// Stoffparametersatz.
        /// </summary>
        public static void CreateStandardParametersaetzeA102(EvdaniaSystem system, string prefix, bool stoffgroessenAnlegen)
        {
            foreach (ETypFlaechenArt typ in new[] { ETypFlaechenArt.Befestigt, ETypFlaechenArt.Unbefestigt })
            {
                AbflussParameterDO satz = system.GetByName<AbflussParameterDO>(prefix + typ, true);
                satz.Typ = typ;
                if (stoffgroessenAnlegen)
                    satz.ResetStoffgroesse(false, true);
            }
        }

        /// <summary>
        /// Die Wasserbilanz des letzten Hystem-Laufs über die Flächen dieses Parametersatzes (Abfluss in mm, Fläche in ha).
        /// </summary>
        public WasserbilanzParameter Wasserbilanz { get; set; }

        /// <summary>
        /// Setzt die Regenwasserkonzentrationen der Belastungskategorien 1 bis 3 des Stoffs (Name) für diesen
        /// Parametersatz aus den Frachten je Kategorie (kg/(ha·a)) über die Jahre und dem Abflussvolumen (m³/ha) des
        /// Zeitraums: mg/l = kg/(ha·a) · a · 1000 / (m³/ha). Die Meldung nennt die gesetzten Werte (ohne Stoffparametersatz: -).
        /// </summary>
        public void SetKonzentrationenBelKategorien(string stoff, double jahre, double abflussvolumen, double belKategorie1, double belKategorie2, double belKategorie3, ref string meldung)
        {
            StoffgroesseParameterDO parameter = EvdaniaSystem.GetEnum<StoffgroesseParameterDO>(
                p => p.AbflussParameterRef == this && p.StoffgroesseRef?.Name == stoff && !p.IsDeleted()).FirstOrDefault();
            if (parameter == null)
            {
                meldung = string.Format("{0} / {1}: -{2}", Name, stoff, Environment.NewLine);
                return;
            }
            double faktor = jahre * 1000.0 / abflussvolumen;
            parameter.RegenwasserkonzentrationKat1 = belKategorie1 * faktor;
            parameter.RegenwasserkonzentrationKat2 = belKategorie2 * faktor;
            parameter.RegenwasserkonzentrationKat3 = belKategorie3 * faktor;
            meldung = string.Format("{0} / {1}: {2:N2} | {3:N2} | {4:N2} mg/l{5}", Name, stoff,
                parameter.RegenwasserkonzentrationKat1, parameter.RegenwasserkonzentrationKat2, parameter.RegenwasserkonzentrationKat3, Environment.NewLine);
        }

        /// <summary>
        /// Sorgt dafür, dass es zu jedem Stoff einen Stoffparametersatz dieses Abflussparameters gibt:
        /// mit anlegen werden fehlende mit den Werten des Stoffs angelegt, mit zuruecksetzen die
        /// vorhandenen auf die Werte ihres Stoffs zurückgesetzt.
        /// </summary>
        public void ResetStoffgroesse(bool zuruecksetzen = true, bool anlegen = true)
        {
            if (EvdaniaSystem == null)
                return;
            foreach (StoffgroesseDO stoff in EvdaniaSystem.GetList<StoffgroesseDO>())
            {
                StoffgroesseParameterDO parameter = EvdaniaSystem.GetEnum<StoffgroesseParameterDO>(
                    p => p.AbflussParameterRef == this && p.StoffgroesseRef == stoff && !p.IsDeleted()).FirstOrDefault();
                if (parameter == null)
                {
                    if (anlegen)
                        StoffgroesseParameterDO.CreateStandardParametersatz(EvdaniaSystem, stoff, this);
                }
                else if (zuruecksetzen)
                {
                    parameter.Reset();
                }
            }
        }

        #region properties
        [DBModel("ETypFlaechenArt")]
        [ResultOutput("ETypFlaechenArt")]
        [Description("Art der Fläche (befestigt/unbefestigt)")]
        [EvdaniaMetaData("AbflussParameterDO_Typ", -1, false, true, false, false, false, -1, true)]
        public ETypFlaechenArt Typ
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

        [DBModel("double")]
        [ResultOutput("double")]
        [Description("Anfangsabflussbeiwert")]
        [EvdaniaMetaData("AbflussParameterDO_AbflussbeiwertAnfang", -1, false, true, false, false, false, -1, true)]
        public double AbflussbeiwertAnfang
        {
            get { return m_AbflussbeiwertAnfang; }
            set
            {
                bool changed = false;
                if (value != m_AbflussbeiwertAnfang)
                {
                    SetModified();
                    m_AbflussbeiwertAnfang = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("AbflussbeiwertAnfang");
                    NotifyPropertyChanged("AbflussbeiwertAnfang");
                    NotifyPropertyChangedFinished("AbflussbeiwertAnfang");
                }
            }
        }

        [DBModel("double")]
        [ResultOutput("double")]
        [Description("Endabflussbeiwert")]
        [EvdaniaMetaData("AbflussParameterDO_AbflussbeiwertEnde", -1, false, true, false, false, false, -1, true)]
        public double AbflussbeiwertEnde
        {
            get { return m_AbflussbeiwertEnde; }
            set
            {
                bool changed = false;
                if (value != m_AbflussbeiwertEnde)
                {
                    SetModified();
                    m_AbflussbeiwertEnde = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("AbflussbeiwertEnde");
                    NotifyPropertyChanged("AbflussbeiwertEnde");
                    NotifyPropertyChanged("Dauerverlust");
                    NotifyPropertyChangedFinished("AbflussbeiwertEnde");
                }
            }
        }

        [DBModel("double")]
        [ResultOutput("double")]
        [Description("Muldenverlust")]
        [EvdaniaMetaData("AbflussParameterDO_Muldenverlust", -1, false, true, false, false, false, -1, true)]
        public double Muldenverlust
        {
            get { return m_Muldenverlust; }
            set
            {
                bool changed = false;
                if (value != m_Muldenverlust)
                {
                    SetModified();
                    m_Muldenverlust = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("Muldenverlust");
                    NotifyPropertyChanged("Muldenverlust");
                    NotifyPropertyChangedFinished("Muldenverlust");
                }
            }
        }

        [DBModel("double")]
        [ResultOutput("double")]
        [Description("Benetzungsverlust")]
        [EvdaniaMetaData("AbflussParameterDO_Benetzungsverlust", -1, false, true, false, false, false, -1, true)]
        public double Benetzungsverlust
        {
            get { return m_Benetzungsverlust; }
            set
            {
                bool changed = false;
                if (value != m_Benetzungsverlust)
                {
                    SetModified();
                    m_Benetzungsverlust = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("Benetzungsverlust");
                    NotifyPropertyChanged("Benetzungsverlust");
                    NotifyPropertyChangedFinished("Benetzungsverlust");
                }
            }
        }

        [DBModel("bool")]
        [ResultOutput("bool")]
        [Description("Speicherkonstante konstant")]
        [EvdaniaMetaData("AbflussParameterDO_SpeicherkonstanteKonstant", -1, false, true, false, false, false, -1, true)]
        public bool SpeicherkonstanteKonstant
        {
            get { return m_SpeicherkonstanteKonstant; }
            set
            {
                bool changed = false;
                if (value != m_SpeicherkonstanteKonstant)
                {
                    SetModified();
                    m_SpeicherkonstanteKonstant = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("SpeicherkonstanteKonstant");
                    NotifyPropertyChanged("SpeicherkonstanteKonstant");
                    NotifyPropertyChangedFinished("SpeicherkonstanteKonstant");
                }
            }
        }

        [DBModel("double")]
        [ResultOutput("double")]
        [Description("Charakteristische Regenspende")]
        [EvdaniaMetaData("AbflussParameterDO_CharakteristischeRegenspende", -1, false, true, false, false, false, -1, true)]
        public double CharakteristischeRegenspende
        {
            get { return m_CharakteristischeRegenspende; }
            set
            {
                bool changed = false;
                if (value != m_CharakteristischeRegenspende)
                {
                    SetModified();
                    m_CharakteristischeRegenspende = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("CharakteristischeRegenspende");
                    NotifyPropertyChanged("CharakteristischeRegenspende");
                    NotifyPropertyChangedFinished("CharakteristischeRegenspende");
                }
            }
        }

        [DBModel("double")]
        [ResultOutput("double")]
        [Description("Speicherkonstante minimal")]
        [EvdaniaMetaData("AbflussParameterDO_SpeicherkonstanteMin", -1, false, true, false, false, false, -1, true)]
        public double SpeicherkonstanteMin
        {
            get { return m_SpeicherkonstanteMin; }
            set
            {
                bool changed = false;
                if (value != m_SpeicherkonstanteMin)
                {
                    SetModified();
                    m_SpeicherkonstanteMin = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("SpeicherkonstanteMin");
                    NotifyPropertyChanged("SpeicherkonstanteMin");
                    NotifyPropertyChangedFinished("SpeicherkonstanteMin");
                }
            }
        }

        [DBModel("double")]
        [ResultOutput("double")]
        [Description("Speicherkonstante maximal")]
        [EvdaniaMetaData("AbflussParameterDO_SpeicherkonstanteMax", -1, false, true, false, false, false, -1, true)]
        public double SpeicherkonstanteMax
        {
            get { return m_SpeicherkonstanteMax; }
            set
            {
                bool changed = false;
                if (value != m_SpeicherkonstanteMax)
                {
                    SetModified();
                    m_SpeicherkonstanteMax = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("SpeicherkonstanteMax");
                    NotifyPropertyChanged("SpeicherkonstanteMax");
                    NotifyPropertyChangedFinished("SpeicherkonstanteMax");
                }
            }
        }

        [DBModel("bool")]
        [ResultOutput("bool")]
        [Description("Speicherkonstante konstant (2. Speicher)")]
        [EvdaniaMetaData("AbflussParameterDO_SpeicherkonstanteKonstant2", -1, false, true, false, false, false, -1, true)]
        public bool SpeicherkonstanteKonstant2
        {
            get { return m_SpeicherkonstanteKonstant2; }
            set
            {
                bool changed = false;
                if (value != m_SpeicherkonstanteKonstant2)
                {
                    SetModified();
                    m_SpeicherkonstanteKonstant2 = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("SpeicherkonstanteKonstant2");
                    NotifyPropertyChanged("SpeicherkonstanteKonstant2");
                    NotifyPropertyChangedFinished("SpeicherkonstanteKonstant2");
                }
            }
        }

        [DBModel("double")]
        [ResultOutput("double")]
        [Description("Charakteristische Regenspende (2. Speicher)")]
        [EvdaniaMetaData("AbflussParameterDO_CharakteristischeRegenspende2", -1, false, true, false, false, false, -1, true)]
        public double CharakteristischeRegenspende2
        {
            get { return m_CharakteristischeRegenspende2; }
            set
            {
                bool changed = false;
                if (value != m_CharakteristischeRegenspende2)
                {
                    SetModified();
                    m_CharakteristischeRegenspende2 = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("CharakteristischeRegenspende2");
                    NotifyPropertyChanged("CharakteristischeRegenspende2");
                    NotifyPropertyChangedFinished("CharakteristischeRegenspende2");
                }
            }
        }

        [DBModel("double")]
        [ResultOutput("double")]
        [Description("Speicherkonstante minimal (2. Speicher)")]
        [EvdaniaMetaData("AbflussParameterDO_SpeicherkonstanteMin2", -1, false, true, false, false, false, -1, true)]
        public double SpeicherkonstanteMin2
        {
            get { return m_SpeicherkonstanteMin2; }
            set
            {
                bool changed = false;
                if (value != m_SpeicherkonstanteMin2)
                {
                    SetModified();
                    m_SpeicherkonstanteMin2 = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("SpeicherkonstanteMin2");
                    NotifyPropertyChanged("SpeicherkonstanteMin2");
                    NotifyPropertyChangedFinished("SpeicherkonstanteMin2");
                }
            }
        }

        [DBModel("double")]
        [ResultOutput("double")]
        [Description("Speicherkonstante maximal (2. Speicher)")]
        [EvdaniaMetaData("AbflussParameterDO_SpeicherkonstanteMax2", -1, false, true, false, false, false, -1, true)]
        public double SpeicherkonstanteMax2
        {
            get { return m_SpeicherkonstanteMax2; }
            set
            {
                bool changed = false;
                if (value != m_SpeicherkonstanteMax2)
                {
                    SetModified();
                    m_SpeicherkonstanteMax2 = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("SpeicherkonstanteMax2");
                    NotifyPropertyChanged("SpeicherkonstanteMax2");
                    NotifyPropertyChangedFinished("SpeicherkonstanteMax2");
                }
            }
        }

        [DBModel("double")]
        [ResultOutput("double")]
        [Description("Füllung des Benetzungsspeichers zu Beginn")]
        [EvdaniaMetaData("AbflussParameterDO_BenetzungSpeicherStart", -1, false, true, false, false, false, -1, true)]
        public double BenetzungSpeicherStart
        {
            get { return m_BenetzungSpeicherStart; }
            set
            {
                bool changed = false;
                if (value != m_BenetzungSpeicherStart)
                {
                    SetModified();
                    m_BenetzungSpeicherStart = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("BenetzungSpeicherStart");
                    NotifyPropertyChanged("BenetzungSpeicherStart");
                    NotifyPropertyChangedFinished("BenetzungSpeicherStart");
                }
            }
        }

        [DBModel("double")]
        [ResultOutput("double")]
        [Description("Muldenauffüllgrad zu Beginn")]
        [EvdaniaMetaData("AbflussParameterDO_MuldenauffuellgradStart", -1, false, true, false, false, false, -1, true)]
        public double MuldenauffuellgradStart
        {
            get { return m_MuldenauffuellgradStart; }
            set
            {
                bool changed = false;
                if (value != m_MuldenauffuellgradStart)
                {
                    SetModified();
                    m_MuldenauffuellgradStart = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("MuldenauffuellgradStart");
                    NotifyPropertyChanged("MuldenauffuellgradStart");
                    NotifyPropertyChangedFinished("MuldenauffuellgradStart");
                }
            }
        }

        [DBModel("bool")]
        [ResultOutput("bool")]
        [Description("Jahresgang der Verluste")]
        [EvdaniaMetaData("AbflussParameterDO_JahresgangVerluste", -1, false, true, false, false, false, -1, true)]
        public bool JahresgangVerluste
        {
            get { return m_JahresgangVerluste; }
            set
            {
                bool changed = false;
                if (value != m_JahresgangVerluste)
                {
                    SetModified();
                    m_JahresgangVerluste = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("JahresgangVerluste");
                    NotifyPropertyChanged("JahresgangVerluste");
                    NotifyPropertyChangedFinished("JahresgangVerluste");
                }
            }
        }

        [DBModel("double?")]
        [ResultOutput("double?")]
        [Description("Bemessungsregenspende")]
        [EvdaniaMetaData("AbflussParameterDO_Bemessungsregenspende", -1, false, true, false, false, false, -1, true)]
        public double? Bemessungsregenspende
        {
            get { return m_Bemessungsregenspende; }
            set
            {
                bool changed = false;
                if (value != m_Bemessungsregenspende)
                {
                    SetModified();
                    m_Bemessungsregenspende = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("Bemessungsregenspende");
                    NotifyPropertyChanged("Bemessungsregenspende");
                    NotifyPropertyChangedFinished("Bemessungsregenspende");
                }
            }
        }

        [DBModel("double")]
        [ResultOutput("double")]
        [Description("Anteil der geräumten Fläche (Schnee)")]
        [EvdaniaMetaData("AbflussParameterDO_PlowableFraction", -1, false, true, false, false, false, -1, true)]
        public double PlowableFraction
        {
            get { return m_PlowableFraction; }
            set
            {
                bool changed = false;
                if (value != m_PlowableFraction)
                {
                    SetModified();
                    m_PlowableFraction = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("PlowableFraction");
                    NotifyPropertyChanged("PlowableFraction");
                    NotifyPropertyChangedFinished("PlowableFraction");
                }
            }
        }

        [DBModel("double")]
        [ResultOutput("double")]
        [Description("Schneehöhe, ab der geräumt wird")]
        [EvdaniaMetaData("AbflussParameterDO_DepthSnowRemoval", -1, false, true, false, false, false, -1, true)]
        public double DepthSnowRemoval
        {
            get { return m_DepthSnowRemoval; }
            set
            {
                bool changed = false;
                if (value != m_DepthSnowRemoval)
                {
                    SetModified();
                    m_DepthSnowRemoval = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("DepthSnowRemoval");
                    NotifyPropertyChanged("DepthSnowRemoval");
                    NotifyPropertyChangedFinished("DepthSnowRemoval");
                }
            }
        }

        [DBModel("double")]
        [ResultOutput("double")]
        [Description("Anteil des Schnees, der in das Gebiet geräumt wird")]
        [EvdaniaMetaData("AbflussParameterDO_WatershedFraction", -1, false, true, false, false, false, -1, true)]
        public double WatershedFraction
        {
            get { return m_WatershedFraction; }
            set
            {
                bool changed = false;
                if (value != m_WatershedFraction)
                {
                    SetModified();
                    m_WatershedFraction = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("WatershedFraction");
                    NotifyPropertyChanged("WatershedFraction");
                    NotifyPropertyChangedFinished("WatershedFraction");
                }
            }
        }

        [DBModel("double")]
        [ResultOutput("double")]
        [Description("Anteil des Schnees, der auf befestigte Flächen geräumt wird")]
        [EvdaniaMetaData("AbflussParameterDO_ImperviousFraction", -1, false, true, false, false, false, -1, true)]
        public double ImperviousFraction
        {
            get { return m_ImperviousFraction; }
            set
            {
                bool changed = false;
                if (value != m_ImperviousFraction)
                {
                    SetModified();
                    m_ImperviousFraction = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("ImperviousFraction");
                    NotifyPropertyChanged("ImperviousFraction");
                    NotifyPropertyChangedFinished("ImperviousFraction");
                }
            }
        }

        [DBModel("double")]
        [ResultOutput("double")]
        [Description("Anteil des Schnees, der geschmolzen wird")]
        [EvdaniaMetaData("AbflussParameterDO_MeltFraction", -1, false, true, false, false, false, -1, true)]
        public double MeltFraction
        {
            get { return m_MeltFraction; }
            set
            {
                bool changed = false;
                if (value != m_MeltFraction)
                {
                    SetModified();
                    m_MeltFraction = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("MeltFraction");
                    NotifyPropertyChanged("MeltFraction");
                    NotifyPropertyChangedFinished("MeltFraction");
                }
            }
        }

        // The shares and coefficients in percent, as the object dialog (080) shows them; they read and
        // write the fractions above.
        public double AbflussbeiwertAnfangProzent
        {
            get => AbflussbeiwertAnfang * 100.0;
            set => AbflussbeiwertAnfang = value / 100.0;
        }

        public double AbflussbeiwertEndeProzent
        {
            get => AbflussbeiwertEnde * 100.0;
            set => AbflussbeiwertEnde = value / 100.0;
        }

        public double MuldenauffuellgradStartProzent
        {
            get => MuldenauffuellgradStart * 100.0;
            set => MuldenauffuellgradStart = value / 100.0;
        }

        public int WatershedFractionProzent
        {
            get => (int)Math.Round(WatershedFraction * 100.0);
            set => WatershedFraction = value / 100.0;
        }

        public int PlowableFractionProzent
        {
            get => (int)Math.Round(PlowableFraction * 100.0);
            set => PlowableFraction = value / 100.0;
        }

        public int ImperviousFractionProzent
        {
            get => (int)Math.Round(ImperviousFraction * 100.0);
            set => ImperviousFraction = value / 100.0;
        }

        public int MeltFractionProzent
        {
            get => (int)Math.Round(MeltFraction * 100.0);
            set => MeltFraction = value / 100.0;
        }

        /// <summary>
        /// The lasting loss in percent: the share of the rain that does not run off once the area's losses are
        /// filled (100 % less the final runoff coefficient).
        /// </summary>
        public double Dauerverlust => 100.0 - AbflussbeiwertEndeProzent;

        [DBModel(30)]
        [ResultOutput(30)]
        [Description("Bodenklasse")]
        [EvdaniaMetaData("AbflussParameterDO_Bodenklasse", -1, false, true, false, false, true, 30, true)]
        public string Bodenklasse
        {
            get { return m_Bodenklasse; }
            set
            {
                bool changed = false;
                if ((evdaniaSystem != null) && evdaniaSystem.TrimEnd && (value != null))
                {
                    value = value.TrimEnd(null);
                }
                if (value != m_Bodenklasse)
                {
                    SetModified();
                    m_Bodenklasse = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("Bodenklasse");
                }
                SetReferenceName(ref m_BodenklasseRef, m_Bodenklasse);
                ruleAbflussParameterBodenklasseRef.IsValid(this);
                if (changed)
                {
                    NotifyPropertyChanged("Bodenklasse");
                    NotifyPropertyChanged("BodenklasseRef");
                    NotifyPropertyChangedFinished("Bodenklasse");
                }
            }
        }

        [Description("Referenz")]
        public BodenklasseDO BodenklasseRef
        {
            get { return m_BodenklasseRef; }
            set
            {
                bool changed = value != m_BodenklasseRef;
                if (changed)
                {
                    NotifyPropertyChangedStarted("BodenklasseRef");
                }
                string name = m_Bodenklasse;
                SetReference(ref m_BodenklasseRef, ref m_Bodenklasse, value);
                ruleAbflussParameterBodenklasseRef.IsValid(this);
                if (changed)
                {
                    SetModified();
                    NotifyPropertyChanged("BodenklasseRef");
                    NotifyPropertyChangedFinished("BodenklasseRef");
                    if (name != m_Bodenklasse)
                        NotifyPropertyChanged("Bodenklasse");
                }
            }
        }

        [DBModel(30)]
        [ResultOutput(30)]
        [Description("Verdunstung")]
        [EvdaniaMetaData("AbflussParameterDO_Verdunstung", -1, false, true, false, false, true, 30, true)]
        public string Verdunstung
        {
            get { return m_Verdunstung; }
            set
            {
                bool changed = false;
                if ((evdaniaSystem != null) && evdaniaSystem.TrimEnd && (value != null))
                {
                    value = value.TrimEnd(null);
                }
                if (value != m_Verdunstung)
                {
                    SetModified();
                    m_Verdunstung = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("Verdunstung");
                }
                SetReferenceName(ref m_VerdunstungRef, m_Verdunstung);
                ruleAbflussParameterVerdunstungRef.IsValid(this);
                if (changed)
                {
                    NotifyPropertyChanged("Verdunstung");
                    NotifyPropertyChanged("VerdunstungRef");
                    NotifyPropertyChangedFinished("Verdunstung");
                }
            }
        }

        [Description("Referenz")]
        public VerdunstungDO VerdunstungRef
        {
            get { return m_VerdunstungRef; }
            set
            {
                bool changed = value != m_VerdunstungRef;
                if (changed)
                {
                    NotifyPropertyChangedStarted("VerdunstungRef");
                }
                string name = m_Verdunstung;
                SetReference(ref m_VerdunstungRef, ref m_Verdunstung, value);
                ruleAbflussParameterVerdunstungRef.IsValid(this);
                if (changed)
                {
                    SetModified();
                    NotifyPropertyChanged("VerdunstungRef");
                    NotifyPropertyChangedFinished("VerdunstungRef");
                    if (name != m_Verdunstung)
                        NotifyPropertyChanged("Verdunstung");
                }
            }
        }

        [DBModel("List<double>")]
        [ResultOutput("List<double>")]
        [Description("")]
        [EvdaniaMetaData("AbflussParameterDO_PlowableList", -1, false, true, false, false, false, -1, true)]
        public List<double> PlowableList
        {
            get { return m_PlowableList; }
            set
            {
                if (value != m_PlowableList)
                {
                    SetModified();
                    m_PlowableList = value ?? new List<double>();
                    NotifyPropertyChanged("PlowableList");
                }
            }
        }

        [DBModel("List<double>")]
        [ResultOutput("List<double>")]
        [Description("")]
        [EvdaniaMetaData("AbflussParameterDO_ImperviousList", -1, false, true, false, false, false, -1, true)]
        public List<double> ImperviousList
        {
            get { return m_ImperviousList; }
            set
            {
                if (value != m_ImperviousList)
                {
                    SetModified();
                    m_ImperviousList = value ?? new List<double>();
                    NotifyPropertyChanged("ImperviousList");
                }
            }
        }

        [DBModel("List<double>")]
        [ResultOutput("List<double>")]
        [Description("")]
        [EvdaniaMetaData("AbflussParameterDO_PerviousList", -1, false, true, false, false, false, -1, true)]
        public List<double> PerviousList
        {
            get { return m_PerviousList; }
            set
            {
                if (value != m_PerviousList)
                {
                    SetModified();
                    m_PerviousList = value ?? new List<double>();
                    NotifyPropertyChanged("PerviousList");
                }
            }
        }

        [DBModel("List<string>")]
        [ResultOutput("List<string>")]
        [Description("")]
        [EvdaniaMetaData("AbflussParameterDO_InfoList", -1, false, true, false, false, false, -1, true)]
        public List<string> InfoList
        {
            get { return m_InfoList; }
            set
            {
                if (value != m_InfoList)
                {
                    SetModified();
                    m_InfoList = value ?? new List<string>();
                    NotifyPropertyChanged("InfoList");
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
            get { return s_constDBModelType; }
        }

        private void SetParameterWerte(System.Data.Common.DbCommand command)
        {
            command.Parameters["@Typ"].Value = Typ;
            command.Parameters["@AbflussbeiwertAnfang"].Value = AbflussbeiwertAnfang;
            command.Parameters["@AbflussbeiwertEnde"].Value = AbflussbeiwertEnde;
            command.Parameters["@Muldenverlust"].Value = Muldenverlust;
            command.Parameters["@Benetzungsverlust"].Value = Benetzungsverlust;
            command.Parameters["@SpeicherkonstanteKonstant"].Value = SpeicherkonstanteKonstant;
            command.Parameters["@CharakteristischeRegenspende"].Value = CharakteristischeRegenspende;
            command.Parameters["@SpeicherkonstanteMin"].Value = SpeicherkonstanteMin;
            command.Parameters["@SpeicherkonstanteMax"].Value = SpeicherkonstanteMax;
            command.Parameters["@SpeicherkonstanteKonstant2"].Value = SpeicherkonstanteKonstant2;
            command.Parameters["@CharakteristischeRegenspende2"].Value = CharakteristischeRegenspende2;
            command.Parameters["@SpeicherkonstanteMin2"].Value = SpeicherkonstanteMin2;
            command.Parameters["@SpeicherkonstanteMax2"].Value = SpeicherkonstanteMax2;
            command.Parameters["@BenetzungSpeicherStart"].Value = BenetzungSpeicherStart;
            command.Parameters["@MuldenauffuellgradStart"].Value = MuldenauffuellgradStart;
            command.Parameters["@JahresgangVerluste"].Value = JahresgangVerluste;
            command.Parameters["@Bemessungsregenspende"].Value = Bemessungsregenspende;
            command.Parameters["@PlowableFraction"].Value = PlowableFraction;
            command.Parameters["@DepthSnowRemoval"].Value = DepthSnowRemoval;
            command.Parameters["@WatershedFraction"].Value = WatershedFraction;
            command.Parameters["@ImperviousFraction"].Value = ImperviousFraction;
            command.Parameters["@MeltFraction"].Value = MeltFraction;
            command.Parameters["@Bodenklasse"].Value = Bodenklasse;
            command.Parameters["@Verdunstung"].Value = Verdunstung;
            command.Parameters["@PlowableList"].Value = BLOBConverter.ToBLOB(PlowableList);
            command.Parameters["@ImperviousList"].Value = BLOBConverter.ToBLOB(ImperviousList);
            command.Parameters["@PerviousList"].Value = BLOBConverter.ToBLOB(PerviousList);
            command.Parameters["@InfoList"].Value = BLOBConverter.ToBLOB(InfoList);
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
            {
                command.Parameters["@Original_Id"].Value = Id;
            }
        }

        protected override void ExecuteDbCommand<DBAttributeTyp>(System.Data.Common.DbCommand command)
        {
            SetParameterWerte(command);
            // Nur die Modelldatenbank hat die Farbspalten.
            if (typeof(DBAttributeTyp) != typeof(ResultOutputAttribute))
            {
                command.Parameters["@Color"].Value = Color;
                command.Parameters["@ColorIndex"].Value = ColorIndex;
                command.Parameters["@ColorLayerName"].Value = ColorLayerName;
            }
            command.ExecuteNonQuery();
        }

        protected override void Copy2Old()
        {
            m_TypOld = m_Typ;
            m_AbflussbeiwertAnfangOld = m_AbflussbeiwertAnfang;
            m_AbflussbeiwertEndeOld = m_AbflussbeiwertEnde;
            m_MuldenverlustOld = m_Muldenverlust;
            m_BenetzungsverlustOld = m_Benetzungsverlust;
            m_SpeicherkonstanteKonstantOld = m_SpeicherkonstanteKonstant;
            m_CharakteristischeRegenspendeOld = m_CharakteristischeRegenspende;
            m_SpeicherkonstanteMinOld = m_SpeicherkonstanteMin;
            m_SpeicherkonstanteMaxOld = m_SpeicherkonstanteMax;
            m_SpeicherkonstanteKonstant2Old = m_SpeicherkonstanteKonstant2;
            m_CharakteristischeRegenspende2Old = m_CharakteristischeRegenspende2;
            m_SpeicherkonstanteMin2Old = m_SpeicherkonstanteMin2;
            m_SpeicherkonstanteMax2Old = m_SpeicherkonstanteMax2;
            m_BenetzungSpeicherStartOld = m_BenetzungSpeicherStart;
            m_MuldenauffuellgradStartOld = m_MuldenauffuellgradStart;
            m_JahresgangVerlusteOld = m_JahresgangVerluste;
            m_BemessungsregenspendeOld = m_Bemessungsregenspende;
            m_PlowableFractionOld = m_PlowableFraction;
            m_DepthSnowRemovalOld = m_DepthSnowRemoval;
            m_WatershedFractionOld = m_WatershedFraction;
            m_ImperviousFractionOld = m_ImperviousFraction;
            m_MeltFractionOld = m_MeltFraction;
            m_BodenklasseOld = m_Bodenklasse;
            m_VerdunstungOld = m_Verdunstung;
            m_ColorOld = m_Color;
            m_ColorIndexOld = m_ColorIndex;
            m_ColorLayerNameOld = m_ColorLayerName;
            m_NameOld = m_Name;
            KommentarOld = Kommentar;
        }

        protected override void CopyFromOld()
        {
            Typ = m_TypOld;
            AbflussbeiwertAnfang = m_AbflussbeiwertAnfangOld;
            AbflussbeiwertEnde = m_AbflussbeiwertEndeOld;
            Muldenverlust = m_MuldenverlustOld;
            Benetzungsverlust = m_BenetzungsverlustOld;
            SpeicherkonstanteKonstant = m_SpeicherkonstanteKonstantOld;
            CharakteristischeRegenspende = m_CharakteristischeRegenspendeOld;
            SpeicherkonstanteMin = m_SpeicherkonstanteMinOld;
            SpeicherkonstanteMax = m_SpeicherkonstanteMaxOld;
            SpeicherkonstanteKonstant2 = m_SpeicherkonstanteKonstant2Old;
            CharakteristischeRegenspende2 = m_CharakteristischeRegenspende2Old;
            SpeicherkonstanteMin2 = m_SpeicherkonstanteMin2Old;
            SpeicherkonstanteMax2 = m_SpeicherkonstanteMax2Old;
            BenetzungSpeicherStart = m_BenetzungSpeicherStartOld;
            MuldenauffuellgradStart = m_MuldenauffuellgradStartOld;
            JahresgangVerluste = m_JahresgangVerlusteOld;
            Bemessungsregenspende = m_BemessungsregenspendeOld;
            PlowableFraction = m_PlowableFractionOld;
            DepthSnowRemoval = m_DepthSnowRemovalOld;
            WatershedFraction = m_WatershedFractionOld;
            ImperviousFraction = m_ImperviousFractionOld;
            MeltFraction = m_MeltFractionOld;
            Bodenklasse = m_BodenklasseOld;
            Verdunstung = m_VerdunstungOld;
            Color = m_ColorOld;
            ColorIndex = m_ColorIndexOld;
            ColorLayerName = m_ColorLayerNameOld;
            Name = m_NameOld;
            Kommentar = KommentarOld;
        }

        public override void CheckReferences()
        {
            base.CheckReferences();
            SetReferenceName(ref m_BodenklasseRef, m_Bodenklasse);
            ruleAbflussParameterBodenklasseRef.IsValid(this);
            SetReferenceName(ref m_VerdunstungRef, m_Verdunstung);
            ruleAbflussParameterVerdunstungRef.IsValid(this);
        }
        #endregion
    }
}
