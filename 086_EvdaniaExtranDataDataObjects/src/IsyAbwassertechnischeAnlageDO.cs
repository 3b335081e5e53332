using System;
using System.ComponentModel;
using Evdania.Business.Framework;
using Evdania.Extran.Database;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Abwassertechnische Anlage nach ISYBAU: die Stammdaten, die Leitungen, Bauwerke und
    /// Anschlusspunkte gemeinsam haben (Status, Lage, Straße, Ortsteil, Geometriedaten …). Jede
    /// abgeleitete Klasse schreibt sie in ihre eigene Tabelle.
    /// </summary>
    [Serializable]
    [Description("Abwassertechnische Anlage")]
    public abstract partial class IsyAbwassertechnischeAnlageDO : ModellObjektDO
    {
        #region members
        protected byte? m_Typ;
        protected byte? m_TypOld;
        protected byte? m_Abwasserart;
        protected byte? m_AbwasserartOld;
        protected byte? m_Status;
        protected byte? m_StatusOld;
        protected string m_Entwaesserungsart;
        protected string m_EntwaesserungsartOld;
        protected byte? m_AbwasserartWGS;
        protected byte? m_AbwasserartWGSOld;
        protected string m_AlteObjektbez;
        protected string m_AlteObjektbezOld;
        protected short? m_Baujahr;
        protected short? m_BaujahrOld;
        protected byte? m_Bodenart;
        protected byte? m_BodenartOld;
        protected byte? m_GWabstand;
        protected byte? m_GWabstandOld;
        protected short? m_GeoObjektart;
        protected short? m_GeoObjektartOld;
        protected short? m_GeoObjekttyp;
        protected short? m_GeoObjekttypOld;
        protected string m_GeomCRSLage;
        protected string m_GeomCRSLageOld;
        protected string m_GeomDtHerk;
        protected string m_GeomDtHerkOld;
        protected short? m_GeomHoehenGenKl;
        protected short? m_GeomHoehenGenKlOld;
        protected string m_GeomKommentar;
        protected string m_GeomKommentarOld;
        protected short? m_GeomLageGenKl;
        protected short? m_GeomLageGenKlOld;
        protected string m_GeomVorlBez;
        protected string m_GeomVorlBezOld;
        protected bool m_HasGeometriedaten;
        protected bool m_HasGeometriedatenOld;
        protected string m_KommentarLage;
        protected string m_KommentarLageOld;
        protected string m_LISA_GUID;
        protected string m_LISA_GUIDOld;
        protected byte? m_LageOberflaeche;
        protected byte? m_LageOberflaecheOld;
        protected string m_Ortsteilname;
        protected string m_OrtsteilnameOld;
        protected short? m_Ortsteilschluessel;
        protected short? m_OrtsteilschluesselOld;
        protected int? m_ReihenfolgeID;
        protected int? m_ReihenfolgeIDOld;
        protected string m_Strassenname;
        protected string m_StrassennameOld;
        protected short? m_Strassenschluessel;
        protected short? m_StrassenschluesselOld;
        protected int? m_Strassenschluessel1;
        protected int? m_Strassenschluessel1Old;
        protected bool m_UeberschwGebiet;
        protected bool m_UeberschwGebietOld;
        protected byte? m_Wasserschutzzone;
        protected byte? m_WasserschutzzoneOld;
        #endregion

        /// <summary>
        /// Punkte, Kanten und Polygone der ISYBAU-Geometriedaten des Objekts (nur im Speicher).
        /// </summary>
        [Browsable(false)]
        public IsyGeometriedaten Geometriedaten { get; set; }

        /// <summary>
        /// Setzt die Standardwerte eines neu angelegten Objekts; die abgeleiteten Klassen legen sie fest.
        /// </summary>
        public virtual void SetStandardValues()
        {
        }

        /// <summary>
        /// Übernimmt die Geometrie aus den Geometriedaten; die abgeleiteten Klassen legen fest, wie.
        /// </summary>
        public virtual void SetGeometry()
        {
        }

        #region properties
        [DBModel("byte")]
        [Description("Objekttyp (Leitung, Schacht, Bauwerk …)")]
        [EvdaniaMetaData("IsyAbwassertechnischeAnlageDO_Typ", -1, false, true, false, false, false, -1, true)]
        public byte? Typ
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

        [DBModel("byte")]
        [Description("Abwasserart")]
        [EvdaniaMetaData("IsyAbwassertechnischeAnlageDO_Abwasserart", -1, false, true, false, false, false, -1, true)]
        public byte? Abwasserart
        {
            get { return m_Abwasserart; }
            set
            {
                bool changed = false;
                if (value != m_Abwasserart)
                {
                    SetModified();
                    m_Abwasserart = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("Abwasserart");
                    NotifyPropertyChanged("Abwasserart");
                    NotifyPropertyChangedFinished("Abwasserart");
                }
            }
        }

        [DBModel("byte")]
        [Description("Status")]
        [EvdaniaMetaData("IsyAbwassertechnischeAnlageDO_Status", -1, false, true, false, false, false, -1, true)]
        public byte? Status
        {
            get { return m_Status; }
            set
            {
                bool changed = false;
                if (value != m_Status)
                {
                    SetModified();
                    m_Status = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("Status");
                    NotifyPropertyChanged("Status");
                    NotifyPropertyChangedFinished("Status");
                }
            }
        }

        [DBModel(255)]
        [Description("Entwässerungsart")]
        [EvdaniaMetaData("IsyAbwassertechnischeAnlageDO_Entwaesserungsart", -1, false, true, false, false, false, 255, true)]
        public string Entwaesserungsart
        {
            get { return m_Entwaesserungsart; }
            set
            {
                bool changed = false;
                if ((evdaniaSystem != null) && evdaniaSystem.TrimEnd && (value != null))
                {
                    value = value.TrimEnd(null);
                }
                if (value != m_Entwaesserungsart)
                {
                    SetModified();
                    m_Entwaesserungsart = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("Entwaesserungsart");
                    NotifyPropertyChanged("Entwaesserungsart");
                    NotifyPropertyChangedFinished("Entwaesserungsart");
                }
            }
        }

        [DBModel("byte")]
        [Description("Abwasserart (wassergefährdende Stoffe)")]
        [EvdaniaMetaData("IsyAbwassertechnischeAnlageDO_AbwasserartWGS", -1, false, true, false, false, false, -1, true)]
        public byte? AbwasserartWGS
        {
            get { return m_AbwasserartWGS; }
            set
            {
                bool changed = false;
                if (value != m_AbwasserartWGS)
                {
                    SetModified();
                    m_AbwasserartWGS = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("AbwasserartWGS");
                    NotifyPropertyChanged("AbwasserartWGS");
                    NotifyPropertyChangedFinished("AbwasserartWGS");
                }
            }
        }

        [DBModel(255)]
        [Description("Alte Objektbezeichnung")]
        [EvdaniaMetaData("IsyAbwassertechnischeAnlageDO_AlteObjektbez", -1, false, true, false, false, false, 255, true)]
        public string AlteObjektbez
        {
            get { return m_AlteObjektbez; }
            set
            {
                bool changed = false;
                if ((evdaniaSystem != null) && evdaniaSystem.TrimEnd && (value != null))
                {
                    value = value.TrimEnd(null);
                }
                if (value != m_AlteObjektbez)
                {
                    SetModified();
                    m_AlteObjektbez = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("AlteObjektbez");
                    NotifyPropertyChanged("AlteObjektbez");
                    NotifyPropertyChangedFinished("AlteObjektbez");
                }
            }
        }

        [DBModel("short")]
        [Description("Baujahr")]
        [EvdaniaMetaData("IsyAbwassertechnischeAnlageDO_Baujahr", -1, false, true, false, false, false, -1, true)]
        public short? Baujahr
        {
            get { return m_Baujahr; }
            set
            {
                bool changed = false;
                if (value != m_Baujahr)
                {
                    SetModified();
                    m_Baujahr = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("Baujahr");
                    NotifyPropertyChanged("Baujahr");
                    NotifyPropertyChangedFinished("Baujahr");
                }
            }
        }

        [DBModel("byte")]
        [Description("Bodenart")]
        [EvdaniaMetaData("IsyAbwassertechnischeAnlageDO_Bodenart", -1, false, true, false, false, false, -1, true)]
        public byte? Bodenart
        {
            get { return m_Bodenart; }
            set
            {
                bool changed = false;
                if (value != m_Bodenart)
                {
                    SetModified();
                    m_Bodenart = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("Bodenart");
                    NotifyPropertyChanged("Bodenart");
                    NotifyPropertyChangedFinished("Bodenart");
                }
            }
        }

        [DBModel("byte")]
        [Description("Grundwasserabstand")]
        [EvdaniaMetaData("IsyAbwassertechnischeAnlageDO_GWabstand", -1, false, true, false, false, false, -1, true)]
        public byte? GWabstand
        {
            get { return m_GWabstand; }
            set
            {
                bool changed = false;
                if (value != m_GWabstand)
                {
                    SetModified();
                    m_GWabstand = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("GWabstand");
                    NotifyPropertyChanged("GWabstand");
                    NotifyPropertyChangedFinished("GWabstand");
                }
            }
        }

        [DBModel("short")]
        [Description("Geo-Objektart")]
        [EvdaniaMetaData("IsyAbwassertechnischeAnlageDO_GeoObjektart", -1, false, true, false, false, false, -1, true)]
        public short? GeoObjektart
        {
            get { return m_GeoObjektart; }
            set
            {
                bool changed = false;
                if (value != m_GeoObjektart)
                {
                    SetModified();
                    m_GeoObjektart = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("GeoObjektart");
                    NotifyPropertyChanged("GeoObjektart");
                    NotifyPropertyChangedFinished("GeoObjektart");
                }
            }
        }

        [DBModel("short")]
        [Description("Geo-Objekttyp")]
        [EvdaniaMetaData("IsyAbwassertechnischeAnlageDO_GeoObjekttyp", -1, false, true, false, false, false, -1, true)]
        public short? GeoObjekttyp
        {
            get { return m_GeoObjekttyp; }
            set
            {
                bool changed = false;
                if (value != m_GeoObjekttyp)
                {
                    SetModified();
                    m_GeoObjekttyp = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("GeoObjekttyp");
                    NotifyPropertyChanged("GeoObjekttyp");
                    NotifyPropertyChangedFinished("GeoObjekttyp");
                }
            }
        }

        [DBModel(255)]
        [Description("Koordinatenreferenzsystem der Lage")]
        [EvdaniaMetaData("IsyAbwassertechnischeAnlageDO_GeomCRSLage", -1, false, true, false, false, false, 255, true)]
        public string GeomCRSLage
        {
            get { return m_GeomCRSLage; }
            set
            {
                bool changed = false;
                if ((evdaniaSystem != null) && evdaniaSystem.TrimEnd && (value != null))
                {
                    value = value.TrimEnd(null);
                }
                if (value != m_GeomCRSLage)
                {
                    SetModified();
                    m_GeomCRSLage = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("GeomCRSLage");
                    NotifyPropertyChanged("GeomCRSLage");
                    NotifyPropertyChangedFinished("GeomCRSLage");
                }
            }
        }

        [DBModel(255)]
        [Description("Datenherkunft der Geometrie")]
        [EvdaniaMetaData("IsyAbwassertechnischeAnlageDO_GeomDtHerk", -1, false, true, false, false, false, 255, true)]
        public string GeomDtHerk
        {
            get { return m_GeomDtHerk; }
            set
            {
                bool changed = false;
                if ((evdaniaSystem != null) && evdaniaSystem.TrimEnd && (value != null))
                {
                    value = value.TrimEnd(null);
                }
                if (value != m_GeomDtHerk)
                {
                    SetModified();
                    m_GeomDtHerk = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("GeomDtHerk");
                    NotifyPropertyChanged("GeomDtHerk");
                    NotifyPropertyChangedFinished("GeomDtHerk");
                }
            }
        }

        [DBModel("short")]
        [Description("Höhengenauigkeitsklasse")]
        [EvdaniaMetaData("IsyAbwassertechnischeAnlageDO_GeomHoehenGenKl", -1, false, true, false, false, false, -1, true)]
        public short? GeomHoehenGenKl
        {
            get { return m_GeomHoehenGenKl; }
            set
            {
                bool changed = false;
                if (value != m_GeomHoehenGenKl)
                {
                    SetModified();
                    m_GeomHoehenGenKl = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("GeomHoehenGenKl");
                    NotifyPropertyChanged("GeomHoehenGenKl");
                    NotifyPropertyChangedFinished("GeomHoehenGenKl");
                }
            }
        }

        [DBModel(255)]
        [Description("Kommentar zur Geometrie")]
        [EvdaniaMetaData("IsyAbwassertechnischeAnlageDO_GeomKommentar", -1, false, true, false, false, false, 255, true)]
        public string GeomKommentar
        {
            get { return m_GeomKommentar; }
            set
            {
                bool changed = false;
                if ((evdaniaSystem != null) && evdaniaSystem.TrimEnd && (value != null))
                {
                    value = value.TrimEnd(null);
                }
                if (value != m_GeomKommentar)
                {
                    SetModified();
                    m_GeomKommentar = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("GeomKommentar");
                    NotifyPropertyChanged("GeomKommentar");
                    NotifyPropertyChangedFinished("GeomKommentar");
                }
            }
        }

        [DBModel("short")]
        [Description("Lagegenauigkeitsklasse")]
        [EvdaniaMetaData("IsyAbwassertechnischeAnlageDO_GeomLageGenKl", -1, false, true, false, false, false, -1, true)]
        public short? GeomLageGenKl
        {
            get { return m_GeomLageGenKl; }
            set
            {
                bool changed = false;
                if (value != m_GeomLageGenKl)
                {
                    SetModified();
                    m_GeomLageGenKl = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("GeomLageGenKl");
                    NotifyPropertyChanged("GeomLageGenKl");
                    NotifyPropertyChangedFinished("GeomLageGenKl");
                }
            }
        }

        [DBModel(255)]
        [Description("Vorläufige Bezeichnung")]
        [EvdaniaMetaData("IsyAbwassertechnischeAnlageDO_GeomVorlBez", -1, false, true, false, false, false, 255, true)]
        public string GeomVorlBez
        {
            get { return m_GeomVorlBez; }
            set
            {
                bool changed = false;
                if ((evdaniaSystem != null) && evdaniaSystem.TrimEnd && (value != null))
                {
                    value = value.TrimEnd(null);
                }
                if (value != m_GeomVorlBez)
                {
                    SetModified();
                    m_GeomVorlBez = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("GeomVorlBez");
                    NotifyPropertyChanged("GeomVorlBez");
                    NotifyPropertyChangedFinished("GeomVorlBez");
                }
            }
        }

        [DBModel("bool")]
        [Description("Geometriedaten vorhanden")]
        [EvdaniaMetaData("IsyAbwassertechnischeAnlageDO_HasGeometriedaten", -1, false, true, false, false, false, -1, true)]
        public bool HasGeometriedaten
        {
            get { return m_HasGeometriedaten; }
            set
            {
                bool changed = false;
                if (value != m_HasGeometriedaten)
                {
                    SetModified();
                    m_HasGeometriedaten = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("HasGeometriedaten");
                    NotifyPropertyChanged("HasGeometriedaten");
                    NotifyPropertyChangedFinished("HasGeometriedaten");
                }
            }
        }

        [DBModel(255)]
        [Description("Kommentar zur Lage")]
        [EvdaniaMetaData("IsyAbwassertechnischeAnlageDO_KommentarLage", -1, false, true, false, false, false, 255, true)]
        public string KommentarLage
        {
            get { return m_KommentarLage; }
            set
            {
                bool changed = false;
                if ((evdaniaSystem != null) && evdaniaSystem.TrimEnd && (value != null))
                {
                    value = value.TrimEnd(null);
                }
                if (value != m_KommentarLage)
                {
                    SetModified();
                    m_KommentarLage = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("KommentarLage");
                    NotifyPropertyChanged("KommentarLage");
                    NotifyPropertyChangedFinished("KommentarLage");
                }
            }
        }

        [DBModel(255)]
        [Description("LISA-GUID")]
        [EvdaniaMetaData("IsyAbwassertechnischeAnlageDO_LISA_GUID", -1, false, true, false, false, false, 255, true)]
        public string LISA_GUID
        {
            get { return m_LISA_GUID; }
            set
            {
                bool changed = false;
                if ((evdaniaSystem != null) && evdaniaSystem.TrimEnd && (value != null))
                {
                    value = value.TrimEnd(null);
                }
                if (value != m_LISA_GUID)
                {
                    SetModified();
                    m_LISA_GUID = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("LISA_GUID");
                    NotifyPropertyChanged("LISA_GUID");
                    NotifyPropertyChangedFinished("LISA_GUID");
                }
            }
        }

        [DBModel("byte")]
        [Description("Lage (Oberfläche)")]
        [EvdaniaMetaData("IsyAbwassertechnischeAnlageDO_LageOberflaeche", -1, false, true, false, false, false, -1, true)]
        public byte? LageOberflaeche
        {
            get { return m_LageOberflaeche; }
            set
            {
                bool changed = false;
                if (value != m_LageOberflaeche)
                {
                    SetModified();
                    m_LageOberflaeche = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("LageOberflaeche");
                    NotifyPropertyChanged("LageOberflaeche");
                    NotifyPropertyChangedFinished("LageOberflaeche");
                }
            }
        }

        [DBModel(255)]
        [Description("Ortsteilname")]
        [EvdaniaMetaData("IsyAbwassertechnischeAnlageDO_Ortsteilname", -1, false, true, false, false, false, 255, true)]
        public string Ortsteilname
        {
            get { return m_Ortsteilname; }
            set
            {
                bool changed = false;
                if ((evdaniaSystem != null) && evdaniaSystem.TrimEnd && (value != null))
                {
                    value = value.TrimEnd(null);
                }
                if (value != m_Ortsteilname)
                {
                    SetModified();
                    m_Ortsteilname = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("Ortsteilname");
                    NotifyPropertyChanged("Ortsteilname");
                    NotifyPropertyChangedFinished("Ortsteilname");
                }
            }
        }

        [DBModel("short")]
        [Description("Ortsteilschlüssel")]
        [EvdaniaMetaData("IsyAbwassertechnischeAnlageDO_Ortsteilschluessel", -1, false, true, false, false, false, -1, true)]
        public short? Ortsteilschluessel
        {
            get { return m_Ortsteilschluessel; }
            set
            {
                bool changed = false;
                if (value != m_Ortsteilschluessel)
                {
                    SetModified();
                    m_Ortsteilschluessel = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("Ortsteilschluessel");
                    NotifyPropertyChanged("Ortsteilschluessel");
                    NotifyPropertyChangedFinished("Ortsteilschluessel");
                }
            }
        }

        [DBModel("int?")]
        [Description("Reihenfolge-ID")]
        [EvdaniaMetaData("IsyAbwassertechnischeAnlageDO_ReihenfolgeID", -1, false, true, false, false, false, -1, true)]
        public int? ReihenfolgeID
        {
            get { return m_ReihenfolgeID; }
            set
            {
                bool changed = false;
                if (value != m_ReihenfolgeID)
                {
                    SetModified();
                    m_ReihenfolgeID = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("ReihenfolgeID");
                    NotifyPropertyChanged("ReihenfolgeID");
                    NotifyPropertyChangedFinished("ReihenfolgeID");
                }
            }
        }

        [DBModel(255)]
        [Description("Straßenname")]
        [EvdaniaMetaData("IsyAbwassertechnischeAnlageDO_Strassenname", -1, false, true, false, false, false, 255, true)]
        public string Strassenname
        {
            get { return m_Strassenname; }
            set
            {
                bool changed = false;
                if ((evdaniaSystem != null) && evdaniaSystem.TrimEnd && (value != null))
                {
                    value = value.TrimEnd(null);
                }
                if (value != m_Strassenname)
                {
                    SetModified();
                    m_Strassenname = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("Strassenname");
                    NotifyPropertyChanged("Strassenname");
                    NotifyPropertyChangedFinished("Strassenname");
                }
            }
        }

        [DBModel("short")]
        [Description("Straßenschlüssel")]
        [EvdaniaMetaData("IsyAbwassertechnischeAnlageDO_Strassenschluessel", -1, false, true, false, false, false, -1, true)]
        public short? Strassenschluessel
        {
            get { return m_Strassenschluessel; }
            set
            {
                bool changed = false;
                if (value != m_Strassenschluessel)
                {
                    SetModified();
                    m_Strassenschluessel = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("Strassenschluessel");
                    NotifyPropertyChanged("Strassenschluessel");
                    NotifyPropertyChangedFinished("Strassenschluessel");
                }
            }
        }

        [DBModel("int?")]
        [Description("Straßenschlüssel")]
        [EvdaniaMetaData("IsyAbwassertechnischeAnlageDO_Strassenschluessel1", -1, false, true, false, false, false, -1, true)]
        public int? Strassenschluessel1
        {
            get { return m_Strassenschluessel1; }
            set
            {
                bool changed = false;
                if (value != m_Strassenschluessel1)
                {
                    SetModified();
                    m_Strassenschluessel1 = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("Strassenschluessel1");
                    NotifyPropertyChanged("Strassenschluessel1");
                    NotifyPropertyChangedFinished("Strassenschluessel1");
                }
            }
        }

        [DBModel("bool")]
        [Description("Überschwemmungsgebiet")]
        [EvdaniaMetaData("IsyAbwassertechnischeAnlageDO_UeberschwGebiet", -1, false, true, false, false, false, -1, true)]
        public bool UeberschwGebiet
        {
            get { return m_UeberschwGebiet; }
            set
            {
                bool changed = false;
                if (value != m_UeberschwGebiet)
                {
                    SetModified();
                    m_UeberschwGebiet = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("UeberschwGebiet");
                    NotifyPropertyChanged("UeberschwGebiet");
                    NotifyPropertyChangedFinished("UeberschwGebiet");
                }
            }
        }

        [DBModel("byte")]
        [Description("Wasserschutzzone")]
        [EvdaniaMetaData("IsyAbwassertechnischeAnlageDO_Wasserschutzzone", -1, false, true, false, false, false, -1, true)]
        public byte? Wasserschutzzone
        {
            get { return m_Wasserschutzzone; }
            set
            {
                bool changed = false;
                if (value != m_Wasserschutzzone)
                {
                    SetModified();
                    m_Wasserschutzzone = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("Wasserschutzzone");
                    NotifyPropertyChanged("Wasserschutzzone");
                    NotifyPropertyChangedFinished("Wasserschutzzone");
                }
            }
        }

        #endregion

        #region ISYBAU codes
        // The ISYBAU XML codes of the geo object type and the accuracy classes, which the reference
        // lists (GeoObjektTypType, LagegenauigkeitsklasseType, HoehengenauigkeitsklasseType) and the
        // editors show; stored are the numbers 0, 1, 2 that the ISYBAU import sets.
        private static readonly string[] s_GeoObjekttypCodes = { "P", "L", "F" };
        private static readonly string[] s_LageGenKlCodes = { "OGL1", "OGL2", "OGL3" };
        private static readonly string[] s_HoehenGenKlCodes = { "OGH1", "OGH2", "OGH3" };

        private static string CodeOf(string[] codes, short? value)
        {
            return value.HasValue && value.Value >= 0 && value.Value < codes.Length ? codes[value.Value] : null;
        }

        private static short? ValueOf(string[] codes, string code)
        {
            int i = Array.IndexOf(codes, code);
            return i < 0 ? null : (short)i;
        }

        [Browsable(false)]
        public string GeoObjekttypStr
        {
            get { return CodeOf(s_GeoObjekttypCodes, GeoObjekttyp); }
            set { GeoObjekttyp = ValueOf(s_GeoObjekttypCodes, value); }
        }

        [Browsable(false)]
        public string GeomLageGenKlStr
        {
            get { return CodeOf(s_LageGenKlCodes, GeomLageGenKl); }
            set { GeomLageGenKl = ValueOf(s_LageGenKlCodes, value); }
        }

        [Browsable(false)]
        public string GeomHoehenGenKlStr
        {
            get { return CodeOf(s_HoehenGenKlCodes, GeomHoehenGenKl); }
            set { GeomHoehenGenKl = ValueOf(s_HoehenGenKlCodes, value); }
        }
        #endregion
    }
}
