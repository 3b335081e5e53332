/*
 * Persistent data object for arrow settings: a color index, a length, an angle and whether the
 * arrow sits in the middle of an edge. Each property setter marks the object modified and raises
 * started, changed and finished notifications, but only when the value actually differs. Copy2Old
 * snapshots the values and CopyFromOld writes them back through the setters. ExecuteDbCommand
 * fills a prepared model command and runs it, while result output does nothing.
 */
using System;
using Evdania.Extran.Database;
using System.ComponentModel;
using System.Data.Common;
using Evdania.Business.Framework;

using Gips.Interface;
namespace Evdania.Extran.Data.DataObjects
{
    [Serializable]
    [Description("")]
    [DBModel("GipsArrowConfiguration", true)]
    public class GipsArrowConfigurationDO : EvdaniaObjektDO, IGipsArrowConfiguration, Evdania.Business.Framework.IGipsDataModelObject
    {


        /// <summary>
        /// Initial values for a new object; LaengeEff scales the length by the shared Massstab.
        /// </summary>
        protected short m_ColorIndex = 256;

        protected double m_Laenge = 2;

        protected double m_Angle = 30;

        /// <summary>
        /// Static, so one scale is shared by every instance; it must be assigned before LaengeEff
        /// is read, or that read throws a NullReferenceException.
        /// </summary>
        public static GipsMassstabDO Massstab;

        /// <summary>
        /// Setting true also flags every GipsObjectConfigurationDO in ListRefs for redrawing and as
        /// changed; setting false is not passed on.
        /// </summary>
        public bool HasChanged
        {
            get
            {
                return hasChanged;
            }
            set
            {
                hasChanged = value;
                if (value)
                    SetChanged();
            }
        }

        private void SetChanged()
        {
            ListRefs.ForEach(
                config =>
                    {
                        if (config is GipsObjectConfigurationDO)
                        {
                            (config as GipsObjectConfigurationDO).Neuzeichnen = true;
                            (config as GipsObjectConfigurationDO).HasChanged = true;
                        }
                    });
        }

        private bool hasChanged = false;

        protected short m_ColorIndexOld;

        protected bool m_MidPosition = false;

        protected bool m_MidPositionOld;

        protected double m_LaengeOld;

        protected double m_AngleOld;

        /// <summary>
        /// Example: Laenge 2 with a Pfeillaenge of 1.5 gives 3.
        /// </summary>
        public double LaengeEff { get { return m_Laenge * Massstab.Pfeillaenge; } }

        #region Others
        public override int GetHelpId()
        {
            return 0;
        }
        #endregion Others

        #region Eigenschaften
        [DBModel("short")]
        [Description("")]
        [EvdaniaMetaData("GipsArrowConfigurationDO_ColorIndex", -1, false, true, false, false, false, -1, true)]
        public short ColorIndex
        {
            get { return m_ColorIndex; }
            set
            {
                // Assigning the value already held neither marks the object modified nor raises
                // any notification; the other setters below follow the same pattern.
                bool changed = false;
                if (value != m_ColorIndex)
                {
                    SetModified();
                    m_ColorIndex = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("ColorIndex");
                    NotifyPropertyChanged("ColorIndex");
                    NotifyPropertyChangedFinished("ColorIndex");
                }
            }
        }

        [DBModel("bool")]
        [Description("Anzeige in der Mitte der Kante")]
        [EvdaniaMetaData("GipsArrowConfigurationDO_MidPosition", -1, false, true, false, false, false, -1, true)]
        public bool MidPosition
        {
            get { return m_MidPosition; }
            set
            {
                bool changed = false;
                if (value != m_MidPosition)
                {
                    SetModified();
                    m_MidPosition = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("MidPosition");
                    NotifyPropertyChanged("MidPosition");
                    NotifyPropertyChangedFinished("MidPosition");
                }
            }
        }

        [DBModel("double")]
        [Description("")]
        [EvdaniaMetaData("GipsArrowConfigurationDO_Laenge", -1, false, true, false, false, false, -1, true)]
        public double Laenge
        {
            get { return m_Laenge; }
            set
            {
                bool changed = false;
                if (value != m_Laenge)
                {
                    SetModified();
                    m_Laenge = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("Laenge");
                    NotifyPropertyChanged("Laenge");
                    NotifyPropertyChangedFinished("Laenge");
                }
            }
        }

        [DBModel("double")]
        [Description("")]
        [Unit("Grad", "°", "")]
        [EvdaniaMetaData("GipsArrowConfigurationDO_Angle", -1, false, true, false, false, false, -1, false)]
        public double Angle
        {
            get { return m_Angle; }
            set
            {
                bool changed = false;
                if (value != m_Angle)
                {
                    SetModified();
                    m_Angle = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("Angle");
                    NotifyPropertyChanged("Angle");
                    NotifyPropertyChangedFinished("Angle");
                }
            }
        }
        #endregion

        #region Datenbank
        protected override bool ResultOutput
        {
            get { return false; }
        }

        private void ExecuteDbCommandResult(DbCommand command)
        {
        }

        protected override bool ModelOutput
        {
            get { return true; }
        }

        protected override string ResultTable
        {
            get { return "GipsArrowConfiguration"; }
        }

        private void ExecuteDbCommandStamm(DbCommand command)
        {
            command.Parameters["@ColorIndex"].Value = ColorIndex;
            command.Parameters["@MidPosition"].Value = MidPosition;
            command.Parameters["@Laenge"].Value = Laenge;
            command.Parameters["@Angle"].Value = Angle;
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            // Original_Id is only filled when the command defines it, so the same method serves
            // commands with and without that parameter.
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
            {
                command.Parameters["@Original_Id"].Value = Id;
            }
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Name and Kommentar are snapshotted along with the object's own fields.
        /// </summary>
        protected override void Copy2Old()
        {
            m_ColorIndexOld = m_ColorIndex;
            m_MidPositionOld = m_MidPosition;
            m_LaengeOld = m_Laenge;
            m_AngleOld = m_Angle;
            m_NameOld = m_Name;
            m_KommentarOld = m_Kommentar;
        }

        /// <summary>
        /// Restores through the setters, so each value that differs from the current one is marked
        /// modified and notified again.
        /// </summary>
        protected override void CopyFromOld()
        {
            ColorIndex = m_ColorIndexOld;
            MidPosition = m_MidPositionOld;
            Laenge = m_LaengeOld;
            Angle = m_AngleOld;
            Name = m_NameOld;
            Kommentar = m_KommentarOld;
        }

        /// <summary>
        /// Result output commands are ignored because this object writes model data only; any other
        /// attribute type writes the stored values and executes the command.
        /// </summary>
        protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
        {
            if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
            {
                ExecuteDbCommandResult(command);
                return;
            }
            ExecuteDbCommandStamm(command);
        }
        #endregion
    }
}
