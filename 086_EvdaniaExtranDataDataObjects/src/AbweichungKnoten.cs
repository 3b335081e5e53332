/*
 * Holds the deviation results for a node. The sohlhoehe passed to the constructor becomes the base
 * level in AbweichungBasis, so BerechneDYMax compares the peaks above it. Results are written like
 * those of AbweichungKante, but to the AbweichungKnoten table and without volume columns; commands
 * for other attribute types are ignored.
 */
using System;
using System.ComponentModel;
using System.Data.Common;
using System.Resources;
using Evdania.Extran.Database;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    [Serializable]
    [Description("")]
    [ResultOutput(typeof(AbweichungKnoten), true)]
    public class AbweichungKnoten : AbweichungBasis
    {
        /// <summary>
        /// Example: sohlhoehe 10, simulated peak 12.5 and measured peak 12 give 100 * (2.5 - 2) / 2
        /// = 25 percent.
        /// </summary>
        public AbweichungKnoten(MessdatenDO messdaten, double sohlhoehe) : base(messdaten, sohlhoehe) { }

        public AbweichungKnoten()
        {
        }

        #region Öffentliche Methoden

        public override int GetHelpId()
        {
            return 0;
        }

        #endregion

        #region DB Schnittstelle


        protected override bool ResultOutput => true;

        protected override string ResultTable => "AbweichungKnoten";

        private void ExecuteDbCommandResult(DbCommand command)
        {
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
            command.ExecuteNonQuery();
        }

        protected override bool ModelOutput => false;

        private void ExecuteDbCommandStamm(DbCommand command)
        {
        }

        protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
        {
            // Only the result attribute type leads to a write; other types reach the empty
            // ExecuteDbCommandStamm.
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
