/*
 * Holds an ESegmentklasse type, a single Wert and a Zeitreihe of TimeSpan/double pairs. Each
 * setter marks the object modified and raises Started, Changed and Finished notifications only on
 * a real change. Copy2Old and CopyFromOld snapshot and restore these values together with the
 * inherited colour fields and name, and ExecuteDbCommand binds them to a prepared DbCommand, with
 * the Zeitreihe converted into one BLOB value.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using Evdania.Basestructures;
using Evdania.Business.Framework;
using Evdania.Extran.Database;
using Evdania.Extran.Simulation;
using System.ComponentModel;
using System.Resources;

namespace Evdania.Extran.Data.DataObjects
{
    [Serializable()]
    [Description("")]
    [ResultOutput("Segmentklasse", true)]
    [DBModelAttribute("Segmentklasse", true)]
    public class SegmentklasseDO: ModellObjektDO
    {
        #region Members

        protected ESegmentklasse m_Typ;
        protected ESegmentklasse m_TypOld;
        protected double m_Wert;
        protected double m_WertOld;
        /// <summary>
        /// Stored as a single BLOB column, not as rows.
        /// </summary>
        protected List<EvdaniaKeyValuePair<TimeSpan, double>> m_Zeitreihe;
        protected List<EvdaniaKeyValuePair<TimeSpan, double>> m_ZeitreiheOld;
        #endregion Members

        public override int GetHelpId()
        {  
            return 0;
        }
        #region Properties

        [ResultOutput("ESegmentklasse")]
        [DBModelAttribute("ESegmentklasse")]
        [Description("")]
        [EvdaniaMetaData("SegmentklasseDO_Typ", -1, false, true, false, false, false, -1, true)]
        public ESegmentklasse Typ
        {
            get { return m_Typ; }
            set
            {
                bool notify = false;
                if (value != m_Typ)
                {
                    SetModified();
                    m_Typ = value;
                    notify = true;
                }
                if (notify)
                    NotifyPropertyChangedStarted("Typ");
                if (notify)
                {
                    NotifyPropertyChanged("Typ");
                    NotifyPropertyChangedFinished("Typ");
                }
            }
        }

        [ResultOutput("double")]
        [DBModelAttribute("double")]
        [Description("")]
        [EvdaniaMetaData("SegmentklasseDO_Wert", -1, false, true, false, false, false, -1, true)]
        public double Wert
        {
            get { return m_Wert; }
            set
            {
                bool notify = false;
                if (value != m_Wert)
                {
                    SetModified();
                    m_Wert = value;
                    notify = true;
                }
                if (notify)
                    NotifyPropertyChangedStarted("Wert");
                if (notify)
                {
                    NotifyPropertyChanged("Wert");
                    NotifyPropertyChangedFinished("Wert");
                }
            }
        }

        [ResultOutput("List<EvdaniaKeyValuePair<TimeSpan, double>>")]
        [DBModelAttribute("List<EvdaniaKeyValuePair<TimeSpan, double>>")]
        [Description("")]
        [EvdaniaMetaData("SegmentklasseDO_Zeitreihe", -1, true, true, false, false, false, -1, true)]
        public List<EvdaniaKeyValuePair<TimeSpan, double>> Zeitreihe
        {
            get { return m_Zeitreihe; }
            set
            {
                bool notify = false;
                // Compared by reference: assigning a new list with equal contents counts as a
                // change, while editing the current list in place raises nothing and does not call
                // SetModified.
                if (!ReferenceEquals(value, m_Zeitreihe))
                {
                    SetModified();
                    m_Zeitreihe = value;
                    notify = true;
                }
                if (notify)
                    NotifyPropertyChangedStarted("Zeitreihe");
                if (notify)
                {
                    NotifyPropertyChanged("Zeitreihe");
                    NotifyPropertyChangedFinished("Zeitreihe");
                }
            }
        }
        #endregion Properties

        #region DB Data Mapping

        protected override bool ResultOutput
        {
            get
            {
                return true;
            }
        }

        protected override string ResultTable
        {
            get
            {
                return "Segmentklasse";
            }
        }
        
        private void ExecuteDbCommandResult(DbCommand command)
        {
            command.Parameters["@Typ"].Value = Typ;
            command.Parameters["@Wert"].Value = Wert;
            // The whole list goes into one parameter through BLOBConverter.ToBLOB.
            command.Parameters["@Zeitreihe"].Value = BLOBConverter.ToBLOB(Zeitreihe);
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);

            // @Original_Id exists only in some command shapes; when present it receives the
            // current Id.
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
            {
                command.Parameters["@Original_Id"].Value = Id;
            }

            command.ExecuteNonQuery();
        }

        protected override bool ModelOutput
        {
            get
            {
                return true;
            }
        }
        private void ExecuteDbCommandStamm(DbCommand command)
        {
            command.Parameters["@Typ"].Value = Typ;
            command.Parameters["@Wert"].Value = Wert;
            command.Parameters["@Zeitreihe"].Value = BLOBConverter.ToBLOB(Zeitreihe);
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

            command.ExecuteNonQuery();
        }
        #endregion DB Data Mapping

        #region Transaction Support

        protected override void Copy2Old()
        {            
            m_TypOld = m_Typ;
            m_WertOld = m_Wert;
            // Only the list reference is copied, so m_ZeitreiheOld is the same List instance as
            // m_Zeitreihe until Zeitreihe is given a different list.
            m_ZeitreiheOld = m_Zeitreihe;
            m_ColorOld = m_Color;
            m_ColorIndexOld = m_ColorIndex;
            m_ColorLayerNameOld = m_ColorLayerName;
            m_NameOld = m_Name;
            sq = sp;
        }

        /// <summary>
        /// Restores through the setters, so each field that differs from its snapshot calls
        /// SetModified and raises notifications; a Zeitreihe that is still the same list instance
        /// is seen as unchanged.
        /// </summary>
        protected override void CopyFromOld()
        {
            // Objectproperties
            Typ = m_TypOld;
            Wert = m_WertOld;
            Zeitreihe = m_ZeitreiheOld;
            Color = m_ColorOld;
            ColorIndex = m_ColorIndexOld;
            ColorLayerName = m_ColorLayerNameOld;
            Name = m_NameOld;
            Kommentar = sq;
        }

        protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
        {
            // Any attribute type other than ResultOutputAttribute selects the master-data binder
            // with the colour columns.
            if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
                ExecuteDbCommandResult(command);
            else 
                ExecuteDbCommandStamm(command);
        }
        #endregion Transaction Support
    }
}
