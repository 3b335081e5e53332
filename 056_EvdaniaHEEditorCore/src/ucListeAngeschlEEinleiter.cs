/*
 * Shows the single dischargers connected to one pipe in a grid, and lets the user add or delete
 * them. Init must run before the buttons are used, because they rely on the pipe, the system and
 * the binding source it stores. Each confirmed add or delete refreshes the grid and then
 * recomputes the pipe's constant inflow.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;
using Evdania.HE_Editor.Core.Properties;

namespace Evdania.HE_Editor.Core
{
    public partial class ucListeAngeschlEEinleiter : UserControl
    {
        public ucListeAngeschlEEinleiter()
        {
            InitializeComponent();
        }

        #region Init

        public void Init( RohrDO currentEntity, EvdaniaSystem extranSystem, BindingSource bindingSource )
        {
            currentRohr = currentEntity;
            this.extranSystem = extranSystem;
            this.bindingSource = bindingSource;


            List<System.Data.DataColumn> columns = new List<System.Data.DataColumn>();
            // A throwaway entity only supplies the column definitions, units and digit counts.
            EinzeleinleiterDO dummy = BaseEntity.CreateEntity<EinzeleinleiterDO>();
            columns.Add( dummy.CreateDataColumn( "Abwasserart" ) );
            columns.Add( dummy.CreateDataColumn( "Herkunft" ) );
            System.Data.DataColumn zuflussModellDO =
                dummy.CreateDataColumn( "ZuflussModell" );
            // The unit is appended before the grid is built, because the loop below finds the
            // column by this full caption.
            zuflussModellDO.Caption = zuflussModellDO.Caption + " [" +
                dummy.GetUnit( "ZuflussModell" ) + "]";
            columns.Add( zuflussModellDO );

            refGridEEinleiter.Init( bindingSource,
                ( BusinessEntity be ) => be is EinzeleinleiterDO,
                false, columns );

            foreach ( C1.Win.TrueDBGrid.C1DisplayColumn column in
                refGridEEinleiter.Splits[0].DisplayColumns )
            {
                if ( column.DataColumn.Caption == zuflussModellDO.Caption )
                {
                    // Builds the number format from the digit count: 2 fractional digits give
                    // "0.00", and 0 give "0.".
                    string format = "0.";
                    for ( int i = 0; i < dummy.GetFractionalDigits(
                        "ZuflussModell" ); i++ )
                    {
                        format += "0";
                    }
                    column.DataColumn.NumberFormat = format;
                }
            }

            // The pipe's constant inflow is recomputed before the first refresh, so the grid
            // starts with current values.
            if ( currentEntity != null )
            {
                currentEntity.BerechneKonstantenZuflussTezg();
            }
            refGridEEinleiter.RefreshGridElements();
        }

        #endregion

        #region EntityChanged

        /// <summary>
        /// Only swaps the pipe. The grid keeps the binding source from Init, and nothing is
        /// recomputed.
        /// </summary>
        public void EntityChanged( RohrDO currentEntity )
        {
            currentRohr = currentEntity;
        }

        private void btnAddEEinleiter_Click( object sender, System.EventArgs e )
        {
            if ( currentRohr != null )
            {
                EinzeleinleiterDO einleiter = extranSystem.CreateEntity<EinzeleinleiterDO>();
                // The new entity's Id keeps default names apart per pipe: pipe "R1" with Id 7
                // gives "R1_7".
                einleiter.Name = currentRohr.Name + "_" + einleiter.Id.ToString();
                einleiter.RohrRef = currentRohr;

                // The grid refresh and the recalculation run only when the dialog is confirmed.
                if ( einleiter.ShowModalDialog() )
                {
                    refGridEEinleiter.RefreshGridElements();
                    currentRohr.BerechneKonstantenZuflussTezg();
                }
            }
        }

        private void btnRemoveEEinleiter_Click( object sender, System.EventArgs e )
        {
            if ( currentRohr != null )
            {
                int row = refGridEEinleiter.Row;
                EinzeleinleiterDO deleteEinleiter = null;
                // Maps the grid row to the n-th discharger in the pipe's references and skips
                // other types. With references [area, E1, E2] and row 1, E1 lowers row to 0, so E2
                // is chosen.
                foreach ( BusinessEntity be in currentRohr.ListRefs )
                {
                    if ( be is EinzeleinleiterDO )
                    {
                        if ( row-- == 0 )
                        {
                            deleteEinleiter = be as EinzeleinleiterDO;
                            break;
                        }
                    }
                }
                // A row past the last discharger leaves nothing to delete.
                if ( deleteEinleiter == null )
                {
                    return;
                }

                if ( MessageBox.Show( string.Format( Resources.EEinleiterLoeschen, deleteEinleiter.Name ), "", MessageBoxButtons.YesNo ) ==
                    DialogResult.Yes )
                {
                    extranSystem.Delete( deleteEinleiter );
                    refGridEEinleiter.RefreshGridElements();
                    currentRohr.BerechneKonstantenZuflussTezg();
                }
            }
        }
        #endregion


    }
}
