/*
 * Adds the edge-specific volume differences to the shared deviation results and writes all of the
 * results to the AbweichungKante table. AbweichungBasis.BerechneNashSutcliffe fills the two volume
 * properties from Messdaten, so they hold new values only after that call. When ExecuteDbCommand
 * receives the result attribute type, it fills the named parameters from the properties and
 * executes the command. Any other attribute type reaches an empty handler, so no model data is
 * written.
 */
using System;
using System.ComponentModel;
using System.Data.Common;
using System.Resources;
using Evdania.Extran.Database;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects.Properties;

namespace Evdania.Extran.Data.DataObjects
{
    [Serializable]
    [Description("")]
    [ResultOutput(typeof(AbweichungKante), true)]
    public class AbweichungKante : AbweichungBasis
    {
        #region Abbruchkriterien

        #region Variablen

        protected double m_Volumendifferenz;
        protected double m_VolumendifferenzCbm;
        protected double m_VolumendifferenzCbmOld;

        #endregion

        #endregion

        /// <summary>
        /// Uses a base level of zero, so DYMax compares the raw peaks.
        /// </summary>
        public AbweichungKante(MessdatenDO messdaten) : base(messdaten)
        {
        }

        /// <summary>
        /// Leaves Messdaten null; BerechneDYMax then returns without changing anything.
        /// </summary>
        public AbweichungKante()
        {
        }

        #region Öffentliche Methoden

        public override int GetHelpId()
        {
            return 0;
        }

        #region Properties

        /// <summary>
        /// Filled from Messdaten.Volumenfehler. It uses the same change-only notification pattern
        /// as the base properties.
        /// </summary>
        [ResultOutput(typeof(double))]
        [Description("")]
        [EvdaniaMetaData(nameof(Resources.AbweichungKante_Volumendifferenz))]
        public double Volumendifferenz
        {
            get { return m_Volumendifferenz; }
            set
            {
                var change = false;
                if (value != m_Volumendifferenz)
                {
                    SetModified();
                    m_Volumendifferenz = value;
                    change = true;
                }
                if (change)
                {
                    NotifyPropertyChangedStarted(nameof(Volumendifferenz));
                }
                if (change)
                {
                    NotifyPropertyChanged(nameof(Volumendifferenz));
                    NotifyPropertyChangedFinished(nameof(Volumendifferenz));
                }
            }
        }
        /// <summary>
        /// Filled from Messdaten.Volumendifferenz and tagged with the unit label cbm.
        /// </summary>
        [ResultOutput(typeof(double))]
        [Description("")]
        [DBModel(typeof(double))]
        [EvdaniaMetaData(nameof(Resources.AbweichungKante_VolumendifferenzCbm))]
        [Unit("cbm", "cbm", "")]
        public double VolumendifferenzCbm
        {
            get
            {
                return m_VolumendifferenzCbm;
            }
            set
            {
                var change = false;
                if (value != m_VolumendifferenzCbm)
                {
                    SetModified();
                    m_VolumendifferenzCbm = value;
                    change = true;
                }
                if (change)
                {
                    NotifyPropertyChangedStarted(nameof(VolumendifferenzCbm));
                }
                if (change)
                {
                    NotifyPropertyChanged(nameof(VolumendifferenzCbm));
                    NotifyPropertyChangedFinished(nameof(VolumendifferenzCbm));
                }
            }
        }

        #endregion
        #endregion

        #region DB Schnittstelle


        /// <summary>
        /// Turns result output on, unlike the base class, and names the target table.
        /// </summary>
        protected override bool ResultOutput => true;

        protected override string ResultTable => "AbweichungKante";

        private void ExecuteDbCommandResult(DbCommand command)
        {
            // The command must already define each of these named parameters. Only @Original_Id is
            // optional, and when present it receives the same Id as @Id.
            command.Parameters["@Volumendifferenz"].Value = Volumendifferenz;
            command.Parameters["@VolumendifferenzCbm"].Value = VolumendifferenzCbm;
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@NashSutcliffe"].Value = NashSutcliffe;
            command.Parameters["@R2"].Value = R2;
            command.Parameters["@Ausfallzeit"].Value = Ausfallzeit;
            command.Parameters["@DYMax"].Value = DYMax;
            command.Parameters["@Id"].Value = Id;
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
            {
                command.Parameters["@Original_Id"].Value = Id;
            }
            // Runs synchronously on whatever connection and transaction the command already
            // carries.
            command.ExecuteNonQuery();
        }

        protected override bool ModelOutput => false;

        private void ExecuteDbCommandStamm(DbCommand command)
        {
        }

        protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
        {
            // Dispatches on the type argument: result commands are filled and executed, and all
            // others go to ExecuteDbCommandStamm, which does nothing.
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
