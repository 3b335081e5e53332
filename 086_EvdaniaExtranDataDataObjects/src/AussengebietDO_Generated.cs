/*
 * Holds the persisted attributes of the catchment object, several with a second "Old" copy, plus
 * static validation rules and property accessors. The accessors round or trim incoming values,
 * keep name strings and object references in step, and raise started, changed and finished
 * notifications on a real change. Values flow out through ExecuteDbCommand into command
 * parameters, in a result variant and a master-data variant, and to and from AussengebietHec
 * transfer objects. Copy2Old snapshots the editable fields and CopyFromOld writes them back
 * through the setters. Validate runs the attribute rules and ANDs their results.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using Evdania.Extran.Simulation;
using Evdania.Extran.Database;
using Evdania.Basestructures;
using NetTopologySuite.Geometries;
using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;
using Evdania.Extran.Data.HECDataObjects;
using Evdania.Extran.Data.DataObjects.Properties;

namespace Evdania.Extran.Data.DataObjects
{
    public partial class AussengebietDO : ModellObjektDO, IProjectableGeometry, IPunctualGeometry, IHeigthTransformable, ITabelle, IGipsObjectExt
    {
        #region Attribute

        /// <summary>
        /// Bezeichnung des Regenschreibers
        /// </summary>
        protected string m_Regenschreiber; 
        /// <summary>
        /// Bezeichnung des Regenschreibers
        /// </summary> 
        protected string m_RegenschreiberOld;

        /// <summary>
        /// Resolved object for the name in m_Regenschreiber. SetReferenceName and SetReference keep
        /// the two in step, and only the name has an Old copy, so a restore re-resolves the object.
        /// </summary>
        private RegenschreiberDO m_RegenschreiberRef;

        /// <summary>
        /// Höhe oben
        /// </summary>
        protected double m_HoeheOben; 
        /// <summary>
        /// Höhe oben
        /// </summary> 
        protected double m_HoeheObenOld;

        /// <summary>
        /// Höhe unten
        /// </summary>
        protected double m_HoeheUnten; 
        /// <summary>
        /// Höhe unten
        /// </summary> 
        protected double m_HoeheUntenOld;

        /// <summary>
        /// Name of the linked time pattern; the Old copy is what CopyFromOld restores.
        /// </summary>
        protected string m_Zeitmuster; 
        protected string m_ZeitmusterOld;

        /// <summary>
        /// Resolved ZeitmusterDO. Whether it is null decides whether GetBasisabfluß scales by the
        /// pattern factor and whether TagesganglinieBerechnen reads one.
        /// </summary>
        private ZeitmusterDO m_ZeitmusterRef;

        /// <summary>
        /// Zufluss (konstant oder verknüpft mit einem Zeitmuster)
        /// </summary>
        protected double m_BasisZufluss; 
        /// <summary>
        /// Zufluss (konstant oder verknüpft mit einem Zeitmuster)
        /// </summary> 
        protected double m_BasisZuflussOld;

        /// <summary>
        /// Entfernung Einleitstelle zur Wasserscheide.
        /// </summary>
        protected int m_FliessLaenge; 
        /// <summary>
        /// Entfernung Einleitstelle zur Wasserscheide.
        /// </summary> 
        protected int m_FliessLaengeOld;

        /// <summary>
        /// Pairs of CN value (Key, 25..100 by rule) and area in ha (Value, positive by rule).
        /// Gesamtflaeche and CNMittelwert are derived from it; it has no Old copy and is not part
        /// of Copy2Old.
        /// </summary>
        protected FullyObservableCollection<EvdaniaKeyValuePair<double,double>> m_Tabelle; 

        /// <summary>
        /// Name of the connected node, with its Old copy for CopyFromOld.
        /// </summary>
        protected string m_Schacht; 
        protected string m_SchachtOld;

        /// <summary>
        /// Resolved node, typed as KnotenDO; CheckSchachtKanalart additionally tests for SchachtDO,
        /// and CheckHoeheUnten and CalcPosition read its Sohlhoehe and coordinates.
        /// </summary>
        private KnotenDO m_SchachtRef;

        /// <summary>
        /// Table name without Old copy, rule or database parameter in this class.
        /// </summary>
        protected string m_NameTabelle; 

        /// <summary>
        /// Berechnungsverfahren
        /// </summary>
        protected EAussengebietVerfahren m_Verfahren; 
        /// <summary>
        /// Berechnungsverfahren
        /// </summary> 
        protected EAussengebietVerfahren m_VerfahrenOld;

        /// <summary>
        /// Gefälle
        /// </summary>
        protected double? m_Gefaelle = 0; 
        /// <summary>
        /// Gefälle
        /// </summary> 
        protected double? m_GefaelleOld;

        /// <summary>
        /// Result value written only by the result command; its rule requires it to be at least 0.
        /// </summary>
        protected double m_Abfluss;

        /// <summary>
        /// Basisabflussvolumen des Aussengebiets
        /// </summary>
        protected double? m_BasisAbflussVolumen = 0;

        /// <summary>
        /// Nettoniederschlag
        /// </summary>
        protected double? m_Nettoniederschlag = 0;

        /// <summary>
        /// Result value without a rule; its setter rounds it to 2 decimals.
        /// </summary>
        protected double? m_MittlAbflussbeiwert = 0;

        /// <summary>
        /// The single point behind XKoordinate and YKoordinate; it is stored as a BLOB in both
        /// database commands.
        /// </summary>
        protected Point m_Geometry; 
        protected Point m_GeometryOld;

        #endregion

        #region Attributvalidierung

        /// <summary>
        /// Regel für das Attribut AussengebietRegenschreiberRef.<br />
        /// 
        /// 
        /// </summary>
        public static ValidationRule<AussengebietDO> ruleAussengebietRegenschreiberRef = new ValidationRule<AussengebietDO>(
            entity   => ruleAussengebietRegenschreiberRef.Validate(entity, entity.m_RegenschreiberRef),
            new CheckReference {
            Reference = "Regenschreiber",
            Typ = ValidationType.Error,
            Optional = false,
            Category = "Hystem",
            ErrorNumber = "",
            }
            , "ruleAussengebietRegenschreiberRef".GetHashCode(), "Regenschreiber");

        /// <summary>
        /// Regel für das Attribut AussengebietHoeheOben.<br />
        /// Höhe oben darf nicht kleiner oder gleich Höhe unten sein.
        /// </summary>
        public static ValidationRule<AussengebietDO> ruleAussengebietHoeheOben = new ValidationRule<AussengebietDO>(
            entity   => ruleAussengebietHoeheOben.Validate(entity, entity.HoeheOben),
            new CheckCondition<AussengebietDO> {
            Condition = delegate (AussengebietDO Me) {
            // Strictly greater: equal heights fail, e.g. 100.0 over 100.0. The rule is registered
            // for HoeheOben but also reads HoeheUnten.
            return (Me.HoeheOben > Me.HoeheUnten);},
            Message = EvdaniaObjektDO.GetResourceString("AussengebietDO_HoeheOben_ConditionValidator1"),
            Typ = ValidationType.Error,
            Category = "Hystem",
            }
            , "ruleAussengebietHoeheOben".GetHashCode(), "HoeheOben");

        /// <summary>
        /// Regel für das Attribut AussengebietHoeheUnten.<br />
        /// Höhe unten darf nicht tiefer sein als die Schachtsohle.
        /// </summary>
        public static ValidationRule<AussengebietDO> ruleAussengebietHoeheUnten = new ValidationRule<AussengebietDO>(
            entity   => ruleAussengebietHoeheUnten.Validate(entity, entity.HoeheUnten),
            new CheckCondition<AussengebietDO> {
            Condition = delegate (AussengebietDO Me) {
            // Delegates to CheckHoeheUnten, which compares with the connected node's Sohlhoehe; a
            // missing node passes.
            return (Me.CheckHoeheUnten());},
            Message = EvdaniaObjektDO.GetResourceString("AussengebietDO_HoeheUnten_ConditionValidator1"),
            Typ = ValidationType.Error,
            Category = "Hystem",
            }
            , "ruleAussengebietHoeheUnten".GetHashCode(), "HoeheUnten");

        /// <summary>
        /// Regel für das Attribut AussengebietZeitmuster.<br />
        /// Falls Zeitmuster vorhanden: einen Faktor für Monat angeben, Faktoren für die anderen Zeitklassen sind optional.
        /// </summary>
        public static ValidationRule<AussengebietDO> ruleAussengebietZeitmuster = new ValidationRule<AussengebietDO>(
            entity   => ruleAussengebietZeitmuster.Validate(entity, entity.Zeitmuster),
            new CheckCondition<AussengebietDO> {
            Condition = delegate (AussengebietDO Me) {
            // First of two warnings under the Zeitmuster name: a referenced pattern needs monthly
            // factors.
            return (Me.CheckZeitmusterMonat());},
            Message = EvdaniaObjektDO.GetResourceString("AussengebietDO_Zeitmuster_ConditionValidator1"),
            Typ = ValidationType.Warning,
            Category = "Extran",
            }, 
            new CheckCondition<AussengebietDO> {
            Condition = delegate (AussengebietDO Me) {
            // Second warning: monthly factors present together with hourly, weekend or weekday
            // factor lists, as tested by CheckZeitmusterNurMonat.
            return (Me.CheckZeitmusterNurMonat());},
            Message = EvdaniaObjektDO.GetResourceString("AussengebietDO_Zeitmuster_ConditionValidator2"),
            Typ = ValidationType.Warning,
            Category = "Extran",
            }
            , "ruleAussengebietZeitmuster".GetHashCode(), "Zeitmuster");

        /// <summary>
        /// Regel für das Attribut AussengebietZeitmusterRef.<br />
        /// 
        /// 
        /// </summary>
        public static ValidationRule<AussengebietDO> ruleAussengebietZeitmusterRef = new ValidationRule<AussengebietDO>(
            entity   => ruleAussengebietZeitmusterRef.Validate(entity, entity.m_ZeitmusterRef),
            new CheckReference {
            Reference = "Zeitmuster",
            Typ = ValidationType.Error,
            Optional = true,
            Category = "Extran",
            ErrorNumber = "",
            }
            , "ruleAussengebietZeitmusterRef".GetHashCode(), "Zeitmuster");

        /// <summary>
        /// Regel für das Attribut AussengebietBasisZufluss.<br />
        /// Basiszufluss muss >=0 sein (kein Zeitmuster)
        /// </summary>
        public static ValidationRule<AussengebietDO> ruleAussengebietBasisZufluss = new ValidationRule<AussengebietDO>(
            entity   => ruleAussengebietBasisZufluss.Validate(entity, entity.BasisZufluss),
            new CheckDouble {
            Lower=0,
            IncludeBoundaries = true,
            Typ = ValidationType.Error,
            Category = "Extran",
            }
            , "ruleAussengebietBasisZufluss".GetHashCode(), "BasisZufluss");

        /// <summary>
        /// Regel für das Attribut AussengebietFliessLaenge.<br />
        /// Fließlänge muss größer 0 sein
        /// </summary>
        public static ValidationRule<AussengebietDO> ruleAussengebietFliessLaenge = new ValidationRule<AussengebietDO>(
            entity   => ruleAussengebietFliessLaenge.Validate(entity, entity.FliessLaenge),
            new CheckInt {
            Lower=0,
            IncludeBoundaries = false,
            Typ = ValidationType.Error,
            Category = "Hystem",
            }
            , "ruleAussengebietFliessLaenge".GetHashCode(), "FliessLaenge");

        /// <summary>
        /// Regel für das Attribut AussengebietTabelle.<br />
        /// Tabelle muss Werte von 25-100 enthalten(CN Wert). <br />
        /// Tabelle enthält negative Flächen.<br />
        /// Tabelle ist leer.<br />
        /// </summary>
        public static ValidationRule<AussengebietDO> ruleAussengebietTabelle = new ValidationRule<AussengebietDO>(
            entity   => ruleAussengebietTabelle.Validate(entity, entity.Tabelle),
            new CheckCondition<AussengebietDO> {
            Condition = delegate (AussengebietDO Me) {
            // The key-range check here and the positive-area check below are errors; the emptiness
            // check after them is only a warning.
            return (Me.CheckTabelleKey());},
            Message = EvdaniaObjektDO.GetResourceString("AussengebietDO_Tabelle_ConditionValidator1"),
            Typ = ValidationType.Error,
            Category = "Hystem",
            }, 
            new CheckCondition<AussengebietDO> {
            Condition = delegate (AussengebietDO Me) {
            // A zero area fails just like a negative one.
            return (Me.CheckTabelleValue());},
            Message = EvdaniaObjektDO.GetResourceString("AussengebietDO_Tabelle_ConditionValidator2"),
            Typ = ValidationType.Error,
            Category = "Hystem",
            }, 
            new CheckCondition<AussengebietDO> {
            Condition = delegate (AussengebietDO Me) {
            // Warning only, and the only table check that also fails for a null table.
            return (Me.CheckTabelleCount());},
            Message = EvdaniaObjektDO.GetResourceString("AussengebietDO_Tabelle_ConditionValidator3"),
            Typ = ValidationType.Warning,
            Category = "Hystem",
            }
            , "ruleAussengebietTabelle".GetHashCode(), "Tabelle");

        /// <summary>
        /// Regel für das Attribut AussengebietSchacht.<br />
        /// Aussengebiet darf nicht an SW-Haltung angeschlossen werden, wenn Kanalart 2 ist.
        /// </summary>
        public static ValidationRule<AussengebietDO> ruleAussengebietSchacht = new ValidationRule<AussengebietDO>(
            entity   => ruleAussengebietSchacht.Validate(entity, entity.Schacht),
            new CheckCondition<AussengebietDO> {
            Condition = delegate (AussengebietDO Me) {
            // Warning that depends on the system's FlaechenAnSwHaltung setting and the node's
            // Kanalart.
            return (Me.CheckSchachtKanalart());},
            Message = EvdaniaObjektDO.GetResourceString("AussengebietDO_Schacht_ConditionValidator1"),
            Typ = ValidationType.Warning,
            Category = "Hystem",
            }
            , "ruleAussengebietSchacht".GetHashCode(), "Schacht");

        /// <summary>
        /// Regel für das Attribut AussengebietSchachtRef.<br />
        /// 
        /// 
        /// </summary>
        public static ValidationRule<AussengebietDO> ruleAussengebietSchachtRef = new ValidationRule<AussengebietDO>(
            entity   => ruleAussengebietSchachtRef.Validate(entity, entity.m_SchachtRef),
            new CheckReference {
            Reference = "Schacht",
            Typ = ValidationType.Warning,
            Optional = false,
            Category = "Extran",
            ErrorNumber = "",
            }
            , "ruleAussengebietSchachtRef".GetHashCode(), "Schacht");

        /// <summary>
        /// Regel für das Attribut AussengebietGefaelle.<br />
        /// Die Gefälle muss zwischen 0.1 und 1000 liegen.<br />
        /// Bsp.: Gefälle = differenz geländeh./Fließlänge <br />
        /// Das Gefaelle der Fließwege darf max. 20% betragen <br />
        ///
        /// </summary>
        public static ValidationRule<AussengebietDO> ruleAussengebietGefaelle = new ValidationRule<AussengebietDO>(
            entity   => ruleAussengebietGefaelle.Validate(entity, entity.Gefaelle),
            new CheckDouble {
            Lower=0.100,
            Upper=1000,
            IncludeBoundaries = true,
            Typ = ValidationType.Error,
            Category = "HYSTEM",
            }, 
            new CheckCondition<AussengebietDO> {
            Condition = delegate (AussengebietDO Me) {
            // A warning on top of the 0.1..1000 error range above: a slope of 25 passes the range
            // but warns, 20 passes both checks, and 0.05 fails the range.
            return (Me.CheckGefaelleMax());},
            Message = EvdaniaObjektDO.GetResourceString("AussengebietDO_Gefaelle_ConditionValidator1"),
            Typ = ValidationType.Warning,
            }
            , "ruleAussengebietGefaelle".GetHashCode(), "Gefaelle");

        /// <summary>
        /// Regel für das Attribut AussengebietGesamtflaeche.<br />
        /// Gesamtflaeche wird als Warning ausgewiesen, wenn sie kleiner als 5 Hektar ist.
        /// </summary>
        public static ValidationRule<AussengebietDO> ruleAussengebietGesamtflaeche = new ValidationRule<AussengebietDO>(
            entity   => ruleAussengebietGesamtflaeche.Validate(entity, entity.Gesamtflaeche),
            new CheckCondition<AussengebietDO> {
            Condition = delegate (AussengebietDO Me) {
            // Warning below 5 ha; empty or null tables pass here and are left to the table rule.
            return (Me.CheckGesamtflaeche());},
            Message = EvdaniaObjektDO.GetResourceString("AussengebietDO_Gesamtflaeche_ConditionValidator1"),
            Typ = ValidationType.Warning,
            Category = "Hystem",
            }
            , "ruleAussengebietGesamtflaeche".GetHashCode(), "Gesamtflaeche");

        /// <summary>
        /// Regel für das Attribut AussengebietAbfluss.<br />
        /// 
        /// 
        /// </summary>
        public static ValidationRule<AussengebietDO> ruleAussengebietAbfluss = new ValidationRule<AussengebietDO>(
            entity   => ruleAussengebietAbfluss.Validate(entity, entity.Abfluss),
            new CheckDouble {
            Lower=0,
            IncludeBoundaries = true,
            Typ = ValidationType.Error,
            Category = "Hystem",
            }
            , "ruleAussengebietAbfluss".GetHashCode(), "Abfluss");

        /// <summary>
        /// Regel für das Attribut Aussengebiet.<br />
        /// 
        /// 
        /// </summary>
        public static ValidationRule<AussengebietDO> ruleAussengebiet = new ValidationRule<AussengebietDO>(
            entity   => ruleAussengebiet.Validate(entity, entity.Name),
            new CheckUnique<AussengebietDO> {
            Typ = ValidationType.Error,
            }
            , "ruleAussengebiet".GetHashCode(), "");

        #endregion Attributvalidierung

        #region Attributzugriff

        /// <summary>
        /// Bezeichnung des Regenschreibers
        /// </summary>
        [Extran.Database.ResultOutputAttribute(30)]
        [Extran.Database.DBModelAttribute(30)]
        [Description("Bezeichnung des Regenschreibers")]
        [EvdaniaMetaData("AussengebietDO_Regenschreiber", -1, true, true, false, false, true, 30, true) ]
        public string Regenschreiber
        {
            get
            {
                return m_Regenschreiber;
            }
            // Trims trailing blanks when the system's TrimEnd flag is set. It then re-resolves
            // m_RegenschreiberRef from the name and re-checks the reference rule on every
            // assignment, even an unchanged one. Started, changed and finished notifications,
            // including one for RegenschreiberRef, are raised only on a real change.
            set
            {
                bool valChanged = false;
                if(evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null)
                    value = value.TrimEnd();
                if ( value != m_Regenschreiber )
                {
                    SetModified();
                    m_Regenschreiber = value;
                    valChanged = true;
                }
                if ( valChanged )
                    NotifyPropertyChangedStarted("Regenschreiber");

                SetReferenceName<RegenschreiberDO>(ref m_RegenschreiberRef, m_Regenschreiber); 
                ruleAussengebietRegenschreiberRef.IsValid(this);
                if ( valChanged )
                {
                    NotifyPropertyChanged("Regenschreiber");
                    NotifyPropertyChanged("RegenschreiberRef");
                    NotifyPropertyChangedFinished("Regenschreiber");
                }
            }
        }
        /// <summary>
        /// Referenz
        /// </summary>
        [Extran.Database.ResultOutputAttribute("int?")]
        [Extran.Database.DBModelAttribute("int?")]
        [Description("Referenz")]
        public RegenschreiberDO RegenschreiberRef
        {
            get
            {
                return m_RegenschreiberRef;
            }
            // SetReference updates the reference and the name field together. The Regenschreiber
            // notification follows only if the name actually changed, and SetModified runs after
            // the swap, only on a change.
            set
            {
                bool valChanged = !(value == m_RegenschreiberRef);
                if ( valChanged )
                    NotifyPropertyChangedStarted("RegenschreiberRef");

                string oldValue = m_Regenschreiber;
                SetReference<RegenschreiberDO>(ref m_RegenschreiberRef, ref m_Regenschreiber, value);
                ruleAussengebietRegenschreiberRef.IsValid(this);
                if ( valChanged )
                {
                    SetModified();
                    NotifyPropertyChanged("RegenschreiberRef");
                    NotifyPropertyChangedFinished("RegenschreiberRef");
                    if ( oldValue != m_Regenschreiber )
                        NotifyPropertyChanged("Regenschreiber");
                }
            }
        }
        /// <summary>
        /// Höhe oben
        /// </summary>
        [Extran.Database.ResultOutputAttribute("double")]
        [Extran.Database.DBModelAttribute("double")]
        [Description("Höhe oben")]
        [Unit("m_NN", "m NN", "Meter über Normalnull ")]
        [EvdaniaMetaData("AussengebietDO_HoeheOben", 3, false, true, false, false, false, -1, true) ]
        public double HoeheOben
        {
            get
            {
                return m_HoeheOben;
            }
            // Rounds to 3 decimals before comparing, so 100.0004 against a stored 100.0 is no
            // change and raises nothing. The HoeheOben rule is re-evaluated on every assignment.
            set
            {
                bool valChanged = false;
                value = Math.Round(value, 3);
                if (value != m_HoeheOben)
                {
                    SetModified();
                    m_HoeheOben = Math.Round(value, 3);
                    valChanged = true;
                }
                if ( valChanged )
                    NotifyPropertyChangedStarted("HoeheOben");

                ruleAussengebietHoeheOben.IsValid(this);
                if ( valChanged )
                {
                    NotifyPropertyChanged("HoeheOben");
                    NotifyPropertyChangedFinished("HoeheOben");
                }
            }
        }
        /// <summary>
        /// Höhe unten
        /// </summary>
        [Extran.Database.ResultOutputAttribute("double")]
        [Extran.Database.DBModelAttribute("double")]
        [Description("Höhe unten")]
        [Unit("m_NN", "m NN", "Meter über Normalnull ")]
        [EvdaniaMetaData("AussengebietDO_HoeheUnten", 3, false, true, false, false, false, -1, true) ]
        public double HoeheUnten
        {
            get
            {
                return m_HoeheUnten;
            }
            // Same rounding as HoeheOben. Only ruleAussengebietHoeheUnten runs here, so the
            // HoeheOben rule, which also reads this value, is re-checked only when HoeheOben is
            // set or Validate runs.
            set
            {
                bool valChanged = false;
                value = Math.Round(value, 3);
                if (value != m_HoeheUnten)
                {
                    SetModified();
                    m_HoeheUnten = Math.Round(value, 3);
                    valChanged = true;
                }
                if ( valChanged )
                    NotifyPropertyChangedStarted("HoeheUnten");

                ruleAussengebietHoeheUnten.IsValid(this);
                if ( valChanged )
                {
                    NotifyPropertyChanged("HoeheUnten");
                    NotifyPropertyChangedFinished("HoeheUnten");
                }
            }
        }
        [Extran.Database.ResultOutputAttribute(30)]
        [Extran.Database.DBModelAttribute(30)]
        [Description("")]
        [EvdaniaMetaData("AussengebietDO_Zeitmuster", -1, true, true, false, false, true, 30, true) ]
        public string Zeitmuster
        {
            get
            {
                return m_Zeitmuster;
            }
            // Same flow as Regenschreiber; both the Zeitmuster content rule and the optional
            // reference rule are evaluated on every assignment.
            set
            {
                bool valChanged = false;
                if(evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null)
                    value = value.TrimEnd();
                if ( value != m_Zeitmuster )
                {
                    SetModified();
                    m_Zeitmuster = value;
                    valChanged = true;
                }
                if ( valChanged )
                    NotifyPropertyChangedStarted("Zeitmuster");

                SetReferenceName<ZeitmusterDO>(ref m_ZeitmusterRef, m_Zeitmuster); 
                ruleAussengebietZeitmuster.IsValid(this);
                ruleAussengebietZeitmusterRef.IsValid(this);
                if ( valChanged )
                {
                    NotifyPropertyChanged("Zeitmuster");
                    NotifyPropertyChanged("ZeitmusterRef");
                    NotifyPropertyChangedFinished("Zeitmuster");
                }
            }
        }
        /// <summary>
        /// Referenz
        /// </summary>
        [Extran.Database.ResultOutputAttribute("int?")]
        [Extran.Database.DBModelAttribute("int?")]
        [Description("Referenz")]
        public ZeitmusterDO ZeitmusterRef
        {
            get
            {
                return m_ZeitmusterRef;
            }
            // Mirrors RegenschreiberRef for the time pattern, keeping m_Zeitmuster in step with
            // the chosen object.
            set
            {
                bool valChanged = !(value == m_ZeitmusterRef);
                if ( valChanged )
                    NotifyPropertyChangedStarted("ZeitmusterRef");

                string oldValue = m_Zeitmuster;
                SetReference<ZeitmusterDO>(ref m_ZeitmusterRef, ref m_Zeitmuster, value);
                ruleAussengebietZeitmusterRef.IsValid(this);
                if ( valChanged )
                {
                    SetModified();
                    NotifyPropertyChanged("ZeitmusterRef");
                    NotifyPropertyChangedFinished("ZeitmusterRef");
                    if ( oldValue != m_Zeitmuster )
                        NotifyPropertyChanged("Zeitmuster");
                }
            }
        }
        /// <summary>
        /// Zufluss (konstant oder verknüpft mit einem Zeitmuster)
        /// </summary>
        [Extran.Database.ResultOutputAttribute("double")]
        [Extran.Database.DBModelAttribute("double")]
        [Description("Zufluss (konstant oder verknüpft mit einem Zeitmuster)")]
        [Unit("l_pro_s_ha", "l/(s*ha)", "Liter pro Sekunde und Hektar")]
        [EvdaniaMetaData("AussengebietDO_BasisZufluss", 2, false, true, false, false, false, -1, true) ]
        public double BasisZufluss
        {
            get
            {
                return m_BasisZufluss;
            }
            // Rounded to 2 decimals before comparing, e.g. 1.234 is stored as 1.23; the rule
            // requires at least 0.
            set
            {
                bool valChanged = false;
                value = Math.Round(value, 2);
                if (value != m_BasisZufluss)
                {
                    SetModified();
                    m_BasisZufluss = Math.Round(value, 2);
                    valChanged = true;
                }
                if ( valChanged )
                    NotifyPropertyChangedStarted("BasisZufluss");

                ruleAussengebietBasisZufluss.IsValid(this);
                if ( valChanged )
                {
                    NotifyPropertyChanged("BasisZufluss");
                    NotifyPropertyChangedFinished("BasisZufluss");
                }
            }
        }
        /// <summary>
        /// Entfernung Einleitstelle zur Wasserscheide.
        /// </summary>
        [Extran.Database.ResultOutputAttribute("int")]
        [Extran.Database.DBModelAttribute("int")]
        [Description("Entfernung Einleitstelle zur Wasserscheide.")]
        [Unit("m", "m", "Meter ")]
        [EvdaniaMetaData("AussengebietDO_FliessLaenge", 0, false, true, false, false, false, -1, true) ]
        public int FliessLaenge
        {
            get
            {
                return m_FliessLaenge;
            }
            // Integer metres, stored unrounded. 0 fails the rule, which requires more than 0, and
            // makes CalcGefaelle return null.
            set
            {
                bool valChanged = false;
                if (value != m_FliessLaenge)
                {
                    SetModified();
                    m_FliessLaenge = value;
                    valChanged = true;
                }
                if ( valChanged )
                    NotifyPropertyChangedStarted("FliessLaenge");

                ruleAussengebietFliessLaenge.IsValid(this);
                if ( valChanged )
                {
                    NotifyPropertyChanged("FliessLaenge");
                    NotifyPropertyChangedFinished("FliessLaenge");
                }
            }
        }
        [Description("")]
        [EvdaniaMetaData("AussengebietDO_Tabelle", -1, false, false, false, false, false, -1, true) ]
        public FullyObservableCollection<EvdaniaKeyValuePair<double, double>> Tabelle
        {
            get
            {
                return m_Tabelle;
            }
            // Replacing the collection does not call SetModified. Edits inside it never pass
            // through this setter and are seen only through the collection events hooked in
            // InternalPropertyChanged. The table rules run on every assignment.
            set
            {
                bool valChanged = false;
                if ( value != m_Tabelle )
                {
                    m_Tabelle = value;
                    valChanged = true;
                }
                if ( valChanged )
                    NotifyPropertyChangedStarted("Tabelle");

                ruleAussengebietTabelle.IsValid(this);
                if ( valChanged )
                {
                    NotifyPropertyChanged("Tabelle");
                    NotifyPropertyChangedFinished("Tabelle");
                }
            }
        }
        [Extran.Database.ResultOutputAttribute(30)]
        [Extran.Database.DBModelAttribute(30)]
        [Description("")]
        [EvdaniaMetaData("AussengebietDO_Schacht", -1, false, true, false, false, true, 30, true) ]
        public string Schacht
        {
            get
            {
                return m_Schacht;
            }
            // Resolves m_SchachtRef as a KnotenDO by name, then runs both the Kanalart warning and
            // the node reference rule.
            set
            {
                bool valChanged = false;
                if(evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null)
                    value = value.TrimEnd();
                if ( value != m_Schacht )
                {
                    SetModified();
                    m_Schacht = value;
                    valChanged = true;
                }
                if ( valChanged )
                    NotifyPropertyChangedStarted("Schacht");

                SetReferenceName<KnotenDO>(ref m_SchachtRef, m_Schacht); 
                ruleAussengebietSchacht.IsValid(this);
                ruleAussengebietSchachtRef.IsValid(this);
                if ( valChanged )
                {
                    NotifyPropertyChanged("Schacht");
                    NotifyPropertyChanged("SchachtRef");
                    NotifyPropertyChangedFinished("Schacht");
                }
            }
        }
        /// <summary>
        /// Referenz
        /// </summary>
        [Extran.Database.ResultOutputAttribute("int?")]
        [Extran.Database.DBModelAttribute("int?")]
        [Description("Referenz")]
        public KnotenDO SchachtRef
        {
            get
            {
                return m_SchachtRef;
            }
            // Mirrors RegenschreiberRef for the node, keeping m_Schacht in step with the chosen
            // object.
            set
            {
                bool valChanged = !(value == m_SchachtRef);
                if ( valChanged )
                    NotifyPropertyChangedStarted("SchachtRef");

                string oldValue = m_Schacht;
                SetReference<KnotenDO>(ref m_SchachtRef, ref m_Schacht, value);
                ruleAussengebietSchachtRef.IsValid(this);
                if ( valChanged )
                {
                    SetModified();
                    NotifyPropertyChanged("SchachtRef");
                    NotifyPropertyChangedFinished("SchachtRef");
                    if ( oldValue != m_Schacht )
                        NotifyPropertyChanged("Schacht");
                }
            }
        }
        [Description("")]
        [EvdaniaMetaData("AussengebietDO_NameTabelle", -1, false, true, false, false, false, -1, true) ]
        public string NameTabelle
        {
            get
            {
                return m_NameTabelle;
            }
            // No rule and no SetModified here; only notifications on a real change.
            set
            {
                bool valChanged = false;
                if ( value != m_NameTabelle )
                {
                    m_NameTabelle = value;
                    valChanged = true;
                }
                if ( valChanged )
                    NotifyPropertyChangedStarted("NameTabelle");

                if ( valChanged )
                {
                    NotifyPropertyChanged("NameTabelle");
                    NotifyPropertyChangedFinished("NameTabelle");
                }
            }
        }
        /// <summary>
        /// Berechnungsverfahren
        /// </summary>
        [Extran.Database.ResultOutputAttribute("EAussengebietVerfahren")]
        [Extran.Database.DBModelAttribute("EAussengebietVerfahren")]
        [Description("Berechnungsverfahren")]
        [EvdaniaMetaData("AussengebietDO_Verfahren", -1, false, true, false, false, false, -1, true) ]
        public EAussengebietVerfahren Verfahren
        {
            get
            {
                return m_Verfahren;
            }
            // Enum without a rule; only a real change marks the object modified.
            set
            {
                bool valChanged = false;
                if (value != m_Verfahren)
                {
                    SetModified();
                    m_Verfahren = value;
                    valChanged = true;
                }
                if ( valChanged )
                    NotifyPropertyChangedStarted("Verfahren");

                if ( valChanged )
                {
                    NotifyPropertyChanged("Verfahren");
                    NotifyPropertyChangedFinished("Verfahren");
                }
            }
        }
        /// <summary>
        /// Gefälle
        /// </summary>
        [Extran.Database.ResultOutputAttribute("double")]
        [Extran.Database.DBModelAttribute("double")]
        [Description("Gefälle")]
        [Unit("Prozent", "%", "Prozent")]
        [EvdaniaMetaData("AussengebietDO_Gefaelle", 3, true, true, true, false, false, -1, false) ]
        public double? Gefaelle
        {
            get
            {
                return m_Gefaelle;
            }
            // Null is kept as null, and other values are rounded to 3 decimals before the
            // comparison, so null to null is no change. CalcGefaelle's result is already rounded
            // the same way. Both rule parts run on every assignment.
            set
            { 
                bool valChanged = false;
                if ( value != null )
                    value = Math.Round(value.Value, 3);
                if (value != m_Gefaelle)
                {
                    SetModified();
                    if ( value == null )
                        m_Gefaelle = value;
                    else
                        m_Gefaelle = Math.Round(value.Value, 3);
                    valChanged = true;
                }
                if ( valChanged )
                    NotifyPropertyChangedStarted("Gefaelle");

                ruleAussengebietGefaelle.IsValid(this);
                if ( valChanged )
                {
                    NotifyPropertyChanged("Gefaelle");
                    NotifyPropertyChangedFinished("Gefaelle");
                }
            }
        }
        [Extran.Database.ResultOutputAttribute("double")]
        [Extran.Database.DBModelAttribute("double")]
        [Description("")]
        [Unit("km", "km", "Kilometer")]
        [EvdaniaMetaData("AussengebietDO_OrohydrogrFaktor", 1, true, true, true, true, false, -1, false) ]
        public double? OrohydrogrFaktor
        {
            // Computed on each read, with no backing field; the database commands evaluate it at
            // write time.
            get { return CalcOrohydrogrFaktor(); }
        }
        [Extran.Database.ResultOutputAttribute("double")]
        [Extran.Database.DBModelAttribute("double")]
        [Description("")]
        [Unit("ha", "ha", "Hektar ")]
        [EvdaniaMetaData("AussengebietDO_Gesamtflaeche", 1, false, true, true, true, false, -1, false) ]
        public double Gesamtflaeche
        {
            // Recomputed from the table on each read, including each read by a rule or a database
            // command.
            get { return CalcGesamtflaeche(); }
        }
        [Extran.Database.ResultOutputAttribute("int")]
        [Extran.Database.DBModelAttribute("int")]
        [Description("")]
        [EvdaniaMetaData("AussengebietDO_CNMittelwert", -1, true, true, true, true, false, -1, false) ]
        public int? CNMittelwert
        {
            // Recomputed from the table on each read; null for a null table or zero total area.
            get { return CalcCNMittelwert(); }
        }
        [Extran.Database.ResultOutputAttribute("double")]
        [Description("Abfluss")]
        [Unit("cbm", "cbm", "Kubikmeter ")]
        [EvdaniaMetaData("AussengebietDO_Abfluss", -1, false, false, false, false, false, -1, true) ]
        public double Abfluss
        {
            get
            {
                return m_Abfluss;
            }
            // Written only by the result command, not by the master-data command; its rule
            // requires at least 0.
            set
            {
                bool valChanged = false;
                if (value != m_Abfluss)
                {
                    SetModified();
                    m_Abfluss = value;
                    valChanged = true;
                }
                if ( valChanged )
                    NotifyPropertyChangedStarted("Abfluss");

                ruleAussengebietAbfluss.IsValid(this);
                if ( valChanged )
                {
                    NotifyPropertyChanged("Abfluss");
                    NotifyPropertyChangedFinished("Abfluss");
                }
            }
        }
        /// <summary>
        /// Basisabflussvolumen des Aussengebiets
        /// </summary>
        [Extran.Database.ResultOutputAttribute("double")]
        [Description("Basisabflussvolumen des Aussengebiets")]
        [Unit("qm", "qm", "Quadratmeter")]
        [EvdaniaMetaData("AussengebietDO_BasisAbflussVolumen", 3, true, true, false, false, false, -1, true) ]
        public double? BasisAbflussVolumen
        {
            get
            {
                return m_BasisAbflussVolumen;
            }
            // Rounded to 3 decimals on each assignment, including every accumulation step in
            // BerBasisZuflussVol. An increment below 0.0005 therefore leaves the stored total
            // unchanged, e.g. 1.0 + 0.0004 stays 1.0.
            set
            { 
                bool valChanged = false;
                if ( value != null )
                    value = Math.Round(value.Value, 3);
                if (value != m_BasisAbflussVolumen)
                {
                    SetModified();
                    if ( value == null )
                        m_BasisAbflussVolumen = value;
                    else
                        m_BasisAbflussVolumen = Math.Round(value.Value, 3);
                    valChanged = true;
                }
                if ( valChanged )
                    NotifyPropertyChangedStarted("BasisAbflussVolumen");

                if ( valChanged )
                {
                    NotifyPropertyChanged("BasisAbflussVolumen");
                    NotifyPropertyChangedFinished("BasisAbflussVolumen");
                }
            }
        }
        /// <summary>
        /// Nettoniederschlag
        /// </summary>
        [Extran.Database.ResultOutputAttribute("double")]
        [Description("Nettoniederschlag")]
        [Unit("mm", "mm", "Millimeter ")]
        [EvdaniaMetaData("AussengebietDO_Nettoniederschlag", 1, true, true, false, false, false, -1, true) ]
        public double? Nettoniederschlag
        {
            get
            {
                return m_Nettoniederschlag;
            }
            // Nullable, rounded to 1 decimal, with no rule; written only by the result command.
            set
            { 
                bool valChanged = false;
                if ( value != null )
                    value = Math.Round(value.Value, 1);
                if (value != m_Nettoniederschlag)
                {
                    SetModified();
                    if ( value == null )
                        m_Nettoniederschlag = value;
                    else
                        m_Nettoniederschlag = Math.Round(value.Value, 1);
                    valChanged = true;
                }
                if ( valChanged )
                    NotifyPropertyChangedStarted("Nettoniederschlag");

                if ( valChanged )
                {
                    NotifyPropertyChanged("Nettoniederschlag");
                    NotifyPropertyChangedFinished("Nettoniederschlag");
                }
            }
        }
        [Extran.Database.ResultOutputAttribute("double")]
        [Description("")]
        [EvdaniaMetaData("AussengebietDO_MittlAbflussbeiwert", 2, true, true, false, false, false, -1, true) ]
        public double? MittlAbflussbeiwert
        {
            get
            {
                return m_MittlAbflussbeiwert;
            }
            // Nullable, rounded to 2 decimals, with no rule; written only by the result command.
            set
            { 
                bool valChanged = false;
                if ( value != null )
                    value = Math.Round(value.Value, 2);
                if (value != m_MittlAbflussbeiwert)
                {
                    SetModified();
                    if ( value == null )
                        m_MittlAbflussbeiwert = value;
                    else
                        m_MittlAbflussbeiwert = Math.Round(value.Value, 2);
                    valChanged = true;
                }
                if ( valChanged )
                    NotifyPropertyChangedStarted("MittlAbflussbeiwert");

                if ( valChanged )
                {
                    NotifyPropertyChanged("MittlAbflussbeiwert");
                    NotifyPropertyChangedFinished("MittlAbflussbeiwert");
                }
            }
        }
        [Extran.Database.ResultOutputAttribute("NetTopologySuite.Geometries.Point")]
        [Extran.Database.DBModelAttribute("NetTopologySuite.Geometries.Point")]
        [Description("")]
        [EvdaniaMetaData("AussengebietDO_Geometry", -1, true, true, false, false, false, -1, true) ]
        public Point Geometry
        {
            get
            {
                return m_Geometry;
            }
            // Assigns and notifies without a rule. XKoordinate, YKoordinate and SetCoords all
            // write through here, and InternalPropertyChanged re-raises both coordinate names
            // after a change.
            set
            {
                bool valChanged = false;
                if (value != m_Geometry)
                {
                    SetModified();
                    m_Geometry = value;
                    valChanged = true;
                }
                if ( valChanged )
                    NotifyPropertyChangedStarted("Geometry");

                if ( valChanged )
                {
                    NotifyPropertyChanged("Geometry");
                    NotifyPropertyChangedFinished("Geometry");
                }
            }
        }
        #endregion

        #region DBStructure

        /// <summary>
        /// Result value
        /// </summary>
        protected override bool ResultOutput
        {
            get { return true; }
        }

        /// <summary>
        /// Result value
        /// </summary>
        protected override string ResultTable
        {
            get { return "Aussengebiet"; }
        }

        private void ExecuteDbCommandResult(DbCommand command)
        {
            // Felder setzen

                command.Parameters["@Regenschreiber"].Value = Regenschreiber;
                // Reference columns take the target's Id, or DBNull when nothing is linked; the
                // name column is written separately either way.
                if ( RegenschreiberRef != null )
                {
                command.Parameters["@RegenschreiberRef"].Value = RegenschreiberRef.Id;
                }
                else
                {
                command.Parameters["@RegenschreiberRef"].Value = DBNull.Value;
                }
                command.Parameters["@HoeheOben"].Value = HoeheOben;
                command.Parameters["@HoeheUnten"].Value = HoeheUnten;
                command.Parameters["@Zeitmuster"].Value = Zeitmuster;
                if ( ZeitmusterRef != null )
                {
                command.Parameters["@ZeitmusterRef"].Value = ZeitmusterRef.Id;
                }
                else
                {
                command.Parameters["@ZeitmusterRef"].Value = DBNull.Value;
                }
                command.Parameters["@BasisZufluss"].Value = BasisZufluss;
                command.Parameters["@FliessLaenge"].Value = FliessLaenge;
                command.Parameters["@Schacht"].Value = Schacht;
                if ( SchachtRef != null )
                {
                command.Parameters["@SchachtRef"].Value = SchachtRef.Id;
                }
                else
                {
                command.Parameters["@SchachtRef"].Value = DBNull.Value;
                }
                command.Parameters["@Verfahren"].Value = Verfahren;
                command.Parameters["@Gefaelle"].Value = Gefaelle;
                command.Parameters["@OrohydrogrFaktor"].Value = OrohydrogrFaktor;
                command.Parameters["@Gesamtflaeche"].Value = Gesamtflaeche;
                command.Parameters["@CNMittelwert"].Value = CNMittelwert;
                command.Parameters["@Abfluss"].Value = Abfluss;
                command.Parameters["@BasisAbflussVolumen"].Value = BasisAbflussVolumen;
                command.Parameters["@Nettoniederschlag"].Value = Nettoniederschlag;
                command.Parameters["@MittlAbflussbeiwert"].Value = MittlAbflussbeiwert;
                // The point is stored as the BLOB produced by BLOBConverter.ToBLOB.
                command.Parameters["@Geometry"].Value = BLOBConverter.ToBLOB(Geometry);
                command.Parameters["@Name"].Value = Name;
                command.Parameters["@Id"].Value = Id;
                command.Parameters["@Kommentar"].Value = Kommentar;
                command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
                // @Original_Id is optional on the command; when present, it receives the same Id
                // as @Id.
                if (command.Parameters.IndexOf("@Original_Id") >= 0)
                {
                    command.Parameters["@Original_Id"].Value = Id;
                }
            // Stored procedure aufrufen
                command.ExecuteNonQuery();
        }

        /// <summary>
        /// Model value
        /// </summary>
        protected override bool ModelOutput
        {
            get { return true; }
        }

        /// <summary>
        /// Master-data variant: the same fields without Abfluss, BasisAbflussVolumen,
        /// Nettoniederschlag and MittlAbflussbeiwert, plus Color, ColorIndex and ColorLayerName.
        /// </summary>
        private void ExecuteDbCommandStamm(DbCommand command)
        {
            // Felder setzen

                command.Parameters["@Regenschreiber"].Value = Regenschreiber;
                if ( RegenschreiberRef != null )
                {
                command.Parameters["@RegenschreiberRef"].Value = RegenschreiberRef.Id;
                }
                else
                {
                command.Parameters["@RegenschreiberRef"].Value = DBNull.Value;
                }
                command.Parameters["@HoeheOben"].Value = HoeheOben;
                command.Parameters["@HoeheUnten"].Value = HoeheUnten;
                command.Parameters["@Zeitmuster"].Value = Zeitmuster;
                if ( ZeitmusterRef != null )
                {
                command.Parameters["@ZeitmusterRef"].Value = ZeitmusterRef.Id;
                }
                else
                {
                command.Parameters["@ZeitmusterRef"].Value = DBNull.Value;
                }
                command.Parameters["@BasisZufluss"].Value = BasisZufluss;
                command.Parameters["@FliessLaenge"].Value = FliessLaenge;
                command.Parameters["@Schacht"].Value = Schacht;
                if ( SchachtRef != null )
                {
                command.Parameters["@SchachtRef"].Value = SchachtRef.Id;
                }
                else
                {
                command.Parameters["@SchachtRef"].Value = DBNull.Value;
                }
                command.Parameters["@Verfahren"].Value = Verfahren;
                command.Parameters["@Gefaelle"].Value = Gefaelle;
                command.Parameters["@OrohydrogrFaktor"].Value = OrohydrogrFaktor;
                command.Parameters["@Gesamtflaeche"].Value = Gesamtflaeche;
                command.Parameters["@CNMittelwert"].Value = CNMittelwert;
                command.Parameters["@Geometry"].Value = BLOBConverter.ToBLOB(Geometry);
                command.Parameters["@Color"].Value = Color;
                command.Parameters["@ColorIndex"].Value = ColorIndex;
                command.Parameters["@ColorLayerName"].Value = ColorLayerName;
                command.Parameters["@Name"].Value = Name;
                command.Parameters["@Id"].Value = Id;
                command.Parameters["@Kommentar"].Value = Kommentar;
                command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
                if (command.Parameters.IndexOf("@Original_Id") >= 0)
                {
                    command.Parameters["@Original_Id"].Value = Id;
                }
            // Stored procedure aufrufen
                command.ExecuteNonQuery();
        }

        #endregion

        #region ObjectStatus

        /// <summary>
        /// Snapshots the editable values, including Color, ColorIndex, ColorLayerName, Name and
        /// Kommentar. Tabelle, NameTabelle and the result values Abfluss, BasisAbflussVolumen,
        /// Nettoniederschlag and MittlAbflussbeiwert are not part of the snapshot, and Geometry is
        /// copied by reference.
        /// </summary>
        protected override void Copy2Old()
        {
            m_RegenschreiberOld = m_Regenschreiber;
            m_HoeheObenOld = m_HoeheOben;
            m_HoeheUntenOld = m_HoeheUnten;
            m_ZeitmusterOld = m_Zeitmuster;
            m_BasisZuflussOld = m_BasisZufluss;
            m_FliessLaengeOld = m_FliessLaenge;
            m_SchachtOld = m_Schacht;
            m_VerfahrenOld = m_Verfahren;
            m_GefaelleOld = m_Gefaelle;
            m_GeometryOld = m_Geometry;
            m_ColorOld = m_Color;
            m_ColorIndexOld = m_ColorIndex;
            m_ColorLayerNameOld = m_ColorLayerName;
            m_NameOld = m_Name;
            m_KommentarOld = m_Kommentar;
        }

        /// <summary>
        /// Restores through the public setters, so values are rounded and validated again,
        /// notifications fire, and Regenschreiber, Zeitmuster and Schacht re-resolve their
        /// references by name. Gefaelle is assigned after HoeheOben, HoeheUnten and FliessLaenge,
        /// so any slope recomputed from them is overwritten by the saved value.
        /// </summary>
        protected override void CopyFromOld()
        {
            Regenschreiber = m_RegenschreiberOld;
            HoeheOben = m_HoeheObenOld;
            HoeheUnten = m_HoeheUntenOld;
            Zeitmuster = m_ZeitmusterOld;
            BasisZufluss = m_BasisZuflussOld;
            FliessLaenge = m_FliessLaengeOld;
            Schacht = m_SchachtOld;
            Verfahren = m_VerfahrenOld;
            Gefaelle = m_GefaelleOld;
            Geometry = m_GeometryOld;
            Color = m_ColorOld;
            ColorIndex = m_ColorIndexOld;
            ColorLayerName = m_ColorLayerNameOld;
            Name = m_NameOld;
            Kommentar = m_KommentarOld;
        }

        /// <summary>
        /// Picks the variant from the attribute type argument: ResultOutputAttribute selects the
        /// result command, and any other type selects the master-data command.
        /// </summary>
        protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
        {
            if ( typeof(DBAttributeTyp) == typeof(ResultOutputAttribute) )
                ExecuteDbCommandResult(command);
            else
                ExecuteDbCommandStamm(command);
        }

        #endregion

        #region Validate

        /// <summary>
        /// Validate AussengebietDO object
        /// </summary>
        public override bool Validate()
        {
            // &= evaluates every rule even after one fails, so all messages are collected. The
            // reference rules are not in this list; they run in CheckReferences and in the name
            // and reference setters.
            bool valid = base.Validate();
            valid &= ruleAussengebietHoeheOben.IsValid(this);
            valid &= ruleAussengebietHoeheUnten.IsValid(this);
            valid &= ruleAussengebietZeitmuster.IsValid(this);
            valid &= ruleAussengebietBasisZufluss.IsValid(this);
            valid &= ruleAussengebietFliessLaenge.IsValid(this);
            valid &= ruleAussengebietTabelle.IsValid(this);
            valid &= ruleAussengebietSchacht.IsValid(this);
            valid &= ruleAussengebietGefaelle.IsValid(this);
            valid &= ruleAussengebietGesamtflaeche.IsValid(this);
            valid &= ruleAussengebietAbfluss.IsValid(this);
            valid &= ruleAussengebiet.IsValid(this);
            return valid;
        }

        /// <summary>
        /// Validate class AussengebietDO object
        /// </summary>
        public override bool ValidateClass()
        {
            // At class level only the uniqueness of Name is checked.
            bool valid = base.ValidateClass();
            valid &= ruleAussengebiet.IsValid(this);
            return valid;
        }

        /// <summary>
        /// Check reference to other BusinessEntity
        /// </summary>
        public override void CheckReferences()
        {
            // Re-resolves each stored name to its object and re-checks the reference rules.
            // RegenschreiberRef is required and reported as an error, ZeitmusterRef is optional,
            // and a missing SchachtRef only produces a warning.
            base.CheckReferences();
            SetReferenceName<RegenschreiberDO>(ref m_RegenschreiberRef, m_Regenschreiber);
            ruleAussengebietRegenschreiberRef.IsValid(this);
            SetReferenceName<ZeitmusterDO>(ref m_ZeitmusterRef, m_Zeitmuster);
            ruleAussengebietZeitmusterRef.IsValid(this);
            SetReferenceName<KnotenDO>(ref m_SchachtRef, m_Schacht);
            ruleAussengebietSchachtRef.IsValid(this);
        }

        #endregion

        #region HEC

        /// <summary>
        /// Copies values from an AussengebietHec through the setters, so rounding, trimming,
        /// reference resolution and rules apply. Returns false only when the argument is not an
        /// AussengebietHec; every other path returns true.
        /// </summary>
        public override bool SetFromDataObjectHecGenerated(EvdaniaObjektDOHec itwhhec)
        {
            AussengebietHec hecobj = itwhhec as AussengebietHec;
            if ( hecobj == null )
            return false;

            Regenschreiber = hecobj.Regenschreiber;
            HoeheOben = hecobj.HoeheOben;
            HoeheUnten = hecobj.HoeheUnten;
            BasisZufluss = hecobj.BasisZufluss;
            FliessLaenge = hecobj.FliessLaenge;
            // A null source table leaves the current table in place; otherwise a new collection is
            // assigned and then filled entry by entry, so the Tabelle rules run while it is still
            // empty.
            if ( hecobj.Tabelle != null )
            {
            Tabelle = new global::Evdania.Basestructures.FullyObservableCollection<global::Evdania.Basestructures.EvdaniaKeyValuePair<double,double>>();
            hecobj.Tabelle.ForEach(ent =>  {
            Tabelle.Add(new global::Evdania.Basestructures.EvdaniaKeyValuePair<double, double> 
            (ent.Key, ent.Value));
            });
            }
            Schacht = hecobj.Schacht;
            Name = hecobj.Name;
            Id = hecobj.Id;
            Kommentar = hecobj.Kommentar;
            LastModified = hecobj.LastModified;

            #region PunctualGeometry
            // The class implements IPunctualGeometry, so when the source also carries point
            // coordinates they are applied and the method returns here; the line and multipolygon
            // branches below are only reached when it does not.
            if ( this is IPunctualGeometry )
            {
                var com = itwhhec as IPunctualGeometryHec;
                if ( com != null )
                {
                    var geometry = this as IPunctualGeometry;
                    geometry.XKoordinate = com.XKoordinate;
                    geometry.YKoordinate = com.YKoordinate;
                    return true;
                }
            }

            #endregion
            #region LineGeometry
            if ( this is ILineGeometry )
            {
                var com = hecobj as ILineGeometryHec;
                if ( com != null )
                {
                    ILineGeometry geometry = this as ILineGeometry;
                    HECConverterLineGeometry.Set( geometry , com); 
                    return true;
                }
            }

            #endregion
            #region MultiPolygonGeometry
            if ( this is IMultiPolygonGeometry )
            {
                var com = hecobj as IMultiPolygonGeometryHec;
                if ( com != null )
                {
                    IMultiPolygonGeometry geometry = this as IMultiPolygonGeometry;
                    HECConverterMultiPolygonGeometry.Set( geometry , com, false); 
                    return true;
                }
            }

            #endregion

            return true;
            
        }

        /// <summary>
        /// Builds a new AussengebietHec from the current values, copying the table entry by entry
        /// into a list of KeyValuePairHec, so the transfer object shares no collection with this
        /// object.
        /// </summary>
        public override EvdaniaObjektDOHec GetDataObjectHecGenerated()
        {
            AussengebietHec hecobj = new AussengebietHec();
            hecobj.Regenschreiber = Regenschreiber;
            hecobj.HoeheOben = HoeheOben;
            hecobj.HoeheUnten = HoeheUnten;
            hecobj.BasisZufluss = BasisZufluss;
            hecobj.FliessLaenge = FliessLaenge;
            if ( Tabelle != null )
            {
            hecobj.Tabelle = new List<global::Evdania.Extran.Data.HECDataObjects.KeyValuePairHec<double, double>>();
            Tabelle.ForEach(ent =>  {
            hecobj.Tabelle.Add(new global::Evdania.Extran.Data.HECDataObjects.KeyValuePairHec<double, double> 
            (ent.Key, ent.Value));
            });
             }
            hecobj.Schacht = Schacht;
            hecobj.Name = Name;
            hecobj.Id = Id;
            hecobj.Kommentar = Kommentar;
            hecobj.LastModified = LastModified;

            #region PunctualGeometry
            // When the transfer type carries point coordinates, they are copied as nullable
            // values, so a missing coordinate stays null, and the method returns.
            var comp = hecobj as IPunctualGeometryHec;
            if ( comp != null )
            {
                var geometry = this as IPunctualGeometry;
                comp.XKoordinate = geometry.XKoordinate;
                comp.YKoordinate = geometry.YKoordinate;
                return hecobj;
            }

            #endregion
            #region LineGeometry
            if ( this is ILineGeometry )
            {
                var com = hecobj as ILineGeometryHec;
                if ( com != null )
                {
                    ILineGeometry geometry = this as ILineGeometry;
                    HECConverterLineGeometry.Get( geometry , com); 
                    return hecobj;
                }
            }
            #endregion
            #region MultiPolygonGeometry
            if ( this is IMultiPolygonGeometry )
            {
                var com = hecobj as IMultiPolygonGeometryHec;
                if ( com != null )
                {
                    IMultiPolygonGeometry geometry = this as IMultiPolygonGeometry;
                    HECConverterMultiPolygonGeometry.Get( geometry , com); 
                    return hecobj;
                }
            }
            #endregion

            return hecobj;
            
        }

        #endregion

        #region IGipsObject

        /// <summary>
        /// Public, static and writable, so an assignment changes the value GipsNo returns for every
        /// instance.
        /// </summary>
        public static short GIPSNO = 16;

        /// <summary>
        /// Prefix returned by GetNewNamePrefix; like GIPSNO it is shared by all instances and can
        /// be reassigned.
        /// </summary>
        public static string NewNamePrefix = "AG";

        public override short GipsNo
        {
            get { return GIPSNO; }
        }

        public override string GetNewNamePrefix()
        {
            return NewNamePrefix;
        }

        #endregion  
    }
}
