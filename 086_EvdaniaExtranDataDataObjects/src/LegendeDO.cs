/*
 * Represents one legend entry with a Farbe integer and a Wert double rounded to two decimals, on
 * top of the ModellObjektDO base. Setters follow the change-tracked pattern: SetModified, then
 * started, changed and finished notifications, only on a real change. Result output writes Farbe,
 * Wert and the common fields to the Legende table. Model output and the Copy2Old and CopyFromOld
 * snapshot instead work with the inherited Color, ColorIndex and ColorLayerName values.
 * ExecuteDbCommand selects between the two by its type argument.
 */
using Evdania.Extran.Database;
using System;
using System.ComponentModel;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    ///  DataObject class for object Legende
    /// </summary>
    [Serializable()]
    [Description("")]
    [ResultOutput("Legende", true )]
    [DBModel("Legende", true)]
    public class LegendeDO : ModellObjektDO
    {
        #region members

        /// <summary>
        /// Unlike most fields in these objects, neither of these has an Old twin, and the snapshot
        /// methods here do not touch them.
        /// </summary>
        protected  int m_Farbe;
        protected  double m_Wert;

        #endregion members

        #region Methods

        public override int GetHelpId()
        {
            return 0;
        }

        #endregion Methods

        #region Properties

        [ResultOutput("int")]
        [Description("Farbe")]
        [EvdaniaMetaData("LegendeDO_Farbe", -1, false, true, false, false, false, -1, false)]
        public int Farbe
        {
            get
            {
                return m_Farbe;
            }
            set
            {
                bool raiseEvent = false;
                // Integer comparison. A repeated value raises nothing and leaves the object
                // unmodified.
                if (value != m_Farbe)
                {
                    SetModified();
                    m_Farbe = value;
                    raiseEvent = true;
                }

                if (raiseEvent)
                    NotifyPropertyChangedStarted("Farbe");
                if (raiseEvent)
                {
                    NotifyPropertyChanged("Farbe");
                    NotifyPropertyChangedFinished("Farbe");
                }
            }
        }

        [ResultOutput("double")]
        [Description("Höhe des Niederschlags")]
        [Unit("mm","mm","Millimeter ")]
        [EvdaniaMetaData("LegendeDO_Wert", 2, false, true, false, false, false, -1, false)]
        public double Wert
        {
            get
            {
                return m_Wert;
            }
            set
            {
                bool raiseEvent = false;
                // The incoming value is rounded before the comparison, so only changes visible at
                // two decimals count. With 3.14 stored, assigning 3.1449 rounds to 3.14 and is
                // ignored, while 3.146 rounds to 3.15 and is stored.
                value = Math.Round(value,2);
                if (value != m_Wert)
                {
                    SetModified();
                    // Rounding again yields the same number already held in value, so the stored
                    // figure always has at most two decimals.
                    m_Wert = Math.Round(value,2);
                    raiseEvent = true;
                }

                if (raiseEvent)
                    NotifyPropertyChangedStarted("Wert");
                if (raiseEvent)
                {
                    NotifyPropertyChanged("Wert");
                    NotifyPropertyChangedFinished("Wert");
                }
            }
        }
        #endregion Properties
        #region TableOutput

        // result output to database table propoerteis
        protected override bool ResultOutput
        {
            // Returning true enables result output into the table named by ResultTable.
            get { return true; }
        }

        // database table of object
        protected override string ResultTable
        {
            get { return "Legende"; }
        }



        // fill dbcommand parameters for result table output
        private void ExecuteDbCommandResult(System.Data.Common.DbCommand command)
        {
            // Farbe and Wert are written only on this result path, and the command must declare
            // each named parameter.
            command.Parameters["@Farbe"].Value = Farbe;
            command.Parameters["@Wert"].Value = Wert;
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            // LastModified is converted through EvdaniaDateTimeConverter.ToDbObject with the
            // command before it is stored.
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            // @Original_Id is filled only when present. IndexOf returns -1 when the command lacks
            // it.
            if (command.Parameters.IndexOf("@Original_Id")>=0)
                command.Parameters["@Original_Id"].Value = Id;
            command.ExecuteNonQuery();

        }

        #endregion TableOutput

        #region ModelOutput

        protected override bool ModelOutput
        {
            get { return true; }
        }

        // fill dbcommand parameters for model table output
        private void ExecuteDbCommandStamm(System.Data.Common.DbCommand command)
        {
            // The model path writes the inherited Color, ColorIndex and ColorLayerName instead of
            // Farbe and Wert, so the two routines need commands with different parameter sets.
            command.Parameters["@Color"].Value = Color;
            command.Parameters["@ColorIndex"].Value = ColorIndex;
            command.Parameters["@ColorLayerName"].Value = ColorLayerName;
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            if (command.Parameters.IndexOf("@Original_Id")>=0)
                command.Parameters["@Original_Id"].Value = Id;
            command.ExecuteNonQuery();

        }
        #endregion ModelOutput

        #region AbstractObjekt
        protected override void Copy2Old()
        {
            // Direct field copies into the inherited Old fields, with no setters and so no
            // notifications. Farbe and Wert are not part of this snapshot.
            this.m_ColorOld = m_Color;
            this.m_ColorIndexOld = m_ColorIndex;
            this.m_ColorLayerNameOld = m_ColorLayerName;
            this.m_NameOld = m_Name;
            this.sq = sp;

        }

        protected override void CopyFromOld()
        {
            // Restores through the setters, so each value that differs calls SetModified and
            // notifies. Farbe and Wert keep their current values.
            this.Color = this.m_ColorOld;
            this.ColorIndex = this.m_ColorIndexOld;
            this.ColorLayerName = this.m_ColorLayerNameOld;
            this.Name = this.m_NameOld;
            this.Kommentar = this.sq;
        }
        protected override void ExecuteDbCommand<DBAttributeTyp>(System.Data.Common.DbCommand command)
        {
            // ResultOutputAttribute as type argument selects the result routine. Every other type
            // argument selects the model routine.
            if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
                ExecuteDbCommandResult(command);
            else
                ExecuteDbCommandStamm(command);
        }
        #endregion AbstractObjekt
    }
}
