using System;
using System.ComponentModel;
using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;
using Evdania.Extran.Database;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Schacht nach ISYBAU; verweist über den Namen auf den Schacht (Knoten) des Kanalnetzes, zu
    /// dessen Objekten er gehört.
    /// </summary>
    [Serializable]
    [Description("ISYBAU-Schacht")]
    [DBModel("IsySchacht", true)]
    public class IsySchachtDO : IsyStammKnotenTypeDO
    {
        protected string m_Schacht;
        protected string m_SchachtOld;
        private KnotenDO m_SchachtRef;
        public static ValidationRule<IsySchachtDO> ruleIsySchachtSchachtRef =
            new ValidationRule<IsySchachtDO>(
                entity => ruleIsySchachtSchachtRef.Validate(entity, entity.m_SchachtRef),
                new CheckReference
                {
                    Reference = nameof(Schacht),
                    Typ = ValidationType.Error,
                    Optional = true,
                    Category = "Isybau",
                    ErrorNumber = ""
                });

        public IsySchachtDO()
        {
        }

        public override int GetHelpId()
        {
            return 0;
        }

        /// <summary>Name des Schachts im Kanalnetz.</summary>
        [DBModel(30)]
        [Description("Schacht")]
        [EvdaniaMetaData("IsySchachtDO_Schacht", -1, false, true, false, false, true, 30, true)]
        public string Schacht
        {
            get { return m_Schacht; }
            set
            {
                bool changed = false;
                if ((evdaniaSystem != null) && evdaniaSystem.TrimEnd && (value != null))
                {
                    value = value.TrimEnd(null);
                }
                if (value != m_Schacht)
                {
                    SetModified();
                    m_Schacht = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("Schacht");
                }
                SetReferenceName(ref m_SchachtRef, m_Schacht);
                ruleIsySchachtSchachtRef.IsValid(this);
                if (changed)
                {
                    NotifyPropertyChanged("Schacht");
                    NotifyPropertyChanged("SchachtRef");
                    NotifyPropertyChangedFinished("Schacht");
                }
            }
        }

        [Description("Referenz")]
        public KnotenDO SchachtRef
        {
            get { return m_SchachtRef; }
            set
            {
                bool changed = value != m_SchachtRef;
                if (changed)
                {
                    NotifyPropertyChangedStarted("SchachtRef");
                }
                string name = m_Schacht;
                SetReference(ref m_SchachtRef, ref m_Schacht, value);
                ruleIsySchachtSchachtRef.IsValid(this);
                if (changed)
                {
                    SetModified();
                    NotifyPropertyChanged("SchachtRef");
                    NotifyPropertyChangedFinished("SchachtRef");
                    if (name != m_Schacht)
                        NotifyPropertyChanged("Schacht");
                }
            }
        }

        #region DB methods
        protected override bool ResultOutput
        {
            get { return false; }
        }

        protected override bool ModelOutput
        {
            get { return true; }
        }

        protected override string ResultTable
        {
            get { return "IsySchacht"; }
        }

        protected override void ExecuteDbCommand<DBAttributeTyp>(System.Data.Common.DbCommand command)
        {
            // Der ISYBAU-Schacht hat keine Ergebnisdaten; nur die Stammdaten werden geschrieben.
            if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
                return;
            command.Parameters["@Schacht"].Value = Schacht;
            command.Parameters["@Rechts"].Value = Rechts;
            command.Parameters["@Hoch"].Value = Hoch;
            command.Parameters["@Hoehe"].Value = Hoehe;
            command.Parameters["@Strang"].Value = Strang;
            command.Parameters["@Geometry"].Value = BLOBConverter.ToBLOB(Geometry);
            command.Parameters["@Typ"].Value = Typ;
            command.Parameters["@AlteObjektbez"].Value = AlteObjektbez;
            command.Parameters["@LISA_GUID"].Value = LISA_GUID;
            command.Parameters["@ReihenfolgeID"].Value = ReihenfolgeID;
            command.Parameters["@Status"].Value = Status;
            command.Parameters["@Baujahr"].Value = Baujahr;
            command.Parameters["@Entwaesserungsart"].Value = Entwaesserungsart;
            command.Parameters["@Strassenschluessel"].Value = Strassenschluessel;
            command.Parameters["@Strassenname"].Value = Strassenname;
            command.Parameters["@Ortsteilschluessel"].Value = Ortsteilschluessel;
            command.Parameters["@Ortsteilname"].Value = Ortsteilname;
            command.Parameters["@LageOberflaeche"].Value = LageOberflaeche;
            command.Parameters["@KommentarLage"].Value = KommentarLage;
            command.Parameters["@UeberschwGebiet"].Value = UeberschwGebiet;
            command.Parameters["@Abwasserart"].Value = Abwasserart;
            command.Parameters["@AbwasserartWGS"].Value = AbwasserartWGS;
            command.Parameters["@GWabstand"].Value = GWabstand;
            command.Parameters["@Wasserschutzzone"].Value = Wasserschutzzone;
            command.Parameters["@Bodenart"].Value = Bodenart;
            command.Parameters["@GeomVorlBez"].Value = GeomVorlBez;
            command.Parameters["@GeoObjektart"].Value = GeoObjektart;
            command.Parameters["@GeoObjekttyp"].Value = GeoObjekttyp;
            command.Parameters["@GeomLageGenKl"].Value = GeomLageGenKl;
            command.Parameters["@GeomHoehenGenKl"].Value = GeomHoehenGenKl;
            command.Parameters["@GeomDtHerk"].Value = GeomDtHerk;
            command.Parameters["@GeomKommentar"].Value = GeomKommentar;
            command.Parameters["@HasGeometriedaten"].Value = HasGeometriedaten;
            command.Parameters["@GeomCRSLage"].Value = GeomCRSLage;
            command.Parameters["@Strassenschluessel1"].Value = Strassenschluessel1;
            command.Parameters["@Color"].Value = Color;
            command.Parameters["@ColorIndex"].Value = ColorIndex;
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
            m_SchachtOld = m_Schacht;
            m_RechtsOld = m_Rechts;
            m_HochOld = m_Hoch;
            m_HoeheOld = m_Hoehe;
            m_StrangOld = m_Strang;
            m_GeometryOld = m_Geometry;
            m_TypOld = m_Typ;
            m_AlteObjektbezOld = m_AlteObjektbez;
            m_LISA_GUIDOld = m_LISA_GUID;
            m_ReihenfolgeIDOld = m_ReihenfolgeID;
            m_StatusOld = m_Status;
            m_BaujahrOld = m_Baujahr;
            m_EntwaesserungsartOld = m_Entwaesserungsart;
            m_StrassenschluesselOld = m_Strassenschluessel;
            m_StrassennameOld = m_Strassenname;
            m_OrtsteilschluesselOld = m_Ortsteilschluessel;
            m_OrtsteilnameOld = m_Ortsteilname;
            m_LageOberflaecheOld = m_LageOberflaeche;
            m_KommentarLageOld = m_KommentarLage;
            m_UeberschwGebietOld = m_UeberschwGebiet;
            m_AbwasserartOld = m_Abwasserart;
            m_AbwasserartWGSOld = m_AbwasserartWGS;
            m_GWabstandOld = m_GWabstand;
            m_WasserschutzzoneOld = m_Wasserschutzzone;
            m_BodenartOld = m_Bodenart;
            m_GeomVorlBezOld = m_GeomVorlBez;
            m_GeoObjektartOld = m_GeoObjektart;
            m_GeoObjekttypOld = m_GeoObjekttyp;
            m_GeomLageGenKlOld = m_GeomLageGenKl;
            m_GeomHoehenGenKlOld = m_GeomHoehenGenKl;
            m_GeomDtHerkOld = m_GeomDtHerk;
            m_GeomKommentarOld = m_GeomKommentar;
            m_HasGeometriedatenOld = m_HasGeometriedaten;
            m_GeomCRSLageOld = m_GeomCRSLage;
            m_Strassenschluessel1Old = m_Strassenschluessel1;
            m_ColorOld = m_Color;
            m_ColorIndexOld = m_ColorIndex;
            m_NameOld = m_Name;
            KommentarOld = Kommentar;
        }

        protected override void CopyFromOld()
        {
            Schacht = m_SchachtOld;
            Rechts = m_RechtsOld;
            Hoch = m_HochOld;
            Hoehe = m_HoeheOld;
            Strang = m_StrangOld;
            Geometry = m_GeometryOld;
            Typ = m_TypOld;
            AlteObjektbez = m_AlteObjektbezOld;
            LISA_GUID = m_LISA_GUIDOld;
            ReihenfolgeID = m_ReihenfolgeIDOld;
            Status = m_StatusOld;
            Baujahr = m_BaujahrOld;
            Entwaesserungsart = m_EntwaesserungsartOld;
            Strassenschluessel = m_StrassenschluesselOld;
            Strassenname = m_StrassennameOld;
            Ortsteilschluessel = m_OrtsteilschluesselOld;
            Ortsteilname = m_OrtsteilnameOld;
            LageOberflaeche = m_LageOberflaecheOld;
            KommentarLage = m_KommentarLageOld;
            UeberschwGebiet = m_UeberschwGebietOld;
            Abwasserart = m_AbwasserartOld;
            AbwasserartWGS = m_AbwasserartWGSOld;
            GWabstand = m_GWabstandOld;
            Wasserschutzzone = m_WasserschutzzoneOld;
            Bodenart = m_BodenartOld;
            GeomVorlBez = m_GeomVorlBezOld;
            GeoObjektart = m_GeoObjektartOld;
            GeoObjekttyp = m_GeoObjekttypOld;
            GeomLageGenKl = m_GeomLageGenKlOld;
            GeomHoehenGenKl = m_GeomHoehenGenKlOld;
            GeomDtHerk = m_GeomDtHerkOld;
            GeomKommentar = m_GeomKommentarOld;
            HasGeometriedaten = m_HasGeometriedatenOld;
            GeomCRSLage = m_GeomCRSLageOld;
            Strassenschluessel1 = m_Strassenschluessel1Old;
            Color = m_ColorOld;
            ColorIndex = m_ColorIndexOld;
            Name = m_NameOld;
            Kommentar = KommentarOld;
        }

        public override void CheckReferences()
        {
            base.CheckReferences();
            SetReferenceName(ref m_SchachtRef, m_Schacht);
            ruleIsySchachtSchachtRef.IsValid(this);
        }
        #endregion
    }
}
