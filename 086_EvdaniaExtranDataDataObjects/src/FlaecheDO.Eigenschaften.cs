/*
 * Holds the stored and computed attributes of an area object as properties that share one change
 * protocol. A setter compares the new value with its backing field. On a real change it marks the
 * object modified (the two rain-depth setters skip this), stores the value and raises a started, a
 * changed and a finished notification. Any validation rule is checked between the started
 * notification and the other two. Three name properties each pair with an object reference, and
 * setting either side goes through SetReferenceName or SetReference so that name and reference are
 * handled together. Coordinates and rain depths are rounded before they are compared, and several
 * read-only values are computed by Calc methods on each read.
 */
using Evdania.Business.Framework;
using Evdania.Gis.Interfaces;
using Evdania.Basestructures;

using System.ComponentModel;
using System;
using Evdania.Extran.Database;
using NetTopologySuite.Geometries;
using IGeometrieObjekt = Evdania.Gis.Interfaces.IGeometrieObjekt;
using IMapObjekt = Evdania.Gis.Interfaces.IMapObjekt;

namespace Evdania.Extran.Data.DataObjects
{
    public partial class FlaecheDO : ModellObjektDO, IGipsObjectExt, IExtendedObject, IGeometrieObjekt, IMapObjekt, IFlaeche, IProjectableGeometry, IStaticFilterInMehrfachzuweisung, IImportConstraint, IMultiPolygonGeometry
    {
        #region Properties
        #region DB Column associated Properties

        /// <summary>
        /// Modus zur Berechnung der Speicherkonstante
        /// </summary>
        [DBModel(DBModelType.EBerechnungSpeicherkonstante)]
        [ResultOutput(DBModelType.EBerechnungSpeicherkonstante)]
        [Description(" Modus zur Berechnung der Speicherkonstante auswählen")]
        [EvdaniaMetaData("FlaecheDO_BerechnungSpeicherkonstante", -1, false, true, false, false, false, -1, true)]
        public EBerechnungSpeicherkonstante BerechnungSpeicherkonstante
        {
            get
            {
                return m_BerechnungSpeicherkonstante;
            }
            // Only a real change marks the object modified and notifies. Assigning the enum value
            // already stored does nothing, and no validation rule runs for this property.
            set
            {
                var notify = false;
                if (value != m_BerechnungSpeicherkonstante)
                {
                    this.SetModified();
                    m_BerechnungSpeicherkonstante = value;
                    notify = true;
                }
                if (notify)
                {
                    NotifyPropertyChangedStarted(nameof(BerechnungSpeicherkonstante));
                }

                // Changed and Finished are raised in a block separate from Started. In the setters
                // that validate, the rule call sits between the two blocks, so listeners get
                // Started before the rule is checked and Changed after it.
                if (notify)
                {
                    NotifyPropertyChanged(nameof(BerechnungSpeicherkonstante));
                    NotifyPropertyChangedFinished(nameof(BerechnungSpeicherkonstante));
                }
            }
        }
        /// <summary>
        /// Flächenart des Abflussparametersatzes
        /// </summary>
        [DBModel("ETypFlaechenArt2")]
        [ResultOutput("ETypFlaechenArt2")]
        [Description("Flächenart des Abflussparametersatzes")]
        [EvdaniaMetaData("FlaecheDO_Typ", -1, false, true, true, false, false, -1, true)]
        public ETypFlaechenArt2 Typ
        {
            get
            {
                return m_Typ;
            }
            set
            {
                var notify = false;
                // The comparison is by enum value, so assigning the same Flächenart again leaves
                // the modified state and the listeners untouched.
                if (value != m_Typ)
                {
                    this.SetModified();
                    m_Typ = value;
                    notify = true;
                }
                if (notify)
                {
                    NotifyPropertyChangedStarted(nameof(Typ));
                }

                if (notify)
                {
                    NotifyPropertyChanged(nameof(Typ));
                    NotifyPropertyChangedFinished(nameof(Typ));
                }
            }
        }
        /// <summary>
        /// Name 
        /// </summary>
        [DBModel(AbflussParameterDO.s_constDBModelType, 30)]
        [ResultOutput(AbflussParameterDO.s_constDBModelType, 30)]
        [Description("")]
        [EvdaniaMetaData("FlaecheDO_Parametersatz", -1, true, true, false, false, true, 30, true)]
        public string Parametersatz
        {
            get
            {
                return m_Parametersatz;
            }
            // This is the name side of the Parametersatz/ParametersatzRef pair. Trimming happens
            // before the comparison, so with TrimEnd active, assigning 'A1  ' over a stored 'A1'
            // counts as unchanged and raises nothing.
            set
            {
                var notify = false;
                // When evdaniaSystem is null or TrimEnd is off, the value is compared and stored
                // exactly as given, trailing spaces included.
                if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null)
                    value = value.TrimEnd();
                if (value != m_Parametersatz)
                {
                    this.SetModified();
                    m_Parametersatz = value;
                    notify = true;
                }
                if (notify)
                {
                    NotifyPropertyChangedStarted(nameof(Parametersatz));
                }

                // SetReferenceName receives the reference field by ref and the stored name on
                // every assignment, changed or not. Both rules then check the object after that
                // call, and their return values are ignored here.
                SetReferenceName(ref m_ParametersatzRef, m_Parametersatz);
                ruleFlaecheParametersatz.IsValid(this);
                ruleFlaecheParametersatzRef.IsValid(this);

                // A name change announces both Parametersatz and ParametersatzRef, because
                // SetReferenceName has had the chance to rewrite the reference field. Finished is
                // raised only for the name.
                if (notify)
                {
                    NotifyPropertyChanged(nameof(Parametersatz));
                    NotifyPropertyChanged(nameof(ParametersatzRef));
                    NotifyPropertyChangedFinished(nameof(Parametersatz));
                }
            }
        }

        /// <summary>
        /// Referenz auf den Parametersatz
        /// </summary>
        [DBModel("int?")]
        [ResultOutput("int?")]
        [Description("Referenz")]
        public AbflussParameterDO ParametersatzRef
        {
            get
            {
                return m_ParametersatzRef;
            }
            // This is the reference side of the pair. The notify flag comes from comparing the new
            // object with the stored reference before anything is written, and Started is raised
            // before SetReference runs rather than after storing.
            set
            {
                var notify = value != m_ParametersatzRef;
                if (notify)
                {
                    NotifyPropertyChangedStarted(nameof(this.ParametersatzRef));
                }
                // The old name is kept because SetReference receives both fields by ref.
                // Afterwards Parametersatz is announced only if the stored name actually differs,
                // so switching between two objects that carry the same name reports only
                // ParametersatzRef.
                var parametersatzTemp = m_Parametersatz;
                SetReference(ref m_ParametersatzRef, ref m_Parametersatz, value);
                ruleFlaecheParametersatzRef.IsValid(this);
                if (notify)
                {
                    // SetModified comes after SetReference and only when the reference object
                    // differs. ruleFlaecheParametersatzRef is checked on every call, but
                    // ruleFlaecheParametersatz is not run from this side of the pair.
                    this.SetModified();
                    NotifyPropertyChanged(nameof(ParametersatzRef));
                    NotifyPropertyChangedFinished(nameof(ParametersatzRef));

                    if (parametersatzTemp != m_Parametersatz)
                    {
                        NotifyPropertyChanged(nameof(Parametersatz));
                    }
                }
            }
        }

        /// <summary>
        /// Abfluss der gesamten Teilfläche (double)
        /// </summary>
        [ResultOutput("double")]
        [Description("Abfluss")]
        [Unit("cbm", "cbm", "Kubikmeter ")]
        [EvdaniaMetaData("FlaecheDO_Abfluss", -1, false, true, false, false, false, -1, true)]
        public double Abfluss
        {
            get
            {
                return m_Abfluss;
            }

            // The value is in cubic metres according to its Unit attribute, and it carries
            // ResultOutput but no DBModel attribute. The doubles are compared exactly, so a
            // difference in the last bit already counts as a change.
            set
            {
                var notify = false;
                if (value != m_Abfluss)
                {
                    this.SetModified();
                    m_Abfluss = value;
                    notify = true;
                }
                if (notify)
                {
                    NotifyPropertyChangedStarted(nameof(Abfluss));
                }
                // ruleFlaecheAbfluss is checked on every assignment, an unchanged value included,
                // and its result is ignored here.
                ruleFlaecheAbfluss.IsValid(this);

                if (notify)
                {
                    NotifyPropertyChanged(nameof(Abfluss));
                    NotifyPropertyChangedFinished(nameof(Abfluss));
                }
            }
        }
        /// <summary>
        /// Neigungsklasse
        /// </summary>
        [DBModel(DBModelType.ENeigungsklasse)]
        [ResultOutput(DBModelType.ENeigungsklasse)]
        [Description("Neigungsklasse (beschreibt die Neigung der Entwässerungsfläche)")]
        [EvdaniaMetaData("FlaecheDO_Neigungsklasse", -1, false, true, false, false, false, -1, true)]
        public ENeigungsklasse Neigungsklasse
        {
            get
            {
                return m_Neigungsklasse;
            }
            set
            {
                var notify = false;
                if (value != m_Neigungsklasse)
                {
                    this.SetModified();
                    m_Neigungsklasse = value;
                    notify = true;
                }
                if (notify)
                {
                    NotifyPropertyChangedStarted(nameof(Neigungsklasse));
                }
                // The rule runs whatever notify is, so assigning the same class again still
                // evaluates ruleFlaecheNeigungsklasse.
                ruleFlaecheNeigungsklasse.IsValid(this);
                if (notify)
                {
                    NotifyPropertyChanged(nameof(Neigungsklasse));
                    NotifyPropertyChangedFinished(nameof(Neigungsklasse));
                }
            }
        }

        #endregion
        #region DB TransientColumn associated Properties (no Persistence)

        /// <summary>
        /// Schwerpunkt (xKoordinate)
        /// </summary>
        [DBModel("double")]
        [Description("")]
        [Unit("m", "m", "Meter ")]
        [EvdaniaMetaData("FlaecheDO_GeomSchwerpunktXKoordinate", 3, true, true, false, false, false, -1, false)]
        public double? GeomSchwerpunktXKoordinate
        {
            get
            {
                return m_GeomSchwerpunktXKoordinate;
            }
            // This is a transient column. Rounding to three decimals happens before the
            // comparison: with 3512.346 stored, assigning 3512.3461 rounds to 3512.346 and is
            // treated as no change. Null skips the rounding.
            set
            {
                var notify = false;
                if (value != null) value = Math.Round((double)value, 3);
                if (value != m_GeomSchwerpunktXKoordinate)
                {
                    this.SetModified();
                    // Rounding again on store gives the value already computed above, so whatever
                    // this setter stores is either null or rounded to three decimals.
                    if (value == null) m_GeomSchwerpunktXKoordinate = value; else m_GeomSchwerpunktXKoordinate = Math.Round((double)value, 3);
                    notify = true;
                }
                if (notify)
                {
                    NotifyPropertyChangedStarted(nameof(GeomSchwerpunktXKoordinate));
                }

                if (notify)
                {
                    NotifyPropertyChanged(nameof(GeomSchwerpunktXKoordinate));
                    NotifyPropertyChangedFinished(nameof(GeomSchwerpunktXKoordinate));
                }
            }
        }
        /// <summary>
        /// Schwerpunkt (yKoordinate)
        /// </summary>
        [DBModel("double")]
        [Description("")]
        [Unit("m", "m", "Meter ")]
        [EvdaniaMetaData("FlaecheDO_GeomSchwerpunktYKoordinate", 3, true, true, false, false, false, -1, false)]
        public double? GeomSchwerpunktYKoordinate
        {
            get
            {
                return m_GeomSchwerpunktYKoordinate;
            }
            // The same three-decimal rule applies as for the X coordinate. Going from null to null
            // is no change, while null to 0.0 or 0.0 to null is a change, because a nullable
            // comparison treats null as unequal to any number.
            set
            {
                var notify = false;
                if (value != null) value = Math.Round((double)value, 3);
                if (value != m_GeomSchwerpunktYKoordinate)
                {
                    this.SetModified();
                    if (value == null) m_GeomSchwerpunktYKoordinate = value; else m_GeomSchwerpunktYKoordinate = Math.Round((double)value, 3);
                    notify = true;
                }
                if (notify)
                {
                    NotifyPropertyChangedStarted(nameof(GeomSchwerpunktYKoordinate));
                }

                if (notify)
                {
                    NotifyPropertyChanged(nameof(GeomSchwerpunktYKoordinate));
                    NotifyPropertyChangedFinished(nameof(GeomSchwerpunktYKoordinate));
                }
            }
        }
        /// <summary>
        /// X-Koordinate minimum des Bounding Box (double)
        /// </summary>
        [DBModel("double")]
        [Description("")]
        [EvdaniaMetaData("FlaecheDO_BBMinXKoordinate", 3, true, true, false, false, false, -1, false)]
        public double? BBMinXKoordinate
        {
            get
            {
                return m_BBMinXKoordinate;
            }
            // The bounding box is kept as four independent properties. None of these setters
            // compares Min with Max or reads Geometry, so nothing here derives the values from the
            // polygon.
            set
            {
                var notify = false;
                if (value != null) value = Math.Round((double)value, 3);
                if (value != m_BBMinXKoordinate)
                {
                    this.SetModified();
                    if (value == null) m_BBMinXKoordinate = value; else m_BBMinXKoordinate = Math.Round((double)value, 3);
                    notify = true;
                }
                if (notify)
                {
                    NotifyPropertyChangedStarted(nameof(BBMinXKoordinate));
                }

                if (notify)
                {
                    NotifyPropertyChanged(nameof(BBMinXKoordinate));
                    NotifyPropertyChangedFinished(nameof(BBMinXKoordinate));
                }
            }
        }
        /// <summary>
        /// Y-Koordinate maximum des Bounding Box (double)
        /// </summary>
        [DBModel("double")]
        [Description("")]
        [EvdaniaMetaData("FlaecheDO_BBMaxYKoordinate", 3, true, true, false, false, false, -1, false)]
        public double? BBMaxYKoordinate
        {
            get
            {
                return m_BBMaxYKoordinate;
            }
            set
            {
                var notify = false;
                // Because rounding comes before the comparison, 5400000.0004 becomes 5400000.0 and
                // counts as equal to a stored 5400000.0.
                if (value != null) value = Math.Round((double)value, 3);
                if (value != m_BBMaxYKoordinate)
                {
                    this.SetModified();
                    if (value == null) m_BBMaxYKoordinate = value; else m_BBMaxYKoordinate = Math.Round((double)value, 3);
                    notify = true;
                }
                if (notify)
                {
                    NotifyPropertyChangedStarted(nameof(BBMaxYKoordinate));
                }

                if (notify)
                {
                    NotifyPropertyChanged(nameof(BBMaxYKoordinate));
                    NotifyPropertyChangedFinished(nameof(BBMaxYKoordinate));
                }
            }
        }
        /// <summary>
        /// Y-Koordinate minimum des Bounding Box (double)
        /// </summary>
        [DBModel("double")]
        [Description("")]
        [EvdaniaMetaData("FlaecheDO_BBMinYKoordinate", 3, true, true, false, false, false, -1, false)]
        public double? BBMinYKoordinate
        {
            get
            {
                return m_BBMinYKoordinate;
            }
            set
            {
                var notify = false;
                // The same rounding, null handling and notification order apply as for the other
                // three bounds.
                if (value != null) value = Math.Round((double)value, 3);
                if (value != m_BBMinYKoordinate)
                {
                    this.SetModified();
                    if (value == null) m_BBMinYKoordinate = value; else m_BBMinYKoordinate = Math.Round((double)value, 3);
                    notify = true;
                }
                if (notify)
                {
                    NotifyPropertyChangedStarted(nameof(BBMinYKoordinate));
                }

                if (notify)
                {
                    NotifyPropertyChanged(nameof(BBMinYKoordinate));
                    NotifyPropertyChangedFinished(nameof(BBMinYKoordinate));
                }
            }
        }
        /// <summary>
        /// X-Koordinate maximum des Bounding Box (double)
        /// </summary>
        [DBModel("double")]
        [Description("")]
        [EvdaniaMetaData("FlaecheDO_BBMaxXKoordinate", 3, true, true, false, false, false, -1, false)]
        public double? BBMaxXKoordinate
        {
            get
            {
                return m_BBMaxXKoordinate;
            }
            set
            {
                var notify = false;
                // The last of the four bounds follows the same pattern. Assigning all four
                // triggers four separate modified marks and notification sequences.
                if (value != null) value = Math.Round((double)value, 3);
                if (value != m_BBMaxXKoordinate)
                {
                    this.SetModified();
                    if (value == null) m_BBMaxXKoordinate = value; else m_BBMaxXKoordinate = Math.Round((double)value, 3);
                    notify = true;
                }
                if (notify)
                {
                    NotifyPropertyChangedStarted(nameof(BBMaxXKoordinate));
                }

                if (notify)
                {
                    NotifyPropertyChanged(nameof(BBMaxXKoordinate));
                    NotifyPropertyChangedFinished(nameof(BBMaxXKoordinate));
                }
            }
        }
        /// <summary>
        /// Flächengröße ist polygonal (bool)
        /// </summary>
        [DBModel("bool")]
        [ResultOutput("bool")]
        [Description("")]
        [EvdaniaMetaData("FlaecheDO_IstPolygonalflaeche", -1, true, true, true, false, false, -1, true)]
        public bool? IstPolygonalflaeche
        {
            get
            {
                return m_IstPolygonalflaeche;
            }
            // This is a nullable flag with three distinct states: null, false and true. Moving
            // between null and false counts as a change and marks the object modified.
            set
            {
                var notify = false;
                if (value != m_IstPolygonalflaeche)
                {
                    this.SetModified();
                    m_IstPolygonalflaeche = value;
                    notify = true;
                }
                if (notify)
                {
                    NotifyPropertyChangedStarted(nameof(IstPolygonalflaeche));
                }

                if (notify)
                {
                    NotifyPropertyChanged(nameof(IstPolygonalflaeche));
                    NotifyPropertyChangedFinished(nameof(IstPolygonalflaeche));
                }
            }
        }
        /// <summary>
        /// Flaeche ist unabhängig vom Einzugsgebiet
        /// </summary>
        [DBModel("bool")]
        [ResultOutput("bool")]
        [Description("Zuordnung unabhängig vom Einzugsgebiet")]
        [EvdaniaMetaData("FlaecheDO_ZuordnUnabhEZG", -1, false, true, false, false, false, -1, true)]
        public bool ZuordnUnabhEZG
        {
            get
            {
                return m_ZuordnUnabhEZG;
            }
            set
            {
                var notify = false;
                // This is a non-nullable bool, so only false and true occur, and assigning the
                // current value again leaves both the listeners and the modified state alone.
                if (value != m_ZuordnUnabhEZG)
                {
                    this.SetModified();
                    m_ZuordnUnabhEZG = value;
                    notify = true;
                }
                if (notify)
                {
                    NotifyPropertyChangedStarted(nameof(ZuordnUnabhEZG));
                }

                if (notify)
                {
                    NotifyPropertyChanged(nameof(ZuordnUnabhEZG));
                    NotifyPropertyChangedFinished(nameof(ZuordnUnabhEZG));
                }
            }
        }
        /// <summary>
        /// FOG Attribut, sperrt die Fläche bei der autom. Zuweisung zu einer Haltung
        /// </summary>
        [DBModel("bool")]
        [ResultOutput("bool")]
        [Description("FOG Attribut, sperrt die Fläche bei der autom. Zuweisung zu einer Haltung")]
        [EvdaniaMetaData("FlaecheDO_ZuordnungGesperrt", -1, false, false, false, false, false, -1, true)]
        public bool ZuordnungGesperrt
        {
            get
            {
                return m_ZuordnungGesperrt;
            }
            set
            {
                var notify = false;
                // No rule runs when this lock flag changes. The setter only stores the value,
                // marks the object modified and notifies.
                if (value != m_ZuordnungGesperrt)
                {
                    this.SetModified();
                    m_ZuordnungGesperrt = value;
                    notify = true;
                }
                if (notify)
                {
                    NotifyPropertyChangedStarted(nameof(ZuordnungGesperrt));
                }

                if (notify)
                {
                    NotifyPropertyChanged(nameof(ZuordnungGesperrt));
                    NotifyPropertyChangedFinished(nameof(ZuordnungGesperrt));
                }
            }
        }
        /// <summary>
        /// Schwerpunkt (xKoordinate), geometrisch oder Default.
        /// </summary>
        [EvdaniaMetaData("FlaecheDO_SchwerpunktXKoordinate", 3, true, true, true, true, false, -1, false)]
        [Description("Schwerpunktkoordinate X (geom. oder Default)")]
        public double? SchwerpunktXKoordinate
        {
            // This property has no setter. Each read calls CalcSchwerpunktXKoordinate, and the
            // property raises no notification of its own. The stored GeomSchwerpunktXKoordinate is
            // a separate field that this getter does not return directly.
            get
            {
                return CalcSchwerpunktXKoordinate();
            }
        }

        /// <summary>
        /// Schwerpunkt (yKoordinate), geometrisch oder Default.
        /// </summary>          
        [EvdaniaMetaData("FlaecheDO_SchwerpunktYKoordinate", 3, true, true, true, true, false, -1, false)]
        [Description("Schwerpunktkoordinate Y (geom. oder Default)")]
        public double? SchwerpunktYKoordinate
        {
            // This is computed on each read by CalcSchwerpunktYKoordinate, so it changes only
            // through whatever that method reads.
            get
            {
                return CalcSchwerpunktYKoordinate();
            }
        }
        /// <summary>
        /// Gibt an, ob eine Fläche statt über das Kanalnetzmodell über das 2D Modell modelltechnisch entwässert (bool)
        /// </summary>
        [ResultOutput("bool")]
        [Description("Gibt an, ob eine Fläche statt über das Kanalnetzmodell über das 2D Modell modelltechnisch entwässert")]
        [EvdaniaMetaData("FlaecheDO_IstInModusAbflussbildung2D", -1, false, false, false, false, false, -1, true)]
        public bool IstInModusAbflussbildung2D
        {
            get
            {
                return m_IstInModusAbflussbildung2D;
            }
            set
            {
                var notify = false;
                // Switching the 2D mode flag marks the object modified and notifies, but triggers
                // no rule check and no change to Flaeche2D in this setter.
                if (value != m_IstInModusAbflussbildung2D)
                {
                    this.SetModified();
                    m_IstInModusAbflussbildung2D = value;
                    notify = true;
                }
                if (notify)
                {
                    NotifyPropertyChangedStarted(nameof(IstInModusAbflussbildung2D));
                }

                if (notify)
                {
                    NotifyPropertyChanged(nameof(IstInModusAbflussbildung2D));
                    NotifyPropertyChangedFinished(nameof(IstInModusAbflussbildung2D));
                }
            }
        }
        /// <summary>
        /// Regenhoehe (Brutto)(double)
        /// </summary>
        [Description("")]
        [Unit("m", "m", "Meter ")]
        [EvdaniaMetaData("FlaecheDO_RegenhoeheBrutto", 6, false, false, false, false, false, -1, true)]
        public double RegenhoeheBrutto
        {
            get
            {
                return m_RegenhoeheBrutto;
            }
            // Unlike most setters here, this one never calls SetModified. A change of the gross
            // rain depth notifies listeners but leaves the object's modified state as it was. With
            // rounding to six decimals before the comparison, 0.0123454 and 0.012345 compare
            // equal.
            set
            {
                var notify = false;
                value = Math.Round(value, 6);
                if (value != m_RegenhoeheBrutto)
                {
                    m_RegenhoeheBrutto = (Math.Round(value, 6));
                    notify = true;
                }
                if (notify)
                {
                    NotifyPropertyChangedStarted(nameof(RegenhoeheBrutto));
                }

                if (notify)
                {
                    NotifyPropertyChanged(nameof(RegenhoeheBrutto));
                    NotifyPropertyChangedFinished(nameof(RegenhoeheBrutto));
                }
            }
        }
        /// <summary>
        /// Regenhoehe (Netto)(double)
        /// </summary>
        [Description("")]
        [Unit("m", "m", "Meter ")]
        [EvdaniaMetaData("FlaecheDO_RegenhoeheNetto", 6, false, false, false, false, false, -1, true)]
        public double RegenhoeheNetto
        {
            get
            {
                return m_RegenhoeheNetto;
            }
            // This uses the same six-decimal rounding as RegenhoeheBrutto and likewise has no
            // SetModified. There is no rule check and no link between the two depths in this code.
            set
            {
                var notify = false;
                value = Math.Round(value, 6);
                if (value != m_RegenhoeheNetto)
                {
                    m_RegenhoeheNetto = (Math.Round(value, 6));
                    notify = true;
                }
                if (notify)
                {
                    NotifyPropertyChangedStarted(nameof(RegenhoeheNetto));
                }

                if (notify)
                {
                    NotifyPropertyChanged(nameof(RegenhoeheNetto));
                    NotifyPropertyChangedFinished(nameof(RegenhoeheNetto));
                }
            }
        }
        /// <summary>
        /// Name der (Regenwasserbehandlung)
        /// </summary>
        [DBModel(RegenwasserbehandlungDO.s_constDBModelType, 30)]
        [ResultOutput(RegenwasserbehandlungDO.s_constDBModelType, 30)]
        [Description("Name der Regenwasserbehandlung, der die Fläche zugeordnet ist")]
        [EvdaniaMetaData("FlaecheDO_Regenwasserbehandlung", -1, true, true, false, false, true, 30, true)]
        public string Regenwasserbehandlung
        {
            get
            {
                return m_Regenwasserbehandlung;
            }
            // This follows the Parametersatz name pattern with a single rule: only
            // ruleFlaecheRegenwasserbehandlungRef is checked, after SetReferenceName has been
            // given the current name.
            set
            {
                var notify = false;
                if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null)
                    value = value.TrimEnd();
                if (value != m_Regenwasserbehandlung)
                {
                    this.SetModified();
                    m_Regenwasserbehandlung = value;
                    notify = true;
                }
                if (notify)
                {
                    NotifyPropertyChangedStarted(nameof(Regenwasserbehandlung));
                }

                SetReferenceName(ref m_RegenwasserbehandlungRef, m_Regenwasserbehandlung);
                ruleFlaecheRegenwasserbehandlungRef.IsValid(this);

                if (notify)
                {
                    NotifyPropertyChanged(nameof(Regenwasserbehandlung));
                    NotifyPropertyChanged(nameof(RegenwasserbehandlungRef));
                    NotifyPropertyChangedFinished(nameof(Regenwasserbehandlung));
                }
            }
        }

        /// <summary>
        /// Referenz auf die Regenwasserbehandlung
        /// </summary>
        [DBModel("int?")]
        [ResultOutput("int?")]
        [Description("Referenz")]
        public RegenwasserbehandlungDO RegenwasserbehandlungRef
        {
            get
            {
                return m_RegenwasserbehandlungRef;
            }
            // This mirrors ParametersatzRef. Notify comes from the object comparison, the previous
            // name is captured, and Regenwasserbehandlung is announced only if SetReference left a
            // different name in m_Regenwasserbehandlung.
            set
            {
                var notify = value != m_RegenwasserbehandlungRef;
                if (notify)
                {
                    NotifyPropertyChangedStarted(nameof(this.RegenwasserbehandlungRef));
                }
                var regenwasserbehandlungTemp = m_Regenwasserbehandlung;
                SetReference(ref m_RegenwasserbehandlungRef, ref m_Regenwasserbehandlung, value);
                ruleFlaecheRegenwasserbehandlungRef.IsValid(this);
                if (notify)
                {
                    this.SetModified();
                    NotifyPropertyChanged(nameof(RegenwasserbehandlungRef));
                    NotifyPropertyChangedFinished(nameof(RegenwasserbehandlungRef));

                    if (regenwasserbehandlungTemp != m_Regenwasserbehandlung)
                    {
                        NotifyPropertyChanged(nameof(Regenwasserbehandlung));
                    }
                }
            }
        }

        /// <summary>
        /// GeomChanged (bool)
        /// </summary>
        [DBModel("bool")]
        [Description("")]
        [EvdaniaMetaData("FlaecheDO_GeomChanged", -1, false, false, true, false, false, -1, true)]
        public bool GeomChanged
        {
            get
            {
                return m_GeomChanged;
            }
            // This is a plain flag. The Geometry setter does not touch it, and clearing it marks
            // the object modified like any other change.
            set
            {
                var notify = false;
                if (value != m_GeomChanged)
                {
                    this.SetModified();
                    m_GeomChanged = value;
                    notify = true;
                }
                if (notify)
                {
                    NotifyPropertyChangedStarted(nameof(GeomChanged));
                }

                if (notify)
                {
                    NotifyPropertyChanged(nameof(GeomChanged));
                    NotifyPropertyChangedFinished(nameof(GeomChanged));
                }
            }
        }
        /// <summary>
        /// Typ der Einzelfläche ( Gebäude-, Strassen-, Grün-, Gewässerfläche)
        /// </summary>
        [DBModel(DBModelType.EFlaechentyp)]
        [ResultOutput(DBModelType.EFlaechentyp)]
        [Description("Typ der Einzelfläche(Gebäude-, Strassen-, Grün-, Gewässerfläche)")]
        [EvdaniaMetaData("FlaecheDO_Flaechentyp", -1, false, true, false, false, false, -1, true)]
        public EFlaechentyp Flaechentyp
        {
            get
            {
                return m_Flaechentyp;
            }
            set
            {
                var notify = false;
                // A change of the Einzelfläche type triggers no validation and no update of Typ or
                // any other property in this setter.
                if (value != m_Flaechentyp)
                {
                    this.SetModified();
                    m_Flaechentyp = value;
                    notify = true;
                }
                if (notify)
                {
                    NotifyPropertyChangedStarted(nameof(Flaechentyp));
                }

                if (notify)
                {
                    NotifyPropertyChanged(nameof(Flaechentyp));
                    NotifyPropertyChangedFinished(nameof(Flaechentyp));
                }
            }
        }
        /// <summary>
        /// FOG Attribut, Fläche nur für 2D relevant(bool)
        /// </summary>
        [DBModel("bool")]
        [Description("FOG Attribut, Fläche nur für 2D relevant")]
        [EvdaniaMetaData("FlaecheDO_Flaeche2D", -1, false, true, false, false, false, -1, true)]
        public bool Flaeche2D
        {
            get
            {
                return m_Flaeche2D;
            }
            set
            {
                var notify = false;
                if (value != m_Flaeche2D)
                {
                    this.SetModified();
                    m_Flaeche2D = value;
                    notify = true;
                }
                if (notify)
                {
                    NotifyPropertyChangedStarted(nameof(Flaeche2D));
                }
                // ruleFlaecheFlaeche2D runs on every assignment, before Changed and Finished are
                // raised.
                ruleFlaecheFlaeche2D.IsValid(this);
                if (notify)
                {
                    NotifyPropertyChanged(nameof(Flaeche2D));
                    NotifyPropertyChangedFinished(nameof(Flaeche2D));
                }
            }
        }

        /// <summary>
        /// The new geometry is compared with the stored instance using !=. On a change the setter
        /// only stores and notifies, and updates neither the bounding box, the centroid fields,
        /// GeomChanged nor IstPolygonalflaeche.
        /// </summary>
        [DBModel("NetTopologySuite.Geometries.MultiPolygon")]
        [ResultOutput("NetTopologySuite.Geometries.MultiPolygon")]
        [Description("")]
        [EvdaniaMetaData("FlaecheDO_Geometry", -1, true, true, false, false, false, -1, false)]
        public NetTopologySuite.Geometries.MultiPolygon Geometry
        {
            get
            {
                return m_Geometry;
            }
            set
            {
                var notify = false;

                if (value != m_Geometry)
                {
                    this.SetModified();
                    m_Geometry = value;
                    notify = true;
                }
                if (notify)
                {
                    NotifyPropertyChangedStarted(nameof(Geometry));
                }

                if (notify)
                {
                    NotifyPropertyChanged(nameof(Geometry));
                    NotifyPropertyChangedFinished(nameof(Geometry));
                }
            }
        }

        /// <summary>
        /// Ist die Geometrie Polygon?
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("FlaecheDO_Polygonflaeche", -1, false, true, false, true, false, -1, true)]
        public bool Polygonflaeche
        {
            // This is computed on each read by CalcPolygonflaeche and has no backing field and no
            // setter.
            get
            {
                return CalcPolygonflaeche();
            }
        }
        /// <summary>
        /// Name 
        /// </summary>
        [DBModel(FlurstueckDO.s_constDBModelType, 30)]
        [Description("Referenz auf Flurstück")]
        [EvdaniaMetaData("FlaecheDO_Flurstueck", -1, true, true, false, false, true, 30, false)]
        public string Flurstueck
        {
            get
            {
                return m_Flurstueck;
            }
            set
            {
                var notify = false;
                // Null passes through untouched. Only non-null names are trimmed, and only when
                // evdaniaSystem exists with TrimEnd set.
                if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null)
                    value = value.TrimEnd();
                if (value != m_Flurstueck)
                {
                    this.SetModified();
                    m_Flurstueck = value;
                    notify = true;
                }
                if (notify)
                {
                    NotifyPropertyChangedStarted(nameof(Flurstueck));
                }

                // As with the other name properties, SetReferenceName and ruleFlaecheFlurstueckRef
                // run on every assignment, so even an unchanged name goes through both calls.
                SetReferenceName(ref m_FlurstueckRef, m_Flurstueck);
                ruleFlaecheFlurstueckRef.IsValid(this);

                if (notify)
                {
                    NotifyPropertyChanged(nameof(Flurstueck));
                    NotifyPropertyChanged(nameof(FlurstueckRef));
                    NotifyPropertyChangedFinished(nameof(Flurstueck));
                }
            }
        }

        /// <summary>
        /// Referenz auf das Flurstück
        /// </summary>
        [DBModel("int?")]
        [Description("Referenz")]
        public FlurstueckDO FlurstueckRef
        {
            get
            {
                return m_FlurstueckRef;
            }
            // The Flurstück pair uses the same order: Started, SetReference, rule check, then
            // SetModified and the notifications only if the reference object differs. Unlike the
            // other two pairs, neither Flurstück property carries a ResultOutput attribute.
            set
            {
                var notify = value != m_FlurstueckRef;
                if (notify)
                {
                    NotifyPropertyChangedStarted(nameof(this.FlurstueckRef));
                }
                var flurstueckTemp = m_Flurstueck;
                SetReference(ref m_FlurstueckRef, ref m_Flurstueck, value);
                ruleFlaecheFlurstueckRef.IsValid(this);
                if (notify)
                {
                    this.SetModified();
                    NotifyPropertyChanged(nameof(FlurstueckRef));
                    NotifyPropertyChangedFinished(nameof(FlurstueckRef));

                    // Flurstueck is announced only when SetReference changed the stored name, so
                    // assigning a different object with the same name reports only FlurstueckRef.
                    if (flurstueckTemp != m_Flurstueck)
                    {
                        NotifyPropertyChanged(nameof(Flurstueck));
                    }
                }
            }
        }

        /// <summary>
        /// Gibt an, ob die Fläche Teil eines Flurstücks ist
        /// </summary>
        [Description("Teil von Flurstück")]
        [EvdaniaMetaData("FlaecheDO_IstTeilVonFlurstueck", -1, false, true, true, true, false, -1, true)]
        public bool IstTeilVonFlurstueck
        {
            // This is derived on each read through CalcIstTeilVonFlurstueck. The Flurstueck and
            // FlurstueckRef setters shown here raise no notification for it.
            get
            {
                return CalcIstTeilVonFlurstueck();
            }
        }

        /// <summary>
        /// Anzahl der Teilflächen
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("FlaecheDO_AnzahlTeilflaechen", -1, false, true, true, true, false, -1, false)]
        public int AnzahlTeilflaechen
        {
            // This is counted on each read by CalcAnzahlTeilflaechen. Nothing is cached, so
            // repeated reads repeat the computation.
            get
            {
                return CalcAnzahlTeilflaechen();
            }
        }
        /// <summary>
        ///  Zusatztext1(string)
        /// </summary>
        [DBModel(255)]
        [ResultOutput(255)]
        [Description("")]
        [EvdaniaMetaData("FlaecheDO_Zusatztext1", -1, true, true, false, false, false, 255, true)]
        public string Zusatztext1
        {
            get
            {
                return m_Zusatztext1;
            }
            // This is free text with a limit of 255 in its attributes. Unlike the name properties
            // it is never trimmed, so 'abc ' and 'abc' are different values and the change marks
            // the object modified.
            set
            {
                var notify = false;
                if (value != m_Zusatztext1)
                {
                    this.SetModified();
                    m_Zusatztext1 = value;
                    notify = true;
                }
                if (notify)
                {
                    NotifyPropertyChangedStarted(nameof(Zusatztext1));
                }
                // ruleFlaecheZusatztext1 is checked after storing, on every assignment. The setter
                // itself neither cuts nor rejects text longer than the limit.
                ruleFlaecheZusatztext1.IsValid(this);
                if (notify)
                {
                    NotifyPropertyChanged(nameof(Zusatztext1));
                    NotifyPropertyChangedFinished(nameof(Zusatztext1));
                }
            }
        }
        #endregion
        #endregion
    }
}
