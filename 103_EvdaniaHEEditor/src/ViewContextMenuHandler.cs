/*
 * Builds the right-click menu for one business entity in the netzansicht, with an element dialog
 * and a delete command. GetContextMenu creates a new GoContextMenu on each call, and
 * GetContextMenuItems copies that menu's items into a list. Both menu handlers find the owning
 * view from the clicked MenuItem and do nothing unless it is an EvdaniaView.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.HE_Editor.Core;
using Northwoods.Go;
using Evdania.Business.Framework;

namespace Evdania.HE_Editor
{
    public class ViewContextMenuHandler
    {
        #region [Fields]

        /// <summary>
        /// The entity that both commands act on; it is set once in the constructor.
        /// </summary>
        private BusinessEntity entity;

        #endregion

        #region [Constructor]

        public ViewContextMenuHandler(BusinessEntity entity)
        {
            this.entity = entity;
        }

        #endregion

        #region [Methods]

        /// <summary>
        /// Returns the contextMenu of this instance.
        /// </summary>
        /// <param name="view">The view to be examined.</param>
        public GoContextMenu GetContextMenu(GoView view)
        {
            // Overview views get no menu, so GetContextMenuItems returns an empty list for them.
            if (view is GoOverview)
                return null;

            return new GoContextMenu(view)
            {
                MenuItems = 
                {
                    new MenuItem(Evdania.HE_Editor.Properties.Resources.Elementdialog, ShowEntityDialog_Command),
                    new MenuItem(Evdania.HE_Editor.Properties.Resources.ViewCM_Loeschen, Execute_EntityDelete)
                }
            };
        }

        /// <summary>
        /// Returns a list of all ContextMenuItems.
        /// </summary>
        /// <param name="view">The view for creating contextMenuItems.</param>
        /// <returns>List of ContextMenuItem</returns>
        internal List<MenuItem> GetContextMenuItems(GoView view)
        {
            List<MenuItem> menuItems = new List<MenuItem>();
            GoContextMenu contextMenu = this.GetContextMenu(view);

            if (contextMenu != null)
            {
                foreach (MenuItem menuEntry in contextMenu.MenuItems)
                    menuItems.Add(menuEntry);
            }

            return menuItems;
        }

        #endregion

        #region [EventHandler]

        private void ShowEntityDialog_Command(object sender, EventArgs e)
        {
            // The command runs only when the menu belongs to a EvdaniaView.
            EvdaniaView netzansicht = GoContextMenu.FindView(sender as MenuItem) as EvdaniaView;
            if (netzansicht != null)
            {
                EditorManager.Manager.ShowObjectDialog(this.entity);

                // The panning tool stops itself on a right click and sets this flag, so panning is
                // switched back on after the dialog opened from that click.
                if (netzansicht.MouseRightClickWhilePanning == true)
                    netzansicht.SetToolPan();
            }
        }

        private void Execute_EntityDelete(object sender, EventArgs e)
        {
            EvdaniaView netzansicht = GoContextMenu.FindView(sender as MenuItem) as EvdaniaView;
            if (netzansicht != null)
            {
                // The view's delete takes a list, so the single entity is wrapped in one; nothing
                // is deleted unless the user answers Yes in the confirmation box.
                List<IBusinessEntity> list = new List<IBusinessEntity>();
                list.Add(this.entity);
                if (MessageBox.Show(Evdania.HE_Editor.Properties.Resources.FrageAuswahlLoeschen,
                        String.Empty, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    netzansicht.ExecuteDeleteEntityList(list, false);
            }
        }

        #endregion
    }
}
