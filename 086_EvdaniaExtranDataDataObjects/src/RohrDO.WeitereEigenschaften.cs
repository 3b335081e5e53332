/*
 * Holds a group of pipe properties and writes this object's values to a database command. Every
 * settable property follows the same setter sequence: an optional right-trim for strings, rounding
 * for some numbers, and a comparison with the stored field. On a change it calls SetModified,
 * stores the value and raises a Started notification. Then, for linked properties, it updates the
 * reference and runs the validation rules, which happens on every set. Changed and Finished
 * notifications follow only after a change. Read-only properties are computed by Calc methods on
 * each read, and ExecuteDbCommandResult copies all saved values into named command parameters
 * before running it.
 */
using System;
using System.ComponentModel;
using System.Data.Common;
using Evdania.Business.Framework;
using Evdania.Extran.Data.HECDataObjects;
using Evdania.Extran.Database;
using Evdania.Extran.Simulation;
using Evdania.Gis.Interfaces;
using NetTopologySuite.Geometries;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Rohr
    /// </summary>
    public partial class RohrDO : KanteProfilDO, IRohr, IHaltungVerlustExt, IExtendedObject, IHaltungLangzeitExt,
        IGetListRefsFlaechen
    {
        /// <summary>
        /// Strasse
        /// </summary>
        [ResultOutput(80)]
        [DBModel(80)]
        [Description("")]
        [EvdaniaMetaData("RohrDO_Strasse", -1, true, true, false, false, true, 80, true)]
        public string Strasse
        {
            get { return m_Strasse; }
            set
            {
                // The hasChanged flag controls only the SetModified call and the notifications.
                // The reference update and the validation rules below run on every assignment,
                // even when the value is unchanged.
                bool hasChanged = false;
                // Trimming happens only when an evdaniaSystem is present and its TrimEnd flag is
                // set, and null skips it. With the flag on, assigning "Main  " over a stored
                // "Main" trims to "Main", finds no difference and raises nothing.
                if ((evdaniaSystem != null) && evdaniaSystem.TrimEnd && (value != null))
                {
                    value = value.TrimEnd();
                }
                // String inequality compares content, so an equal string from another instance is
                // no change. Null and the empty string still count as different values.
                if (value != m_Strasse)
                {
                    // SetModified runs before the field is stored, and only when the trimmed value
                    // really differs.
                    SetModified();
                    m_Strasse = value;
                    hasChanged = true;
                }

                if (hasChanged)
                {
                    // Started is raised before the reference is relinked, so listeners see the
                    // start of the change before StrasseRef can move.
                    NotifyPropertyChangedStarted("Strasse");
                }
                // Runs on every set, not only after a change. The reference field is passed by ref
                // together with the new name, so m_StrasseRef can be updated to follow it.
                SetReferenceName<StrasseDO>(ref m_StrasseRef, m_Strasse);
                // Both rules run after SetReferenceName, so the reference rule checks the updated
                // m_StrasseRef. Their return values are ignored here.
                ruleRohrStrasse.IsValid(this);
                ruleRohrStrasseRef.IsValid(this);
                if (hasChanged)
                {
                    // StrasseRef is announced together with Strasse because the call above may
                    // have replaced it. This happens only when the name itself changed.
                    NotifyPropertyChanged("Strasse");
                    NotifyPropertyChanged("StrasseRef");
                    NotifyPropertyChangedFinished("Strasse");
                }
            }
        }
        /// <summary>
        /// Referenz
        /// </summary>
        [ResultOutput("int?")]
        [DBModel("int?")]
        [Description("Referenz")]
        public StrasseDO StrasseRef
        {
            get { return m_StrasseRef; }
            set
            {
                // Changes are detected by object identity, not equality. Assigning the instance
                // already held raises no notification and does not mark the object modified.
                bool changedType = !ReferenceEquals(value, m_StrasseRef);
                if (changedType)
                {
                    NotifyPropertyChangedStarted("StrasseRef");
                }
                // The old name is kept so that, after SetReference, the code can tell whether the
                // name string was rewritten as well.
                string oldValue = m_Strasse;
                // SetReference receives both the reference field and the name field by ref, so it
                // may update m_Strasse as well as m_StrasseRef.
                SetReference<StrasseDO>(ref m_StrasseRef, ref m_Strasse, value);
                // The reference rule runs on every assignment, including when the same instance is
                // set again. Only the reference rule runs here, not ruleRohrStrasse.
                ruleRohrStrasseRef.IsValid(this);
                if (changedType)
                {
                    // Unlike the Strasse setter, SetModified is called only after the new
                    // reference has been stored by SetReference.
                    SetModified();
                    NotifyPropertyChanged("StrasseRef");
                    NotifyPropertyChangedFinished("StrasseRef");
                    // Strasse is announced only if m_Strasse differs from the saved old name. For
                    // example, the name changing from "A" to "B" raises both events, while a new
                    // reference whose name stays "A" raises only StrasseRef.
                    if (oldValue != m_Strasse)
                    {
                        NotifyPropertyChanged("Strasse");
                    }
                }
            }
        }
        /// <summary>
        /// Berechneter Wert aus den angeschlossenen Flächen
        /// </summary>
        [ResultOutput("double")]
        [DBModel("double")]
        [Description("Berechneter Wert aus den angeschlossenen Flächen")]
        [Unit("ha", "ha", "Hektar ")]
        [EvdaniaMetaData("RohrDO_Gesamtflaeche", 4, false, true, true)]
        public double Gesamtflaeche
        {
            get { return m_Gesamtflaeche; }
            set
            {
                bool hasChanged = false;
                // The value is rounded to four decimals before the comparison. With 1.2346 stored,
                // assigning 1.23461 rounds to 1.2346, counts as no change and raises nothing.
                value = Math.Round(value, 04);
                if (value != m_Gesamtflaeche)
                {
                    SetModified();
                    // Rounding again here has no effect because value was already rounded above.
                    // The stored field always holds at most four decimals.
                    m_Gesamtflaeche = Math.Round(value, 04);
                    hasChanged = true;
                }

                // Two separate hasChanged blocks keep the Started, Changed, Finished order.
                // Nothing runs between them for this property, because it has no rule.
                if (hasChanged)
                {
                    NotifyPropertyChangedStarted("Gesamtflaeche");
                }
                if (hasChanged)
                {
                    NotifyPropertyChanged("Gesamtflaeche");
                    NotifyPropertyChangedFinished("Gesamtflaeche");
                }
            }
        }
        [Description("")]
        [Unit("cbm", "cbm", "Kubikmeter ")]
        [EvdaniaMetaData("RohrDO_OberflaechenzuflussGesamt")]
        public double OberflaechenzuflussGesamt
        {
            get { return m_OberflaechenzuflussGesamt; }
            set
            {
                bool hasChanged = false;
                // This setter never calls SetModified, so changing the value raises notifications
                // but leaves the modified state untouched. The value is not among the parameters
                // that ExecuteDbCommandResult writes.
                if (value != m_OberflaechenzuflussGesamt)
                {
                    m_OberflaechenzuflussGesamt = value;
                    hasChanged = true;
                }

                if (hasChanged)
                {
                    NotifyPropertyChangedStarted("OberflaechenzuflussGesamt");
                }
                if (hasChanged)
                {
                    NotifyPropertyChanged("OberflaechenzuflussGesamt");
                    NotifyPropertyChangedFinished("OberflaechenzuflussGesamt");
                }
            }
        }
        /// <summary>
        /// Kanalart ( z.B. Regen-, Schmutz- oder Mischwasser)
        /// </summary>
        [ResultOutput("EKanalart")]
        [DBModel("EKanalart")]
        [Description("Kanalart ( z.B. Regen-, Schmutz- oder Mischwasser)")]
        [EvdaniaMetaData("RohrDO_Kanalart", -1, false, true, false, false, false, -1, true)]
        public EKanalart Kanalart
        {
            get { return m_Kanalart; }
            set
            {
                bool hasChanged = false;
                // Enum values are compared by their underlying value. No validation rule is
                // attached, so only the notifications depend on a change.
                if (value != m_Kanalart)
                {
                    SetModified();
                    m_Kanalart = value;
                    hasChanged = true;
                }

                if (hasChanged)
                {
                    NotifyPropertyChangedStarted("Kanalart");
                }
                if (hasChanged)
                {
                    NotifyPropertyChanged("Kanalart");
                    NotifyPropertyChangedFinished("Kanalart");
                }
            }
        }
        /// <summary>
        /// Aus den Schachtkoordinaten berechnete Länge
        /// </summary>
        [ResultOutput("double")]
        [DBModel("double")]
        [Description("Aus den Schachtkoordinaten berechnete Länge")]
        [Unit("m", "m", "Meter ")]
        [EvdaniaMetaData("RohrDO_BerechneteLaenge", 2, true, true, false, true)]
        public double? BerechneteLaenge
        {
            // There is no backing field or setter. Each read calls CalcBerechneteLaenge again, so
            // this class raises no change notification for it, and the value saved is whatever the
            // calculation returns at save time.
            get { return CalcBerechneteLaenge(); }
        }
        /// <summary>
        /// ZeitmusterZufluss
        /// </summary>
        [ResultOutput(30)]
        [DBModel(30)]
        [Description("")]
        [EvdaniaMetaData("RohrDO_ZeitmusterZufluss", -1, true, true, false, false, true, 30, true)]
        public string ZeitmusterZufluss
        {
            get { return m_ZeitmusterZufluss; }
            set
            {
                bool hasChanged = false;
                // The same conditional trim as for Strasse. With the flag set, trailing blanks
                // alone never count as a change.
                if ((evdaniaSystem != null) && evdaniaSystem.TrimEnd && (value != null))
                {
                    value = value.TrimEnd();
                }
                if (value != m_ZeitmusterZufluss)
                {
                    SetModified();
                    m_ZeitmusterZufluss = value;
                    hasChanged = true;
                }

                if (hasChanged)
                {
                    NotifyPropertyChangedStarted("ZeitmusterZufluss");
                }
                // As with Strasse, the ZeitmusterDO reference is updated on every assignment, not
                // only when the name changes.
                SetReferenceName<ZeitmusterDO>(ref m_ZeitmusterZuflussRef, m_ZeitmusterZufluss);
                // Only the reference rule is checked for this pair. There is no separate rule for
                // the name itself.
                ruleRohrZeitmusterZuflussRef.IsValid(this);
                if (hasChanged)
                {
                    NotifyPropertyChanged("ZeitmusterZufluss");
                    // ZeitmusterZuflussRef is announced as well because SetReferenceName may have
                    // replaced it.
                    NotifyPropertyChanged("ZeitmusterZuflussRef");
                    NotifyPropertyChangedFinished("ZeitmusterZufluss");
                }
            }
        }
        /// <summary>
        /// Referenz
        /// </summary>
        [ResultOutput("int?")]
        [DBModel("int?")]
        [Description("Referenz")]
        public ZeitmusterDO ZeitmusterZuflussRef
        {
            get { return m_ZeitmusterZuflussRef; }
            set
            {
                // Identity comparison, as in StrasseRef. Re-assigning the same ZeitmusterDO
                // instance only re-runs the rule.
                bool changedType = !ReferenceEquals(value, m_ZeitmusterZuflussRef);
                if (changedType)
                {
                    NotifyPropertyChangedStarted("ZeitmusterZuflussRef");
                }
                // Saved so the name notification below fires only when SetReference actually
                // rewrote m_ZeitmusterZufluss.
                string oldValue = m_ZeitmusterZufluss;
                SetReference<ZeitmusterDO>(ref m_ZeitmusterZuflussRef, ref m_ZeitmusterZufluss, value);
                ruleRohrZeitmusterZuflussRef.IsValid(this);
                if (changedType)
                {
                    SetModified();
                    NotifyPropertyChanged("ZeitmusterZuflussRef");
                    NotifyPropertyChangedFinished("ZeitmusterZuflussRef");
                    // For example, if the old name was "P1" and the new reference leaves "P2"
                    // stored, ZeitmusterZufluss is announced. If the name stays "P1", only
                    // ZeitmusterZuflussRef is announced.
                    if (oldValue != m_ZeitmusterZufluss)
                    {
                        NotifyPropertyChanged("ZeitmusterZufluss");
                    }
                }
            }
        }
        /// <summary>
        /// Abflussart ( z.B. Freispiegel, Druckabfluss oder Abfluss im Gerinne)
        /// </summary>
        [ResultOutput("EAbflussart")]
        [DBModel("EAbflussart")]
        [Description("Abflussart ( z.B. Freispiegel, Druckabfluss oder Abfluss im Gerinne)")]
        [EvdaniaMetaData("RohrDO_Abflussart", -1, false, true, false, false, false, -1, true)]
        public EAbflussart Abflussart
        {
            get { return m_Abflussart; }
            set
            {
                bool hasChanged = false;
                // A plain enum comparison with no rounding or rule. Any different member counts as
                // a change.
                if (value != m_Abflussart)
                {
                    SetModified();
                    m_Abflussart = value;
                    hasChanged = true;
                }

                if (hasChanged)
                {
                    NotifyPropertyChangedStarted("Abflussart");
                }
                if (hasChanged)
                {
                    NotifyPropertyChanged("Abflussart");
                    NotifyPropertyChangedFinished("Abflussart");
                }
            }
        }
        /// <summary>
        /// Individualkonzept verwenden
        /// </summary>
        [DBModel("bool")]
        [Description("Individualkonzept verwenden")]
        [EvdaniaMetaData("RohrDO_Individualkonzept", -1, false, true, false, false, false, -1, true)]
        public bool Individualkonzept
        {
            get { return m_Individualkonzept; }
            set
            {
                bool hasChanged = false;
                // A bool setter with the usual pattern. This value is not among the parameters
                // written by ExecuteDbCommandResult.
                if (value != m_Individualkonzept)
                {
                    SetModified();
                    m_Individualkonzept = value;
                    hasChanged = true;
                }

                if (hasChanged)
                {
                    NotifyPropertyChangedStarted("Individualkonzept");
                }
                if (hasChanged)
                {
                    NotifyPropertyChanged("Individualkonzept");
                    NotifyPropertyChangedFinished("Individualkonzept");
                }
            }
        }
        /// <summary>
        /// HydraulischerRadius
        /// </summary>
        [DBModel("double")]
        [Description("")]
        [EvdaniaMetaData("RohrDO_HydraulischerRadius", -1, false, false, false, false, false, -1, false)]
        public double HydraulischerRadius
        {
            get { return m_HydraulischerRadius; }
            set
            {
                bool hasChanged = false;
                // There is no rounding, so any bit-level difference in the double counts as a
                // change. This value is not written by ExecuteDbCommandResult.
                if (value != m_HydraulischerRadius)
                {
                    SetModified();
                    m_HydraulischerRadius = value;
                    hasChanged = true;
                }

                if (hasChanged)
                {
                    NotifyPropertyChangedStarted("HydraulischerRadius");
                }
                if (hasChanged)
                {
                    NotifyPropertyChanged("HydraulischerRadius");
                    NotifyPropertyChangedFinished("HydraulischerRadius");
                }
            }
        }
        /// <summary>
        /// Rauheitsbeiwert des Hauptgerinnes
        /// </summary>
        [ResultOutput("double")]
        [DBModel("double")]
        [Description("Rauheitsbeiwert des Hauptgerinnes")]
        [EvdaniaMetaData("RohrDO_RauhigkeitAnzeige", 2, false, true, false, false, false, -1, true)]
        public double RauhigkeitAnzeige
        {
            get { return m_RauhigkeitAnzeige; }
            set
            {
                bool hasChanged = false;
                // The value is rounded to two decimals before the comparison. Assigning 0.0149
                // stores 0.01, so a later assignment of 0.012 is no change.
                value = Math.Round(value, 02);
                if (value != m_RauhigkeitAnzeige)
                {
                    SetModified();
                    m_RauhigkeitAnzeige = Math.Round(value, 02);
                    hasChanged = true;
                }

                if (hasChanged)
                {
                    NotifyPropertyChangedStarted("RauhigkeitAnzeige");
                }
                // The rule runs on every assignment, whether or not the rounded value differed.
                ruleRohrRauhigkeitAnzeige.IsValid(this);
                if (hasChanged)
                {
                    NotifyPropertyChanged("RauhigkeitAnzeige");
                    NotifyPropertyChangedFinished("RauhigkeitAnzeige");
                }
            }
        }
        [Description("")]
        [EvdaniaMetaData("RohrDO_FaktorTauMin", -1, false, true, false, true, false, -1, true)]
        public double FaktorTauMin
        {
            // There is no field or setter. CalcFaktorTauMin runs on each read, and this value is
            // not written to the database command.
            get { return CalcFaktorTauMin(); }
        }
        /// <summary>
        /// Materialart (ISYBAU Tab. A-7 - 186 G102 Material)
        /// </summary>
        [DBModel("EMaterialart")]
        [Description("Materialart (ISYBAU Tab. A-7 - 186 G102 Material)")]
        [EvdaniaMetaData("RohrDO_Materialart", -1, false, true, false, false, false, -1, true)]
        public EMaterialart Materialart
        {
            get { return m_Materialart; }
            set
            {
                bool hasChanged = false;
                // An enum setter with no validation. This value is not among the saved parameters
                // in ExecuteDbCommandResult.
                if (value != m_Materialart)
                {
                    SetModified();
                    m_Materialart = value;
                    hasChanged = true;
                }

                if (hasChanged)
                {
                    NotifyPropertyChangedStarted("Materialart");
                }
                if (hasChanged)
                {
                    NotifyPropertyChanged("Materialart");
                    NotifyPropertyChangedFinished("Materialart");
                }
            }
        }
        /// <summary>
        /// kanalisiertes Einzugsgebiet für Trockenwetter
        /// </summary>
        [ResultOutput("double")]
        [DBModel("double")]
        [Description("kanalisiertes Einzugsgebiet für Trockenwetter")]
        [Unit("ha", "ha", "Hektar ")]
        [EvdaniaMetaData("RohrDO_Einzugsgebiet", 4, false, true, false, false, false, -1, true)]
        public double Einzugsgebiet
        {
            get { return m_Einzugsgebiet; }
            set
            {
                bool hasChanged = false;
                // Rounding to four decimals, as for Gesamtflaeche. 0.12344 becomes 0.1234, so it
                // matches a stored 0.1234 and raises nothing.
                value = Math.Round(value, 04);
                if (value != m_Einzugsgebiet)
                {
                    SetModified();
                    m_Einzugsgebiet = Math.Round(value, 04);
                    hasChanged = true;
                }

                if (hasChanged)
                {
                    NotifyPropertyChangedStarted("Einzugsgebiet");
                }
                // The rule runs after every assignment, even one that was rounded down to the
                // stored value.
                ruleRohrEinzugsgebiet.IsValid(this);
                if (hasChanged)
                {
                    NotifyPropertyChanged("Einzugsgebiet");
                    NotifyPropertyChangedFinished("Einzugsgebiet");
                }
            }
        }
        /// <summary>
        /// Zufluss von Einzeleinleitern
        /// </summary>
        [Description("Zufluss von Einzeleinleitern")]
        [Unit("l_pro_s", "l/s", "Liter pro Sekunde")]
        [EvdaniaMetaData("RohrDO_KonstanterZuflussLiter", 4, false, true, false, true, false, -1, false)]
        public double KonstanterZuflussLiter
        {
            // Computed on each read by CalcKonstanterZuflussLiter. The database command stores
            // KonstanterZufluss, not this property.
            get { return CalcKonstanterZuflussLiter(); }
        }
        /// <summary>
        /// Trockenwetterzufluss abhängig vom Siedlungstyp und dem Einzugsgebiet
        /// </summary>
        [Description("Trockenwetterzufluss abhängig vom Siedlungstyp und dem Einzugsgebiet")]
        [Unit("l_pro_s", "l/s", "Liter pro Sekunde")]
        [EvdaniaMetaData("RohrDO_KonstanterZuflussTezgLiter", 4, false, true, false, true, false, -1, false)]
        public double KonstanterZuflussTezgLiter
        {
            // Computed on each read. The command stores KonstanterZuflussTezg instead of this
            // value.
            get { return CalcKonstanterZuflussTezgLiter(); }
        }
        [Description("")]
        [Unit("l_pro_s", "l/s", "Liter pro Sekunde")]
        [EvdaniaMetaData("RohrDO_KonstanterZuflussGesamtLiter", 4, false, true, false, true, false, -1, false)]
        public double KonstanterZuflussGesamtLiter
        {
            // Computed on each read by CalcKonstanterZuflussGesamtLiter. There is no setter, and
            // it is not sent to the database command.
            get { return CalcKonstanterZuflussGesamtLiter(); }
        }
        [ResultOutput("double")]
        [DBModel("double")]
        [Description("")]
        [Unit("ha", "ha", "Hektar ")]
        [EvdaniaMetaData("RohrDO_BefestigteFlaeche", 4, false, true, true, false, false, -1, false)]
        public double BefestigteFlaeche
        {
            get { return m_BefestigteFlaeche; }
            set
            {
                bool hasChanged = false;
                // Rounded to four decimals before the comparison, so differences below the fourth
                // decimal never mark the object modified.
                value = Math.Round(value, 04);
                if (value != m_BefestigteFlaeche)
                {
                    SetModified();
                    m_BefestigteFlaeche = Math.Round(value, 04);
                    hasChanged = true;
                }

                if (hasChanged)
                {
                    NotifyPropertyChangedStarted("BefestigteFlaeche");
                }
                if (hasChanged)
                {
                    NotifyPropertyChanged("BefestigteFlaeche");
                    NotifyPropertyChangedFinished("BefestigteFlaeche");
                }
            }
        }
        [ResultOutput("double")]
        [DBModel("double")]
        [Description("")]
        [Unit("ha", "ha", "Hektar ")]
        [EvdaniaMetaData("RohrDO_UnbefestigteFlaeche", 4, false, true, true, false, false, -1, false)]
        public double UnbefestigteFlaeche
        {
            get { return m_UnbefestigteFlaeche; }
            set
            {
                bool hasChanged = false;
                // The same four-decimal rounding as BefestigteFlaeche. For example, 0.50004
                // becomes 0.5 and counts as no change against a stored 0.5.
                value = Math.Round(value, 04);
                if (value != m_UnbefestigteFlaeche)
                {
                    SetModified();
                    m_UnbefestigteFlaeche = Math.Round(value, 04);
                    hasChanged = true;
                }

                if (hasChanged)
                {
                    NotifyPropertyChangedStarted("UnbefestigteFlaeche");
                }
                if (hasChanged)
                {
                    NotifyPropertyChanged("UnbefestigteFlaeche");
                    NotifyPropertyChangedFinished("UnbefestigteFlaeche");
                }
            }
        }
        [ResultOutput("bool")]
        [DBModel("bool")]
        [Description("")]
        [EvdaniaMetaData("RohrDO_Transporthaltung")]
        public bool Transporthaltung
        {
            get { return m_Transporthaltung; }
            set
            {
                bool hasChanged = false;
                // A bool setter with the usual pattern and no rule. This value is written as
                // @Transporthaltung.
                if (value != m_Transporthaltung)
                {
                    SetModified();
                    m_Transporthaltung = value;
                    hasChanged = true;
                }

                if (hasChanged)
                {
                    NotifyPropertyChangedStarted("Transporthaltung");
                }
                if (hasChanged)
                {
                    NotifyPropertyChanged("Transporthaltung");
                    NotifyPropertyChangedFinished("Transporthaltung");
                }
            }
        }
        [ResultOutput("bool")]
        [Description("")]
        [EvdaniaMetaData("RohrDO_HasGegengefaelle", -1, false, true, false, true, false, -1, false)]
        public bool HasGegengefaelle
        {
            // Computed on each read by CalcHasGegengefaelle. ExecuteDbCommandResult reads it when
            // saving, so the stored value reflects the state at save time.
            get { return CalcHasGegengefaelle(); }
        }
        /// <summary>
        /// Einer der Regenschreiber, der über die angeschlossenen Flächen zugeordnet ist
        /// </summary>
        [ResultOutput("string")]
        [Description("Einer der Regenschreiber, der über die angeschlossenen Flächen zugeordnet ist")]
        [EvdaniaMetaData("RohrDO_Regenschreiberzuordnung", -1, true, true, true, true, false, -1, false)]
        public string Regenschreiberzuordnung
        {
            // Computed by CalcRegenschreiberzuordnung on every read, including the read inside
            // ExecuteDbCommandResult.
            get { return CalcRegenschreiberzuordnung(); }
        }
        [DBModel("bool")]
        [Description("")]
        [EvdaniaMetaData("RohrDO_Inliner", -1, false, true, false, false, false, -1, true)]
        public bool Inliner
        {
            get { return m_Inliner; }
            set
            {
                bool hasChanged = false;
                // A bool setter with the usual pattern. This value is not among the parameters
                // written by ExecuteDbCommandResult.
                if (value != m_Inliner)
                {
                    SetModified();
                    m_Inliner = value;
                    hasChanged = true;
                }

                if (hasChanged)
                {
                    NotifyPropertyChangedStarted("Inliner");
                }
                if (hasChanged)
                {
                    NotifyPropertyChanged("Inliner");
                    NotifyPropertyChangedFinished("Inliner");
                }
            }
        }
        [DBModel("double")]
        [Description("")]
        [Unit("mm", "mm", "Millimeter ")]
        [EvdaniaMetaData("RohrDO_Wanddicke", 1, true, true, false, false, false, 4)]
        public double? Wanddicke
        {
            get { return m_Wanddicke; }
            set
            {
                bool hasChanged = false;
                // A nullable value is rounded to one decimal and null passes through unchanged.
                // For example, 5.26 becomes 5.3. Lifted inequality treats null-to-null as no
                // change and null-to-number as a change.
                value = (value.HasValue) ? Math.Round(value.Value, 1) : value;
                if (value != m_Wanddicke)
                {
                    SetModified();
                    // Rounding again has no effect because value is already rounded or null.
                    m_Wanddicke = (value.HasValue) ? Math.Round(value.Value, 1) : value;
                    hasChanged = true;
                }

                if (hasChanged)
                {
                    NotifyPropertyChangedStarted("Wanddicke");
                }
                // The rule runs on every assignment, including a null one.
                ruleRohrWanddicke.IsValid(this);
                if (hasChanged)
                {
                    NotifyPropertyChanged("Wanddicke");
                    NotifyPropertyChangedFinished("Wanddicke");
                }
            }
        }
        [Description("")]
        [Unit("mm", "mm", "Millimeter ")]
        [EvdaniaMetaData("RohrDO_AussenmassBreite", 0, true, true, false, true, false, -1, false)]
        public double? AussenmassBreite
        {
            // Computed by CalcAussenmassBreite on each read, with no field behind it.
            get { return CalcAussenmassBreite(); }
        }
        [Description("")]
        [Unit("mm", "mm", "Millimeter ")]
        [EvdaniaMetaData("RohrDO_AussenmassHoehe", 0, true, true, false, true, false, -1, false)]
        public double? AussenmassHoehe
        {
            // Computed by CalcAussenmassHoehe on each read. It may return null because the type is
            // nullable.
            get { return CalcAussenmassHoehe(); }
        }
        [Description("")]
        [Unit("m", "m", "Meter ")]
        [EvdaniaMetaData("RohrDO_MittlereEinbautiefe", 2, true, true, true, true, false, -1, false)]
        public double? MittlereEinbautiefe
        {
            // Computed by CalcMittlereEinbautiefe on each read. There is no setter, and it is not
            // written to the command.
            get { return CalcMittlereEinbautiefe(); }
        }
        [ResultOutput("double")]
        [Description("")]
        [Unit("m_NN", "m NN", "Meter über Normalnull ")]
        [EvdaniaMetaData("RohrDO_WasserstandUntenTrocken", -1, true, true, false, false, false, -1, true)]
        public Nullable<double> WasserstandUntenTrocken
        {
            get { return m_WasserstandUntenTrocken; }
            set
            {
                bool hasChanged = false;
                // Lifted nullable comparison with no rounding. Changing from null to 0 is a
                // change, and null to null is not.
                if (value != m_WasserstandUntenTrocken)
                {
                    SetModified();
                    m_WasserstandUntenTrocken = value;
                    hasChanged = true;
                }

                if (hasChanged)
                {
                    NotifyPropertyChangedStarted("WasserstandUntenTrocken");
                }
                if (hasChanged)
                {
                    NotifyPropertyChanged("WasserstandUntenTrocken");
                    NotifyPropertyChangedFinished("WasserstandUntenTrocken");
                }
            }
        }
        [ResultOutput("double")]
        [Description("")]
        [EvdaniaMetaData("RohrDO_WasserstandObenTrocken", -1, true, true, false, false, false, -1, true)]
        public Nullable<double> WasserstandObenTrocken
        {
            get { return m_WasserstandObenTrocken; }
            set
            {
                bool hasChanged = false;
                // The same nullable pattern as WasserstandUntenTrocken: no rounding and no rule.
                if (value != m_WasserstandObenTrocken)
                {
                    SetModified();
                    m_WasserstandObenTrocken = value;
                    hasChanged = true;
                }

                if (hasChanged)
                {
                    NotifyPropertyChangedStarted("WasserstandObenTrocken");
                }
                if (hasChanged)
                {
                    NotifyPropertyChanged("WasserstandObenTrocken");
                    NotifyPropertyChangedFinished("WasserstandObenTrocken");
                }
            }
        }
        protected override bool ResultOutput
        {
            // A constant override that returns true for every instance.
            get { return true; }
        }

        protected override string ResultTable
        {
            // A constant override naming "Rohr" as the result table.
            get { return "Rohr"; }
        }

        private void ExecuteDbCommandResult(DbCommand command)
        {
            command.Parameters["@Laenge"].Value = Laenge;
            command.Parameters["@Rauigkeitsbeiwert"].Value = Rauigkeitsbeiwert;
            command.Parameters["@Rueckschlagklappe"].Value = Rueckschlagklappe;
            command.Parameters["@KonstanterZufluss"].Value = KonstanterZufluss;
            command.Parameters["@KonstanterZuflussTezg"].Value = KonstanterZuflussTezg;
            command.Parameters["@Anzahl"].Value = Anzahl;
            command.Parameters["@HatFlaeche"].Value = HatFlaeche;
            command.Parameters["@Rauigkeitsansatz"].Value = Rauigkeitsansatz;
            command.Parameters["@GeschwindigkeitVollfuellung"].Value = GeschwindigkeitVollfuellung;
            command.Parameters["@DurchflussVollfuellung"].Value = DurchflussVollfuellung;
            command.Parameters["@Querschnitt"].Value = Querschnitt;
            command.Parameters["@Teileinzugsgebiet"].Value = Teileinzugsgebiet;
            // A reference is stored as the Id of the referenced object, or DBNull when none is
            // set. The name string was already written in the parameter above.
            if (TeileinzugsgebietRef != null)
            {
                command.Parameters["@TeileinzugsgebietRef"].Value = TeileinzugsgebietRef.Id;
            }
            else
            {
                command.Parameters["@TeileinzugsgebietRef"].Value = DBNull.Value;
            }
            command.Parameters["@Gefaelle"].Value = Gefaelle;
            command.Parameters["@GeschwindigkeitTrocken"].Value = GeschwindigkeitTrocken;
            command.Parameters["@Strasse"].Value = Strasse;
            if (StrasseRef != null)
            {
                // The same reference pattern: the StrasseRef Id goes alongside the Strasse name,
                // and DBNull is used when no StrasseDO is linked.
                command.Parameters["@StrasseRef"].Value = StrasseRef.Id;
            }
            else
            {
                command.Parameters["@StrasseRef"].Value = DBNull.Value;
            }
            command.Parameters["@Gesamtflaeche"].Value = Gesamtflaeche;
            command.Parameters["@Kanalart"].Value = Kanalart;
            // BerechneteLaenge is calculated at this moment, so the stored length follows the
            // current calculation, not a cached value.
            command.Parameters["@BerechneteLaenge"].Value = BerechneteLaenge;
            command.Parameters["@ZeitmusterZufluss"].Value = ZeitmusterZufluss;
            if (ZeitmusterZuflussRef != null)
            {
                // The linked ZeitmusterDO contributes only its Id, and DBNull is used when none is
                // linked.
                command.Parameters["@ZeitmusterZuflussRef"].Value = ZeitmusterZuflussRef.Id;
            }
            else
            {
                command.Parameters["@ZeitmusterZuflussRef"].Value = DBNull.Value;
            }
            command.Parameters["@Abflussart"].Value = Abflussart;
            command.Parameters["@RauhigkeitAnzeige"].Value = RauhigkeitAnzeige;
            command.Parameters["@Einzugsgebiet"].Value = Einzugsgebiet;
            command.Parameters["@BefestigteFlaeche"].Value = BefestigteFlaeche;
            command.Parameters["@UnbefestigteFlaeche"].Value = UnbefestigteFlaeche;
            command.Parameters["@Transporthaltung"].Value = Transporthaltung;
            command.Parameters["@HasGegengefaelle"].Value = HasGegengefaelle;
            command.Parameters["@Regenschreiberzuordnung"].Value = Regenschreiberzuordnung;
            command.Parameters["@WasserstandUntenTrocken"].Value = WasserstandUntenTrocken;
            command.Parameters["@WasserstandObenTrocken"].Value = WasserstandObenTrocken;
            command.Parameters["@Profiltyp"].Value = Profiltyp;
            command.Parameters["@Sonderprofilbezeichnung"].Value = Sonderprofilbezeichnung;
            if (SonderprofilbezeichnungRef != null)
            {
                command.Parameters["@SonderprofilbezeichnungRef"].Value = SonderprofilbezeichnungRef.Id;
            }
            else
            {
                command.Parameters["@SonderprofilbezeichnungRef"].Value = DBNull.Value;
            }
            command.Parameters["@Geometrie1"].Value = Geometrie1;
            command.Parameters["@Geometrie2"].Value = Geometrie2;
            command.Parameters["@Geometrie3"].Value = Geometrie3;
            command.Parameters["@Geometrie4"].Value = Geometrie4;
            command.Parameters["@SohlhoeheUnten"].Value = SohlhoeheUnten;
            command.Parameters["@SohlhoeheOben"].Value = SohlhoeheOben;
            command.Parameters["@SchachtOben"].Value = SchachtOben;
            if (SchachtObenRef != null)
            {
                // Both shaft links follow the same rule: the Id of the linked object, or DBNull
                // when it is unset.
                command.Parameters["@SchachtObenRef"].Value = SchachtObenRef.Id;
            }
            else
            {
                command.Parameters["@SchachtObenRef"].Value = DBNull.Value;
            }
            command.Parameters["@SchachtUnten"].Value = SchachtUnten;
            if (SchachtUntenRef != null)
            {
                command.Parameters["@SchachtUntenRef"].Value = SchachtUntenRef.Id;
            }
            else
            {
                command.Parameters["@SchachtUntenRef"].Value = DBNull.Value;
            }
            command.Parameters["@DurchflussTrocken"].Value = DurchflussTrocken;
            command.Parameters["@Ereignisbilanzierung"].Value = Ereignisbilanzierung;
            command.Parameters["@EreignisGrenzwertEnde"].Value = EreignisGrenzwertEnde;
            command.Parameters["@EreignisGrenzwertAnfang"].Value = EreignisGrenzwertAnfang;
            command.Parameters["@EreignisTrenndauer"].Value = EreignisTrenndauer;
            command.Parameters["@EreignisIndividuell"].Value = EreignisIndividuell;
            command.Parameters["@Zusatztext1"].Value = Zusatztext1;
            command.Parameters["@Zusatztext2"].Value = Zusatztext2;
            // The geometry is not passed directly. BLOBConverter.ToBLOB turns it into the value
            // stored in @Geometry.
            command.Parameters["@Geometry"].Value = BLOBConverter.ToBLOB(Geometry);
            command.Parameters["@Planungsstatus"].Value = Planungsstatus;
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            // LastModified goes through EvdaniaDateTimeConverter, which also receives the command.
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            // @Original_Id is set only when the command declares it, so one method serves commands
            // with and without that parameter. It always receives the current Id.
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
            {
                command.Parameters["@Original_Id"].Value = Id;
            }
            // Runs the command and discards the returned row count. Any exception from the
            // provider propagates to the caller.
            command.ExecuteNonQuery();
        }
    }
}
