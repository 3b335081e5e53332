using System;
using System.Collections.Generic;
using System.Data.Common;
using System.ComponentModel;

using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;
using Evdania.Extran.Database;
using Evdania.Extran.Simulation;

namespace Evdania.Extran.Data.DataObjects
{
    [global::System.Serializable]
    [DescriptionAttribute("")]
    [ResultOutput("StoffEinzeleinleiter",true)]
    [DBModel("StoffEinzeleinleiter",true)]
	public class StoffEinzeleinleiterDO : EvdaniaObjektDO, IStoffElement
    {
        #region Members


        /// <summary>
        /// Speichert die Stoff
        /// </summary>
        protected string m_Stoff;

        /// <summary>
        /// Speichert die Stoff vor der jüngsten Änderung
        /// </summary>
        protected string m_StoffOld;

        /// <summary>
        /// Speichert eine Referenz auf die Stoff
        /// </summary>
        StoffgroesseDO m_StoffRef;

        /// <summary>
        /// Referenziert auf die Stoff
        /// </summary>
        public static Evdania.Business.Framework.ValidationRule<StoffEinzeleinleiterDO> ruleStoffEinzeleinleiterStoffRef;

        /// <summary>
        /// Speichert die Konzentration
        /// </summary>
        protected double m_Konzentration;

        /// <summary>
        /// Speichert die Konzentration vor der jüngsten Änderung
        /// </summary>
        protected double m_KonzentrationOld;

        /// <summary>
        /// Referenziert auf die Konzentration
        /// </summary>
        public static Evdania.Business.Framework.ValidationRule<StoffEinzeleinleiterDO> ruleStoffEinzeleinleiterKonzentration;

        /// <summary>
        /// Speichert die Einzeleinleiter
        /// </summary>
        protected string m_Einzeleinleiter;

        /// <summary>
        /// Speichert die Einzeleinleiter vor der jüngsten Änderung
        /// </summary>
        protected string m_EinzeleinleiterOld;

        /// <summary>
        /// Speichert eine Referenz auf die Einzeleinleiter
        /// </summary>
        EinzeleinleiterDO m_EinzeleinleiterRef;

        /// <summary>
        /// Referenziert auf die Einzeleinleiter
        /// </summary>
        public static Evdania.Business.Framework.ValidationRule<StoffEinzeleinleiterDO> ruleStoffEinzeleinleiterEinzeleinleiterRef;

        /// <summary>
        /// Speichert die Zeitmuster
        /// </summary>
        protected string m_Zeitmuster;

        /// <summary>
        /// Speichert die Zeitmuster vor der jüngsten Änderung
        /// </summary>
        protected string m_ZeitmusterOld;

        /// <summary>
        /// Speichert eine Referenz auf die Zeitmuster
        /// </summary>
        ZeitmusterDO m_ZeitmusterRef;

        /// <summary>
        /// Referenziert auf die Zeitmuster
        /// </summary>
        public static Evdania.Business.Framework.ValidationRule<StoffEinzeleinleiterDO> ruleStoffEinzeleinleiterZeitmusterRef;

        #endregion

        #region Inherited functions

      public override int GetHelpId() 
      { 
         return 0; 
      } 

	[ResultOutput(30)]
		[DBModel(30)]
        [DescriptionAttribute("")]
    	[EvdaniaMetaData("StoffEinzeleinleiterDO_Stoff", -1, false, true, false, false, true, 30, false)]
		public string Stoff {
            get { return m_Stoff; }
            set
            {
                bool flag_changed = false;
                // Trailing blanks are cut only when the system asks for it; without a system the
                // value is stored exactly as given, so the same name can compare unequal depending
                // on context.
                if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null)
                {
                    value = value.TrimEnd();
                }

                // Vergleiche den neuen Wert mit dem Wert der im Member gespeichert ist
                if (value != m_Stoff)
                {
                    //setze den modified Flag auf true,
                    //damit auch tatsaechlich ein update in der datenbank durchgefuehrt wird
                    //bevor ein Attribut geaendert wird muss der modified flag gesetzt werden!
                    SetModified();

                    // Setze den neuen Wert im Member
                    m_Stoff = value;

                    flag_changed = true;
                }

                if (flag_changed == true)
                {
                    // 1. PropertyChangedEvent vor der Aenderung
                    NotifyPropertyChangedStarted("Stoff");
                }

                // Fuer Referenz gleich Update vorziehen
                SetReferenceName(ref m_StoffRef, m_Stoff);

                // Validierung der Referenz durchfuehren
                ruleStoffEinzeleinleiterStoffRef.IsValid(this);

                if (flag_changed == true)
                {
                    // 2. PropertyChangedEvent nach der Aenderung
                    NotifyPropertyChanged("Stoff");
                    // The reference event is raised here as well because the name assignment above
                    // may have re-resolved m_StoffRef.
                    NotifyPropertyChanged("StoffRef");
                    NotifyPropertyChangedFinished("Stoff");
                } // if flag_changed == true

            } // m_Stoff
		} // Stoff


        [ResultOutput("int?")]
		[DBModel("int?")]
		[DescriptionAttribute("Referenz")]
        public StoffgroesseDO StoffRef
        {
            get { return m_StoffRef; }
            set
            {
                // Only a different object counts as a change; assigning the same instance again
                // still re-runs SetReference and the validation but raises no events and does not
                // mark the object modified.
                bool flag_changed = (value != m_StoffRef);
                
                if (flag_changed == true)
                {
                    // PropertyChangedEvent vor der Aenderung
                    NotifyPropertyChangedStarted("StoffRef");
                }

                // The name is captured before SetReference, which may overwrite m_Stoff through
                // its ref argument; the comparison below then decides whether a "Stoff" change
                // event must follow the "StoffRef" events.
                string oldNameString = m_Stoff;

                // temporaere Membervariable eine Aenderung an dem aktuellen String ist nicht erlaubt!
                SetReference(ref m_StoffRef, ref m_Stoff, value);

                // Validierung der Referenz durchfuehren
                ruleStoffEinzeleinleiterStoffRef.IsValid(this);

                if(flag_changed == true)
                {
                    //setze den modified Flag auf true,
                    //damit auch tatsaechlich ein update in der datenbank durchgefuehrt wird
                    //bevor ein Attribut geaendert wird muss der modified flag gesetzt werden!
                    SetModified();

                    // PropertyChangedEvent nach der Aenderung
                    NotifyPropertyChanged("StoffRef");
                    NotifyPropertyChangedFinished("StoffRef");

                    // The name event is raised only when the new reference really carried a
                    // different name, so listeners of "Stoff" are not woken for a reference swap
                    // that kept the same text.
                    if (oldNameString != m_Stoff)
                    {
                        NotifyPropertyChanged("Stoff");
                    }

                } // if flag_changed == true

            } // StoffRef
        } // StoffRef

    [ResultOutput("double")]
		[DBModel("double")]
    [DescriptionAttribute("")]
	[Unit("mg_l","mg/l","Milligramm pro Liter")]
    	[EvdaniaMetaData("StoffEinzeleinleiterDO_Konzentration", 1, false, true, false, false, false, -1, true)]
		public double Konzentration {
            get { return m_Konzentration; }
            set
            {
                bool flag_changed = false;

                // The value is rounded to one decimal before the comparison, so 2.34 and 2.3 count
                // as equal and a write of 2.34 over 2.3 neither marks the object modified nor
                // raises change events. Example: 2.35 rounds to 2.4 under Math.Round's default
                // banker's rounding only when the binary value lies above the midpoint, so inputs
                // near .x5 may round either way.
                value = Math.Round(value, 1);

                // Vergleiche den neuen Wert mit dem Wert der im Member gespeichert ist
                if (value != m_Konzentration)
                {
                    //setze den modified Flag auf true,
                    //damit auch tatsaechlich ein update in der datenbank durchgefuehrt wird
                    //bevor ein Attribut geaendert wird muss der modified flag gesetzt werden!
                    SetModified();

                    // Setze den neuen Wert im Member
                    m_Konzentration = Math.Round(value,1);

                    flag_changed = true;
                }

                if (flag_changed == true)
                {
                    // 1. PropertyChangedEvent vor der Aenderung
                    NotifyPropertyChangedStarted("Konzentration");
                }

                // Validierung des Attributes Konzentration durchfuehren
                ruleStoffEinzeleinleiterKonzentration.IsValid(this);

                if (flag_changed == true)
                {
                    // 2. PropertyChangedEvent nach der Aenderung
                    NotifyPropertyChanged("Konzentration");
                    NotifyPropertyChangedFinished("Konzentration");
                } // if flag_changed == true

            } // m_Konzentration
		} // Konzentration

	[ResultOutput(30)]
		[DBModel(30)]
        [DescriptionAttribute("")]
    	[EvdaniaMetaData("StoffEinzeleinleiterDO_Einzeleinleiter", -1, false, true, false, false, true, 30, false)]
		public string Einzeleinleiter {
            get { return m_Einzeleinleiter; }
            set
            {
                bool flag_changed = false;
                // Trailing blanks are cut only when a system is attached and asks for it, matching
                // the handling of Stoff.
                if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null)
                {
                    value = value.TrimEnd();
                }

                // Vergleiche den neuen Wert mit dem Wert der im Member gespeichert ist
                if (value != m_Einzeleinleiter)
                {
                    //setze den modified Flag auf true,
                    //damit auch tatsaechlich ein update in der datenbank durchgefuehrt wird
                    //bevor ein Attribut geaendert wird muss der modified flag gesetzt werden!
                    SetModified();

                    // Setze den neuen Wert im Member
                    m_Einzeleinleiter = value;

                    flag_changed = true;
                }

                if (flag_changed == true)
                {
                    // 1. PropertyChangedEvent vor der Aenderung
                    NotifyPropertyChangedStarted("Einzeleinleiter");
                }

                // Fuer Referenz gleich Update vorziehen
                SetReferenceName(ref m_EinzeleinleiterRef, m_Einzeleinleiter);

                // Validierung der Referenz durchfuehren
                ruleStoffEinzeleinleiterEinzeleinleiterRef.IsValid(this);

                if (flag_changed == true)
                {
                    // 2. PropertyChangedEvent nach der Aenderung
                    NotifyPropertyChanged("Einzeleinleiter");
                    // The reference event is raised here as well because the name assignment above
                    // may have re-resolved m_EinzeleinleiterRef.
                    NotifyPropertyChanged("EinzeleinleiterRef");
                    NotifyPropertyChangedFinished("Einzeleinleiter");
                } // if flag_changed == true

            } // m_Einzeleinleiter
		} // Einzeleinleiter


        [ResultOutput("int?")]
		[DBModel("int?")]
		[DescriptionAttribute("Referenz")]
        public EinzeleinleiterDO EinzeleinleiterRef
        {
            get { return m_EinzeleinleiterRef; }
            set
            {
                bool flag_changed = (value != m_EinzeleinleiterRef);
                
                if (flag_changed == true)
                {
                    // PropertyChangedEvent vor der Aenderung
                    NotifyPropertyChangedStarted("EinzeleinleiterRef");
                }

                // The name is captured before SetReference rewrites m_Einzeleinleiter through its
                // ref argument, so the check below can tell whether the bound name changed too.
                string oldNameString = m_Einzeleinleiter;

                // temporaere Membervariable eine Aenderung an dem aktuellen String ist nicht erlaubt!
                SetReference(ref m_EinzeleinleiterRef, ref m_Einzeleinleiter, value);

                // Validierung der Referenz durchfuehren
                ruleStoffEinzeleinleiterEinzeleinleiterRef.IsValid(this);

                if(flag_changed == true)
                {
                    //setze den modified Flag auf true,
                    //damit auch tatsaechlich ein update in der datenbank durchgefuehrt wird
                    //bevor ein Attribut geaendert wird muss der modified flag gesetzt werden!
                    SetModified();

                    // PropertyChangedEvent nach der Aenderung
                    NotifyPropertyChanged("EinzeleinleiterRef");
                    NotifyPropertyChangedFinished("EinzeleinleiterRef");

                    if (oldNameString != m_Einzeleinleiter)
                    {
                        NotifyPropertyChanged("Einzeleinleiter");
                    }

                } // if flag_changed == true

            } // EinzeleinleiterRef
        } // EinzeleinleiterRef

	[ResultOutput(30)]
		[DBModel(30)]
        [DescriptionAttribute("")]
    	[EvdaniaMetaData("StoffEinzeleinleiterDO_Zeitmuster", -1, true, true, false, false, true, 30, true)]
		public string Zeitmuster {
            get { return m_Zeitmuster; }
            set
            {
                bool flag_changed = false;
                // Trailing blanks are cut only when a system is attached and asks for it, matching
                // the handling of Stoff.
                if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null)
                {
                    value = value.TrimEnd();
                }

                // Vergleiche den neuen Wert mit dem Wert der im Member gespeichert ist
                if (value != m_Zeitmuster)
                {
                    //setze den modified Flag auf true,
                    //damit auch tatsaechlich ein update in der datenbank durchgefuehrt wird
                    //bevor ein Attribut geaendert wird muss der modified flag gesetzt werden!
                    SetModified();

                    // Setze den neuen Wert im Member
                    m_Zeitmuster = value;

                    flag_changed = true;
                }

                if (flag_changed == true)
                {
                    // 1. PropertyChangedEvent vor der Aenderung
                    NotifyPropertyChangedStarted("Zeitmuster");
                }

                // Fuer Referenz gleich Update vorziehen
                SetReferenceName(ref m_ZeitmusterRef, m_Zeitmuster);

                // Validierung der Referenz durchfuehren
                ruleStoffEinzeleinleiterZeitmusterRef.IsValid(this);

                if (flag_changed == true)
                {
                    // 2. PropertyChangedEvent nach der Aenderung
                    NotifyPropertyChanged("Zeitmuster");
                    // The reference event is raised here as well because the name assignment above
                    // may have re-resolved m_ZeitmusterRef.
                    NotifyPropertyChanged("ZeitmusterRef");
                    NotifyPropertyChangedFinished("Zeitmuster");
                } // if flag_changed == true

            } // m_Zeitmuster
		} // Zeitmuster


        [ResultOutput("int?")]
		[DBModel("int?")]
		[DescriptionAttribute("Referenz")]
        public ZeitmusterDO ZeitmusterRef
        {
            get { return m_ZeitmusterRef; }
            set
            {
                bool flag_changed = (value != m_ZeitmusterRef);
                
                if (flag_changed == true)
                {
                    // PropertyChangedEvent vor der Aenderung
                    NotifyPropertyChangedStarted("ZeitmusterRef");
                }

                // The name is captured before SetReference rewrites m_Zeitmuster through its ref
                // argument, so the check below can tell whether the bound name changed too.
                string oldNameString = m_Zeitmuster;

                // temporaere Membervariable eine Aenderung an dem aktuellen String ist nicht erlaubt!
                SetReference(ref m_ZeitmusterRef, ref m_Zeitmuster, value);

                // Validierung der Referenz durchfuehren
                ruleStoffEinzeleinleiterZeitmusterRef.IsValid(this);

                if(flag_changed == true)
                {
                    //setze den modified Flag auf true,
                    //damit auch tatsaechlich ein update in der datenbank durchgefuehrt wird
                    //bevor ein Attribut geaendert wird muss der modified flag gesetzt werden!
                    SetModified();

                    // PropertyChangedEvent nach der Aenderung
                    NotifyPropertyChanged("ZeitmusterRef");
                    NotifyPropertyChangedFinished("ZeitmusterRef");

                    if (oldNameString != m_Zeitmuster)
                    {
                        NotifyPropertyChanged("Zeitmuster");
                    }

                } // if flag_changed == true

            } // ZeitmusterRef
        } // ZeitmusterRef

        #endregion // Properties

        #region DB-Connection

        protected override bool ResultOutput
		{
			get { return true; }
		}
        
		protected override string ResultTable
		{
			get { return "StoffEinzeleinleiter"; }
		}

        private void ExecuteDbCommandResult(DbCommand command)
        {
			command.Parameters["@Stoff"].Value = Stoff;
			// A missing reference is written as DBNull so the nullable integer column stays empty
			// instead of receiving an Id.
			if (StoffRef != null)
			{
				command.Parameters["@StoffRef"].Value = StoffRef.Id;
			}
			else
			{
				command.Parameters["@StoffRef"].Value = DBNull.Value;
			}
			command.Parameters["@Konzentration"].Value = Konzentration;
			command.Parameters["@Einzeleinleiter"].Value = Einzeleinleiter;
			if (EinzeleinleiterRef != null)
			{
				command.Parameters["@EinzeleinleiterRef"].Value = EinzeleinleiterRef.Id;
			}
			else
			{
				command.Parameters["@EinzeleinleiterRef"].Value = DBNull.Value;
			}
			command.Parameters["@Zeitmuster"].Value = Zeitmuster;
			if (ZeitmusterRef != null)
			{
				command.Parameters["@ZeitmusterRef"].Value = ZeitmusterRef.Id;
			}
			else
			{
				command.Parameters["@ZeitmusterRef"].Value = DBNull.Value;
			}
			command.Parameters["@Name"].Value = Name;
			command.Parameters["@Id"].Value = Id;
			command.Parameters["@Kommentar"].Value = Kommentar;
			command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
			//Für UPDATE und DELETE
			if (command.Parameters.IndexOf("@Original_Id")>=0)
				command.Parameters["@Original_Id"].Value = this.Id;
			command.ExecuteNonQuery();
		}

        protected override bool ModelOutput
		{
			get { return true; }
		}

        private void ExecuteDbCommandStamm(DbCommand command)
        {
			command.Parameters["@Stoff"].Value = Stoff;
			if (StoffRef != null)
			{
				command.Parameters["@StoffRef"].Value = StoffRef.Id;
			}
			else
			{
				command.Parameters["@StoffRef"].Value = DBNull.Value;
			}
			command.Parameters["@Konzentration"].Value = Konzentration;
			command.Parameters["@Einzeleinleiter"].Value = Einzeleinleiter;
			if (EinzeleinleiterRef != null)
			{
				command.Parameters["@EinzeleinleiterRef"].Value = EinzeleinleiterRef.Id;
			}
			else
			{
				command.Parameters["@EinzeleinleiterRef"].Value = DBNull.Value;
			}
			command.Parameters["@Zeitmuster"].Value = Zeitmuster;
			if (ZeitmusterRef != null)
			{
				command.Parameters["@ZeitmusterRef"].Value = ZeitmusterRef.Id;
			}
			else
			{
				command.Parameters["@ZeitmusterRef"].Value = DBNull.Value;
			}
			command.Parameters["@Name"].Value = Name;
			command.Parameters["@Id"].Value = Id;
			command.Parameters["@Kommentar"].Value = Kommentar;
			command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
			//Für UPDATE und DELETE
			if (command.Parameters.IndexOf("@Original_Id")>=0)
				command.Parameters["@Original_Id"].Value = this.Id;
			command.ExecuteNonQuery();
		}

        protected override void Copy2Old()
        {
            // Speichere die alten Variablenausprägungen in den als privat deklarierten Membervariablen
			m_StoffOld = m_Stoff;
			// Only the plain values are saved; the reference objects are not, and CopyFromOld
			// restores them by re-resolving the names through the property setters.
			m_KonzentrationOld = m_Konzentration;
			m_EinzeleinleiterOld = m_Einzeleinleiter;
			m_ZeitmusterOld = m_Zeitmuster;
            m_NameOld = m_Name;
            m_KommentarOld = m_Kommentar;
        }

        protected override void CopyFromOld()
        {
            // Setze die alten Variablenausprägungen über die Properties zurück
			Stoff = m_StoffOld;
			// Restoring through the property goes through rounding and validation again; the saved
			// value was already rounded, so it comes back unchanged.
			Konzentration = m_KonzentrationOld;
			Einzeleinleiter = m_EinzeleinleiterOld;
			Zeitmuster = m_ZeitmusterOld;
            Name = m_NameOld;
            Kommentar = m_KommentarOld;
        }

		protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
		{
			// Result output and model data use separate branches, although both currently bind the
			// same parameters.
			if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
			{
				this.ExecuteDbCommandResult(command);
 				return;
			}
			this.ExecuteDbCommandStamm(command);
		}

		#endregion // DB-Connection

		public override Boolean Validate()
		{
			Boolean retval = base.Validate();
            // Only the concentration rule is added here; the three reference rules are evaluated
            // by the setters and CheckReferences, not by Validate.
            retval &= ruleStoffEinzeleinleiterKonzentration.IsValid(this);

			return retval;
		}

        public override void CheckReferences()
        {
            // Each reference is re-resolved from its stored name and validated right after, in the
            // same order as the setters do it.
            base.CheckReferences();

            // Stoff
            SetReferenceName(ref m_StoffRef, m_Stoff);

            // Validierung der Referenz durchfuehren
            ruleStoffEinzeleinleiterStoffRef.IsValid(this);

            // Einzeleinleiter
            SetReferenceName(ref m_EinzeleinleiterRef, m_Einzeleinleiter);

            // Validierung der Referenz durchfuehren
            ruleStoffEinzeleinleiterEinzeleinleiterRef.IsValid(this);

            // Zeitmuster
            SetReferenceName(ref m_ZeitmusterRef, m_Zeitmuster);

            // Validierung der Referenz durchfuehren
            ruleStoffEinzeleinleiterZeitmusterRef.IsValid(this);

        }

        /// <summary>
        /// Initialisiert alle wichtigen Werte im in der Datenbank vorhandenen Mehrfachzuweisungen
        /// </summary>
        /// <param name="system">Instanz von EvdaniaSystem, in dessen Kontext die Initialisierung abläuft</param>
        public static void InitMehrfachzuweisung(EvdaniaSystem system)
        {
            // The substance list is read once and handed to every discharger, so all of them are
            // reset against the same snapshot.
            List<StoffgroesseDO> stoffe = system.GetList<StoffgroesseDO>();

            system.GetList<EinzeleinleiterDO>().ForEach(delegate(EinzeleinleiterDO se)
            {
                se.ResetStoffgroesse(false, stoffe);
            });

            // This runs after every discharger has been reset, so the structure concentration
            // lists are built from the updated assignments.
            BauwerkDO.UpdateBauwerkStoffTwKonzentrationListe(system);
        }

		public override string MergeName
		{
			// A null Stoff or Einzeleinleiter yields an empty part, so the merge name can begin or
			// end with a blank.
			get { return String.Format("{0} {1}", Stoff, Einzeleinleiter); }
		}

        public static StoffEinzeleinleiterDO CreateStandardParametersatz(EvdaniaSystem extranSystem, StoffgroesseDO stoff, EinzeleinleiterDO parameter)
        {
            StoffEinzeleinleiterDO result = extranSystem.CreateEntity<StoffEinzeleinleiterDO>();

            // The name combines the new entity's Id with the discharger's Id; parameter must not
            // be null, otherwise this line throws before any reference is set.
            result.Name = result.Id + "_SE_" + parameter.Id;
            // The discharger reference is set before the substance, so the substance rule is
            // evaluated with the discharger already present.
            result.EinzeleinleiterRef = parameter;
            result.StoffRef = stoff;

            return result;
        }
        /// <summary>
		/// Hilfsproperty für den Import von Stoffeinleitungsverhältnissen (Mehrfachzuweisungen). 
		/// </summary>
        public double? Fracht { get; set; }

        public static void DeleteOrphaned(EvdaniaSystem evdaniaSystem)
        {
            // An entry counts as orphaned when it has no discharger and its substance is missing
            // or is not a mixing-ratio substance; entries with such a substance are kept even
            // without a discharger.
            List<StoffEinzeleinleiterDO> ausnahmenVerlist = evdaniaSystem.GetList<StoffEinzeleinleiterDO>(z => z.EinzeleinleiterRef == null && (z.StoffRef == null || !z.StoffRef.IstMischungsverhaeltnisStoffgroesse));

            // The list is a separate result of GetList, so deleting entries while looping over it
            // does not alter the sequence being walked.
            foreach(StoffEinzeleinleiterDO stoffeinzeleinleiter in ausnahmenVerlist)
            {
                evdaniaSystem.Delete(stoffeinzeleinleiter);
            }
        }

        /// <summary>
        /// Setzt die Konzentration auf den für den zugeordneten Stoff gesetzten Trockenwetterkonzentrationswert
        /// </summary>
        [Obsolete("Deprecated seit bei den Stoffgrösssen keine Vorgaben mehr gesetzt werden können (seit ~7.1.10)")]
        public void Reset()
        {
            // m_StoffRef is read without a null check, so this throws when no substance is
            // assigned.
            Konzentration = m_StoffRef.Trockenwetterkonzentration;
        }

        /// <summary>
   		/// Gibt an, wie das Attribut in der GUI sichtbar gemacht werden soll
        /// </summary>
        /// <param name="property">Schlüssel des Attributs der Datenbankklasse</param>
        public override bool GetGUIVisibility(string property)
        {
            // Name, LastModified and Kommentar are hidden from the GUI for this class; every other
            // property falls back to the base rule.
            if (property == "Name" || property == "LastModified" || property == "Kommentar")
            {
                return false;
            }

            return base.GetGUIVisibility(property);
        }

        protected override bool ValidateName()
        {
            // Name checking is switched off, because generated names such as "12_SE_7" need not
            // satisfy the base name rule.
            return true;
        }

        /// <summary>
        /// The rules are built once per type; each lambda reads its own static field, which is
        /// already assigned when the lambda later runs.
        /// </summary>
        static StoffEinzeleinleiterDO()
        {
            // Stoff
            ruleStoffEinzeleinleiterStoffRef = new ValidationRule<StoffEinzeleinleiterDO>(
                entity => ruleStoffEinzeleinleiterStoffRef.Validate<StoffgroesseDO>(entity, entity.m_StoffRef),
                new CheckElement[]
                {
                    new CheckReference
                    {
                        Reference = "Stoff",
                        Typ = ValidationType.Error,
                        Optional = false,
                        Category = "",
                        ErrorNumber = ""
                    }
                },
                "ruleStoffEinzeleinleiterStoffRef".GetHashCode(), "Stoff");

            // Konzentration
            ruleStoffEinzeleinleiterKonzentration = new ValidationRule<StoffEinzeleinleiterDO>(
                entity => ruleStoffEinzeleinleiterKonzentration.Validate<double>(entity, entity.Konzentration),
                new CheckElement[]
                {
                    new CheckDouble
                    {
                        // Zero is allowed as a concentration because the boundary is included;
                        // only negative values are errors.
                        Lower = 0d,
                        IncludeBoundaries = true,
                        Typ = ValidationType.Error,
                        Category = "Extran"
                    }
                },
                "ruleStoffEinzeleinleiterKonzentration".GetHashCode(), "Konzentration");

            // Einzeleinleiter
            ruleStoffEinzeleinleiterEinzeleinleiterRef = new ValidationRule<StoffEinzeleinleiterDO>(
                entity => ruleStoffEinzeleinleiterEinzeleinleiterRef.Validate<EinzeleinleiterDO>(entity, entity.m_EinzeleinleiterRef),
                new CheckElement[]
                {
                    new CheckReference
                    {
                        Reference = "Einzeleinleiter",
                        Typ = ValidationType.Error,
                        Optional = false,
                        Category = "",
                        ErrorNumber = ""
                    }
                },
                "ruleStoffEinzeleinleiterEinzeleinleiterRef".GetHashCode(), "Einzeleinleiter");

            // Zeitmuster
            ruleStoffEinzeleinleiterZeitmusterRef = new ValidationRule<StoffEinzeleinleiterDO>(
                entity => ruleStoffEinzeleinleiterZeitmusterRef.Validate<ZeitmusterDO>(entity, entity.m_ZeitmusterRef),
                new CheckElement[]
                {
                    new CheckReference
                    {
                        // The time pattern is optional and its rule only reports at info level,
                        // unlike substance and discharger, which are required and report errors.
                        Reference = "Zeitmuster",
                        Typ = ValidationType.Information,
                        Optional = true,
                        Category = "",
                        ErrorNumber = ""
                    }
                },
                "ruleStoffEinzeleinleiterZeitmusterRef".GetHashCode(), "Zeitmuster");
        }
    } // Ende der Klasse

	
    /// <summary>
    /// Enthält den Dateipfad zu der Default-Projekteinstellungs-Datei
    /// </summary>
    [global::System.Serializable]
    [DescriptionAttribute("Enthält den Dateipfad zu der Default-Projekteinstellungs-Datei")]
    [ResultOutput("ProjektEinstellgDatei",true)]
    [DBModel("ProjektEinstellgDatei",true)]
	public class ProjektEinstellgDateiDO : EvdaniaObjektDO
    {
        #region Members


        /// <summary>
        /// Speichert den Speicherort
        /// </summary>
        /// <remarks>
        /// Relativer Dateipfad, ausgehend von der Datenbank (EXTRANOR_d.mdb, Path-to-project)
        /// </remarks>
        protected string m_Speicherort;

        /// <summary>
        /// Speichert den Speicherort vor der jüngsten Änderung
        /// </summary>
        /// <remarks>
        /// Relativer Dateipfad, ausgehend von der Datenbank (EXTRANOR_d.mdb, Path-to-project)
        /// </remarks>
        protected string m_SpeicherortOld;
        #endregion

        #region Inherited functions
      
      public override int GetHelpId()
      {
         return 0;
      }

	/// <summary>
	/// The path is stored relative to the project database, up to 255 characters; unlike the names
	/// of the other class it is never trimmed.
	/// </summary>
	[ResultOutput(255)]
		[DBModel(255)]
        [DescriptionAttribute("Relativer Dateipfad, ausgehend von der Datenbank")]
    	[EvdaniaMetaData("ProjektEinstellgDateiDO_Speicherort", -1, false, true, false, false, false, 255, false)]
		public string Speicherort {
            get { return m_Speicherort; }
            set
            {
                bool flag_changed = false;
                // Vergleiche den neuen Wert mit dem Wert der im Member gespeichert ist
                if (value != m_Speicherort)
                {
                    //setze den modified Flag auf true,
                    //damit auch tatsaechlich ein update in der datenbank durchgefuehrt wird
                    //bevor ein Attribut geaendert wird muss der modified flag gesetzt werden!
                    SetModified();

                    // Setze den neuen Wert im Member
                    m_Speicherort = value;

                    flag_changed = true;
                }

                if (flag_changed == true)
                {
                    // 1. PropertyChangedEvent vor der Aenderung
                    NotifyPropertyChangedStarted("Speicherort");
                }

                if (flag_changed == true)
                {
                    // 2. PropertyChangedEvent nach der Aenderung
                    NotifyPropertyChanged("Speicherort");
                    NotifyPropertyChangedFinished("Speicherort");
                } // if flag_changed == true

            } // m_Speicherort
		} // Speicherort


        #endregion // Properties

        #region DB-Connection

        protected override bool ResultOutput
		{
			get { return true; }
		}
        
		protected override string ResultTable
		{
			get { return "ProjektEinstellgDatei"; }
		}

        private void ExecuteDbCommandResult(DbCommand command)
        {
			command.Parameters["@Speicherort"].Value = Speicherort;
			command.Parameters["@Name"].Value = Name;
			command.Parameters["@Id"].Value = Id;
			command.Parameters["@Kommentar"].Value = Kommentar;
			command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
			//Für UPDATE und DELETE
			if (command.Parameters.IndexOf("@Original_Id")>=0)
				command.Parameters["@Original_Id"].Value = this.Id;
			command.ExecuteNonQuery();
		}

        protected override bool ModelOutput
		{
			get { return true; }
		}

        private void ExecuteDbCommandStamm(DbCommand command)
        {
			command.Parameters["@Speicherort"].Value = Speicherort;
			command.Parameters["@Name"].Value = Name;
			command.Parameters["@Id"].Value = Id;
			command.Parameters["@Kommentar"].Value = Kommentar;
			command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
			//Für UPDATE und DELETE
			if (command.Parameters.IndexOf("@Original_Id")>=0)
				command.Parameters["@Original_Id"].Value = this.Id;
			command.ExecuteNonQuery();
		}

        protected override void Copy2Old()
        {
            // Speichere die alten Variablenausprägungen in den als privat deklarierten Membervariablen
			m_SpeicherortOld = m_Speicherort;
            m_NameOld = m_Name;
            m_KommentarOld = m_Kommentar;
        }

        protected override void CopyFromOld()
        {
            // Setze die alten Variablenausprägungen über die Properties zurück
			Speicherort = m_SpeicherortOld;
            Name = m_NameOld;
            Kommentar = m_KommentarOld;
        }

		protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
		{
			if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
			{
				this.ExecuteDbCommandResult(command);
 				return;
			}
			this.ExecuteDbCommandStamm(command);
		}

		#endregion // DB-Connection

		/// <summary>
		/// Prüft ob unter dem gespeicherten Relativpfad die Datei existiert
		/// </summary>
		/// <returns>True wenn die Datei existiert, andernfalls false</returns>
		public bool CheckExistFile()
        {
			// The stored relative path is resolved against the system's project location before
			// the file is looked for.
			return DataOutsideOfDb.CheckExistFile(Speicherort, evdaniaSystem);
		}

		public override void ValidationFailed(ValidateResult result)
		{
			base.ValidationFailed(result);

			// The null-conditional check lets a result without a property pass through with only
			// the base handling.
			if (result?.Property != null && result.Property.Equals("Speicherort"))
			{
				// The absolute path is appended to the message so the user sees which directory
				// was actually searched, not just the relative entry.
				string achtung = DataOutsideOfDb.GetFilePathAbsolut(Speicherort, evdaniaSystem);
				result.Message = $"{result.Message} ({Evdania.Extran.Data.DataObjects.Properties.Resources.AngegebenesVerzeichnis} {achtung})";
			}
		}

        protected override bool ValidateName()
        {
            return true;
        }
    	} // Ende der Klasse
	
	
} // Ende des Namespace
