/*
 * Holds a set of named numeric parameters, each paired with an EParameterOrigin value, as a model
 * object that can be written both to a result table and to a model table through prepared database
 * commands. Every numeric setter rounds to a fixed number of decimals before comparing. Any real
 * change calls SetModified and then raises the started, changed and finished notifications in that
 * order. Copy2Old snapshots the backing fields into their Old twins, and CopyFromOld later pushes
 * those snapshots back through the public setters. ExecuteDbCommand picks one of two
 * parameter-filling routines by its generic attribute type, fills the command's named parameters
 * from the properties and executes it as a non-query.
 */
using Evdania.Extran.Database;

using System;
using System.Xml.XPath;
using System.Linq.Expressions;
using System.Drawing;

using System.Security.Cryptography;
namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Serializable means the runtime serializer can handle instances along with their inherited
    /// state. The two table attributes carry the same table string that ResultTable returns below.
    /// </summary>
    [Serializable]
    
    [System.ComponentModel.Description("")]
    [ResultOutput("GesamtspeicherVolA102Parameter", true)]
    [Evdania.Extran.Database.DBModel("GesamtspeicherVolA102Parameter", true)]
  
    public class GesamtspeicherVolA102ParameterDO : Evdania.Extran.Data.DataObjects.ModellObjektDO 
    {
		#region Type specific internals

		#endregion

		#region Constructors

		#endregion

		#region Serialization

		#endregion

		#region Static Methods

		#endregion

		#region Methods

        /// <summary>
        /// Returns the constant 0 whatever the object's state, so every instance of this type
        /// reports the same help id.
        /// </summary>
        public override int GetHelpId()
        {
            return 0;
        }

        #endregion

        #region Properties

        #region MittlJahresniederschlagshOrigin
        /// <summary>
        /// Backing field that Copy2Old reads directly. The setter compares against it by enum
        /// value, and a new instance starts at the enum's zero value.
        /// </summary>
        protected EParameterOrigin m_MittlJahresniederschlagshOrigin;
        /// <summary>
        /// Snapshot slot that, within this class, only Copy2Old writes and only CopyFromOld reads.
        /// Until Copy2Old runs it holds the enum's zero value.
        /// </summary>
        protected EParameterOrigin m_MittlJahresniederschlagshOriginOld;
        /// <summary>
        /// For every Origin property the second EvdaniaMetaData argument is -1, while the numeric
        /// properties carry the number of digits their setter rounds to.
        /// </summary>
        [ResultOutput("EParameterOrigin")]
        [DBModel("EParameterOrigin")]
        [System.ComponentModel.Description("")]
        [Evdania.Business.Framework.EvdaniaMetaData("GesamtspeicherVolA102ParameterDO_MittlJahresniederschlagshOrigin", -1, false, true, false, false, false, -1, true)]
        public EParameterOrigin MittlJahresniederschlagshOrigin
        {
            // Returns the stored value with no conversion. The result and model command routines
            // read this getter when they fill the parameter of the same name.
            get
            {
                return m_MittlJahresniederschlagshOrigin;
            }
            // The setter never rejects a value. Any enum value, including one outside the declared
            // members, is compared and stored as given.
            set
            {
                // Stays false when the value is unchanged, which makes the whole setter a no-op:
                // no SetModified call and no notifications.
                bool changeRaisesEvent = false;
                // Compares by underlying enum value. Assigning the current value again, as
                // CopyFromOld does for a property untouched since Copy2Old, raises nothing.
                if (value != m_MittlJahresniederschlagshOrigin)
                {
                    // SetModified runs before the field is assigned, so anything it triggers still
                    // finds the previous origin in the field.
                    SetModified();
					m_MittlJahresniederschlagshOrigin = value;
                    changeRaisesEvent = true;
                }
                // The started notification is raised only after the field already holds the new
                // value. A listener of the started stage therefore reads the new origin, not the
                // old one.
                if (changeRaisesEvent)
                    NotifyPropertyChangedStarted("MittlJahresniederschlagshOrigin");
                if (changeRaisesEvent)
                {
                    // Changed and finished follow started in that fixed order. The property name
                    // is passed as a literal string, so renaming the property leaves these strings
                    // unchanged unless they are edited too.
                    NotifyPropertyChanged("MittlJahresniederschlagshOrigin");
                    NotifyPropertyChangedFinished("MittlJahresniederschlagshOrigin");
                }
            }
        }
        #endregion
        #region MittlJahresniederschlagshoehe
        /// <summary>
        /// Holds the value as already rounded to a whole number by the setter. Copy2Old copies it
        /// exactly as stored.
        /// </summary>
        protected double m_MittlJahresniederschlagshoehe;
        /// <summary>
        /// Snapshot twin filled by Copy2Old. It reads 0.0 until the first snapshot is taken.
        /// </summary>
        protected double m_MittlJahresniederschlagshoeheOld;
        [ResultOutput("double")]
        [DBModel("double")]
        [System.ComponentModel.Description("")]
        [Evdania.Business.Framework.EvdaniaMetaData("GesamtspeicherVolA102ParameterDO_MittlJahresniederschlagshoehe", 0, false, true, false, false, false, -1, true)]
        public double MittlJahresniederschlagshoehe
        {
            // Returns the rounded stored value. A caller that assigned 812.4 reads back 812, not
            // its own input.
            get
            {
                return m_MittlJahresniederschlagshoehe;
            }
            // No range or sign check is made: any double, negative or zero, is accepted after
            // rounding.
            set
            {
                bool changeRaisesEvent = false;
                // Rounding comes before the comparison, so inputs that round alike count as no
                // change. With 812 stored, assigning 811.6 also yields 812 and raises nothing.
                // Math.Round uses round-half-to-even here, so 812.5 becomes 812 while 813.5
                // becomes 814.
                value = Math.Round(value, 0);
                // A NaN input stays NaN after rounding, and NaN never equals the stored value.
                // Assigning NaN therefore marks the object modified and notifies on every call,
                // even when NaN is already stored.
                if (value != m_MittlJahresniederschlagshoehe)
                {
                    SetModified();
					// Rounding a whole number to zero decimals leaves it unchanged, so the stored
					// value is exactly the one just compared.
					m_MittlJahresniederschlagshoehe = Math.Round(value, 0);
                    changeRaisesEvent = true;
                }
                // Started, changed and finished are raised only together and only after the new
                // value is stored. A rejected-as-equal assignment produces none of them.
                if (changeRaisesEvent)
                    NotifyPropertyChangedStarted("MittlJahresniederschlagshoehe");
                if (changeRaisesEvent)
                {
                    NotifyPropertyChanged("MittlJahresniederschlagshoehe");
                    NotifyPropertyChangedFinished("MittlJahresniederschlagshoehe");
                }
            }
        }
        #endregion
        #region AngeschlBefFlaechenBK1
        /// <summary>
        /// Stores the area value rounded to two decimals. Equality tests elsewhere see the rounded
        /// number, never the raw input.
        /// </summary>
        protected double m_AngeschlBefFlaechenBK1;
        /// <summary>
        /// Snapshot twin for this value, written by Copy2Old and read back by CopyFromOld.
        /// </summary>
        protected double m_AngeschlBefFlaechenBK1Old;
        [ResultOutput("double")]
        [DBModel("double")]
        [System.ComponentModel.Description("")]
        [Evdania.Business.Framework.EvdaniaMetaData("GesamtspeicherVolA102ParameterDO_AngeschlBefFlaechenBK1", 2, false, true, false, false, false, -1, true)]
        public double AngeschlBefFlaechenBK1
        {
            get
            {
                return m_AngeschlBefFlaechenBK1;
            }
            set
            {
                bool changeRaisesEvent = false;
                // With 1.23 stored, assigning either 1.234 or 1.231 rounds to 1.23 and changes
                // nothing. Assigning 1.236 rounds to 1.24 and goes through as a change.
                value = Math.Round(value, 2);
                // The comparison uses the rounded input, so differences beyond the second decimal
                // never reach SetModified.
                if (value != m_AngeschlBefFlaechenBK1)
                {
                    SetModified();
					// The value is rounded again on assignment. Because both roundings apply the
					// same scaling, the stored number equals the one compared above.
					m_AngeschlBefFlaechenBK1 = Math.Round(value, 2);
                    changeRaisesEvent = true;
                }
                if (changeRaisesEvent)
                    NotifyPropertyChangedStarted("AngeschlBefFlaechenBK1");
                if (changeRaisesEvent)
                {
                    NotifyPropertyChanged("AngeschlBefFlaechenBK1");
                    NotifyPropertyChangedFinished("AngeschlBefFlaechenBK1");
                }
            }
        }
        #endregion
        #region AngeschlBefFlaechenBK1Origin
        /// <summary>
        /// Origin tag for the first area value. Changing the value does not touch this tag, and
        /// each of the two raises its own notifications independently.
        /// </summary>
        protected EParameterOrigin m_AngeschlBefFlaechenBK1Origin;
        /// <summary>
        /// Snapshot twin of the origin tag, paired with the value's snapshot in Copy2Old.
        /// </summary>
        protected EParameterOrigin m_AngeschlBefFlaechenBK1OriginOld;
        [ResultOutput("EParameterOrigin")]
        [DBModel("EParameterOrigin")]
        [System.ComponentModel.Description("")]
        [Evdania.Business.Framework.EvdaniaMetaData("GesamtspeicherVolA102ParameterDO_AngeschlBefFlaechenBK1Origin", -1, false, true, false, false, false, -1, true)]
        public EParameterOrigin AngeschlBefFlaechenBK1Origin
        {
            get
            {
                return m_AngeschlBefFlaechenBK1Origin;
            }
            set
            {
                bool changeRaisesEvent = false;
                // No rounding applies to origins; any differing enum value counts as a change.
                if (value != m_AngeschlBefFlaechenBK1Origin)
                {
                    // Marks the object modified before storing, the same order the numeric setters
                    // use.
                    SetModified();
					m_AngeschlBefFlaechenBK1Origin = value;
                    changeRaisesEvent = true;
                }
                if (changeRaisesEvent)
                    NotifyPropertyChangedStarted("AngeschlBefFlaechenBK1Origin");
                if (changeRaisesEvent)
                {
                    NotifyPropertyChanged("AngeschlBefFlaechenBK1Origin");
                    NotifyPropertyChangedFinished("AngeschlBefFlaechenBK1Origin");
                }
            }
        }
        #endregion
        #region AngeschlBefFlaechenBK2
        /// <summary>
        /// Second area value, rounded to two decimals like the first. The three area values are
        /// stored and compared independently of one another.
        /// </summary>
        protected double m_AngeschlBefFlaechenBK2;
        /// <summary>
        /// Snapshot twin read by CopyFromOld; it holds 0.0 before any Copy2Old call.
        /// </summary>
        protected double m_AngeschlBefFlaechenBK2Old;
        [ResultOutput("double")]
        [DBModel("double")]
        [System.ComponentModel.Description("")]
        [Evdania.Business.Framework.EvdaniaMetaData("GesamtspeicherVolA102ParameterDO_AngeschlBefFlaechenBK2", 2, false, true, false, false, false, -1, true)]
        public double AngeschlBefFlaechenBK2
        {
            get
            {
                return m_AngeschlBefFlaechenBK2;
            }
            set
            {
                bool changeRaisesEvent = false;
                // Example: 10.004 rounds to 10.0 and 10.006 rounds to 10.01. Only the second of
                // these counts as a change from a stored 10.0.
                value = Math.Round(value, 2);
                // Since the stored value is always rounded, a repeated assignment of the same raw
                // input never raises notifications twice.
                if (value != m_AngeschlBefFlaechenBK2)
                {
                    SetModified();
					m_AngeschlBefFlaechenBK2 = Math.Round(value, 2);
                    changeRaisesEvent = true;
                }
                if (changeRaisesEvent)
                    NotifyPropertyChangedStarted("AngeschlBefFlaechenBK2");
                if (changeRaisesEvent)
                {
                    NotifyPropertyChanged("AngeschlBefFlaechenBK2");
                    NotifyPropertyChangedFinished("AngeschlBefFlaechenBK2");
                }
            }
        }
        #endregion
        #region AngeschlBefFlaechenBK2Origin
        /// <summary>
        /// Origin tag for the second area value, compared by enum value in its setter.
        /// </summary>
        protected EParameterOrigin m_AngeschlBefFlaechenBK2Origin;
        /// <summary>
        /// Snapshot twin used only in the Copy2Old and CopyFromOld pair within this class.
        /// </summary>
        protected EParameterOrigin m_AngeschlBefFlaechenBK2OriginOld;
        [ResultOutput("EParameterOrigin")]
        [DBModel("EParameterOrigin")]
        [System.ComponentModel.Description("")]
        [Evdania.Business.Framework.EvdaniaMetaData("GesamtspeicherVolA102ParameterDO_AngeschlBefFlaechenBK2Origin", -1, false, true, false, false, false, -1, true)]
        public EParameterOrigin AngeschlBefFlaechenBK2Origin
        {
            get
            {
                return m_AngeschlBefFlaechenBK2Origin;
            }
            set
            {
                bool changeRaisesEvent = false;
                // Reassigning the current tag returns without touching the modified state.
                if (value != m_AngeschlBefFlaechenBK2Origin)
                {
                    SetModified();
					m_AngeschlBefFlaechenBK2Origin = value;
                    changeRaisesEvent = true;
                }
                if (changeRaisesEvent)
                    NotifyPropertyChangedStarted("AngeschlBefFlaechenBK2Origin");
                if (changeRaisesEvent)
                {
                    NotifyPropertyChanged("AngeschlBefFlaechenBK2Origin");
                    NotifyPropertyChangedFinished("AngeschlBefFlaechenBK2Origin");
                }
            }
        }
        #endregion
        #region AngeschlBefFlaechenBK3
        /// <summary>
        /// Third area value, rounded to two decimals and stored independently of the first two.
        /// </summary>
        protected double m_AngeschlBefFlaechenBK3;
        /// <summary>
        /// Snapshot twin for the third area value.
        /// </summary>
        protected double m_AngeschlBefFlaechenBK3Old;
        [ResultOutput("double")]
        [DBModel("double")]
        [System.ComponentModel.Description("")]
        [Evdania.Business.Framework.EvdaniaMetaData("GesamtspeicherVolA102ParameterDO_AngeschlBefFlaechenBK3", 2, false, true, false, false, false, -1, true)]
        public double AngeschlBefFlaechenBK3
        {
            get
            {
                return m_AngeschlBefFlaechenBK3;
            }
            set
            {
                bool changeRaisesEvent = false;
                // Large and small inputs are rounded the same way. 1234.567 becomes 1234.57, and
                // 0.004 becomes 0.0, which compares equal to a fresh object's 0.0.
                value = Math.Round(value, 2);
                // A value that rounds to the stored number leaves the object unmodified, even if
                // the raw input differs.
                if (value != m_AngeschlBefFlaechenBK3)
                {
                    SetModified();
					m_AngeschlBefFlaechenBK3 = Math.Round(value, 2);
                    changeRaisesEvent = true;
                }
                if (changeRaisesEvent)
                    NotifyPropertyChangedStarted("AngeschlBefFlaechenBK3");
                if (changeRaisesEvent)
                {
                    NotifyPropertyChanged("AngeschlBefFlaechenBK3");
                    NotifyPropertyChangedFinished("AngeschlBefFlaechenBK3");
                }
            }
        }
        #endregion
        #region AngeschlBefFlaechenBK3Origin
        /// <summary>
        /// Origin tag for the third area value.
        /// </summary>
        protected EParameterOrigin m_AngeschlBefFlaechenBK3Origin;
        /// <summary>
        /// Snapshot twin of the third origin tag.
        /// </summary>
        protected EParameterOrigin m_AngeschlBefFlaechenBK3OriginOld;
        [ResultOutput("EParameterOrigin")]
        [DBModel("EParameterOrigin")]
        [System.ComponentModel.Description("")]
        [Evdania.Business.Framework.EvdaniaMetaData("GesamtspeicherVolA102ParameterDO_AngeschlBefFlaechenBK3Origin", -1, false, true, false, false, false, -1, true)]
        public EParameterOrigin AngeschlBefFlaechenBK3Origin
        {
            get
            {
                return m_AngeschlBefFlaechenBK3Origin;
            }
            set
            {
                bool changeRaisesEvent = false;
                // Same enum comparison as the other origin setters; no value is treated specially.
                if (value != m_AngeschlBefFlaechenBK3Origin)
                {
                    SetModified();
					m_AngeschlBefFlaechenBK3Origin = value;
                    changeRaisesEvent = true;
                }
                if (changeRaisesEvent)
                    NotifyPropertyChangedStarted("AngeschlBefFlaechenBK3Origin");
                if (changeRaisesEvent)
                {
                    NotifyPropertyChanged("AngeschlBefFlaechenBK3Origin");
                    NotifyPropertyChangedFinished("AngeschlBefFlaechenBK3Origin");
                }
            }
        }
        #endregion
        #region AbminFaktorDurchlTeilfl
        /// <summary>
        /// Factor value stored with two decimals.
        /// </summary>
        protected double m_AbminFaktorDurchlTeilfl;
        /// <summary>
        /// Snapshot twin for the factor, restored through the setter by CopyFromOld.
        /// </summary>
        protected double m_AbminFaktorDurchlTeilflOld;
        [ResultOutput("double")]
        [DBModel("double")]
        [System.ComponentModel.Description("")]
        [Evdania.Business.Framework.EvdaniaMetaData("GesamtspeicherVolA102ParameterDO_AbminFaktorDurchlTeilfl", 2, false, true, false, false, false, -1, true)]
        public double AbminFaktorDurchlTeilfl
        {
            get
            {
                return m_AbminFaktorDurchlTeilfl;
            }
            set
            {
                bool changeRaisesEvent = false;
                // With 0.85 stored, 0.854 rounds to 0.85 and raises nothing, while 0.856 rounds to
                // 0.86 and is a change.
                value = Math.Round(value, 2);
                if (value != m_AbminFaktorDurchlTeilfl)
                {
                    SetModified();
					m_AbminFaktorDurchlTeilfl = Math.Round(value, 2);
                    changeRaisesEvent = true;
                }
                if (changeRaisesEvent)
                    NotifyPropertyChangedStarted("AbminFaktorDurchlTeilfl");
                if (changeRaisesEvent)
                {
                    NotifyPropertyChanged("AbminFaktorDurchlTeilfl");
                    NotifyPropertyChangedFinished("AbminFaktorDurchlTeilfl");
                }
            }
        }
        #endregion
        #region AbminFaktorDurchlTeilflOrigin
        /// <summary>
        /// Origin tag that accompanies the factor value.
        /// </summary>
        protected EParameterOrigin m_AbminFaktorDurchlTeilflOrigin;
        /// <summary>
        /// Snapshot twin of the factor's origin tag.
        /// </summary>
        protected EParameterOrigin m_AbminFaktorDurchlTeilflOriginOld;
        [ResultOutput("EParameterOrigin")]
        [DBModel("EParameterOrigin")]
        [System.ComponentModel.Description("")]
        [Evdania.Business.Framework.EvdaniaMetaData("GesamtspeicherVolA102ParameterDO_AbminFaktorDurchlTeilflOrigin", -1, false, true, false, false, false, -1, true)]
        public EParameterOrigin AbminFaktorDurchlTeilflOrigin
        {
            get
            {
                return m_AbminFaktorDurchlTeilflOrigin;
            }
            set
            {
                bool changeRaisesEvent = false;
                // A differing tag is stored and announced even if the factor value itself stays
                // the same.
                if (value != m_AbminFaktorDurchlTeilflOrigin)
                {
                    SetModified();
					m_AbminFaktorDurchlTeilflOrigin = value;
                    changeRaisesEvent = true;
                }
                if (changeRaisesEvent)
                    NotifyPropertyChangedStarted("AbminFaktorDurchlTeilflOrigin");
                if (changeRaisesEvent)
                {
                    NotifyPropertyChanged("AbminFaktorDurchlTeilflOrigin");
                    NotifyPropertyChangedFinished("AbminFaktorDurchlTeilflOrigin");
                }
            }
        }
        #endregion
        #region LaengsteFliesszeit
        /// <summary>
        /// Time value kept with one decimal, the coarsest non-integer precision in this class.
        /// </summary>
        protected double m_LaengsteFliesszeit;
        /// <summary>
        /// Snapshot twin for the time value.
        /// </summary>
        protected double m_LaengsteFliesszeitOld;
        [ResultOutput("double")]
        [DBModel("double")]
        [System.ComponentModel.Description("")]
        [Evdania.Business.Framework.EvdaniaMetaData("GesamtspeicherVolA102ParameterDO_LaengsteFliesszeit", 1, false, true, false, false, false, -1, true)]
        public double LaengsteFliesszeit
        {
            get
            {
                return m_LaengsteFliesszeit;
            }
            set
            {
                bool changeRaisesEvent = false;
                // One decimal: 12.34 stores 12.3, and a later 12.26 also rounds to 12.3, so it is
                // dropped as no change. 12.36 rounds to 12.4 and is a change.
                value = Math.Round(value, 1);
                if (value != m_LaengsteFliesszeit)
                {
                    SetModified();
					m_LaengsteFliesszeit = Math.Round(value, 1);
                    changeRaisesEvent = true;
                }
                if (changeRaisesEvent)
                    NotifyPropertyChangedStarted("LaengsteFliesszeit");
                if (changeRaisesEvent)
                {
                    NotifyPropertyChanged("LaengsteFliesszeit");
                    NotifyPropertyChangedFinished("LaengsteFliesszeit");
                }
            }
        }
        #endregion
        #region LaengsteFliesszeitOrigin
        /// <summary>
        /// Origin tag for the time value.
        /// </summary>
        protected EParameterOrigin m_LaengsteFliesszeitOrigin;
        /// <summary>
        /// Snapshot twin of the time value's origin tag.
        /// </summary>
        protected EParameterOrigin m_LaengsteFliesszeitOriginOld;
        [ResultOutput("EParameterOrigin")]
        [DBModel("EParameterOrigin")]
        [System.ComponentModel.Description("")]
        [Evdania.Business.Framework.EvdaniaMetaData("GesamtspeicherVolA102ParameterDO_LaengsteFliesszeitOrigin", -1, false, true, false, false, false, -1, true)]
        public EParameterOrigin LaengsteFliesszeitOrigin
        {
            get
            {
                return m_LaengsteFliesszeitOrigin;
            }
            set
            {
                bool changeRaisesEvent = false;
                // Only a differing enum value passes this test; the setter makes no further
                // checks.
                if (value != m_LaengsteFliesszeitOrigin)
                {
                    SetModified();
					m_LaengsteFliesszeitOrigin = value;
                    changeRaisesEvent = true;
                }
                if (changeRaisesEvent)
                    NotifyPropertyChangedStarted("LaengsteFliesszeitOrigin");
                if (changeRaisesEvent)
                {
                    NotifyPropertyChanged("LaengsteFliesszeitOrigin");
                    NotifyPropertyChangedFinished("LaengsteFliesszeitOrigin");
                }
            }
        }
        #endregion
        #region ProduktDI
        /// <summary>
        /// Product value kept with four decimals, the finest precision in this class.
        /// </summary>
        protected double m_ProduktDI;
        /// <summary>
        /// Snapshot twin for the product value.
        /// </summary>
        protected double m_ProduktDIOld;
        [ResultOutput("double")]
        [DBModel("double")]
        [System.ComponentModel.Description("")]
        [Evdania.Business.Framework.EvdaniaMetaData("GesamtspeicherVolA102ParameterDO_ProduktDI", 4, false, true, false, false, false, -1, true)]
        public double ProduktDI
        {
            get
            {
                return m_ProduktDI;
            }
            set
            {
                bool changeRaisesEvent = false;
                // Four decimals: with 0.1234 stored, both 0.12344 and 0.12336 round to 0.1234 and
                // change nothing, while 0.12346 rounds to 0.1235.
                value = Math.Round(value, 4);
                if (value != m_ProduktDI)
                {
                    SetModified();
					// The stored number is the same four-decimal value used in the comparison
					// above.
					m_ProduktDI = Math.Round(value, 4);
                    changeRaisesEvent = true;
                }
                if (changeRaisesEvent)
                    NotifyPropertyChangedStarted("ProduktDI");
                if (changeRaisesEvent)
                {
                    NotifyPropertyChanged("ProduktDI");
                    NotifyPropertyChangedFinished("ProduktDI");
                }
            }
        }
        #endregion
        #region ProduktDIOrigin
        /// <summary>
        /// Origin tag for the product value.
        /// </summary>
        protected EParameterOrigin m_ProduktDIOrigin;
        /// <summary>
        /// Snapshot twin of the product value's origin tag.
        /// </summary>
        protected EParameterOrigin m_ProduktDIOriginOld;
        [ResultOutput("EParameterOrigin")]
        [DBModel("EParameterOrigin")]
        [System.ComponentModel.Description("")]
        [Evdania.Business.Framework.EvdaniaMetaData("GesamtspeicherVolA102ParameterDO_ProduktDIOrigin", -1, false, true, false, false, false, -1, true)]
        public EParameterOrigin ProduktDIOrigin
        {
            get
            {
                return m_ProduktDIOrigin;
            }
            set
            {
                bool changeRaisesEvent = false;
                if (value != m_ProduktDIOrigin)
                {
                    SetModified();
					m_ProduktDIOrigin = value;
                    changeRaisesEvent = true;
                }
                if (changeRaisesEvent)
                    NotifyPropertyChangedStarted("ProduktDIOrigin");
                if (changeRaisesEvent)
                {
                    NotifyPropertyChanged("ProduktDIOrigin");
                    NotifyPropertyChangedFinished("ProduktDIOrigin");
                }
            }
        }
        #endregion
        #region Mischwasserabfluss
        /// <summary>
        /// Flow value kept with two decimals.
        /// </summary>
        protected double m_Mischwasserabfluss;
        /// <summary>
        /// Snapshot twin for this flow value.
        /// </summary>
        protected double m_MischwasserabflussOld;
        [ResultOutput("double")]
        [DBModel("double")]
        [System.ComponentModel.Description("")]
        [Evdania.Business.Framework.EvdaniaMetaData("GesamtspeicherVolA102ParameterDO_Mischwasserabfluss", 2, false, true, false, false, false, -1, true)]
        public double Mischwasserabfluss
        {
            get
            {
                return m_Mischwasserabfluss;
            }
            set
            {
                bool changeRaisesEvent = false;
                // No sign check is made, so negative inputs are rounded and stored. For example,
                // -3.456 becomes -3.46.
                value = Math.Round(value, 2);
                if (value != m_Mischwasserabfluss)
                {
                    SetModified();
					m_Mischwasserabfluss = Math.Round(value, 2);
                    changeRaisesEvent = true;
                }
                if (changeRaisesEvent)
                    NotifyPropertyChangedStarted("Mischwasserabfluss");
                if (changeRaisesEvent)
                {
                    NotifyPropertyChanged("Mischwasserabfluss");
                    NotifyPropertyChangedFinished("Mischwasserabfluss");
                }
            }
        }
        #endregion
        #region MischwasserabflussOrigin
        /// <summary>
        /// Origin tag for the flow value.
        /// </summary>
        protected EParameterOrigin m_MischwasserabflussOrigin;
        /// <summary>
        /// Snapshot twin of the flow value's origin tag.
        /// </summary>
        protected EParameterOrigin m_MischwasserabflussOriginOld;
        [ResultOutput("EParameterOrigin")]
        [DBModel("EParameterOrigin")]
        [System.ComponentModel.Description("")]
        [Evdania.Business.Framework.EvdaniaMetaData("GesamtspeicherVolA102ParameterDO_MischwasserabflussOrigin", -1, false, true, false, false, false, -1, true)]
        public EParameterOrigin MischwasserabflussOrigin
        {
            get
            {
                return m_MischwasserabflussOrigin;
            }
            set
            {
                bool changeRaisesEvent = false;
                if (value != m_MischwasserabflussOrigin)
                {
                    SetModified();
					m_MischwasserabflussOrigin = value;
                    changeRaisesEvent = true;
                }
                if (changeRaisesEvent)
                    NotifyPropertyChangedStarted("MischwasserabflussOrigin");
                if (changeRaisesEvent)
                {
                    NotifyPropertyChanged("MischwasserabflussOrigin");
                    NotifyPropertyChangedFinished("MischwasserabflussOrigin");
                }
            }
        }
        #endregion
        #region TWabflussMittel
        /// <summary>
        /// Mean flow value kept with two decimals.
        /// </summary>
        protected double m_TWabflussMittel;
        /// <summary>
        /// Snapshot twin for the mean flow value.
        /// </summary>
        protected double m_TWabflussMittelOld;
        [ResultOutput("double")]
        [DBModel("double")]
        [System.ComponentModel.Description("")]
        [Evdania.Business.Framework.EvdaniaMetaData("GesamtspeicherVolA102ParameterDO_TWabflussMittel", 2, false, true, false, false, false, -1, true)]
        public double TWabflussMittel
        {
            get
            {
                return m_TWabflussMittel;
            }
            set
            {
                bool changeRaisesEvent = false;
                // With 0.0 stored, assigning 0.004 rounds to 0.0 and is ignored, while 0.006
                // rounds to 0.01 and counts as a change.
                value = Math.Round(value, 2);
                if (value != m_TWabflussMittel)
                {
                    SetModified();
					m_TWabflussMittel = Math.Round(value, 2);
                    changeRaisesEvent = true;
                }
                if (changeRaisesEvent)
                    NotifyPropertyChangedStarted("TWabflussMittel");
                if (changeRaisesEvent)
                {
                    NotifyPropertyChanged("TWabflussMittel");
                    NotifyPropertyChangedFinished("TWabflussMittel");
                }
            }
        }
        #endregion
        #region TWabflussMittelOrigin
        /// <summary>
        /// Origin tag for the mean flow value.
        /// </summary>
        protected EParameterOrigin m_TWabflussMittelOrigin;
        /// <summary>
        /// Snapshot twin of the mean flow value's origin tag.
        /// </summary>
        protected EParameterOrigin m_TWabflussMittelOriginOld;
        [ResultOutput("EParameterOrigin")]
        [DBModel("EParameterOrigin")]
        [System.ComponentModel.Description("")]
        [Evdania.Business.Framework.EvdaniaMetaData("GesamtspeicherVolA102ParameterDO_TWabflussMittelOrigin", -1, false, true, false, false, false, -1, true)]
        public EParameterOrigin TWabflussMittelOrigin
        {
            get
            {
                return m_TWabflussMittelOrigin;
            }
            set
            {
                bool changeRaisesEvent = false;
                if (value != m_TWabflussMittelOrigin)
                {
                    SetModified();
					m_TWabflussMittelOrigin = value;
                    changeRaisesEvent = true;
                }
                if (changeRaisesEvent)
                    NotifyPropertyChangedStarted("TWabflussMittelOrigin");
                if (changeRaisesEvent)
                {
                    NotifyPropertyChanged("TWabflussMittelOrigin");
                    NotifyPropertyChangedFinished("TWabflussMittelOrigin");
                }
            }
        }
        #endregion
        #region TWabflussStundenspitze
        /// <summary>
        /// Peak value kept with two decimals.
        /// </summary>
        protected double m_TWabflussStundenspitze;
        /// <summary>
        /// Snapshot twin for the peak value.
        /// </summary>
        protected double m_TWabflussStundenspitzeOld;
        [ResultOutput("double")]
        [DBModel("double")]
        [System.ComponentModel.Description("")]
        [Evdania.Business.Framework.EvdaniaMetaData("GesamtspeicherVolA102ParameterDO_TWabflussStundenspitze", 2, false, true, false, false, false, -1, true)]
        public double TWabflussStundenspitze
        {
            get
            {
                return m_TWabflussStundenspitze;
            }
            set
            {
                bool changeRaisesEvent = false;
                // A fresh object holds 0.0. Assigning 0.001, which rounds to 0.0, raises nothing,
                // whereas 0.01 is a change.
                value = Math.Round(value, 2);
                if (value != m_TWabflussStundenspitze)
                {
                    SetModified();
					m_TWabflussStundenspitze = Math.Round(value, 2);
                    changeRaisesEvent = true;
                }
                if (changeRaisesEvent)
                    NotifyPropertyChangedStarted("TWabflussStundenspitze");
                if (changeRaisesEvent)
                {
                    NotifyPropertyChanged("TWabflussStundenspitze");
                    NotifyPropertyChangedFinished("TWabflussStundenspitze");
                }
            }
        }
        #endregion
        #region TWabflussStundenspitzeOrigin
        /// <summary>
        /// Origin tag for the peak value. Its setter follows the same compare, mark-modified and
        /// notify sequence as the other origin properties.
        /// </summary>
        protected EParameterOrigin m_TWabflussStundenspitzeOrigin;
        [ResultOutput("EParameterOrigin")]
        [System.ComponentModel.Description("")]
        [Evdania.Business.Framework.EvdaniaMetaData("GesamtspeicherVolA102ParameterDO_TWabflussStundenspitzeOrigin", -1, false, true, false, false, false, -1, true)]
        public EParameterOrigin TWabflussStundenspitzeOrigin
        {
            get
            {
                return m_TWabflussStundenspitzeOrigin;
            }
            set
            {
                bool changeRaisesEvent = false;
                // Enum comparison only; reassigning the stored tag is a no-op.
                if (value != m_TWabflussStundenspitzeOrigin)
                {
                    SetModified();
					m_TWabflussStundenspitzeOrigin = value;
                    changeRaisesEvent = true;
                }
                if (changeRaisesEvent)
                    NotifyPropertyChangedStarted("TWabflussStundenspitzeOrigin");
                if (changeRaisesEvent)
                {
                    NotifyPropertyChanged("TWabflussStundenspitzeOrigin");
                    NotifyPropertyChangedFinished("TWabflussStundenspitzeOrigin");
                }
            }
        }
        #endregion
        #region RegenabflussTrenngebiete
        /// <summary>
        /// Flow value for separate areas, kept with two decimals.
        /// </summary>
        protected double m_RegenabflussTrenngebiete;
        /// <summary>
        /// Snapshot twin for this flow value.
        /// </summary>
        protected double m_RegenabflussTrenngebieteOld;
        [ResultOutput("double")]
        [DBModel("double")]
        [System.ComponentModel.Description("")]
        [Evdania.Business.Framework.EvdaniaMetaData("GesamtspeicherVolA102ParameterDO_RegenabflussTrenngebiete", 2, false, true, false, false, false, -1, true)]
        public double RegenabflussTrenngebiete
        {
            get
            {
                return m_RegenabflussTrenngebiete;
            }
            set
            {
                bool changeRaisesEvent = false;
                // -0.001 rounds to zero, possibly negative zero. That compares equal to 0.0, so it
                // is not a change from a fresh object.
                value = Math.Round(value, 2);
                if (value != m_RegenabflussTrenngebiete)
                {
                    SetModified();
					m_RegenabflussTrenngebiete = Math.Round(value, 2);
                    changeRaisesEvent = true;
                }
                if (changeRaisesEvent)
                    NotifyPropertyChangedStarted("RegenabflussTrenngebiete");
                if (changeRaisesEvent)
                {
                    NotifyPropertyChanged("RegenabflussTrenngebiete");
                    NotifyPropertyChangedFinished("RegenabflussTrenngebiete");
                }
            }
        }
        #endregion
        #region RegenabflussTrenngebieteOrigin
        /// <summary>
        /// Origin tag for the separate-area flow value.
        /// </summary>
        protected EParameterOrigin m_RegenabflussTrenngebieteOrigin;
        /// <summary>
        /// Snapshot twin of that origin tag.
        /// </summary>
        protected EParameterOrigin m_RegenabflussTrenngebieteOriginOld;
        [ResultOutput("EParameterOrigin")]
        [DBModel("EParameterOrigin")]
        [System.ComponentModel.Description("")]
        [Evdania.Business.Framework.EvdaniaMetaData("GesamtspeicherVolA102ParameterDO_RegenabflussTrenngebieteOrigin", -1, false, true, false, false, false, -1, true)]
        public EParameterOrigin RegenabflussTrenngebieteOrigin
        {
            get
            {
                return m_RegenabflussTrenngebieteOrigin;
            }
            set
            {
                bool changeRaisesEvent = false;
                if (value != m_RegenabflussTrenngebieteOrigin)
                {
                    SetModified();
					m_RegenabflussTrenngebieteOrigin = value;
                    changeRaisesEvent = true;
                }
                if (changeRaisesEvent)
                    NotifyPropertyChangedStarted("RegenabflussTrenngebieteOrigin");
                if (changeRaisesEvent)
                {
                    NotifyPropertyChanged("RegenabflussTrenngebieteOrigin");
                    NotifyPropertyChangedFinished("RegenabflussTrenngebieteOrigin");
                }
            }
        }
        #endregion
        #region MittlereCSBKonz
        /// <summary>
        /// Concentration value kept as a whole number.
        /// </summary>
        protected double m_MittlereCSBKonz;
        /// <summary>
        /// Snapshot twin for the concentration value.
        /// </summary>
        protected double m_MittlereCSBKonzOld;
        [ResultOutput("double")]
        [DBModel("double")]
        [System.ComponentModel.Description("")]
        [Evdania.Business.Framework.EvdaniaMetaData("GesamtspeicherVolA102ParameterDO_MittlereCSBKonz", 0, false, true, false, false, false, -1, true)]
        public double MittlereCSBKonz
        {
            get
            {
                return m_MittlereCSBKonz;
            }
            set
            {
                bool changeRaisesEvent = false;
                // Whole numbers with half-to-even rounding: 120.5 stores 120 and 121.5 stores 122,
                // so two inputs one unit apart can round two units apart.
                value = Math.Round(value, 0);
                if (value != m_MittlereCSBKonz)
                {
                    SetModified();
					// Rounding an integer-valued double to zero decimals leaves it as is, so the
					// stored number matches the compared one.
					m_MittlereCSBKonz = Math.Round(value, 0);
                    changeRaisesEvent = true;
                }
                if (changeRaisesEvent)
                    NotifyPropertyChangedStarted("MittlereCSBKonz");
                if (changeRaisesEvent)
                {
                    NotifyPropertyChanged("MittlereCSBKonz");
                    NotifyPropertyChangedFinished("MittlereCSBKonz");
                }
            }
        }
        #endregion
        #region MittlereCSBKonzOrigin
        /// <summary>
        /// Origin tag for the concentration value.
        /// </summary>
        protected EParameterOrigin m_MittlereCSBKonzOrigin;
        /// <summary>
        /// Snapshot twin of the concentration value's origin tag.
        /// </summary>
        protected EParameterOrigin m_MittlereCSBKonzOriginOld;
        [ResultOutput("EParameterOrigin")]
        [DBModel("EParameterOrigin")]
        [System.ComponentModel.Description("")]
        [Evdania.Business.Framework.EvdaniaMetaData("GesamtspeicherVolA102ParameterDO_MittlereCSBKonzOrigin", -1, false, true, false, false, false, -1, true)]
        public EParameterOrigin MittlereCSBKonzOrigin
        {
            get
            {
                return m_MittlereCSBKonzOrigin;
            }
            set
            {
                bool changeRaisesEvent = false;
                if (value != m_MittlereCSBKonzOrigin)
                {
                    SetModified();
					m_MittlereCSBKonzOrigin = value;
                    changeRaisesEvent = true;
                }
                if (changeRaisesEvent)
                    NotifyPropertyChangedStarted("MittlereCSBKonzOrigin");
                if (changeRaisesEvent)
                {
                    NotifyPropertyChanged("MittlereCSBKonzOrigin");
                    NotifyPropertyChangedFinished("MittlereCSBKonzOrigin");
                }
            }
        }
        #endregion
        #region MittlGelaendeneigGruppe
        /// <summary>
        /// Slope value kept with two decimals.
        /// </summary>
        protected double m_MittlGelaendeneigGruppe;
        /// <summary>
        /// Snapshot twin for the slope value.
        /// </summary>
        protected double m_MittlGelaendeneigGruppeOld;
        [ResultOutput("double")]
        [DBModel("double")]
        [System.ComponentModel.Description("")]
        [Evdania.Business.Framework.EvdaniaMetaData("GesamtspeicherVolA102ParameterDO_MittlGelaendeneigGruppe", 2, false, true, false, false, false, -1, true)]
        public double MittlGelaendeneigGruppe
        {
            get
            {
                return m_MittlGelaendeneigGruppe;
            }
            set
            {
                bool changeRaisesEvent = false;
                // 2.499 rounds to 2.5, so with 2.5 stored that input is no change, while 2.509
                // rounds to 2.51 and is a change.
                value = Math.Round(value, 2);
                if (value != m_MittlGelaendeneigGruppe)
                {
                    SetModified();
					m_MittlGelaendeneigGruppe = Math.Round(value, 2);
                    changeRaisesEvent = true;
                }
                if (changeRaisesEvent)
                    NotifyPropertyChangedStarted("MittlGelaendeneigGruppe");
                if (changeRaisesEvent)
                {
                    NotifyPropertyChanged("MittlGelaendeneigGruppe");
                    NotifyPropertyChangedFinished("MittlGelaendeneigGruppe");
                }
            }
        }
        #endregion
        #region MittlGelaendeneigGruppeOrigin
        /// <summary>
        /// Origin tag for the slope value.
        /// </summary>
        protected EParameterOrigin m_MittlGelaendeneigGruppeOrigin;
        /// <summary>
        /// Snapshot twin of the slope value's origin tag.
        /// </summary>
        protected EParameterOrigin m_MittlGelaendeneigGruppeOriginOld;
        [ResultOutput("EParameterOrigin")]
        [DBModel("EParameterOrigin")]
        [System.ComponentModel.Description("")]
        [Evdania.Business.Framework.EvdaniaMetaData("GesamtspeicherVolA102ParameterDO_MittlGelaendeneigGruppeOrigin", -1, false, true, false, false, false, -1, true)]
        public EParameterOrigin MittlGelaendeneigGruppeOrigin
        {
            get
            {
                return m_MittlGelaendeneigGruppeOrigin;
            }
            set
            {
                bool changeRaisesEvent = false;
                if (value != m_MittlGelaendeneigGruppeOrigin)
                {
                    SetModified();
					m_MittlGelaendeneigGruppeOrigin = value;
                    changeRaisesEvent = true;
                }
                if (changeRaisesEvent)
                    NotifyPropertyChangedStarted("MittlGelaendeneigGruppeOrigin");
                if (changeRaisesEvent)
                {
                    NotifyPropertyChanged("MittlGelaendeneigGruppeOrigin");
                    NotifyPropertyChangedFinished("MittlGelaendeneigGruppeOrigin");
                }
            }
        }
        #endregion
		#endregion

        #region Database
        /// <summary>
        /// Returns true unconditionally, so every instance of this type reports that it takes part
        /// in result output.
        /// </summary>
        protected override bool ResultOutput
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Table name for result output. It is the same literal as in the class-level ResultOutput
        /// and DBModel attributes.
        /// </summary>
        protected override string ResultTable
        {
            get
            {
				return "GesamtspeicherVolA102Parameter";
            }
        }

		private void ExecuteDbCommandResult(System.Data.Common.DbCommand command)
		{
			// Parameters are assigned one by one in a fixed order. An indexer failure part-way
			// leaves the earlier parameters set and the command unexecuted.
			command.Parameters["@MittlJahresniederschlagshOrigin"].Value = this.MittlJahresniederschlagshOrigin;
			command.Parameters["@MittlJahresniederschlagshoehe"].Value = this.MittlJahresniederschlagshoehe;
			command.Parameters["@AngeschlBefFlaechenBK1"].Value = this.AngeschlBefFlaechenBK1;
			command.Parameters["@AngeschlBefFlaechenBK1Origin"].Value = this.AngeschlBefFlaechenBK1Origin;
			command.Parameters["@AngeschlBefFlaechenBK2"].Value = this.AngeschlBefFlaechenBK2;
			command.Parameters["@AngeschlBefFlaechenBK2Origin"].Value = this.AngeschlBefFlaechenBK2Origin;
			command.Parameters["@AngeschlBefFlaechenBK3"].Value = this.AngeschlBefFlaechenBK3;
			command.Parameters["@AngeschlBefFlaechenBK3Origin"].Value = this.AngeschlBefFlaechenBK3Origin;
			command.Parameters["@AbminFaktorDurchlTeilfl"].Value = this.AbminFaktorDurchlTeilfl;
			command.Parameters["@AbminFaktorDurchlTeilflOrigin"].Value = this.AbminFaktorDurchlTeilflOrigin;
			command.Parameters["@LaengsteFliesszeit"].Value = this.LaengsteFliesszeit;
			command.Parameters["@LaengsteFliesszeitOrigin"].Value = this.LaengsteFliesszeitOrigin;
			command.Parameters["@ProduktDI"].Value = this.ProduktDI;
			command.Parameters["@ProduktDIOrigin"].Value = this.ProduktDIOrigin;
			command.Parameters["@Mischwasserabfluss"].Value = this.Mischwasserabfluss;
			command.Parameters["@MischwasserabflussOrigin"].Value = this.MischwasserabflussOrigin;
			command.Parameters["@TWabflussMittel"].Value = this.TWabflussMittel;
			command.Parameters["@TWabflussMittelOrigin"].Value = this.TWabflussMittelOrigin;
			command.Parameters["@TWabflussStundenspitze"].Value = this.TWabflussStundenspitze;
			command.Parameters["@TWabflussStundenspitzeOrigin"].Value = this.TWabflussStundenspitzeOrigin;
			command.Parameters["@RegenabflussTrenngebiete"].Value = this.RegenabflussTrenngebiete;
			command.Parameters["@RegenabflussTrenngebieteOrigin"].Value = this.RegenabflussTrenngebieteOrigin;
			command.Parameters["@MittlereCSBKonz"].Value = this.MittlereCSBKonz;
			command.Parameters["@MittlereCSBKonzOrigin"].Value = this.MittlereCSBKonzOrigin;
			command.Parameters["@MittlGelaendeneigGruppe"].Value = this.MittlGelaendeneigGruppe;
			command.Parameters["@MittlGelaendeneigGruppeOrigin"].Value = this.MittlGelaendeneigGruppeOrigin;
			// Name, Id and Kommentar are inherited members. They are written by the same
			// name-to-parameter rule as the properties above.
			command.Parameters["@Name"].Value = this.Name;
			command.Parameters["@Id"].Value = this.Id;
			command.Parameters["@Kommentar"].Value = this.Kommentar;
			// LastModified goes through EvdaniaDateTimeConverter with the command passed in, so
			// the stored form can depend on the command it is written through.
			command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, new System.Nullable<System.DateTime>(this.LastModified));
			// @Original_Id is optional. IndexOf returns -1 when the command has no such parameter,
			// so only commands that declare it receive the current Id, the same value as @Id.
			if (command.Parameters.IndexOf("@Original_Id") >= 0)
				command.Parameters["@Original_Id"].Value = this.Id;
			// Runs synchronously on the command's own connection. Nothing here opens that
			// connection, so it must already be open.
			command.ExecuteNonQuery();
		}

		

		#region DBModel

        /// <summary>
        /// Returns true unconditionally, so instances also report participation in model output.
        /// </summary>
        protected override bool ModelOutput {
            get { return true; }
        }

		/// <summary>
		/// Fills the model command in the same way as the result routine. It also writes the
		/// inherited Color, ColorIndex and ColorLayerName, which the result routine never sets.
		/// </summary>
		private void ExecuteDbCommandStamm(System.Data.Common.DbCommand command)
		{
			command.Parameters["@MittlJahresniederschlagshOrigin"].Value = this.MittlJahresniederschlagshOrigin;
			command.Parameters["@MittlJahresniederschlagshoehe"].Value = this.MittlJahresniederschlagshoehe;
			command.Parameters["@AngeschlBefFlaechenBK1"].Value = this.AngeschlBefFlaechenBK1;
			command.Parameters["@AngeschlBefFlaechenBK1Origin"].Value = this.AngeschlBefFlaechenBK1Origin;
			command.Parameters["@AngeschlBefFlaechenBK2"].Value = this.AngeschlBefFlaechenBK2;
			command.Parameters["@AngeschlBefFlaechenBK2Origin"].Value = this.AngeschlBefFlaechenBK2Origin;
			command.Parameters["@AngeschlBefFlaechenBK3"].Value = this.AngeschlBefFlaechenBK3;
			command.Parameters["@AngeschlBefFlaechenBK3Origin"].Value = this.AngeschlBefFlaechenBK3Origin;
			command.Parameters["@AbminFaktorDurchlTeilfl"].Value = this.AbminFaktorDurchlTeilfl;
			command.Parameters["@AbminFaktorDurchlTeilflOrigin"].Value = this.AbminFaktorDurchlTeilflOrigin;
			command.Parameters["@LaengsteFliesszeit"].Value = this.LaengsteFliesszeit;
			command.Parameters["@LaengsteFliesszeitOrigin"].Value = this.LaengsteFliesszeitOrigin;
			command.Parameters["@ProduktDI"].Value = this.ProduktDI;
			command.Parameters["@ProduktDIOrigin"].Value = this.ProduktDIOrigin;
			command.Parameters["@Mischwasserabfluss"].Value = this.Mischwasserabfluss;
			command.Parameters["@MischwasserabflussOrigin"].Value = this.MischwasserabflussOrigin;
			command.Parameters["@TWabflussMittel"].Value = this.TWabflussMittel;
			command.Parameters["@TWabflussMittelOrigin"].Value = this.TWabflussMittelOrigin;
			command.Parameters["@TWabflussStundenspitze"].Value = this.TWabflussStundenspitze;
			command.Parameters["@RegenabflussTrenngebiete"].Value = this.RegenabflussTrenngebiete;
			command.Parameters["@RegenabflussTrenngebieteOrigin"].Value = this.RegenabflussTrenngebieteOrigin;
			command.Parameters["@MittlereCSBKonz"].Value = this.MittlereCSBKonz;
			command.Parameters["@MittlereCSBKonzOrigin"].Value = this.MittlereCSBKonzOrigin;
			command.Parameters["@MittlGelaendeneigGruppe"].Value = this.MittlGelaendeneigGruppe;
			command.Parameters["@MittlGelaendeneigGruppeOrigin"].Value = this.MittlGelaendeneigGruppeOrigin;
			// The color values are passed exactly as the inherited properties return them; no
			// conversion is applied here.
			command.Parameters["@Color"].Value = this.Color;
			command.Parameters["@ColorIndex"].Value = this.ColorIndex;
			command.Parameters["@ColorLayerName"].Value = this.ColorLayerName;
			command.Parameters["@Name"].Value = this.Name;
			command.Parameters["@Id"].Value = this.Id;
			command.Parameters["@Kommentar"].Value = this.Kommentar;
			// The Nullable<DateTime> is built from the property value, so it always has a value
			// when it reaches the converter.
			command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, new System.Nullable<System.DateTime>(this.LastModified));
			if (command.Parameters.IndexOf("@Original_Id") >= 0)
				command.Parameters["@Original_Id"].Value = this.Id;
			// Any exception from execution propagates to the caller; nothing here catches or
			// retries.
			command.ExecuteNonQuery();
		}

		/// <summary>
		/// Snapshots the current backing fields into their Old twins by direct field assignment. No
		/// setter runs, nothing is marked modified and no notification fires. It must run before
		/// CopyFromOld, because before the first call the Old fields hold 0.0 and the enum's zero
		/// value.
		/// </summary>
		protected override void Copy2Old()
		{
			// Fields are copied as stored, so the snapshot holds the already rounded numbers.
			this.m_MittlJahresniederschlagshOriginOld = this.m_MittlJahresniederschlagshOrigin;
			this.m_MittlJahresniederschlagshoeheOld = this.m_MittlJahresniederschlagshoehe;
			this.m_AngeschlBefFlaechenBK1Old = this.m_AngeschlBefFlaechenBK1;
			this.m_AngeschlBefFlaechenBK1OriginOld = this.m_AngeschlBefFlaechenBK1Origin;
			this.m_AngeschlBefFlaechenBK2Old = this.m_AngeschlBefFlaechenBK2;
			this.m_AngeschlBefFlaechenBK2OriginOld = this.m_AngeschlBefFlaechenBK2Origin;
			this.m_AngeschlBefFlaechenBK3Old = this.m_AngeschlBefFlaechenBK3;
			this.m_AngeschlBefFlaechenBK3OriginOld = this.m_AngeschlBefFlaechenBK3Origin;
			this.m_AbminFaktorDurchlTeilflOld = this.m_AbminFaktorDurchlTeilfl;
			this.m_AbminFaktorDurchlTeilflOriginOld = this.m_AbminFaktorDurchlTeilflOrigin;
			this.m_LaengsteFliesszeitOld = this.m_LaengsteFliesszeit;
			this.m_LaengsteFliesszeitOriginOld = this.m_LaengsteFliesszeitOrigin;
			this.m_ProduktDIOld = this.m_ProduktDI;
			this.m_ProduktDIOriginOld = this.m_ProduktDIOrigin;
			this.m_MischwasserabflussOld = this.m_Mischwasserabfluss;
			this.m_MischwasserabflussOriginOld = this.m_MischwasserabflussOrigin;
			this.m_TWabflussMittelOld = this.m_TWabflussMittel;
			this.m_TWabflussMittelOriginOld = this.m_TWabflussMittelOrigin;
			this.m_TWabflussStundenspitzeOld = this.m_TWabflussStundenspitze;
			this.m_RegenabflussTrenngebieteOld = this.m_RegenabflussTrenngebiete;
			this.m_RegenabflussTrenngebieteOriginOld = this.m_RegenabflussTrenngebieteOrigin;
			this.m_MittlereCSBKonzOld = this.m_MittlereCSBKonz;
			this.m_MittlereCSBKonzOriginOld = this.m_MittlereCSBKonzOrigin;
			this.m_MittlGelaendeneigGruppeOld = this.m_MittlGelaendeneigGruppe;
			this.m_MittlGelaendeneigGruppeOriginOld = this.m_MittlGelaendeneigGruppeOrigin;
			// These snapshots use inherited fields, so base-class state is captured in the same
			// call.
			this.m_ColorOld = this.m_Color;
			this.m_ColorIndexOld = this.m_ColorIndex;
			this.m_ColorLayerNameOld = this.m_ColorLayerName;
			this.m_NameOld = this.m_Name;
			this.sq = sp;
		}

		/// <summary>
		/// Restores the snapshot through the public setters rather than the fields. Each numeric
		/// value is rounded again, and each property whose current value differs from its snapshot
		/// calls SetModified and raises its three notifications, while unchanged ones stay silent.
		/// Properties are restored one after another, so a listener reacting to an early property
		/// still sees later ones at their current values.
		/// </summary>
		protected override void CopyFromOld()
		{
			// Here the origin tag is restored before its value, whereas the later pairs restore
			// the value first. The order matters only to listeners that watch both members of a
			// pair.
			this.MittlJahresniederschlagshOrigin = this.m_MittlJahresniederschlagshOriginOld;
			this.MittlJahresniederschlagshoehe = this.m_MittlJahresniederschlagshoeheOld;
			this.AngeschlBefFlaechenBK1 = this.m_AngeschlBefFlaechenBK1Old;
			this.AngeschlBefFlaechenBK1Origin = this.m_AngeschlBefFlaechenBK1OriginOld;
			this.AngeschlBefFlaechenBK2 = this.m_AngeschlBefFlaechenBK2Old;
			this.AngeschlBefFlaechenBK2Origin = this.m_AngeschlBefFlaechenBK2OriginOld;
			this.AngeschlBefFlaechenBK3 = this.m_AngeschlBefFlaechenBK3Old;
			this.AngeschlBefFlaechenBK3Origin = this.m_AngeschlBefFlaechenBK3OriginOld;
			this.AbminFaktorDurchlTeilfl = this.m_AbminFaktorDurchlTeilflOld;
			this.AbminFaktorDurchlTeilflOrigin = this.m_AbminFaktorDurchlTeilflOriginOld;
			this.LaengsteFliesszeit = this.m_LaengsteFliesszeitOld;
			this.LaengsteFliesszeitOrigin = this.m_LaengsteFliesszeitOriginOld;
			this.ProduktDI = this.m_ProduktDIOld;
			this.ProduktDIOrigin = this.m_ProduktDIOriginOld;
			this.Mischwasserabfluss = this.m_MischwasserabflussOld;
			this.MischwasserabflussOrigin = this.m_MischwasserabflussOriginOld;
			this.TWabflussMittel = this.m_TWabflussMittelOld;
			this.TWabflussMittelOrigin = this.m_TWabflussMittelOriginOld;
			this.TWabflussStundenspitze = this.m_TWabflussStundenspitzeOld;
			this.RegenabflussTrenngebiete = this.m_RegenabflussTrenngebieteOld;
			this.RegenabflussTrenngebieteOrigin = this.m_RegenabflussTrenngebieteOriginOld;
			this.MittlereCSBKonz = this.m_MittlereCSBKonzOld;
			this.MittlereCSBKonzOrigin = this.m_MittlereCSBKonzOriginOld;
			this.MittlGelaendeneigGruppe = this.m_MittlGelaendeneigGruppeOld;
			this.MittlGelaendeneigGruppeOrigin = this.m_MittlGelaendeneigGruppeOriginOld;
			// These go through inherited setters, so whatever those setters do on change runs here
			// as well.
			this.Color = this.m_ColorOld;
			this.ColorIndex = this.m_ColorIndexOld;
			this.ColorLayerName = this.m_ColorLayerNameOld;
			this.Name = this.m_NameOld;
			this.Kommentar = this.sq;
		}

		/// <summary>
		/// Chooses the routine by exact Type identity of the generic argument.
		/// ResultOutputAttribute goes to the result routine, and every other type argument,
		/// DBModelAttribute or anything else, goes to the model routine. A subclass of
		/// ResultOutputAttribute would not match here and would take the model path.
		/// </summary>
		protected override void ExecuteDbCommand<DBAttributeTyp>(System.Data.Common.DbCommand command)
		{
			if (typeof(DBAttributeTyp) == typeof(Evdania.Extran.Database.ResultOutputAttribute))
				ExecuteDbCommandResult(command);
			else
				ExecuteDbCommandStamm(command);
		}

        #endregion
        #endregion
	}
}
