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
        /// grid lists only the Flaeche entries from the binding source. The owner is the object the
        /// areas are connected to: a pipe, a parcel or a stormwater treatment; the list follows its
        /// changes until <see cref="RemovePropertyChangedEventHandler"/>.
        /// </summary>
        public void Init( BusinessEntity currentEntity, EvdaniaSystem extranSystem, BindingSource bindingSource, bool allowSort = false )
        {
            EntityChanged( currentEntity );
            this.extranSystem = extranSystem;
            this.bindingSource = bindingSource;


            List<System.Data.DataColumn> columns = new List<System.Data.DataColumn>();
            // A throwaway entity that only supplies column definitions for the grid.
            FlaecheDO dummy = BaseEntity.CreateEntity<FlaecheDO>();
            columns.Add( dummy.CreateDataColumn( "Typ" ) );
            columns.Add( dummy.CreateDataColumn( "Groesse" ) );
            columns.Add( dummy.CreateDataColumn( "Regenschreiber" ) );

            refGridFlaechen.Init( bindingSource,
                ( BusinessEntity be ) => be is FlaecheDO,
                false, columns );
            refGridFlaechen.AllowSort = allowSort;
        }

        /// <summary>Whether the button that creates a connected area is shown.</summary>
        public bool AllowAddFlaeche
        {
            get => btnAddFlaeche.Visible;
            set => btnAddFlaeche.Visible = value;
        }

        /// <summary>Whether the button that deletes a connected area is shown.</summary>
        public bool AllowRemoveFlaeche
        {
            get => btnRemoveFlaeche.Visible;
            set => btnRemoveFlaeche.Visible = value;
        }

        /// <summary>Lists the connected areas again.</summary>
        public void RefreshGridElements()
        {
            refGridFlaechen.RefreshGridElements();
        }

        /// <summary>The list no longer follows the changes of the owner.</summary>
        public void RemovePropertyChangedEventHandler( BusinessEntity owner )
        {
            if ( owner != null )
            {
                owner.PropertyChanged -= owner_PropertyChanged;
            }
        }

        private void owner_PropertyChanged( object sender, System.ComponentModel.PropertyChangedEventArgs e )
        {
            refGridFlaechen.RefreshGridElements();
        }

        #endregion

        #region EntityChanged

        /// <summary>
        /// Only swaps the owner. The grid keeps the binding source that Init gave it.
        /// </summary>
        public void EntityChanged( BusinessEntity currentEntity )
        {
            RemovePropertyChangedEventHandler( currentOwner );
            currentOwner = currentEntity;
            if ( currentOwner != null )
            {
                currentOwner.PropertyChanged += owner_PropertyChanged;
            }
        }

        private void btnAddFlaeche_Click( object sender, System.EventArgs e )
        {
            if ( currentOwner != null )
            {
                FlaecheDO flaeche = extranSystem.CreateEntity<FlaecheDO>();
                flaeche.Name = currentOwner.Name + "_" + flaeche.Id.ToString();
                // The new area is connected to the owner: a pipe, a parcel or a stormwater treatment.
                if ( currentOwner is RohrDO rohr )
                    flaeche.HaltungRef = rohr;
                else if ( currentOwner is FlurstueckDO flurstueck )
                    flaeche.FlurstueckRef = flurstueck;
                else if ( currentOwner is RegenwasserbehandlungDO rwb )
                    flaeche.RegenwasserbehandlungRef = rwb;

                // The new area takes the rain gauge of the first area on this pipe that has one.
                // If none has one, it stays unset.
                foreach ( BusinessEntity be in currentOwner.ListRefs )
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
                    ( currentOwner as RohrDO )?.BerechneGesamtflaeche();
                }
            }
        }

        private void btnRemoveFlaeche_Click( object sender, System.EventArgs e )
        {
            if ( currentOwner != null )
            {
                // Maps the grid row to the n-th Flaeche in ListRefs. This relies on the grid
                // showing them in the same order as ListRefs.
                int row = refGridFlaechen.Row;
                FlaecheDO deleteFlaeche = null;
                foreach ( BusinessEntity be in currentOwner.ListRefs )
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
                    ( currentOwner as RohrDO )?.BerechneGesamtflaeche();
                }
            }
        }
        #endregion

    }
}
