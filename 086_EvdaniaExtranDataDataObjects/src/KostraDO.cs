/*
 * Holds one KOSTRA grid record for storage and validation: row and column, a Jahresabschnitt, a
 * Typ and twelve nullable depths in millimetres split into a T1 and a T100 set. Each property
 * setter marks the object modified and raises started, changed and finished notifications only
 * when the value really changes. Copy2Old snapshots the current values into the Old fields, which
 * CopyFromOld, RestoreKostraTyp and InternalPropertyChanged later read. ExecuteDbCommand copies
 * the values into a prepared DbCommand and runs it, ruleKostra checks ranges, required values and
 * depth order according to Typ, and GetArray flattens the depths into a type-specific layout.
 */
namespace Evdania.Extran.Data.DataObjects
{
    using System;
    using System.Data.Common;
    using System.ComponentModel;
    using Evdania.Extran.Database;
    using Evdania.Basestructures.Enums;
    using Evdania.Business.Framework;
    using Evdania.Basestructures;
    
    /// <summary>
    /// Serializable data object whose DBModel and ResultOutput attributes both name Kostra, the
    /// same table returned by ResultTable; Name, Kommentar, Id, LastModified, m_Name and the
    /// modification and notification helpers are inherited from EvdaniaObjektDO.
    /// </summary>
    [Serializable]
    [Description("")]
    [DBModel("Kostra", true)]
    [ResultOutput("Kostra", true)]
    public class KostraDO : EvdaniaObjektDO
    {
        #region private members
        
        /// <summary>
        /// Each value field is paired with an Old field that Copy2Old fills and CopyFromOld reads
        /// back, so a new value field needs an entry in both methods as well as in both
        /// ExecuteDbCommand writers.
        /// </summary>
        protected Int32? m_Zeile;
        protected Int32? m_ZeileOld;
        protected Int32? m_Spalte;
        protected Int32? m_SpalteOld;
        
        /// <summary>
        /// Not nullable, so a new object starts with the enum's default value rather than null.
        /// </summary>
        protected EJahresabschnitt m_Jahresabschnitt;
        protected EJahresabschnitt m_JahresabschnittOld;
        
        /// <summary>
        /// The twelve depth fields are nullable; null means no value, which GetArray turns into 0
        /// and CheckTabelle treats as a link it skips.
        /// </summary>
        protected Double? m_T1D15min;
        protected Double? m_T1D15minOld;
        
        protected Double? m_T1D60min;
        protected Double? m_T1D60minOld;
        
        protected Double? m_T1D12std;
        protected Double? m_T1D12stdOld;
        
        protected Double? m_T1D24std;
        protected Double? m_T1D24stdOld;
        
        protected Double? m_T1D48std;
        protected Double? m_T1D48stdOld;
        
        protected Double? m_T1D72std;
        protected Double? m_T1D72stdOld;
        
        /// <summary>
        /// The T100 fields mirror the T1 set duration for duration, and CheckTabelle runs a
        /// separate ordering chain over them.
        /// </summary>
        protected Double? m_T100D15min;
        protected Double? m_T100D15minOld;
        
        protected Double? m_T100D60min;
        protected Double? m_T100D60minOld;
        
        protected Double? m_T100D12std;
        protected Double? m_T100D12stdOld;
        
        protected Double? m_T100D24std;
        protected Double? m_T100D24stdOld;
        
        protected Double? m_T100D48std;
        protected Double? m_T100D48stdOld;
        
        protected Double? m_T100D72std;
        protected Double? m_T100D72stdOld;
        
        /// <summary>
        /// Starts at Kostra2020, so a new object already needs Zeile and Spalte in the 2020 ranges
        /// and skips the depth checks of CheckMindestAngaben and CheckTabelle.
        /// </summary>
        protected EKostraTyp m_Typ = EKostraTyp.Kostra2020;
        /// <summary>
        /// Snapshot of Typ taken by Copy2Old; until Copy2Old runs it holds the enum default, not
        /// Kostra2020, which matters for the switch test in InternalPropertyChanged and for
        /// RestoreKostraTyp.
        /// </summary>
        protected EKostraTyp m_TypOld;
        
        #endregion
        #region construct and destruct
        
        /// <summary>
        /// Leaves Zeile, Spalte and all depths null, Jahresabschnitt at its enum default and Typ at
        /// Kostra2020.
        /// </summary>
        public KostraDO()
        {
        }
        
        #endregion
        #region public members
        
        public override int GetHelpId()
        {
            return 0;
        }
        
        /// <summary>
        /// Zeile im KOSTRA-Rasterfeld
        /// </summary>
        [Description("Zeile im KOSTRA-Rasterfeld")]
        [DBModel("int")]
        [ResultOutput("int")]
        [EvdaniaMetaData("KostraDO_Zeile", -1, true, true, false, false, false, -1, true)]
        public Int32? Zeile
        {
            get
            {
                return m_Zeile;
            }
            // Nullable comparison: null to null counts as no change, null to a number as a change.
            // On a change the setter calls SetModified before storing, then raises the started,
            // changed and finished notifications with the new value already in place; every setter
            // below follows the same pattern.
            set
            {
                bool blnCheck = false;
                if ((value != m_Zeile))
                {
                    this.SetModified();
                    m_Zeile = value;
                    blnCheck = true;
                }
                if (blnCheck)
                {
                    this.NotifyPropertyChangedStarted("Zeile");
                }
                if (blnCheck)
                {
                    this.NotifyPropertyChanged("Zeile");
                    this.NotifyPropertyChangedFinished("Zeile");
                }
            }
        }
        
        /// <summary>
        /// Spalte im KOSTRA-Rasterfeld
        /// </summary>
        [Description("Spalte im KOSTRA-Rasterfeld")]
        [DBModel("int")]
        [ResultOutput("int")]
        [EvdaniaMetaData("KostraDO_Spalte", -1, true, true, false, false, false, -1, true)]
        public Int32? Spalte
        {
            get
            {
                return m_Spalte;
            }
            // No range check happens here; any value, including one outside the grid, is stored
            // and only ruleKostra reports it later.
            set
            {
                bool blnCheck = false;
                if ((value != m_Spalte))
                {
                    this.SetModified();
                    m_Spalte = value;
                    blnCheck = true;
                }
                if (blnCheck)
                {
                    this.NotifyPropertyChangedStarted("Spalte");
                }
                if (blnCheck)
                {
                    this.NotifyPropertyChanged("Spalte");
                    this.NotifyPropertyChangedFinished("Spalte");
                }
            }
        }
        
        /// <summary>
        /// Written to the database and snapshotted like the other values, but no check and no
        /// GetArray layout reads it.
        /// </summary>
        [Description("")]
        [DBModel("EJahresabschnitt")]
        [ResultOutput("EJahresabschnitt")]
        [EvdaniaMetaData("KostraDO_Jahresabschnitt", -1, false, true, false, false, false, -1, true)]
        public EJahresabschnitt Jahresabschnitt
        {
            get
            {
                return m_Jahresabschnitt;
            }
            // Enum comparison, so reassigning the current value raises no notification and does
            // not mark the object modified.
            set
            {
                bool blnCheck = false;
                if ((value != m_Jahresabschnitt))
                {
                    this.SetModified();
                    m_Jahresabschnitt = value;
                    blnCheck = true;
                }
                if (blnCheck)
                {
                    this.NotifyPropertyChangedStarted("Jahresabschnitt");
                }
                if (blnCheck)
                {
                    this.NotifyPropertyChanged("Jahresabschnitt");
                    this.NotifyPropertyChangedFinished("Jahresabschnitt");
                }
            }
        }
        
        /// <summary>
        /// Depth in millimetres per the Unit attribute. CheckMindestAngaben requires it for
        /// non-2020 types, and when it is null CheckTabelle returns true without checking either
        /// chain.
        /// </summary>
        [Description("")]
        [Unit("mm", "mm", "Millimeter ")]
        [DBModel("double")]
        [ResultOutput("double")]
        [EvdaniaMetaData("KostraDO_T1D15min", -1, true, true, false, false, false, -1, true)]
        public Double? T1D15min
        {
            get
            {
                return m_T1D15min;
            }
            set
            {
                bool blnCheck = false;
                if ((value != m_T1D15min))
                {
                    this.SetModified();
                    m_T1D15min = value;
                    blnCheck = true;
                }
                if (blnCheck)
                {
                    this.NotifyPropertyChangedStarted("T1D15min");
                }
                if (blnCheck)
                {
                    this.NotifyPropertyChanged("T1D15min");
                    this.NotifyPropertyChangedFinished("T1D15min");
                }
            }
        }
        
        /// <summary>
        /// Also required by CheckMindestAngaben for non-2020 types; CheckTabelle compares the T1
        /// chain only when this value is set.
        /// </summary>
        [Description("")]
        [Unit("mm", "mm", "Millimeter ")]
        [DBModel("double")]
        [ResultOutput("double")]
        [EvdaniaMetaData("KostraDO_T1D60min", -1, true, true, false, false, false, -1, true)]
        public Double? T1D60min
        {
            get
            {
                return m_T1D60min;
            }
            set
            {
                bool blnCheck = false;
                if ((value != m_T1D60min))
                {
                    this.SetModified();
                    m_T1D60min = value;
                    blnCheck = true;
                }
                if (blnCheck)
                {
                    this.NotifyPropertyChangedStarted("T1D60min");
                }
                if (blnCheck)
                {
                    this.NotifyPropertyChanged("T1D60min");
                    this.NotifyPropertyChangedFinished("T1D60min");
                }
            }
        }
        
        /// <summary>
        /// Used by GetArray for KOS2000 and KOS2010 but not KOS2010R; in CheckTabelle it must not
        /// be smaller than T1D60min.
        /// </summary>
        [Description("")]
        [Unit("mm", "mm", "Millimeter ")]
        [DBModel("double")]
        [ResultOutput("double")]
        [EvdaniaMetaData("KostraDO_T1D12std", -1, true, true, false, false, false, -1, true)]
        public Double? T1D12std
        {
            get
            {
                return m_T1D12std;
            }
            set
            {
                bool blnCheck = false;
                if ((value != m_T1D12std))
                {
                    this.SetModified();
                    m_T1D12std = value;
                    blnCheck = true;
                }
                if (blnCheck)
                {
                    this.NotifyPropertyChangedStarted("T1D12std");
                }
                if (blnCheck)
                {
                    this.NotifyPropertyChanged("T1D12std");
                    this.NotifyPropertyChangedFinished("T1D12std");
                }
            }
        }
        
        /// <summary>
        /// Compared in CheckTabelle only when Typ is KOS2000; GetArray places it at slot 3 for
        /// KOS2000 and slot 2 for KOS2010R.
        /// </summary>
        [Description("")]
        [Unit("mm", "mm", "Millimeter ")]
        [DBModel("double")]
        [ResultOutput("double")]
        [EvdaniaMetaData("KostraDO_T1D24std", -1, true, true, false, false, false, -1, true)]
        public Double? T1D24std
        {
            get
            {
                return m_T1D24std;
            }
            set
            {
                bool blnCheck = false;
                if ((value != m_T1D24std))
                {
                    this.SetModified();
                    m_T1D24std = value;
                    blnCheck = true;
                }
                if (blnCheck)
                {
                    this.NotifyPropertyChangedStarted("T1D24std");
                }
                if (blnCheck)
                {
                    this.NotifyPropertyChanged("T1D24std");
                    this.NotifyPropertyChangedFinished("T1D24std");
                }
            }
        }
        
        /// <summary>
        /// Read only by GetArray for KOS2000 and by HasHoehen and ClearHoehen; no ordering check
        /// involves it.
        /// </summary>
        [Description("")]
        [Unit("mm", "mm", "Millimeter ")]
        [DBModel("double")]
        [ResultOutput("double")]
        [EvdaniaMetaData("KostraDO_T1D48std", -1, true, true, false, false, false, -1, true)]
        public Double? T1D48std
        {
            get
            {
                return m_T1D48std;
            }
            set
            {
                bool blnCheck = false;
                if ((value != m_T1D48std))
                {
                    this.SetModified();
                    m_T1D48std = value;
                    blnCheck = true;
                }
                if (blnCheck)
                {
                    this.NotifyPropertyChangedStarted("T1D48std");
                }
                if (blnCheck)
                {
                    this.NotifyPropertyChanged("T1D48std");
                    this.NotifyPropertyChangedFinished("T1D48std");
                }
            }
        }
        
        /// <summary>
        /// Upper end of the T1 chain for every type except KOS2000, and included by each GetArray
        /// layout.
        /// </summary>
        [Description("")]
        [Unit("mm", "mm", "Millimeter ")]
        [DBModel("double")]
        [ResultOutput("double")]
        [EvdaniaMetaData("KostraDO_T1D72std", -1, true, true, false, false, false, -1, true)]
        public Double? T1D72std
        {
            get
            {
                return m_T1D72std;
            }
            set
            {
                bool blnCheck = false;
                if ((value != m_T1D72std))
                {
                    this.SetModified();
                    m_T1D72std = value;
                    blnCheck = true;
                }
                if (blnCheck)
                {
                    this.NotifyPropertyChangedStarted("T1D72std");
                }
                if (blnCheck)
                {
                    this.NotifyPropertyChanged("T1D72std");
                    this.NotifyPropertyChangedFinished("T1D72std");
                }
            }
        }
        
        /// <summary>
        /// Required for non-2020 types; unlike T1D15min, a null here does not end CheckTabelle
        /// early.
        /// </summary>
        [Description("")]
        [Unit("mm", "mm", "Millimeter ")]
        [DBModel("double")]
        [ResultOutput("double")]
        [EvdaniaMetaData("KostraDO_T100D15min", -1, true, true, false, false, false, -1, true)]
        public Double? T100D15min
        {
            get
            {
                return m_T100D15min;
            }
            set
            {
                bool blnCheck = false;
                if ((value != m_T100D15min))
                {
                    this.SetModified();
                    m_T100D15min = value;
                    blnCheck = true;
                }
                if (blnCheck)
                {
                    this.NotifyPropertyChangedStarted("T100D15min");
                }
                if (blnCheck)
                {
                    this.NotifyPropertyChanged("T100D15min");
                    this.NotifyPropertyChangedFinished("T100D15min");
                }
            }
        }
        
        /// <summary>
        /// Required for non-2020 types; CheckTabelle compares the T100 chain only when this value
        /// is set.
        /// </summary>
        [Description("")]
        [Unit("mm", "mm", "Millimeter ")]
        [DBModel("double")]
        [ResultOutput("double")]
        [EvdaniaMetaData("KostraDO_T100D60min", -1, true, true, false, false, false, -1, true)]
        public Double? T100D60min
        {
            get
            {
                return m_T100D60min;
            }
            set
            {
                bool blnCheck = false;
                if ((value != m_T100D60min))
                {
                    this.SetModified();
                    m_T100D60min = value;
                    blnCheck = true;
                }
                if (blnCheck)
                {
                    this.NotifyPropertyChangedStarted("T100D60min");
                }
                if (blnCheck)
                {
                    this.NotifyPropertyChanged("T100D60min");
                    this.NotifyPropertyChangedFinished("T100D60min");
                }
            }
        }
        
        /// <summary>
        /// Compared against T100D60min and then, depending on Typ, against T100D24std or
        /// T100D72std.
        /// </summary>
        [Description("")]
        [Unit("mm", "mm", "Millimeter ")]
        [DBModel("double")]
        [ResultOutput("double")]
        [EvdaniaMetaData("KostraDO_T100D12std", -1, true, true, false, false, false, -1, true)]
        public Double? T100D12std
        {
            get
            {
                return m_T100D12std;
            }
            set
            {
                bool blnCheck = false;
                if ((value != m_T100D12std))
                {
                    this.SetModified();
                    m_T100D12std = value;
                    blnCheck = true;
                }
                if (blnCheck)
                {
                    this.NotifyPropertyChangedStarted("T100D12std");
                }
                if (blnCheck)
                {
                    this.NotifyPropertyChanged("T100D12std");
                    this.NotifyPropertyChangedFinished("T100D12std");
                }
            }
        }
        
        /// <summary>
        /// Slot 9 of the KOS2000 array and slot 6 of the KOS2010R array; compared in CheckTabelle
        /// only for KOS2000.
        /// </summary>
        [Description("")]
        [Unit("mm", "mm", "Millimeter ")]
        [DBModel("double")]
        [ResultOutput("double")]
        [EvdaniaMetaData("KostraDO_T100D24std", -1, true, true, false, false, false, -1, true)]
        public Double? T100D24std
        {
            get
            {
                return m_T100D24std;
            }
            set
            {
                bool blnCheck = false;
                if ((value != m_T100D24std))
                {
                    this.SetModified();
                    m_T100D24std = value;
                    blnCheck = true;
                }
                if (blnCheck)
                {
                    this.NotifyPropertyChangedStarted("T100D24std");
                }
                if (blnCheck)
                {
                    this.NotifyPropertyChanged("T100D24std");
                    this.NotifyPropertyChangedFinished("T100D24std");
                }
            }
        }
        
        /// <summary>
        /// Slot 10 of the KOS2000 array; otherwise only tested or cleared by HasHoehen and
        /// ClearHoehen.
        /// </summary>
        [Description("")]
        [Unit("mm", "mm", "Millimeter ")]
        [DBModel("double")]
        [ResultOutput("double")]
        [EvdaniaMetaData("KostraDO_T100D48std", -1, true, true, false, false, false, -1, true)]
        public Double? T100D48std
        {
            get
            {
                return m_T100D48std;
            }
            set
            {
                bool blnCheck = false;
                if ((value != m_T100D48std))
                {
                    this.SetModified();
                    m_T100D48std = value;
                    blnCheck = true;
                }
                if (blnCheck)
                {
                    this.NotifyPropertyChangedStarted("T100D48std");
                }
                if (blnCheck)
                {
                    this.NotifyPropertyChanged("T100D48std");
                    this.NotifyPropertyChangedFinished("T100D48std");
                }
            }
        }
        
        /// <summary>
        /// Slot 11 for KOS2000 and slot 7 for KOS2010 and KOS2010R.
        /// </summary>
        [Description("")]
        [Unit("mm", "mm", "Millimeter ")]
        [DBModel("double")]
        [ResultOutput("double")]
        [EvdaniaMetaData("KostraDO_T100D72std", -1, true, true, false, false, false, -1, true)]
        public Double? T100D72std
        {
            get
            {
                return m_T100D72std;
            }
            set
            {
                bool blnCheck = false;
                if ((value != m_T100D72std))
                {
                    this.SetModified();
                    m_T100D72std = value;
                    blnCheck = true;
                }
                if (blnCheck)
                {
                    this.NotifyPropertyChangedStarted("T100D72std");
                }
                if (blnCheck)
                {
                    this.NotifyPropertyChanged("T100D72std");
                    this.NotifyPropertyChangedFinished("T100D72std");
                }
            }
        }
        
        /// <summary>
        /// Chooses which range and depth checks apply and which GetArray layout is used, or whether
        /// GetArray throws.
        /// </summary>
        [Description("")]
        [DBModel("EKostraTyp")]
        [ResultOutput("EKostraTyp")]
        [EvdaniaMetaData("KostraDO_Typ", -1, true, true, false, false, false, -1, true)]
        public EKostraTyp Typ
        {
            get
            {
                return m_Typ;
            }
            // A change to Kostra2020 may be followed by InternalPropertyChanged clearing every
            // depth or setting Typ back to the snapshot, so the assigned value does not always
            // stay.
            set
            {
                bool blnCheck = false;
                if ((value != m_Typ))
                {
                    this.SetModified();
                    m_Typ = value;
                    blnCheck = true;
                }
                if (blnCheck)
                {
                    this.NotifyPropertyChangedStarted("Typ");
                }
                if (blnCheck)
                {
                    this.NotifyPropertyChanged("Typ");
                    this.NotifyPropertyChangedFinished("Typ");
                }
            }
        }
        
        /// <summary>
        /// Constant true, matching the ResultOutput attribute on the class.
        /// </summary>
        protected override bool ResultOutput
        {
            get
            {
                return true;
            }
        }
        
        /// <summary>
        /// Same table name as in the class-level DBModel and ResultOutput attributes.
        /// </summary>
        protected override string ResultTable
        {
            get
            {
                return "Kostra";
            }
        }
        
        private void ExecuteDbCommandResult(DbCommand command)
        {
            command.Parameters["@Zeile"].Value = Zeile;
            command.Parameters["@Spalte"].Value = Spalte;
            command.Parameters["@Jahresabschnitt"].Value = Jahresabschnitt;
            command.Parameters["@T1D15min"].Value = T1D15min;
            command.Parameters["@T1D60min"].Value = T1D60min;
            command.Parameters["@T1D12std"].Value = T1D12std;
            command.Parameters["@T1D24std"].Value = T1D24std;
            command.Parameters["@T1D48std"].Value = T1D48std;
            command.Parameters["@T1D72std"].Value = T1D72std;
            command.Parameters["@T100D15min"].Value = T100D15min;
            command.Parameters["@T100D60min"].Value = T100D60min;
            command.Parameters["@T100D12std"].Value = T100D12std;
            command.Parameters["@T100D24std"].Value = T100D24std;
            command.Parameters["@T100D48std"].Value = T100D48std;
            command.Parameters["@T100D72std"].Value = T100D72std;
            command.Parameters["@Typ"].Value = Typ;
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = this.Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            // LastModified is converted through EvdaniaDateTimeConverter, which is given the
            // command as well as the value.
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            if ((command.Parameters.IndexOf("@Original_Id") >= 0))
            {
                command.Parameters["@Original_Id"].Value = this.Id;
            }
            // Runs the command at once; this method opens, closes and disposes nothing, so
            // connection and transaction stay with the caller.
            command.ExecuteNonQuery();
        }
        
        /// <summary>
        /// Constant true, matching the DBModel attribute on the class.
        /// </summary>
        protected override bool ModelOutput
        {
            get
            {
                return true;
            }
        }
        
        /// <summary>
        /// Sets the same parameters as ExecuteDbCommandResult in the same order, so a column added
        /// to one writer must be added to the other.
        /// </summary>
        private void ExecuteDbCommandStamm(DbCommand command)
        {
            command.Parameters["@Zeile"].Value = Zeile;
            command.Parameters["@Spalte"].Value = Spalte;
            command.Parameters["@Jahresabschnitt"].Value = Jahresabschnitt;
            command.Parameters["@T1D15min"].Value = T1D15min;
            command.Parameters["@T1D60min"].Value = T1D60min;
            command.Parameters["@T1D12std"].Value = T1D12std;
            command.Parameters["@T1D24std"].Value = T1D24std;
            command.Parameters["@T1D48std"].Value = T1D48std;
            command.Parameters["@T1D72std"].Value = T1D72std;
            command.Parameters["@T100D15min"].Value = T100D15min;
            command.Parameters["@T100D60min"].Value = T100D60min;
            command.Parameters["@T100D12std"].Value = T100D12std;
            command.Parameters["@T100D24std"].Value = T100D24std;
            command.Parameters["@T100D48std"].Value = T100D48std;
            command.Parameters["@T100D72std"].Value = T100D72std;
            command.Parameters["@Typ"].Value = Typ;
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = this.Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            if ((command.Parameters.IndexOf("@Original_Id") >= 0))
            {
                command.Parameters["@Original_Id"].Value = this.Id;
            }
            command.ExecuteNonQuery();
        }
        
        #endregion
        #region protected methods
        
        /// <summary>
        /// Takes the snapshot that CopyFromOld restores and that InternalPropertyChanged and
        /// RestoreKostraTyp compare against. It writes fields directly, so it neither marks the
        /// object modified nor raises notifications.
        /// </summary>
        protected override void Copy2Old()
        {
            m_ZeileOld = m_Zeile;
            m_SpalteOld = m_Spalte;
            m_JahresabschnittOld = m_Jahresabschnitt;
            m_T1D15minOld = m_T1D15min;
            m_T1D60minOld = m_T1D60min;
            m_T1D12stdOld = m_T1D12std;
            m_T1D24stdOld = m_T1D24std;
            m_T1D48stdOld = m_T1D48std;
            m_T1D72stdOld = m_T1D72std;
            m_T100D15minOld = m_T100D15min;
            m_T100D60minOld = m_T100D60min;
            m_T100D12stdOld = m_T100D12std;
            m_T100D24stdOld = m_T100D24std;
            m_T100D48stdOld = m_T100D48std;
            m_T100D72stdOld = m_T100D72std;
            m_TypOld = m_Typ;
            // m_Name and m_NameOld are inherited and are snapshotted here together with this
            // class's values.
            m_NameOld = m_Name;
            this.sq = this.sp;
        }
        
        /// <summary>
        /// Restores through the public setters, so each value that differs from the snapshot marks
        /// the object modified and raises its notifications, unlike Copy2Old.
        /// </summary>
        protected override void CopyFromOld()
        {
            this.Zeile = this.m_ZeileOld;
            this.Spalte = this.m_SpalteOld;
            this.Jahresabschnitt = this.m_JahresabschnittOld;
            this.T1D15min = this.m_T1D15minOld;
            this.T1D60min = this.m_T1D60minOld;
            this.T1D12std = this.m_T1D12stdOld;
            this.T1D24std = this.m_T1D24stdOld;
            this.T1D48std = this.m_T1D48stdOld;
            this.T1D72std = this.m_T1D72stdOld;
            this.T100D15min = this.m_T100D15minOld;
            this.T100D60min = this.m_T100D60minOld;
            this.T100D12std = this.m_T100D12stdOld;
            this.T100D24std = this.m_T100D24stdOld;
            this.T100D48std = this.m_T100D48stdOld;
            this.T100D72std = this.m_T100D72stdOld;
            // Setting Typ to its snapshot can never meet the switch test in
            // InternalPropertyChanged, because that test needs the current and snapshot types to
            // differ on Kostra2020.
            this.Typ = this.m_TypOld;
            this.Name = this.m_NameOld;
            this.Kommentar = this.sq;
        }
        
        /// <summary>
        /// Dispatches on the generic type argument alone: ResultOutputAttribute uses the result
        /// writer, and any other attribute type falls through to the Stamm writer.
        /// </summary>
        protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
        {
            if ((typeof(DBAttributeTyp) == typeof(ResultOutputAttribute)))
            {
                this.ExecuteDbCommandResult(command);
                return;
            }
            ExecuteDbCommandStamm(command);
        }
        
        #endregion
        #region validate
        
        /// <summary>
        /// Static rule shared by all instances with six checks; each Check method returns false
        /// when its rule is broken. The table order, minimum values and both 2020 range checks are
        /// errors, the older-grid row and column checks only warnings, and the delegate passes the
        /// entity's Name to Validate.
        /// </summary>
        public static ValidationRule<KostraDO> ruleKostra = new ValidationRule<KostraDO>((KostraDO entity) => ruleKostra.Validate(entity, entity.Name)
                    , new CheckElement[] {
                            new CheckCondition<KostraDO>
                            {
                               // CheckTabelle and CheckMindestAngaben pass at once for Kostra2020,
                               // while CheckZeile2020 and CheckSpalte2020 only act for Kostra2020,
                               // so each type meets a different subset of these checks.
                               Condition = (Me) => Me.CheckTabelle(),
                               Typ=ValidationType.Error,
                               Message=GetResourceString("KostraDO_CV_ConditionClassValidator1")
                            },
                            new CheckCondition<KostraDO>
                            {
                               Condition = (Me) => Me.CheckZeile(),
                               Typ=ValidationType.Warning,
                               Message=GetResourceString("KostraDO_CV_ConditionClassValidator2")
                            },
                            new CheckCondition<KostraDO>
                            {
                               Condition = (Me) => Me.CheckSpalte(),
                               Typ=ValidationType.Warning,
                               Message=GetResourceString("KostraDO_CV_ConditionClassValidator3")
                            },
                            new CheckCondition<KostraDO>
                            {
                               Condition = (Me) => Me.CheckMindestAngaben(),
                               Typ=ValidationType.Error,
                               Message=GetResourceString("KostraDO_CV_ConditionClassValidator4")
                            },
                            new CheckCondition<KostraDO>
                            {
                               Condition = (Me) => Me.CheckZeile2020(),
                               Typ=ValidationType.Error,
                               Message=GetResourceString("KostraDO_CV_ConditionClassValidator5")                               
                            },
                            new CheckCondition<KostraDO>
                            {
                               Condition = (Me) => Me.CheckSpalte2020(),
                               Typ=ValidationType.Error,
                               Message=GetResourceString("KostraDO_CV_ConditionClassValidator6")
                            }
                    }, "ruleKostra".GetHashCode(), "");
        
        /// <summary>
        /// The &amp;= operator evaluates the rule even when the base validation already failed, so
        /// the rule is always checked.
        /// </summary>
        public override bool Validate()
        {
            bool ret = base.Validate();
            ret &= ruleKostra.IsValid(this);
            return ret;
        }
        
        /// <summary>
        /// Same combination as Validate, but starting from the base ValidateClass result.
        /// </summary>
        public override bool ValidateClass()
        {
            bool ret = base.ValidateClass();
            ret &= ruleKostra.IsValid(this);
            return ret;
        }
        
        #endregion
        #region eventhandling
        
        /// <summary>
        /// Its handlers receive the PropChangingEventArgs, and the Cancel value they leave decides
        /// whether InternalPropertyChanged clears the depths or sets Typ back.
        /// </summary>
        public event EventHandler<PropChangingEventArgs> PropetyChangedEvent;
        
        /// <summary>
        /// Raised only from InternalPropertyChanged in this class; the sender passed to handlers is
        /// null, so they must get context from the arguments or their own state.
        /// </summary>
        public void OnPropertyChangedTrigger(PropChangingEventArgs ev)
        {
            if ((this.PropetyChangedEvent != null))
            {
                this.PropetyChangedEvent.Invoke(null, ev);
            }
        }
        
        #endregion

        #region public members

        /// <summary>
        /// Überprüft die KOSTRA-Daten nach Typ \"KOSTRA\"
        /// 105 Zeilen
        /// </summary>
        /// <returns></returns>
        public bool CheckZeile()
        {
            // Applies only to non-2020 types with Zeile set, range 1 to 105. For example Zeile =
            // 106 with KOS2010 returns false, while the same value with Kostra2020 returns true
            // here and is judged by CheckZeile2020.
            if (Zeile != null && Typ != EKostraTyp.Kostra2020 &&
                (Zeile < 1 || Zeile > 105))
                return false;
            return true;
        }

        /// <summary>
        /// Überprüft die KOSTRA-Daten nach Typ \"KOSTRA\"
        /// 77 Spalten
        /// </summary>
        /// <returns></returns>
        public bool CheckSpalte()
        {
            // Same pattern with range 1 to 77: Spalte = 0 with KOS2000 fails, and a null Spalte
            // passes for any type.
            if (Spalte != null && Typ != EKostraTyp.Kostra2020 &&
                (Spalte < 1 || Spalte > 77))
                return false;
            return true;
        }

        public bool CheckSpalte2020()
        {
            // For Kostra2020 a null Spalte fails and the range is 84 to 215, so Spalte = 80
            // returns false; other types always pass.
            if (Typ == EKostraTyp.Kostra2020)
            {
                if (Spalte == null) return false;
                if (Spalte < 84 || Spalte > 215) return false;
            }

            return true;
        }

        public bool CheckZeile2020()
        {
            // For Kostra2020 a value is required and must lie in 48 to 224, so Zeile = 100 passes
            // and Zeile = 230 fails; other types always pass.
            if (Typ == EKostraTyp.Kostra2020)
            {
                if (Zeile == null) return false;
                if (Zeile < 48 || Zeile > 224) return false;
            }

            return true;
        }

        public bool CheckMindestAngaben()
        {
            // Kostra2020 needs no depths, which fits InternalPropertyChanged clearing them on the
            // switch to that type.
            if (Typ == EKostraTyp.Kostra2020)
                return true;

            // Older types need the 15 min and 60 min depths in both sets; the 12 h, 24 h, 48 h and
            // 72 h values may stay null.
            if (T1D15min == null || T1D60min == null || T100D15min == null || T100D60min == null)
                return false;
            return true;
        }

        public bool CheckTabelle()
        {
            // Checks that depths do not fall as duration grows; equal values pass because only a
            // strict greater-than fails.
            if (Typ == EKostraTyp.Kostra2020)
                return true;

            // A null T1D15min makes the whole check pass, including the T100 chain below.
            if (T1D15min == null)
            {
                return true;
            }

            // Each link is compared only when both of its ends are set, and a null middle value
            // stops that chain. For example T1D15min = 12, T1D60min = 20, T1D12std = 18 fails at
            // the 60 min to 12 h link.
            if (this.T1D60min != null)
            {
                if (T1D15min > T1D60min)
                    return false;

                if (T1D12std != null)
                {
                    if (T1D60min > T1D12std)
                        return false;
                    // KOS2000 compares 12 h against 24 h. Every other type compares
                    // 12 h against 72 h, so for those types a 24 h or 48 h value never takes part.
                    // For example, T1D12std = 40 with T1D24std = 35 fails only when the type is
                    // KOS2000.
                    if (Typ == EKostraTyp.KOS2000)
                    {
                        if (T1D24std != null)
                        {
                            if (T1D12std > T1D24std)
                                return false;
                        }
                    }
                    else
                    {
                        if (T1D72std != null)
                        {
                            if (T1D12std > T1D72std)
                                return false;
                        }
                    }
                }
            }

            if (this.T100D60min != null)
            {
                // T100D15min may be null here; the lifted comparison then yields false and the
                // first link passes. With T100D15min = 30 and T100D60min = 25 the method returns
                // false.
                if (T100D15min > T100D60min)
                    return false;

                if (T100D12std != null)
                {
                    if (T100D60min > T100D12std)
                        return false;

                    // The same rule applies as for the 1-year chain: KOS2000 uses 24 h after
                    // 12 h, all other types use 72 h.
                    if (Typ == EKostraTyp.KOS2000)
                    {
                        if (T100D24std != null)
                        {
                            if (T100D12std > T100D24std)
                                return false;
                        }
                    }
                    else
                    {
                        if (T100D72std != null)
                        {
                            if (T100D12std > T100D72std)
                                return false;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Goes through the Typ setter, so it marks the object modified and notifies only when the
        /// snapshot differs from the current type.
        /// </summary>
        public void RestoreKostraTyp()
        {
            Typ = m_TypOld;
        }

        public bool HasHoehen()
        {
            // True when at least one of the twelve depths is set; Zeile, Spalte, Typ and
            // Jahresabschnitt are not considered.
            return T100D12std != null || T100D15min != null || T100D24std != null || T100D48std != null || T100D60min != null || T100D72std != null || T1D12std != null || T1D15min != null || T1D24std != null || T1D48std != null || T1D60min != null || T1D72std != null;
        }

        /// <summary>
        /// Uses the setters, so only depths that were set cause SetModified and notifications;
        /// those already null produce nothing.
        /// </summary>
        public void ClearHoehen()
        {
            T100D12std = null;
            T100D15min = null;
            T100D24std = null;
            T100D48std = null;
            T100D60min = null;
            T100D72std = null;
            T1D12std = null;
            T1D15min = null;
            T1D24std = null;
            T1D48std = null;
            T1D60min = null;
            T1D72std = null;
        }

        /// <summary>
        /// Fires the cancellable event only when Typ is now Kostra2020 and the Copy2Old snapshot is
        /// not; the comparison is with the snapshot, not with the value just replaced.
        /// </summary>
        protected override void InternalPropertyChanged(string property)
        {
            base.InternalPropertyChanged(property);
            if (property == "Typ" && m_TypOld != EKostraTyp.Kostra2020 && m_Typ == EKostraTyp.Kostra2020)
            {
                PropChangingEventArgs ev = new PropChangingEventArgs("Typ");
                OnPropertyChangedTrigger(ev);
                // When not cancelled every depth is cleared, in line with CheckMindestAngaben,
                // which asks no depths of Kostra2020.
                if (!ev.Cancel)
                {
                    ClearHoehen();
                    return;
                }
                // Setting back to the snapshot type makes m_Typ equal m_TypOld, so the test above
                // is false if this method runs again for that change.
                Typ = m_TypOld;
            }
        }
        
        /// <summary>
        /// Holt für die Kostra-Typen die relevanten Messwerte ohne NULL Werte.
        /// 
        /// 1. KOSTRA-DWD 2000 (KOS2000): T1D15min, T1D60min, T1D12std, T1D24std, T1D48std, T1D72std, T100D15min, T100D60min, T100D12std, T100D24std, T100D48std, T100D72std (12 Werte)
        /// 2. KOSTRA-DWD 2010 (KOS2010): T1D15min, T1D60min, T1D12std, T1D72std, T100D15min, T100D60min, T100D12std, T100D72std (8 Werte)
        /// 3. KOSTRA-DWD 2010R (KOS2010R): T1D15min, T1D60min, T1D24std, T1D72std, T100D15min, T100D60min, T100D24std, T100D72std (8 Werte)
        /// </summary>
        /// <returns>Die KOSTRA Höhen</returns>
        public double[] GetArray()
        {
            // A new array is built on each call, 12 slots for KOS2000 and 8 for KOS2010 and
            // KOS2010R.
            double[] ret;
            if (Typ == EKostraTyp.KOS2000)
            {
                ret = new double[12];
                // A null depth becomes 0 rather than being left out, so positions stay fixed. For
                // example, T1D12std = null with KOS2010 gives ret[2] = 0.
                ret[0] = T1D15min == null ? 0 : (double) T1D15min;
                ret[1] = T1D60min == null ? 0 : (double) T1D60min;
                ret[2] = T1D12std == null ? 0 : (double) T1D12std;
                ret[3] = T1D24std == null ? 0 : (double) T1D24std;
                ret[4] = T1D48std == null ? 0 : (double) T1D48std;
                ret[5] = T1D72std == null ? 0 : (double) T1D72std;
                ret[6] = T100D15min == null ? 0 : (double) T100D15min;
                ret[7] = T100D60min == null ? 0 : (double) T100D60min;
                ret[8] = T100D12std == null ? 0 : (double) T100D12std;
                ret[9] = T100D24std == null ? 0 : (double) T100D24std;
                ret[10] = T100D48std == null ? 0 : (double) T100D48std;
                ret[11] = T100D72std == null ? 0 : (double) T100D72std;
            }
            else if (Typ == EKostraTyp.KOS2010)
            {
                // Order is T1 at 15 min, 60 min, 12 h and 72 h, followed by the same four
                // durations for T100.
                ret = new double[8];
                ret[0] = T1D15min == null ? 0 : (double) T1D15min;
                ret[1] = T1D60min == null ? 0 : (double) T1D60min;
                ret[2] = T1D12std == null ? 0 : (double) T1D12std;
                // KOS2010 takes 12 h then 72 h at positions 2 and 3. The 24 h and 48 h
                // values are not included.
                ret[3] = T1D72std == null ? 0 : (double) T1D72std;
                ret[4] = T100D15min == null ? 0 : (double) T100D15min;
                ret[5] = T100D60min == null ? 0 : (double) T100D60min;
                ret[6] = T100D12std == null ? 0 : (double) T100D12std;
                ret[7] = T100D72std == null ? 0 : (double) T100D72std;
            }
            else if (Typ == EKostraTyp.KOS2010R)
            {
                // Same length as KOS2010, with the same durations in slots 0, 1, 3, 4, 5 and 7;
                // slots 2 and 6 hold the 24 h values.
                ret = new double[8];
                ret[0] = T1D15min == null ? 0 : (double) T1D15min;
                ret[1] = T1D60min == null ? 0 : (double) T1D60min;
                // KOS2010R takes 24 h where KOS2010 takes 12 h, so position 2 means a
                // different duration depending on the type.
                ret[2] = T1D24std == null ? 0 : (double) T1D24std;
                ret[3] = T1D72std == null ? 0 : (double) T1D72std;
                ret[4] = T100D15min == null ? 0 : (double) T100D15min;
                ret[5] = T100D60min == null ? 0 : (double) T100D60min;
                ret[6] = T100D24std == null ? 0 : (double) T100D24std;
                ret[7] = T100D72std == null ? 0 : (double) T100D72std;

            }
            else
            {
                // Any other type, Kostra2020 included, throws a plain Exception, so callers must
                // check Typ first.
                throw new Exception("Invalid KOSTRA type for this function");
            }
            return ret;
        }
        
        #endregion
    }
}
