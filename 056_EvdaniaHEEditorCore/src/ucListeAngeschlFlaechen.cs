using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;
using Evdania.HE_Editor.Core.Properties;

namespace Evdania.HE_Editor.Core
{
    public partial class UCListeAngeschlFlaechen : UserControl
    {
        public UCListeAngeschlFlaechen()
        {
            InitializeComponent();
        }

        #region Init

        /// <summary>
        /// Must run before the add and remove buttons are used, since they need extranSystem. The
        /// grid lists only the Flaeche entries from the binding source.
        /// </summary>
        public void Init( RohrDO currentEntity, EvdaniaSystem extranSystem, BindingSource bindingSource )
        {
            currentRohr = currentEntity;
            this.extranSystem = extranSystem;
            this.bindingSource = bindingSource;


            List<System.Data.DataColumn> columns = new List<System.Data.DataColumn>();
            // A throwaway entity that only supplies column definitions for the grid.
            FlaecheDO dummy = BaseEntity.CreateEntity<FlaecheDO>();
            columns.Add( dummy.CreateDataColumn( "Typ2" ) );
            columns.Add( dummy.CreateDataColumn( "Groesse" ) );
            columns.Add( dummy.CreateDataColumn( "Regenschreiber" ) );

            refGridFlaechen.Init( bindingSource,
                ( BusinessEntity be ) => be is FlaecheDO,
                false, columns );
        }

        #endregion

        #region EntityChanged

        /// <summary>
        /// Only swaps the pipe. The grid keeps the binding source that Init gave it.
        /// </summary>
        public void EntityChanged( RohrDO currentEntity )
        {
            currentRohr = currentEntity;
        }

        private void btnAddFlaeche_Click( object sender, System.EventArgs e )
        {
            if ( currentRohr != null )
            {
                FlaecheDO flaeche = extranSystem.CreateEntity<FlaecheDO>();
                flaeche.Name = currentRohr.Name + "_" + flaeche.Id.ToString();
                flaeche.HaltungRef = currentRohr;

                // The new area takes the rain gauge of the first area on this pipe that has one.
                // If none has one, it stays unset.
                foreach ( BusinessEntity be in currentRohr.ListRefs )
                {
                    if ( be is FlaecheDO &&
                        ( be as FlaecheDO ).RegenschreiberRef != null )
                    {
                        flaeche.RegenschreiberRef =
                            ( be as FlaecheDO ).RegenschreiberRef;
                        break;
                    }
                }
                // On OK the grid is refreshed and the total area is recalculated.
                if ( flaeche.ShowModalDialog() )
                {
                    refGridFlaechen.RefreshGridElements();
                    currentRohr.BerechneGesamtflaeche();
                }
            }
        }

        private void btnRemoveFlaeche_Click( object sender, System.EventArgs e )
        {
            if ( currentRohr != null )
            {
                // Maps the grid row to the n-th Flaeche in ListRefs. This relies on the grid
                // showing them in the same order as ListRefs.
                int row = refGridFlaechen.Row;
                FlaecheDO deleteFlaeche = null;
                foreach ( BusinessEntity be in currentRohr.ListRefs )
                {
                    if ( be is FlaecheDO )
                    {
                        if ( row-- == 0 )
                        {
                            deleteFlaeche = be as FlaecheDO;
                            break;
                        }
                    }
                }
                // No matching entry, for example an empty grid or an out-of-range row, so nothing
                // is deleted.
                if ( deleteFlaeche == null )
                {
                    return;
                }

                if ( MessageBox.Show( string.Format( Resources.FlaecheLoeschen, deleteFlaeche.Name ), "", MessageBoxButtons.YesNo ) ==
                    DialogResult.Yes )
                {
                    // The total area is recalculated after the delete so the removed area no
                    // longer counts.
                    extranSystem.Delete( deleteFlaeche );
                    refGridFlaechen.RefreshGridElements();
                    currentRohr.BerechneGesamtflaeche();
                }
            }
        }
        #endregion

    }
}
