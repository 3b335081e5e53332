/*
 * Holds part of the EXTRAN parameter set data object: typed settings for the run, the online
 * adjustment and the result output, each kept in a private field and reached through a property
 * setter. Every setter follows one sequence: normalize the incoming value, compare it with the
 * stored field, mark the object modified, raise a started notification, run any validation rule,
 * then raise changed and finished notifications. Three settings (InexParameter, RisoParameter,
 * Verdunstung) each pair a text name with a data-object reference, and the two setters of each
 * pair call SetReferenceName or SetReference so that name and reference stay in step. The
 * ResultOutput overrides at the end turn on output to the result database under a fixed table
 * name.
 */
using System;
using System.ComponentModel;
using Evdania.Extran.Simulation;
using Evdania.Extran.Database;

using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    public partial class ExtranParametersatzDO : RechenlaufParametersatzDO, IParametersatzExtran
    {
        #region private-Member
        #region relation InexParameterRef
        /// <summary>
        /// Typbezeichnung des IN_EX-Datensatzes.
        /// </summary>
        [ResultOutput(30)]
        [DBModel(30)]
        [System.ComponentModel.Description("")]
        [EvdaniaMetaData("ExtranParametersatzDO_InexParameter", -1, true, false, false, false, true, 30, true)]
        public string InexParameter
        {  // Inex-Parameter ist 30 Zeichen lang in der Datenbank
           get { return m_InexParameter; }
           // The steps run in a fixed order: trim, compare and store, started notification,
           // reference sync, validation, then changed and finished notifications. Validation
           // therefore sees the new name and the reference that was synced from it.
           set 
           {
              bool valueChanged = false;
              // Trailing blanks are removed only when an evdaniaSystem is present and its TrimEnd
              // flag is set; a null value passes through untouched. Example: with trimming on,
              // "TYP A   " becomes "TYP A", and if "TYP A" is already stored, nothing counts as
              // changed.
              if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null)
              {
                  value = value.TrimEnd();
              }
              // String != compares contents ordinally, so a change of case counts as a change, and
              // null and "" are treated as different values.
              if (value != m_InexParameter)
              {
                  SetModified();
                  m_InexParameter = value; 
                  valueChanged = true;
              }

              // The started notification is raised only for a real change, so assigning the same
              // name again produces no events at all.
              if (valueChanged)
                 NotifyPropertyChangedStarted("InexParameter");
             
              // This runs even when the name did not change. The reference field is passed by ref,
              // so the call can reset m_InexParameterRef to match the current name.
              SetReferenceName(ref m_InexParameterRef, m_InexParameter);

              // Validierung
              ruleExtranParametersatzInexParameterRef.IsValid(this);

              // Both the name and the reference are announced after any name change, because the
              // reference may have followed the name in the SetReferenceName call above. This
              // happens whether or not the reference object actually changed.
              if (valueChanged)
              {
                  NotifyPropertyChanged("InexParameter");
                  NotifyPropertyChanged("InexParameterRef");
                  // The finished notification comes last, after all changed notifications for this
                  // assignment, so listeners can rely on the value pair being complete.
                  NotifyPropertyChangedFinished("InexParameter");
              }
          }
        }
        /// <summary>
        /// Referenz auf das Meta-Objekt InexParametersatzDO (Typenart für IN-/EX-Datensätze).
        /// </summary>
        [DBModel("int?")]
        [ResultOutput("int?")]
        [System.ComponentModel.Description("Referenz")]
        public InexParametersatzDO InexParameterRef
        {
            get { return m_InexParameterRef; }
            set 
            {
                // Whether the reference changed is decided before SetReference runs, because that
                // call overwrites m_InexParameterRef and the old value could no longer be compared
                // afterwards.
                bool valueChanged = (value != m_InexParameterRef);
                if (valueChanged)
                    NotifyPropertyChangedStarted("InexParameterRef");

                // The old name is captured here because SetReference takes m_InexParameter by ref
                // and may rewrite it from the new reference object.
                string inexParameter = m_InexParameter;
                // Both the reference field and its name field are handed over by ref, which makes
                // this single call the place where the pair is kept consistent when the reference
                // side is set.
                SetReference<InexParametersatzDO>(ref m_InexParameterRef, ref m_InexParameter, value);

                // Validierung
                ruleExtranParametersatzInexParameterRef.IsValid(this);

                // SetModified and the notifications depend only on whether the reference changed.
                // Validation above runs on every assignment, including one that repeats the
                // current reference.
                if (valueChanged)
                {
                    SetModified();
                    NotifyPropertyChanged("InexParameterRef");
                    NotifyPropertyChangedFinished("InexParameterRef");
                    // The name is announced only when SetReference actually altered it. Example:
                    // assigning another object that yields the same name "TYP A" raises
                    // InexParameterRef notifications but none for InexParameter.
                    if (inexParameter != m_InexParameter)
                    {
                        NotifyPropertyChanged("InexParameter");
                    }                    
                }
            }
        }
        #endregion relation InexParameterRef

        #region relation RisoParameterRef
        /// <summary>
        /// Typbezeichnung des Riso-Datensatzes.
        /// </summary>
        [ResultOutput(30)]
        [DBModel(30)]
        [System.ComponentModel.Description("")]
        [EvdaniaMetaData("ExtranParametersatzDO_RisoParameter", -1, true, false, false, false, true, 30, true)]
        public string RisoParameter
        {  // Riso-Parameter ist 30 Zeichen lang in der Datenbank
           get { return m_RisoParameter; }
           // Same sequence as the InexParameter setter: optional trailing-blank trim, compare,
           // mark modified, then sync m_RisoParameterRef from the name and validate with the Riso
           // rule.
           set 
           {
              bool valueChanged = false;
              if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null)
              {
                  value = value.TrimEnd();
              }
              if (value != m_RisoParameter)
              {
                  SetModified();
                  m_RisoParameter = value; 
                  valueChanged = true;
              }

              if (valueChanged)
                 NotifyPropertyChangedStarted("RisoParameter");
             
              // This runs on every assignment, even when the name did not change, so the reference
              // is re-derived from the name each time.
              SetReferenceName(ref m_RisoParameterRef, m_RisoParameter);

              // Validierung
              ruleExtranParametersatzRisoParameterRef.IsValid(this);

              if (valueChanged)
              {
                  NotifyPropertyChanged("RisoParameter");
                  NotifyPropertyChanged("RisoParameterRef");
                  NotifyPropertyChangedFinished("RisoParameter");
              }
          }
        }
        /// <summary>
        /// Referenz auf das Meta-Objekt RisoParametersatzDO.
        /// </summary>
        [DBModel("int?")]
        [ResultOutput("int?")]
        [System.ComponentModel.Description("Referenz")]
        public RisoParametersatzDO RisoParameterRef
        {
            get { return m_RisoParameterRef; }
            set 
            {
                // As with InexParameterRef, the change test happens before SetReference can
                // overwrite the field.
                bool valueChanged = (value != m_RisoParameterRef);
                if (valueChanged)
                    NotifyPropertyChangedStarted("RisoParameterRef");

                // The previous Riso name is kept so that a RisoParameter notification can be
                // raised only when SetReference changes the name.
                string risoParameter = m_RisoParameter;
                SetReference<RisoParametersatzDO>(ref m_RisoParameterRef, ref m_RisoParameter, value);

                // Validierung
                ruleExtranParametersatzRisoParameterRef.IsValid(this);

                if (valueChanged)
                {
                    SetModified();
                    NotifyPropertyChanged("RisoParameterRef");
                    NotifyPropertyChangedFinished("RisoParameterRef");
                    // If the new reference carries the same name as before, only the
                    // RisoParameterRef notifications are raised.
                    if (risoParameter != m_RisoParameter)
                    {
                        NotifyPropertyChanged("RisoParameter");
                    }                    
                }
            }
        }
        #endregion relation RisoParameterRef

        /// <summary>
        /// Globale Schachtüberstauflaeche. Wird nur genutzt wenn NetzObjekt.Schachtueberstauflaeche
        /// keinen Eintrag enthält.
        /// </summary>
        [ResultOutput("ESchachtueberstauflaeche")]
        [DBModel("ESchachtueberstauflaeche")]
        [System.ComponentModel.Description("")]
        [EvdaniaMetaData("ExtranParametersatzDO_Schachtueberstauflaeche", -1, false, true, false, false, false, -1, true)]
        public Simulation.ESchachtueberstauflaeche Schachtueberstauflaeche
        {
            get { return m_Schachtueberstauflaeche; }
            // The enum value is compared directly. The validation rule sits between the started
            // and changed notifications and runs even when the value did not change.
            set
            {
                bool valueChanged = false;
                if (value != m_Schachtueberstauflaeche)
                {
                    SetModified();
                    m_Schachtueberstauflaeche = value;
                    valueChanged = true;
                }

                if (valueChanged)
                    NotifyPropertyChangedStarted("Schachtueberstauflaeche");

                // Validierung
                ruleExtranParametersatzSchachtueberstauflaeche.IsValid(this);

                if (valueChanged)
                {
                    NotifyPropertyChanged("Schachtueberstauflaeche");
                    NotifyPropertyChangedFinished("Schachtueberstauflaeche");
                }
            }
        }
        /// <summary>
        /// Globale Schachtüberstauflaeche in qm. Wird nur genutzt wenn NetzObjekt.Schachtueberstauflaeche
        /// keinen Eintrag enthält.
        /// </summary>
        [ResultOutput("double")]
        [DBModel("double")]
        [System.ComponentModel.Description("")]
        [Unit("qm", "qm", "Quadratmeter")]
        [EvdaniaMetaData("ExtranParametersatzDO_GlobaleSchachtueberstauflaeche", -1, true, true, false, false, false, -1, true)]
        public double? GlobaleSchachtueberstauflaeche
        {
            get { return m_GlobaleSchachtueberstauflaeche; }
            // Lifted nullable comparison: null and 5.0 differ, while null and null are equal, so
            // clearing an already empty value raises nothing. Unlike the enum setting above, no
            // validation rule runs here.
            set
            {
                bool valueChanged = false;
                if (value != m_GlobaleSchachtueberstauflaeche)
                {
                    SetModified();
                    m_GlobaleSchachtueberstauflaeche = value;
                    valueChanged = true;
                }

                if (valueChanged)
                    NotifyPropertyChangedStarted("GlobaleSchachtueberstauflaeche");

                if (valueChanged)
                {
                    NotifyPropertyChanged("GlobaleSchachtueberstauflaeche");
                    NotifyPropertyChangedFinished("GlobaleSchachtueberstauflaeche");
                }
            }
        }
        /// <summary>
        /// Preissman-Slot beim Einstau ein- oder ausschalten
        /// </summary>
        [ResultOutput("bool")]
        [DBModel("bool")]
        [System.ComponentModel.Description("Preissman-Slot beim Einstau ein- oder ausschalten")]
        [EvdaniaMetaData("ExtranParametersatzDO_PreissmannSlot", -1, false, true, false, false, false, -1, true)]
        public bool PreissmannSlot
        {
            get { return m_PreissmannSlot; }
            set
            {
                // A plain flag: only a real flip from false to true or back marks the object
                // modified and raises the started, changed and finished notifications.
                bool valueChanged = false;
                if (value != m_PreissmannSlot)
                {
                    SetModified();
                    m_PreissmannSlot = value;
                    valueChanged = true;
                }

                if (valueChanged)
                    NotifyPropertyChangedStarted("PreissmannSlot");

                if (valueChanged)
                {
                    NotifyPropertyChanged("PreissmannSlot");
                    NotifyPropertyChangedFinished("PreissmannSlot");
                }
            }
        }
        /// <summary>
        /// HYSTEM läuft Zeitschrittweise parallel mit EXTRAN
        /// </summary>
        [ResultOutput("bool")]
        [DBModel("bool")]
        [System.ComponentModel.Description("HYSTEM läuft Zeitschrittweise parallel mit EXTRAN")]
        [EvdaniaMetaData("ExtranParametersatzDO_KombinierterRechenlauf", -1, false, true, false, false, false, -1, true)]
        public bool KombinierterRechenlauf
        {
            get { return m_KombinierterRechenlauf; }
            set
            {
                // Same flag scheme as PreissmannSlot; setting the flag to its current value leaves
                // the modified state and the listeners untouched.
                bool valueChanged = false;
                if (value != m_KombinierterRechenlauf)
                {
                    SetModified();
                    m_KombinierterRechenlauf = value;
                    valueChanged = true;
                }

                if (valueChanged)
                    NotifyPropertyChangedStarted("KombinierterRechenlauf");

                if (valueChanged)
                {
                    NotifyPropertyChanged("KombinierterRechenlauf");
                    NotifyPropertyChangedFinished("KombinierterRechenlauf");
                }
            }
        }    
        /// <summary>
        /// Keine Wellenausgabe in die Ergebnisdatenbank schreiben.
        /// </summary>
        [ResultOutput("bool")]
        [DBModel("bool")]
        [System.ComponentModel.Description("Keine Wellenausgabe in die Ergebnisdatenbank schreiben.")]
        [EvdaniaMetaData("ExtranParametersatzDO_KeineWelleNachErgebnisDB", -1, false, true, false, false, false, -1, true)]
        public bool KeineWelleNachErgebnisDB
        {
            get { return m_KeineWelleNachErgebnisDB; }
            set
            {
                // Only a real flip of this flag triggers SetModified and the three notifications;
                // no validation rule runs.
                bool valueChanged = false;
                if (value != m_KeineWelleNachErgebnisDB)
                {
                    SetModified();
                    m_KeineWelleNachErgebnisDB = value;
                    valueChanged = true;
                }

                if (valueChanged)
                    NotifyPropertyChangedStarted("KeineWelleNachErgebnisDB");

                if (valueChanged)
                {
                    NotifyPropertyChanged("KeineWelleNachErgebnisDB");
                    NotifyPropertyChangedFinished("KeineWelleNachErgebnisDB");
                }
            }
        }    
        [ResultOutput("bool")]
        [DBModel("bool")]
        [System.ComponentModel.Description("")]
        [EvdaniaMetaData("ExtranParametersatzDO_DaempfungBeschleunigung", -1, false, false, false, false, false, -1, false)]
        public bool DaempfungBeschleunigung
        {
            get { return m_DaempfungBeschleunigung; }
            set
            {
                // Handled exactly like the other boolean settings: the value is compared with the
                // stored flag, and only a difference marks the object modified and notifies
                // listeners.
                bool valueChanged = false;
                if (value != m_DaempfungBeschleunigung)
                {
                    SetModified();
                    m_DaempfungBeschleunigung = value;
                    valueChanged = true;
                }

                if (valueChanged)
                    NotifyPropertyChangedStarted("DaempfungBeschleunigung");

                if (valueChanged)
                {
                    NotifyPropertyChanged("DaempfungBeschleunigung");
                    NotifyPropertyChangedFinished("DaempfungBeschleunigung");
                }
            }
        }    
        [System.ComponentModel.Description("")]
        [EvdaniaMetaData("ExtranParametersatzDO_GrundwasserParameter", -1, true, false, false, false, false, -1, true)]
        public GrundwasserExtranParametersatzDO GrundwasserParameter
        {
            get { return m_GrundwasserParameter; }
            set
            {
                // The object is compared with != and stored as it is. A change raises only the
                // started, changed and finished notifications. Unlike its neighbors, this property
                // carries no DBModel or ResultOutput attribute.
                bool valueChanged = false;
                if (value != m_GrundwasserParameter)
                {
                    m_GrundwasserParameter = value;
                    valueChanged = true;
                }

                if (valueChanged)
                    NotifyPropertyChangedStarted("GrundwasserParameter");

                if (valueChanged)
                {
                    NotifyPropertyChanged("GrundwasserParameter");
                    NotifyPropertyChangedFinished("GrundwasserParameter");
                }
            }
        }    
        /// <summary>
        /// Simulation mit der Berechnung von Wandschubspannung
        /// </summary>
        [ResultOutput("bool")]
        [DBModel("bool")]
        [System.ComponentModel.Description("Simulation mit der Berechnung von Wandschubspannung")]
        [EvdaniaMetaData("ExtranParametersatzDO_Wandschubspannung", -1, false, true, false, false, false, -1, true)]
        public bool Wandschubspannung
        {
            get { return m_Wandschubspannung; }
            set
            {
                // A flip of this flag is recorded with SetModified and announced. No rule checks
                // it, so any boolean value is accepted.
                bool valueChanged = false;
                if (value != m_Wandschubspannung)
                {
                    SetModified();
                    m_Wandschubspannung = value;
                    valueChanged = true;
                }

                if (valueChanged)
                    NotifyPropertyChangedStarted("Wandschubspannung");

                if (valueChanged)
                {
                    NotifyPropertyChanged("Wandschubspannung");
                    NotifyPropertyChangedFinished("Wandschubspannung");
                }
            }
        }    
        [ResultOutput("bool")]
        [DBModel("bool")]
        [System.ComponentModel.Description("")]
        [EvdaniaMetaData("ExtranParametersatzDO_TWMitAbbruchkriterien", -1, false, true, false, false, false, -1, true)]
        public bool TWMitAbbruchkriterien
        {
            get { return m_TWMitAbbruchkriterien; }
            set
            {
                // Same pattern as the other flags: compare, store and notify only on an actual
                // change.
                bool valueChanged = false;
                if (value != m_TWMitAbbruchkriterien)
                {
                    SetModified();
                    m_TWMitAbbruchkriterien = value;
                    valueChanged = true;
                }

                if (valueChanged)
                    NotifyPropertyChangedStarted("TWMitAbbruchkriterien");

                if (valueChanged)
                {
                    NotifyPropertyChanged("TWMitAbbruchkriterien");
                    NotifyPropertyChangedFinished("TWMitAbbruchkriterien");
                }
            }
        }    
        [ResultOutput("bool")]
        [DBModel("bool")]
        [System.ComponentModel.Description("")]
        [EvdaniaMetaData("ExtranParametersatzDO_OhneZeitmuster", -1, false, true, false, false, false, -1, true)]
        public bool OhneZeitmuster
        {
            get { return m_OhneZeitmuster; }
            set
            {
                // Only a difference from the stored flag marks the object modified; a repeated
                // assignment is silent.
                bool valueChanged = false;
                if (value != m_OhneZeitmuster)
                {
                    SetModified();
                    m_OhneZeitmuster = value;
                    valueChanged = true;
                }

                if (valueChanged)
                    NotifyPropertyChangedStarted("OhneZeitmuster");

                if (valueChanged)
                {
                    NotifyPropertyChanged("OhneZeitmuster");
                    NotifyPropertyChangedFinished("OhneZeitmuster");
                }
            }
        }    
        
        #region relation VerdunstungRef
        /// <summary>
        /// Typbezeichnung des Verdunstungs-Datensatzes.
        /// </summary>
        [ResultOutput(30)]
        [DBModel(30)]
        [System.ComponentModel.Description("")]
        [EvdaniaMetaData("ExtranParametersatzDO_Verdunstung", -1, true, true, false, false, true, 30, true)]
        public string Verdunstung
        {  // Verdunstungs-Parameter ist 30 Zeichen lang in der Datenbank
           get { return m_Verdunstung; }
           set 
           {
              bool valueChanged = false;
              if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null)
              {
                  value = value.TrimEnd();
              }
              if (value != m_Verdunstung)
              {
                  SetModified();
                  m_Verdunstung = value; 
                  valueChanged = true;
              }

              if (valueChanged)
                 NotifyPropertyChangedStarted("Verdunstung");
             
              SetReferenceName(ref m_VerdunstungRef, m_Verdunstung);

              // Validierung
              ruleExtranParametersatzVerdunstungRef.IsValid(this);

              if (valueChanged)
              {
                  NotifyPropertyChanged("Verdunstung");
                  NotifyPropertyChanged("VerdunstungRef");
                  NotifyPropertyChangedFinished("Verdunstung");
              }
          }
        }
        /// <summary>
        /// Referenz auf das Meta-Objekt VerdunstungDO.
        /// </summary>
        [DBModel("int?")]
        [ResultOutput("int?")]
        [System.ComponentModel.Description("Referenz")]
        public VerdunstungDO VerdunstungRef
        {
            get { return m_VerdunstungRef; }
            set 
            {
                bool valueChanged = (value != m_VerdunstungRef);
                if (valueChanged)
                    NotifyPropertyChangedStarted("VerdunstungRef");

                string verdunstung = m_Verdunstung;
                SetReference<VerdunstungDO>(ref m_VerdunstungRef, ref m_Verdunstung, value);

                // Validierung
                ruleExtranParametersatzVerdunstungRef.IsValid(this);

                if (valueChanged)
                {
                    SetModified();
                    NotifyPropertyChanged("VerdunstungRef");
                    NotifyPropertyChangedFinished("VerdunstungRef");
                    if (verdunstung != m_Verdunstung)
                    {
                        NotifyPropertyChanged("Verdunstung");
                    }                    
                }
            }
        }
        #endregion relation VerdunstungRef

        /// <summary>
        /// Nur wird in EvdaNia Online verwendet.
        /// Hat keine Auswirkung auf Berechnungskern.
        /// </summary>
        [ResultOutput("bool")]
        [DBModel("bool")]
        [System.ComponentModel.Description("")]
        [EvdaniaMetaData("ExtranParametersatzDO_Bemessung", -1, false, false, false, false, false, -1, true)]
        public bool Bemessung
        {
            // Used only by EvdaNia Online; it has no effect on the calculation core.
            get { return m_Bemessung; }
            // Standard flag setter: a changed value is stored with SetModified, and the started,
            // changed and finished notifications follow in that order.
            set
            {
                bool valueChanged = false;
                if (value != m_Bemessung)
                {
                    SetModified();
                    m_Bemessung = value;
                    valueChanged = true;
                }

                if (valueChanged)
                    NotifyPropertyChangedStarted("Bemessung");

                if (valueChanged)
                {
                    NotifyPropertyChanged("Bemessung");
                    NotifyPropertyChangedFinished("Bemessung");
                }
            }
        }
        [ResultOutput("bool")]
        [DBModel("bool")]
        [System.ComponentModel.Description("")]
        [EvdaniaMetaData("ExtranParametersatzDO_OnlineAnpassung", -1, false, true, false, false, false, -1, true)]
        public bool OnlineAnpassung
        {
            get { return m_OnlineAnpassung; }
            set
            {
                // Flag setter without validation; only a real change is recorded and announced.
                bool valueChanged = false;
                if (value != m_OnlineAnpassung)
                {
                    SetModified();
                    m_OnlineAnpassung = value;
                    valueChanged = true;
                }

                if (valueChanged)
                    NotifyPropertyChangedStarted("OnlineAnpassung");

                if (valueChanged)
                {
                    NotifyPropertyChanged("OnlineAnpassung");
                    NotifyPropertyChangedFinished("OnlineAnpassung");
                }
            }
        }
        [ResultOutput("int")]
        [DBModel("int")]
        [System.ComponentModel.Description("")]
        [Unit("min", "min", "Minuten")]
        [EvdaniaMetaData("ExtranParametersatzDO_OnlineAnpassungDauer", -1, true, true, false, false, false, -1, true)]
        public int? OnlineAnpassungDauer
        {
            get { return m_OnlineAnpassungDauer; }
            set
            {
                // The nullable int is compared with lifted semantics, so null counts as distinct
                // from every number, including 0. The validation rule for the adjustment duration
                // runs on every assignment, in minutes as the Unit attribute states.
                bool valueChanged = false;
                if (value != m_OnlineAnpassungDauer)
                {
                    SetModified();
                    m_OnlineAnpassungDauer = value;
                    valueChanged = true;
                }

                if (valueChanged)
                    NotifyPropertyChangedStarted("OnlineAnpassungDauer");

                // Validierung
                ruleExtranParametersatzOnlineAnpassungDauer.IsValid(this);

                if (valueChanged)
                {
                    NotifyPropertyChanged("OnlineAnpassungDauer");
                    NotifyPropertyChangedFinished("OnlineAnpassungDauer");
                }
            }
        }
        [ResultOutput("int")]
        [DBModel("int")]
        [System.ComponentModel.Description("Intervall in dem der Systemzustand geschrieben wird")]
        [Unit("min", "min", "Minuten")]
        [EvdaniaMetaData("ExtranParametersatzDO_IntervallSystemzustand", -1, true, true, false, false, false, -1, true)]
        public int? IntervallSystemzustand
        {
            get { return m_IntervallSystemzustand; }
            set
            {
                // Same handling as OnlineAnpassungDauer: lifted null-aware comparison, a rule
                // check on every assignment, and notifications only on a real change.
                bool valueChanged = false;
                if (value != m_IntervallSystemzustand)
                {
                    SetModified();
                    m_IntervallSystemzustand = value;
                    valueChanged = true;
                }

                if (valueChanged)
                    NotifyPropertyChangedStarted("IntervallSystemzustand");

                // Validierung
                ruleExtranParametersatzIntervallSystemzustand.IsValid(this);

                if (valueChanged)
                {
                    NotifyPropertyChanged("IntervallSystemzustand");
                    NotifyPropertyChangedFinished("IntervallSystemzustand");
                }
            }
        }
        /// <summary>
        /// Dauer der Prognosesimulation in Stunden
        /// </summary>
        [DBModel("double")]
        [System.ComponentModel.Description("Dauer der Prognosesimulation in Stunden")]
        [Unit("h", "h", "Stunden")]
        [EvdaniaMetaData("ExtranParametersatzDO_Prognosedauer", 2, true, true, false, false, false, -1, true)]
        public double? Prognosedauer
        {
            get { return m_Prognosedauer; }
            set
            {
                // The value is rounded to two decimals before the comparison, so inputs that
                // differ only beyond the second decimal do not count as a change. Example: stored
                // 1.23 and input 1.234 both give 1.23, so nothing is marked modified and no
                // notification is raised.
                bool valueChanged = false;
                // A null value skips rounding and is compared directly; null against a stored 2.5
                // counts as a change and clears the field.
                if (value != null)
                {
                    value = Math.Round(value.Value, 2);
                }

                if (value != m_Prognosedauer)
                {
                    SetModified();
                    // A null value is stored as it is; any other value is stored with at most two
                    // decimals. Math.Round here uses the default midpoint rule of .NET, which
                    // rounds a value lying exactly halfway to the even digit.
                    if (value == null)
                    {
                        m_Prognosedauer = value;
                    }
                    else
                    {
                        m_Prognosedauer = Math.Round(value.Value, 2);
                    }

                    valueChanged = true;
                }

                if (valueChanged)
                    NotifyPropertyChangedStarted("Prognosedauer");

                if (valueChanged)
                {
                    NotifyPropertyChanged("Prognosedauer");
                    NotifyPropertyChangedFinished("Prognosedauer");
                }
            }
        }//public double? Prognosedauer


        [ResultOutput("double")]
        [DBModel("double")]
        [System.ComponentModel.Description("")]
        [Unit("s", "s", "Sekunde")]
        [EvdaniaMetaData("ExtranParametersatzDO_OnlineAnpassungMaxMessdatenAge", -1, false, true, false, false, false, -1, false)]
        public double OnlineAnpassungMaxMessdatenAge
        {
            get { return m_OnlineAnpassungMaxMessdatenAge; }
            set
            {
                // Plain double comparison: by IEEE rules, a NaN is unequal even to itself, so
                // assigning NaN always counts as a change. The rule for the maximum age of
                // measured data, in seconds, runs on every assignment.
                bool valueChanged = false;
                if (value != m_OnlineAnpassungMaxMessdatenAge)
                {
                    SetModified();
                    m_OnlineAnpassungMaxMessdatenAge = value;
                    valueChanged = true;
                }

                if (valueChanged)
                    NotifyPropertyChangedStarted("OnlineAnpassungMaxMessdatenAge");

                // Validierung
                ruleExtranParametersatzOnlineAnpassungMaxMessdatenAge.IsValid(this);

                if (valueChanged)
                {
                    NotifyPropertyChanged("OnlineAnpassungMaxMessdatenAge");
                    NotifyPropertyChangedFinished("OnlineAnpassungMaxMessdatenAge");
                }
            }
        }    
        [ResultOutput("double")]
        [DBModel("double")]
        [System.ComponentModel.Description("")]
        [Unit("Prozent", "%", "")]
        [EvdaniaMetaData("ExtranParametersatzDO_OnlineAnpassungAbsenkungZiel", -1, false, true, false, false, false, -1, false)]
        public double OnlineAnpassungAbsenkungZiel
        {
            get { return m_OnlineAnpassungAbsenkungZiel; }
            set
            {
                // The target reduction in percent is compared as a double and validated by its
                // rule on every assignment. Only a real change marks the object modified and
                // notifies listeners.
                bool valueChanged = false;
                if (value != m_OnlineAnpassungAbsenkungZiel)
                {
                    SetModified();
                    m_OnlineAnpassungAbsenkungZiel = value;
                    valueChanged = true;
                }

                if (valueChanged)
                    NotifyPropertyChangedStarted("OnlineAnpassungAbsenkungZiel");

                // Validierung
                ruleExtranParametersatzOnlineAnpassungAbsenkungZiel.IsValid(this);

                if (valueChanged)
                {
                    NotifyPropertyChanged("OnlineAnpassungAbsenkungZiel");
                    NotifyPropertyChangedFinished("OnlineAnpassungAbsenkungZiel");
                }
            }
        }    
        /// <summary>
        /// Messdaten steuern Elemente denen ein Messdatensatz zugeordnet ist.
        /// EvdaNia Steuerung über ein Messdatensatz eine Ganglinie zu Messzeitpunkten vorgegeben wird.
        /// Aktiv im EvdaNia Erweiterungsmodul hydrodynamische Online-Simulation
        /// </summary>
        [ResultOutput("bool")]
        [DBModel("bool")]
        [System.ComponentModel.Description("Messdaten steuern Elemente denen ein Messdatensatz zugeordnet ist.")]
        [EvdaniaMetaData("ExtranParametersatzDO_MessdatenSteuernElemente", -1, false, true, false, false, false, -1, true)]
        public bool MessdatenSteuernElemente
        {
            get { return m_MessdatenSteuernElemente; }
            set
            {
                // Flag setter without a rule: only a change from the stored value triggers
                // SetModified and the started, changed and finished notifications.
                bool valueChanged = false;
                if (value != m_MessdatenSteuernElemente)
                {
                    SetModified();
                    m_MessdatenSteuernElemente = value;
                    valueChanged = true;
                }

                if (valueChanged)
                    NotifyPropertyChangedStarted("MessdatenSteuernElemente");

                if (valueChanged)
                {
                    NotifyPropertyChanged("MessdatenSteuernElemente");
                    NotifyPropertyChangedFinished("MessdatenSteuernElemente");
                }
            }
        }    
        #endregion private-Member

        #region ResultOutput
        /// <summary>
        /// Legt fest, ob ein Datenstruktur (Tabelle in der Ergebnis-DB) angelegt / verwendet wird
        /// - auch in Unterklassen immer true.
        /// </summary>
        protected override bool ResultOutput
        {
            // A constant true here means that this class and every subclass that does not override
            // the property again get a structure in the result database.
            get { return true; }
        }

        /// <summary>
        /// Tabelle für die Struktur der ausgegebenen Daten in der ERgebnis-DB
        /// </summary>
        protected override string ResultTable
        {
            // The fixed table name under which the structure of this parameter set is created in
            // the result database. Renaming it changes where the output is written.
            get { return "ExtranParametersatz"; }
        } 
        #endregion ResultOutput
     

    }
}
