/*
 * Holds three result records as DatabaseEntity subclasses, EreignisBilanz, EreignisBilanzStoff and
 * Bilanz2D, and writes them to result tables through a DbCommand passed in by the base class.
 * Every property setter compares the new value with its backing field. Only when they differ does
 * it call SetModified, store the value and raise NotifyPropertyChangedStarted,
 * NotifyPropertyChanged and NotifyPropertyChangedFinished in that order. Saving goes through
 * ExecuteDbCommand<T>: with ResultOutputAttribute as T, the class copies its properties into named
 * command parameters, sets @Id and, when present, @Original_Id, then runs ExecuteNonQuery; any
 * other T goes to ExecuteDbCommandStamm.
 */
using System;
using System.ComponentModel;
using System.Data.Common;

using Evdania.Extran.Database;
using Evdania.Business.Framework;



namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// class EreignisBilanz
    /// </summary>
    [Serializable]
    [ResultOutputAttribute("EreignisBilanz", true)]
    [Description("")]
    public class EreignisBilanz : DatabaseEntity
    {
        
        /// <summary>
        /// protected variable for Kante
        /// </summary>        
        protected System.String m_Kante;

        /// <summary>
        /// protected variable for Anfang
        /// </summary>        
        protected DateTime m_Anfang;

        /// <summary>
        /// protected variable for Ende
        /// </summary>        
        protected DateTime m_Ende;

        /// <summary>
        /// protected variable for Dauer
        /// </summary>        
        protected System.Double m_Dauer;

        /// <summary>
        /// protected variable for Volumen
        /// </summary>        
        protected System.Double m_Volumen;

        /// <summary>
        /// protected variable for EreignisID
        /// </summary>        
        protected System.Int32 m_EreignisID;

        /// <summary>
        /// protected variable for MaxDurchfluss
        /// </summary>        
        protected System.Double m_MaxDurchfluss;

        /// <summary>
        /// Retrieves the help id for this databaseentity
        /// </summary>
        /// <returns>The helpID.</returns>
        public override int GetHelpId()
        {
            // Every EreignisBilanz instance reports help id 0; no field affects the result.
            return 0;
        }

        /// <summary>
        /// Gets and sets Kante
        /// </summary>
        [ResultOutputAttribute(30)]
        [Description("")]
        [EvdaniaMetaData("EreignisBilanz_Kante", -1, false, true, false, false, false, 30, true)]
        public System.String Kante
        {
            // Returns the stored reference as it is; m_Kante has no initializer, so this reads
            // null until a value has been assigned.
            get
            {
                return this.m_Kante;
            }
            set
            {
                // The != test alone decides the outcome, so assigning the value already held
                // leaves the entity unmodified and raises nothing. For strings, != compares
                // contents, so a different string instance with equal text, such as "K1" built at
                // runtime against the literal "K1", counts as no change. Going from null to "K1",
                // or from "K1" to null, counts as a change.
                bool bChanged = false;
                if (value != this.m_Kante)
                {
                    // SetModified runs while m_Kante still holds the old value; the new value is
                    // stored only afterwards, and the notifications come after that.
                    this.SetModified(); 
                    this.m_Kante = value;
                    bChanged = true;
                }
                // The three notifications run in the fixed order Started, Changed, Finished. Each
                // is guarded by the same bChanged flag, so an unchanged value raises none of them.
                if (bChanged) this.NotifyPropertyChangedStarted("Kante");
                if (bChanged) this.NotifyPropertyChanged("Kante");
                if (bChanged) this.NotifyPropertyChangedFinished("Kante");
            }
        }

        /// <summary>
        /// Gets and sets Anfang
        /// </summary>
        [ResultOutputAttribute("DateTime")]
        [Description("")]
        [EvdaniaMetaData("EreignisBilanz_Anfang", -1, false, true, false, false, false, -1, true)]
        public DateTime Anfang
        {
            // DateTime is a value type, so the caller gets a copy; a field never assigned reads as
            // DateTime.MinValue.
            get
            {
                return this.m_Anfang;
            }
            set
            {
                bool bChanged = false;
                // DateTime != compares ticks only and ignores Kind. Assigning the same instant
                // with Kind switched from Local to Utc therefore counts as no change: SetModified
                // is not called, no notification is raised, and the old Kind stays stored.
                if (value != this.m_Anfang)
                {
                    this.SetModified(); 
                    this.m_Anfang = value;
                    bChanged = true;
                }
                if (bChanged) this.NotifyPropertyChangedStarted("Anfang");
                if (bChanged) this.NotifyPropertyChanged("Anfang");
                if (bChanged) this.NotifyPropertyChangedFinished("Anfang");
            }
        }

        /// <summary>
        /// Gets and sets Ende
        /// </summary>
        [ResultOutputAttribute("DateTime")]
        [Description("")]
        [EvdaniaMetaData("EreignisBilanz_Ende", -1, false, true, false, false, false, -1, true)]
        public DateTime Ende
        {
            get
            {
                return this.m_Ende;
            }
            set
            {
                bool bChanged = false;
                // Ende is not checked against Anfang here; any DateTime is stored and later
                // written as it is.
                if (value != this.m_Ende)
                {
                    this.SetModified(); 
                    this.m_Ende = value;
                    bChanged = true;
                }
                if (bChanged) this.NotifyPropertyChangedStarted("Ende");
                if (bChanged) this.NotifyPropertyChanged("Ende");
                if (bChanged) this.NotifyPropertyChangedFinished("Ende");
            }
        }

        /// <summary>
        /// Gets and sets Dauer
        /// </summary>
        [ResultOutputAttribute("double")]
        [UnitAttribute("min", "min", "")]
        [Description("")]
        [EvdaniaMetaData("EreignisBilanz_Dauer", -1, false, true, false, false, false, -1, true)]
        public System.Double Dauer
        {
            get
            {
                return this.m_Dauer;
            }
            set
            {
                bool bChanged = false;
                // Dauer carries the unit attribute min. double NaN never equals itself, so
                // assigning double.NaN while NaN is already stored passes this test, and
                // SetModified plus all three notifications run on each such assignment. 0.0 and
                // -0.0 compare equal, so switching between them is ignored.
                if (value != this.m_Dauer)
                {
                    this.SetModified(); 
                    this.m_Dauer = value;
                    bChanged = true;
                }
                if (bChanged) this.NotifyPropertyChangedStarted("Dauer");
                if (bChanged) this.NotifyPropertyChanged("Dauer");
                if (bChanged) this.NotifyPropertyChangedFinished("Dauer");
            }
        }

        /// <summary>
        /// Gets and sets Volumen
        /// </summary>
        [ResultOutputAttribute("double")]
        [UnitAttribute("cbm", "cbm", "")]
        [Description("")]
        [EvdaniaMetaData("EreignisBilanz_Volumen", -1, false, true, false, false, false, -1, true)]
        public System.Double Volumen
        {
            get
            {
                return this.m_Volumen;
            }
            set
            {
                bool bChanged = false;
                // The value is stored as given, in cbm per the unit attribute, with no rounding or
                // range check. Negative values are accepted like any other.
                if (value != this.m_Volumen)
                {
                    this.SetModified(); 
                    this.m_Volumen = value;
                    bChanged = true;
                }
                if (bChanged) this.NotifyPropertyChangedStarted("Volumen");
                if (bChanged) this.NotifyPropertyChanged("Volumen");
                if (bChanged) this.NotifyPropertyChangedFinished("Volumen");
            }
        }

        /// <summary>
        /// Gets and sets EreignisID
        /// </summary>
        [ResultOutputAttribute("int")]
        [Description("")]
        [EvdaniaMetaData("EreignisBilanz_EreignisID", -1, false, true, false, false, false, -1, true)]
        public System.Int32 EreignisID
        {
            get
            {
                return this.m_EreignisID;
            }
            set
            {
                bool bChanged = false;
                // Integer comparison is exact. m_EreignisID starts at 0, so a new instance writes
                // EreignisID 0 unless it is set.
                if (value != this.m_EreignisID)
                {
                    this.SetModified(); 
                    this.m_EreignisID = value;
                    bChanged = true;
                }
                if (bChanged) this.NotifyPropertyChangedStarted("EreignisID");
                if (bChanged) this.NotifyPropertyChanged("EreignisID");
                if (bChanged) this.NotifyPropertyChangedFinished("EreignisID");
            }
        }

        /// <summary>
        /// Gets and sets MaxDurchfluss
        /// </summary>
        [ResultOutputAttribute("double")]
        [UnitAttribute("cbm_s", "cbm/s", "")]
        [Description("")]
        [EvdaniaMetaData("EreignisBilanz_MaxDurchfluss", -1, false, true, false, false, false, -1, true)]
        public System.Double MaxDurchfluss
        {
            get
            {
                return this.m_MaxDurchfluss;
            }
            set
            {
                bool bChanged = false;
                // Stored in cbm/s per the unit attribute. Nothing here ties it to Volumen or
                // Dauer, so the three can be set independently and in any order.
                if (value != this.m_MaxDurchfluss)
                {
                    this.SetModified(); 
                    this.m_MaxDurchfluss = value;
                    bChanged = true;
                }
                if (bChanged) this.NotifyPropertyChangedStarted("MaxDurchfluss");
                if (bChanged) this.NotifyPropertyChanged("MaxDurchfluss");
                if (bChanged) this.NotifyPropertyChangedFinished("MaxDurchfluss");
            }
        }

        /// <summary>
        /// Fixed to true for every instance; ModelOutput below is fixed to false, and no field
        /// influences either one.
        /// </summary>
        protected override bool ResultOutput
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// The literal matches the name given to the class-level ResultOutputAttribute. They are
        /// two separate strings, so changing one does not change the other.
        /// </summary>
        protected override string ResultTable
        {
            get
            {
                return "EreignisBilanz";
            }
        }

        /// <summary>
        /// Execute all DB-commands
        /// </summary>
        /// <param name="command">command, wherein parameters are filled.</param>
        private void ExecuteDbCommandResult(DbCommand command)
        {
			// Each name lookup expects the parameter to already exist in command.Parameters;
			// unlike @Original_Id below, none of these is checked first. Kante is assigned as it
			// stands, including when it is null.
			command.Parameters["@Kante"].Value = Kante;
			// Anfang and Ende pass through EvdaniaDateTimeConverter.ToDbObject together with the
			// command, instead of being assigned directly as the numeric values are.
			command.Parameters["@Anfang"].Value = EvdaniaDateTimeConverter.ToDbObject(command, Anfang);
			command.Parameters["@Ende"].Value = EvdaniaDateTimeConverter.ToDbObject(command, Ende);
			// Dauer, Volumen, EreignisID and MaxDurchfluss are boxed as they stand; NaN or
			// infinity passes through unchanged.
			command.Parameters["@Dauer"].Value = Dauer;
			command.Parameters["@Volumen"].Value = Volumen;
			command.Parameters["@EreignisID"].Value = EreignisID;
			command.Parameters["@MaxDurchfluss"].Value = MaxDurchfluss;
			// @Id receives the entity's Id from DatabaseEntity; none of the class's own properties
			// feeds into it.
			command.Parameters["@Id"].Value = this.Id;
			// @Original_Id is optional because IndexOf returns -1 when the command has no such
			// parameter. It is set only on commands that declare it, and then to the same Id as
			// @Id.
			if (command.Parameters.IndexOf("@Original_Id") >= 0)
				command.Parameters["@Original_Id"].Value = this.Id;
            // Runs only after every parameter is filled. The affected-row count is discarded, so a
            // statement that matches no row raises no error here.
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Returns false regardless of state; of the two output flags, only ResultOutput is true
        /// for this class.
        /// </summary>
        protected override bool ModelOutput
        {
            get
            {
                return false;
            }
        }


        /// <summary>
        /// Execute all DB-commands
        /// </summary>
        /// <param name="command">command, wherein parameters are filled.</param>
        private void ExecuteDbCommandStamm(DbCommand command)
        {
        }

        /// <summary>
        /// Execute all DB-commands dependent on the attribute type
        /// </summary>
        /// <param name="command">command, wherein parameters are filled.</param>
        protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
        {
            // Dispatch is by exact type identity of the generic argument. Only
            // ResultOutputAttribute itself selects the result path; a type derived from it, or any
            // other type, takes the else branch.
            if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
            {
                // Parameter filling and ExecuteNonQuery both happen inside this one call.
                this.ExecuteDbCommandResult(command);
            }
            else
            {
                // Every attribute type other than ResultOutputAttribute is routed here.
                this.ExecuteDbCommandStamm(command);
            }

        }
    }


    /// <summary>
    /// class EreignisBilanzStoff
    /// </summary>
    [Serializable]
    [ResultOutputAttribute("EreignisBilanzStoff", true)]
    [Description("")]
    public class EreignisBilanzStoff : DatabaseEntity
    {
        
        /// <summary>
        /// protected variable for Kante
        /// </summary>        
        protected System.String m_Kante;

        /// <summary>
        /// protected variable for Anfang
        /// </summary>        
        protected DateTime m_Anfang;

        /// <summary>
        /// protected variable for Ende
        /// </summary>        
        protected DateTime m_Ende;

        /// <summary>
        /// protected variable for Dauer
        /// </summary>        
        protected System.Double m_Dauer;

        /// <summary>
        /// protected variable for Stoff
        /// </summary>        
        protected System.String m_Stoff;

        /// <summary>
        /// protected variable for Masse
        /// </summary>        
        protected System.Double m_Masse;

        /// <summary>
        /// protected variable for EreignisID
        /// </summary>        
        protected System.Int32 m_EreignisID;

        /// <summary>
        /// Retrieves the help id for this databaseentity
        /// </summary>
        /// <returns>The helpID.</returns>
        public override int GetHelpId()
        {
            // Help id 0 for every EreignisBilanzStoff, independent of any field.
            return 0;
        }
        
        /// <summary>
        /// Gets and sets Kante
        /// </summary>
        [ResultOutputAttribute(30)]
        [Description("")]
        [EvdaniaMetaData("EreignisBilanzStoff_Kante", -1, false, true, false, false, false, 30, true)]
        public System.String Kante
        {
            // Reads this class's own m_Kante; EreignisBilanzStoff shares no fields with
            // EreignisBilanz, even though several property names match.
            get
            {
                return this.m_Kante;
            }
            set
            {
                bool bChanged = false;
                // String != is ordinal and case-sensitive, so changing "a" to "A" counts as a
                // change, marks the entity modified and raises the notifications.
                if (value != this.m_Kante)
                {
                    this.SetModified(); 
                    this.m_Kante = value;
                    bChanged = true;
                }
                if (bChanged) this.NotifyPropertyChangedStarted("Kante");
                if (bChanged) this.NotifyPropertyChanged("Kante");
                if (bChanged) this.NotifyPropertyChangedFinished("Kante");
            }
        }

        /// <summary>
        /// Gets and sets Anfang
        /// </summary>
        [ResultOutputAttribute("DateTime")]
        [Description("")]
        [EvdaniaMetaData("EreignisBilanzStoff_Anfang", -1, false, true, false, false, false, -1, true)]
        public DateTime Anfang
        {
            // Returns a copy of the stored DateTime; DateTime.MinValue until assigned.
            get
            {
                return this.m_Anfang;
            }
            set
            {
                bool bChanged = false;
                // Ticks-only comparison: a value differing from the stored one only in Kind is
                // ignored, and the previously stored Kind remains.
                if (value != this.m_Anfang)
                {
                    this.SetModified(); 
                    this.m_Anfang = value;
                    bChanged = true;
                }
                if (bChanged) this.NotifyPropertyChangedStarted("Anfang");
                if (bChanged) this.NotifyPropertyChanged("Anfang");
                if (bChanged) this.NotifyPropertyChangedFinished("Anfang");
            }
        }

        /// <summary>
        /// Gets and sets Ende
        /// </summary>
        [ResultOutputAttribute("DateTime")]
        [Description("")]
        [EvdaniaMetaData("EreignisBilanzStoff_Ende", -1, false, true, false, false, false, -1, true)]
        public DateTime Ende
        {
            get
            {
                return this.m_Ende;
            }
            set
            {
                bool bChanged = false;
                // Ende is stored without any check against Anfang or Dauer.
                if (value != this.m_Ende)
                {
                    this.SetModified(); 
                    this.m_Ende = value;
                    bChanged = true;
                }
                if (bChanged) this.NotifyPropertyChangedStarted("Ende");
                if (bChanged) this.NotifyPropertyChanged("Ende");
                if (bChanged) this.NotifyPropertyChangedFinished("Ende");
            }
        }

        /// <summary>
        /// Gets and sets Dauer
        /// </summary>
        [ResultOutputAttribute("double")]
        [UnitAttribute("min", "min", "")]
        [Description("")]
        [EvdaniaMetaData("EreignisBilanzStoff_Dauer", -1, false, true, false, false, false, -1, true)]
        public System.Double Dauer
        {
            get
            {
                return this.m_Dauer;
            }
            set
            {
                bool bChanged = false;
                // Unit min per the attribute. The same NaN rule applies: reassigning NaN always
                // counts as a change, while 0.0 against -0.0 does not.
                if (value != this.m_Dauer)
                {
                    this.SetModified(); 
                    this.m_Dauer = value;
                    bChanged = true;
                }
                if (bChanged) this.NotifyPropertyChangedStarted("Dauer");
                if (bChanged) this.NotifyPropertyChanged("Dauer");
                if (bChanged) this.NotifyPropertyChangedFinished("Dauer");
            }
        }

        /// <summary>
        /// Gets and sets Stoff
        /// </summary>
        [ResultOutputAttribute(30)]
        [Description("")]
        [EvdaniaMetaData("EreignisBilanzStoff_Stoff", -1, false, true, false, false, false, 30, true)]
        public System.String Stoff
        {
            get
            {
                // Null until assigned, since m_Stoff has no initializer.
                return this.m_Stoff;
            }
            set
            {
                bool bChanged = false;
                // Stoff and Kante are the two string properties; both carry 30 in
                // ResultOutputAttribute and in the metadata, where the non-string properties carry
                // -1 in the metadata.
                if (value != this.m_Stoff)
                {
                    this.SetModified(); 
                    this.m_Stoff = value;
                    bChanged = true;
                }
                if (bChanged) this.NotifyPropertyChangedStarted("Stoff");
                if (bChanged) this.NotifyPropertyChanged("Stoff");
                if (bChanged) this.NotifyPropertyChangedFinished("Stoff");
            }
        }

        /// <summary>
        /// Gets and sets Masse
        /// </summary>
        [ResultOutputAttribute("double")]
        [UnitAttribute("kg", "kg", "")]
        [Description("")]
        [EvdaniaMetaData("EreignisBilanzStoff_Masse", -1, false, true, false, false, false, -1, true)]
        public System.Double Masse
        {
            get
            {
                return this.m_Masse;
            }
            set
            {
                bool bChanged = false;
                // Stored in kg per the unit attribute. One instance holds a single Stoff with a
                // single Masse, so several substances for the same EreignisID and Kante need
                // several instances.
                if (value != this.m_Masse)
                {
                    this.SetModified(); 
                    this.m_Masse = value;
                    bChanged = true;
                }
                if (bChanged) this.NotifyPropertyChangedStarted("Masse");
                if (bChanged) this.NotifyPropertyChanged("Masse");
                if (bChanged) this.NotifyPropertyChangedFinished("Masse");
            }
        }

        /// <summary>
        /// Gets and sets EreignisID
        /// </summary>
        [ResultOutputAttribute("int")]
        [Description("")]
        [EvdaniaMetaData("EreignisBilanzStoff_EreignisID", -1, false, true, false, false, false, -1, true)]
        public System.Int32 EreignisID
        {
            get
            {
                return this.m_EreignisID;
            }
            set
            {
                bool bChanged = false;
                // Exact integer comparison; the default 0 is kept and written until EreignisID is
                // set.
                if (value != this.m_EreignisID)
                {
                    this.SetModified(); 
                    this.m_EreignisID = value;
                    bChanged = true;
                }
                if (bChanged) this.NotifyPropertyChangedStarted("EreignisID");
                if (bChanged) this.NotifyPropertyChanged("EreignisID");
                if (bChanged) this.NotifyPropertyChangedFinished("EreignisID");
            }
        }

        /// <summary>
        /// Fixed to true, as in EreignisBilanz; no field influences it.
        /// </summary>
        protected override bool ResultOutput
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// The literal matches the class-level ResultOutputAttribute name "EreignisBilanzStoff",
        /// but as a separate string.
        /// </summary>
        protected override string ResultTable
        {
            get
            {
                return "EreignisBilanzStoff";
            }
        }

        /// <summary>
        /// Execute all DB-commands
        /// </summary>
        /// <param name="command">command, wherein parameters are filled.</param>
        private void ExecuteDbCommandResult(DbCommand command)
        {
			// Each named parameter must already exist on the command; there is no IndexOf check
			// before these assignments.
			command.Parameters["@Kante"].Value = Kante;
			// Both DateTime values go through EvdaniaDateTimeConverter.ToDbObject with the
			// command, unlike the other values.
			command.Parameters["@Anfang"].Value = EvdaniaDateTimeConverter.ToDbObject(command, Anfang);
			command.Parameters["@Ende"].Value = EvdaniaDateTimeConverter.ToDbObject(command, Ende);
			command.Parameters["@Dauer"].Value = Dauer;
			// Stoff and Masse are the two parameters this command adds beyond the EreignisBilanz
			// shape; MaxDurchfluss and Volumen are absent here.
			command.Parameters["@Stoff"].Value = Stoff;
			command.Parameters["@Masse"].Value = Masse;
			command.Parameters["@EreignisID"].Value = EreignisID;
			// @Id takes the base-class Id rather than any property of this class.
			command.Parameters["@Id"].Value = this.Id;
			// Only commands that declare @Original_Id receive it; it then carries the same Id as
			// @Id.
			if (command.Parameters.IndexOf("@Original_Id") >= 0)
				command.Parameters["@Original_Id"].Value = this.Id;
            // The row count returned by ExecuteNonQuery is not inspected.
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Returns false for every instance.
        /// </summary>
        protected override bool ModelOutput
        {
            get
            {
                return false;
            }
        }


        /// <summary>
        /// Execute all DB-commands
        /// </summary>
        /// <param name="command">command, wherein parameters are filled.</param>
        private void ExecuteDbCommandStamm(DbCommand command)
        {
        }

        /// <summary>
        /// Execute all DB-commands dependent on the attribute type
        /// </summary>
        /// <param name="command">command, wherein parameters are filled.</param>
        protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
        {
            // Exact typeof comparison, so a type derived from ResultOutputAttribute does not
            // select ExecuteDbCommandResult.
            if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
            {
                this.ExecuteDbCommandResult(command);
            }
            else
            {
                this.ExecuteDbCommandStamm(command);
            }

        }
    }
}

namespace Evdania.Extran.Data.DataObjects
{
    

    /// <summary>
    /// class Bilanz2D
    /// </summary>
    [Serializable]
    [ResultOutputAttribute("Bilanz2D", true)]
    [Description("")]
    public class Bilanz2D : DatabaseEntity
    {
        
        /// <summary>
        /// protected variable for Restvolumen
        /// </summary>        
        protected System.Nullable<double> m_Restvolumen = null;

        /// <summary>
        /// protected variable for Volumenfehler
        /// </summary>        
        protected System.Nullable<double> m_Volumenfehler = null;

        /// <summary>
        /// protected variable for ZuflussAusKanalnetz
        /// </summary>        
        protected System.Nullable<double> m_ZuflussAusKanalnetz = null;

        /// <summary>
        /// protected variable for AbflussAnKanalnetz
        /// </summary>        
        protected System.Nullable<double> m_AbflussAnKanalnetz = null;

        /// <summary>
        /// protected variable for AbflussModellrand
        /// </summary>        
        protected System.Nullable<double> m_AbflussModellrand = null;

        /// <summary>
        /// protected variable for GesamtVolumenInput
        /// </summary>        
        protected System.Nullable<double> m_GesamtVolumenInput = null;

        /// <summary>
        /// protected variable for GesamtVolumenOutput
        /// </summary>        
        protected System.Nullable<double> m_GesamtVolumenOutput = null;

        /// <summary>
        /// protected variable for ZuflussDurchEffektivenRegen
        /// </summary>        
        protected System.Nullable<double> m_ZuflussDurchEffektivenRegen = null;

        /// <summary>
        /// protected variable for FlaecheMit2DAbflussbildung
        /// </summary>        
        protected System.Nullable<double> m_FlaecheMit2DAbflussbildung = null;

        /// <summary>
        /// protected variable for ZuflussModellrand
        /// </summary>        
        protected System.Nullable<double> m_ZuflussModellrand = null;

        /// <summary>
        /// Retrieves the help id for this databaseentity
        /// </summary>
        /// <returns>The helpID.</returns>
        public override int GetHelpId()
        {
            // Help id 0 for every Bilanz2D, whatever its values.
            return 0;
        }
        
        /// <summary>
        /// Gets and sets Restvolumen
        /// </summary>
        [ResultOutputAttribute("double")]
        [UnitAttribute("cbm", "cbm", "")]
        [Description("")]
        [EvdaniaMetaData("Bilanz2D_Restvolumen", -1, true, true, false, false, false, -1, true)]
        public System.Nullable<double> Restvolumen
        {
            // m_Restvolumen starts as null from its initializer, so a fresh Bilanz2D reports no
            // value until one is set.
            get
            {
                return this.m_Restvolumen;
            }
            set
            {
                bool bChanged = false;
                // Nullable comparison with lifted operators: null against null is equal, so
                // clearing an already empty value is ignored. null against 0.0 is unequal, so
                // setting 0.0 on a fresh instance marks it modified and notifies. NaN against NaN
                // stays unequal, so reassigning NaN always notifies.
                if (value != m_Restvolumen)
                {
                    this.SetModified(); 
                    this.m_Restvolumen = value;
                    bChanged = true;
                }
                if (bChanged) this.NotifyPropertyChangedStarted("Restvolumen");
                if (bChanged) this.NotifyPropertyChanged("Restvolumen");
                if (bChanged) this.NotifyPropertyChangedFinished("Restvolumen");
            }
        }

        /// <summary>
        /// Gets and sets Volumenfehler
        /// </summary>
        [ResultOutputAttribute("double")]
        [UnitAttribute("Prozent", "%", "")]
        [Description("")]
        [EvdaniaMetaData("Bilanz2D_Volumenfehler", -1, true, true, false, false, false, -1, true)]
        public System.Nullable<double> Volumenfehler
        {
            get
            {
                return this.m_Volumenfehler;
            }
            set
            {
                bool bChanged = false;
                // Stored in percent per the unit attribute. The class never computes it from
                // GesamtVolumenInput and GesamtVolumenOutput, so it keeps whatever the caller
                // assigns even after those change.
                if (value != m_Volumenfehler)
                {
                    this.SetModified(); 
                    this.m_Volumenfehler = value;
                    bChanged = true;
                }
                if (bChanged) this.NotifyPropertyChangedStarted("Volumenfehler");
                if (bChanged) this.NotifyPropertyChanged("Volumenfehler");
                if (bChanged) this.NotifyPropertyChangedFinished("Volumenfehler");
            }
        }

        /// <summary>
        /// Gets and sets ZuflussAusKanalnetz
        /// </summary>
        [ResultOutputAttribute("double")]
        [UnitAttribute("cbm", "cbm", "")]
        [Description("")]
        [EvdaniaMetaData("Bilanz2D_ZuflussAusKanalnetz", -1, true, true, false, false, false, -1, true)]
        public System.Nullable<double> ZuflussAusKanalnetz
        {
            get
            {
                return this.m_ZuflussAusKanalnetz;
            }
            set
            {
                bool bChanged = false;
                // Stored in cbm per the unit attribute; null and a value are told apart by the
                // same lifted comparison as Restvolumen.
                if (value != m_ZuflussAusKanalnetz)
                {
                    this.SetModified(); 
                    this.m_ZuflussAusKanalnetz = value;
                    bChanged = true;
                }
                if (bChanged) this.NotifyPropertyChangedStarted("ZuflussAusKanalnetz");
                if (bChanged) this.NotifyPropertyChanged("ZuflussAusKanalnetz");
                if (bChanged) this.NotifyPropertyChangedFinished("ZuflussAusKanalnetz");
            }
        }

        /// <summary>
        /// Gets and sets AbflussAnKanalnetz
        /// </summary>
        [ResultOutputAttribute("double")]
        [UnitAttribute("cbm", "cbm", "")]
        [Description("")]
        [EvdaniaMetaData("Bilanz2D_AbflussAnKanalnetz", -1, true, true, false, false, false, -1, true)]
        public System.Nullable<double> AbflussAnKanalnetz
        {
            get
            {
                return this.m_AbflussAnKanalnetz;
            }
            set
            {
                bool bChanged = false;
                // Same nullable pattern; assigning null to a value that is already null raises no
                // notification.
                if (value != m_AbflussAnKanalnetz)
                {
                    this.SetModified(); 
                    this.m_AbflussAnKanalnetz = value;
                    bChanged = true;
                }
                if (bChanged) this.NotifyPropertyChangedStarted("AbflussAnKanalnetz");
                if (bChanged) this.NotifyPropertyChanged("AbflussAnKanalnetz");
                if (bChanged) this.NotifyPropertyChangedFinished("AbflussAnKanalnetz");
            }
        }

        /// <summary>
        /// Gets and sets AbflussModellrand
        /// </summary>
        [ResultOutputAttribute("double")]
        [UnitAttribute("cbm", "cbm", "")]
        [Description("")]
        [EvdaniaMetaData("Bilanz2D_AbflussModellrand", -1, true, true, false, false, false, -1, true)]
        public System.Nullable<double> AbflussModellrand
        {
            get
            {
                return this.m_AbflussModellrand;
            }
            set
            {
                bool bChanged = false;
                // Stored in cbm. It is independent of ZuflussModellrand; the class keeps no
                // relation between the two.
                if (value != m_AbflussModellrand)
                {
                    this.SetModified(); 
                    this.m_AbflussModellrand = value;
                    bChanged = true;
                }
                if (bChanged) this.NotifyPropertyChangedStarted("AbflussModellrand");
                if (bChanged) this.NotifyPropertyChanged("AbflussModellrand");
                if (bChanged) this.NotifyPropertyChangedFinished("AbflussModellrand");
            }
        }

        /// <summary>
        /// Gets and sets GesamtVolumenInput
        /// </summary>
        [ResultOutputAttribute("double")]
        [UnitAttribute("cbm", "cbm", "")]
        [Description("")]
        [EvdaniaMetaData("Bilanz2D_GesamtVolumenInput", -1, true, true, false, false, false, -1, true)]
        public System.Nullable<double> GesamtVolumenInput
        {
            get
            {
                return this.m_GesamtVolumenInput;
            }
            set
            {
                bool bChanged = false;
                // Not derived from the Zufluss properties; the class never adds them up, so the
                // caller sets this value separately.
                if (value != m_GesamtVolumenInput)
                {
                    this.SetModified(); 
                    this.m_GesamtVolumenInput = value;
                    bChanged = true;
                }
                if (bChanged) this.NotifyPropertyChangedStarted("GesamtVolumenInput");
                if (bChanged) this.NotifyPropertyChanged("GesamtVolumenInput");
                if (bChanged) this.NotifyPropertyChangedFinished("GesamtVolumenInput");
            }
        }

        /// <summary>
        /// Gets and sets GesamtVolumenOutput
        /// </summary>
        [ResultOutputAttribute("double")]
        [UnitAttribute("cbm", "cbm", "")]
        [Description("")]
        [EvdaniaMetaData("Bilanz2D_GesamtVolumenOutput", -1, true, true, false, false, false, -1, true)]
        public System.Nullable<double> GesamtVolumenOutput
        {
            get
            {
                return this.m_GesamtVolumenOutput;
            }
            set
            {
                bool bChanged = false;
                // Likewise not computed from AbflussAnKanalnetz or AbflussModellrand; the caller
                // supplies it.
                if (value != m_GesamtVolumenOutput)
                {
                    this.SetModified(); 
                    this.m_GesamtVolumenOutput = value;
                    bChanged = true;
                }
                if (bChanged) this.NotifyPropertyChangedStarted("GesamtVolumenOutput");
                if (bChanged) this.NotifyPropertyChanged("GesamtVolumenOutput");
                if (bChanged) this.NotifyPropertyChangedFinished("GesamtVolumenOutput");
            }
        }

        /// <summary>
        /// Gets and sets ZuflussDurchEffektivenRegen
        /// </summary>
        [ResultOutputAttribute("double")]
        [UnitAttribute("cbm", "cbm", "")]
        [Description("")]
        [EvdaniaMetaData("Bilanz2D_ZuflussDurchEffektivenRegen", -1, true, true, false, false, false, -1, true)]
        public System.Nullable<double> ZuflussDurchEffektivenRegen
        {
            get
            {
                return this.m_ZuflussDurchEffektivenRegen;
            }
            set
            {
                bool bChanged = false;
                // Stored in cbm; like every Bilanz2D value, it stays null and is written as NULL
                // until assigned.
                if (value != m_ZuflussDurchEffektivenRegen)
                {
                    this.SetModified(); 
                    this.m_ZuflussDurchEffektivenRegen = value;
                    bChanged = true;
                }
                if (bChanged) this.NotifyPropertyChangedStarted("ZuflussDurchEffektivenRegen");
                if (bChanged) this.NotifyPropertyChanged("ZuflussDurchEffektivenRegen");
                if (bChanged) this.NotifyPropertyChangedFinished("ZuflussDurchEffektivenRegen");
            }
        }

        /// <summary>
        /// Gets and sets FlaecheMit2DAbflussbildung
        /// </summary>
        [ResultOutputAttribute("double")]
        [UnitAttribute("ha", "ha", "Hektar")]
        [Description("")]
        [EvdaniaMetaData("Bilanz2D_FlaecheMit2DAbflussbildung", -1, true, true, false, false, false, -1, true)]
        public System.Nullable<double> FlaecheMit2DAbflussbildung
        {
            get
            {
                return this.m_FlaecheMit2DAbflussbildung;
            }
            set
            {
                bool bChanged = false;
                // The only Bilanz2D property with unit ha instead of cbm or percent; the setter
                // handles it like the volume values.
                if (value != m_FlaecheMit2DAbflussbildung)
                {
                    this.SetModified(); 
                    this.m_FlaecheMit2DAbflussbildung = value;
                    bChanged = true;
                }
                if (bChanged) this.NotifyPropertyChangedStarted("FlaecheMit2DAbflussbildung");
                if (bChanged) this.NotifyPropertyChanged("FlaecheMit2DAbflussbildung");
                if (bChanged) this.NotifyPropertyChangedFinished("FlaecheMit2DAbflussbildung");
            }
        }

        /// <summary>
        /// Gets and sets ZuflussModellrand
        /// </summary>
        [ResultOutputAttribute("double")]
        [UnitAttribute("cbm", "cbm", "")]
        [Description("")]
        [EvdaniaMetaData("Bilanz2D_ZuflussModellrand", -1, true, true, false, false, false, -1, true)]
        public System.Nullable<double> ZuflussModellrand
        {
            get
            {
                return this.m_ZuflussModellrand;
            }
            set
            {
                bool bChanged = false;
                // Same nullable change test; going from a value back to null counts as a change
                // and notifies.
                if (value != m_ZuflussModellrand)
                {
                    this.SetModified(); 
                    this.m_ZuflussModellrand = value;
                    bChanged = true;
                }
                if (bChanged) this.NotifyPropertyChangedStarted("ZuflussModellrand");
                if (bChanged) this.NotifyPropertyChanged("ZuflussModellrand");
                if (bChanged) this.NotifyPropertyChangedFinished("ZuflussModellrand");
            }
        }

        /// <summary>
        /// Fixed to true; ModelOutput is fixed to false.
        /// </summary>
        protected override bool ResultOutput
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// The literal matches the class-level ResultOutputAttribute name "Bilanz2D".
        /// </summary>
        protected override string ResultTable
        {
            get
            {
                return "Bilanz2D";
            }
        }

        /// <summary>
        /// Execute all DB-commands
        /// </summary>
        /// <param name="command">command, wherein parameters are filled.</param>
        private void ExecuteDbCommandResult(DbCommand command)
        {
			// Each nullable value is assigned as a boxed double, or as DBNull.Value when unset,
			// so an unset balance value is written to the database as NULL.
			command.Parameters["@Restvolumen"].Value = (object)this.Restvolumen ?? DBNull.Value;
			// Example: Volumenfehler 1.5 is written as a boxed 1.5, while an unset Volumenfehler
			// boxes to a null reference that ?? replaces with DBNull.Value.
			command.Parameters["@Volumenfehler"].Value = (object)this.Volumenfehler ?? DBNull.Value;
			command.Parameters["@ZuflussAusKanalnetz"].Value = (object)this.ZuflussAusKanalnetz ?? DBNull.Value;
			command.Parameters["@AbflussAnKanalnetz"].Value = (object)this.AbflussAnKanalnetz ?? DBNull.Value;
			command.Parameters["@AbflussModellrand"].Value = (object)this.AbflussModellrand ?? DBNull.Value;
			command.Parameters["@GesamtVolumenInput"].Value = (object)this.GesamtVolumenInput ?? DBNull.Value;
			command.Parameters["@GesamtVolumenOutput"].Value = (object)this.GesamtVolumenOutput ?? DBNull.Value;
			command.Parameters["@ZuflussDurchEffektivenRegen"].Value = (object)this.ZuflussDurchEffektivenRegen ?? DBNull.Value;
			command.Parameters["@FlaecheMit2DAbflussbildung"].Value = (object)this.FlaecheMit2DAbflussbildung ?? DBNull.Value;
			command.Parameters["@ZuflussModellrand"].Value = (object)this.ZuflussModellrand ?? DBNull.Value;
			// @Id receives the base-class Id; none of the ten nullable values affects it.
			command.Parameters["@Id"].Value = this.Id;
			// @Original_Id is filled only when the command declares it, with the same Id as @Id.
			if (command.Parameters.IndexOf("@Original_Id") >= 0)
				command.Parameters["@Original_Id"].Value = this.Id;
            // Runs after all eleven parameters are filled; the affected-row count is discarded.
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Returns false for every instance.
        /// </summary>
        protected override bool ModelOutput
        {
            get
            {
                return false;
            }
        }


        /// <summary>
        /// Execute all DB-commands
        /// </summary>
        /// <param name="command">command, wherein parameters are filled.</param>
        private void ExecuteDbCommandStamm(DbCommand command)
        {
        }

        /// <summary>
        /// Execute all DB-commands dependent on the attribute type
        /// </summary>
        /// <param name="command">command, wherein parameters are filled.</param>
        protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
        {
            // Exact generic type match: ResultOutputAttribute selects ExecuteDbCommandResult, and
            // every other type argument goes to ExecuteDbCommandStamm.
            if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
            {
                this.ExecuteDbCommandResult(command);
            }
            else
            {
                this.ExecuteDbCommandStamm(command);
            }

        }
    }
}
