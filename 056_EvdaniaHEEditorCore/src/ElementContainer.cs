/*
 * Shows the elements of one structure in a grid and lets the user open an element's dialog or
 * delete elements through a context menu. ShowElemente(BusinessEntity) has to be called first. It
 * stores the structure and builds the BindingSource that the menu and double-click handlers read,
 * and those handlers return early while it is still null. Deleting also needs ExtranSystem to be
 * set, because each selected row's Id is resolved through it. Each mouse press records whether it
 * hit the data area, and the double-click handler checks that flag.
 */
using System;
using System.Collections.Generic;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;
using System.Windows.Forms;
using Evdania.Business.Framework;
using Evdania.Extran.Data.ExtranIO;
using C1.Win.TrueDBGrid;
using Evdania.Gips.Core.Interface;
using Evdania.Extran.Gui;
using Evdania.Basestructures;
using Evdania.Gis.Base;

namespace Evdania.HE_Editor.Core
{
    public class ElementContainer<typ>
        where typ : EvdaniaObjektDO
    {
        private EvdaniaGrid grid = null;
        private BindingSource bs = null;
        private ContextMenuStrip cmnu;
        private EvdaniaSystem extranSystem;
        private BauwerkDO bauwerk;

        /// <summary>
        /// the database source of the evdania application
        /// </summary>
        public EvdaniaSystem ExtranSystem
        {
            set
            {
                extranSystem = value;
            }
        }

        /// <summary>
        /// Starts true and is rewritten on every mouse press, so a double-click on a header or
        /// another non-data area is ignored.
        /// </summary>
        private bool clickInDataArea = true;

        public ElementContainer(EvdaniaGrid grid)
        {
            this.grid = grid;
            cmnu = new ContextMenuStrip();
            cmnu.Items.Add(Properties.Resources.Elementdialog).Click += new EventHandler(cmnuElementdialog_Click);
            cmnu.Items.Add(Properties.Resources.Loeschen).Click += new EventHandler(cmnuElementloschen_Click);

            grid.ContextMenuStrip = cmnu;

            grid.DefaultEntity = BaseEntity.CreateEntity<typ>();
            grid.BeforeDelete += new CancelEventHandler(grid_BeforeDelete);
            grid.DoubleClick += new EventHandler(grid_DoubleClick);
            grid.MouseDown += new MouseEventHandler(grid_MouseDown);
        }

        private void cmnuElementdialog_Click(object sender, EventArgs e)
        {
            if (bs == null)
                return;

            BusinessEntity breCurrent = bs.Current as BusinessEntity;
            if (breCurrent == null)
                return;

            grid.EndInit();

            // A BauwerkVorgaengerNachfolgerDO row opens the dialog of the entity in its
            // BauwerkVorgaengerNachfolgerRef rather than its own, and the handler stops if that
            // reference is not a BusinessEntity.
            BauwerkVorgaengerNachfolgerDO bvn = breCurrent as BauwerkVorgaengerNachfolgerDO;
          
            if (bvn != null)
            {
                breCurrent = bvn.BauwerkVorgaengerNachfolgerRef as BusinessEntity;
                if (breCurrent == null)
                    return;
            }

            
            breCurrent.Accept();
            breCurrent.ShowDialog();
        }

        private void cmnuElementloschen_Click(object sender, EventArgs e)
        {
            if (bs == null)
                return;

            List<IBusinessEntity> ids = new List<IBusinessEntity>();
            // The text of each selected row's Id column is parsed with int.Parse, which throws if
            // it is not a number, and then looked up, so three selected rows give three entities.
            for (int i = 0; i < grid.SelectedRows.Count; i++)
            {
                int id = int.Parse(grid.Splits[0].DisplayColumns["Id"].DataColumn.CellText(grid.SelectedRows[i]));
                ids.Add(extranSystem.GetById(id));
            }

            // With no selected rows, only the current row is deleted, which gives a count of 1 in
            // the question.
            if (grid.SelectedRows.Count == 0 && bs.Current != null)
                ids.Add(bs.Current as IBusinessEntity);

            if (ids.Count == 0)
                return;

            if (MessageBox.Show(string.Format(Properties.Resources.View_ElementeLoeschenFrage, ids.Count), Properties.Resources.View_ElementLoeschenCaption, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                foreach (IBusinessEntity id in ids)
                {
                    // The cast throws if a looked-up entity is not of the container's element
                    // type.
                    typ editEntity = (typ)id;
                    extranSystem.Delete(editEntity);
                }

                // After deleting, the selection is cleared, the structure's geometry is updated
                // and the grid is rebuilt from the structure's remaining elements.
                grid.SelectedRows.Clear();
                if (bauwerk != null)
                    bauwerk.UpdateGeometry();
                ShowElemente();
            }
        }

        /// <summary>
        /// fills the grid with the elements of the current structure
        /// </summary>
        /// <param name="currentEntity"></param>
        public void ShowElemente(BusinessEntity currentEntity)
        {
            // A null entity only clears the grid's data source and leaves the stored structure and
            // binding source as they were.
            if (currentEntity == null)
            {
                grid.DataSource = null;
                return;
            }

            // The entity is expected to be a BauwerkDO, because the private overload reads the
            // element list from bauwerk.
            bauwerk = currentEntity as BauwerkDO;
            ShowElemente();
        }

        private void ShowElemente()
        {
            EvdaniaBindingList<typ> blBW = new EvdaniaBindingList<typ>(bauwerk.GetBauwerkElementList<typ>(), bauwerk.EvdaniaSystem);
            foreach (typ element in blBW)
            {
                // An element with an empty name gets one from SetName only if it is an edge, node
                // or predecessor/successor type, and other types stay unnamed.
                if (String.IsNullOrEmpty(element.Name))
                {
                    BauwerkKanteDO kante = element as BauwerkKanteDO;
                    if (kante != null)
                        kante.SetName();

                    BauwerkKnotenDO knoten = element as BauwerkKnotenDO;
                    if (knoten != null)
                        knoten.SetName();
                    BauwerkVorgaengerNachfolgerDO bvn = element as BauwerkVorgaengerNachfolgerDO;
                    if (bvn != null)
                        bvn.SetName();
                }
            }
            // A new BindingSource replaces the old one on every rebuild, so the handlers always
            // read the current list.
            bs = new BindingSource(blBW, string.Empty);
            grid.SetDataBinding(bs, string.Empty, false);
        }

        private void grid_BeforeDelete(object sender, CancelEventArgs e)
        {

        }

        private void grid_DoubleClick(object sender, EventArgs e)
        {
            if (bs == null)
                return;

            if (!clickInDataArea)
                return;

            // Only BauwerkKanteDO rows open on double-click, and UpdateData and EndEdit first
            // commit pending cell edits so the dialog shows the edited values.
            if (grid.Row >= 0 && grid.Col >= 0)
            {
                BauwerkKanteDO bke = bs.Current as BauwerkKanteDO;

                if (bke == null)
                    return;

                grid.UpdateData();
                bs.EndEdit();
                bke.ShowDialog();
            }
        }
       
        private void grid_MouseDown(object sender, MouseEventArgs e)
        {
            clickInDataArea = grid.PointAt(e.X, e.Y) == PointAtEnum.AtDataArea;
        }
    }
}
