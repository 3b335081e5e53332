using System.Collections.Generic;
using System.Windows.Forms;
using C1.Win.TrueDBGrid;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Context-menu handler on a grid of model-check rows: grouping and colouring act on the
    /// elements of the highlighted rows (the current row when none is highlighted), which each
    /// result view picks from its rows in AddToList.
    /// </summary>
    public class GridContextHandlerModellpruefung : ContextHandlerModellpruefung
    {
        protected C1TrueDBGrid grid;

        public GridContextHandlerModellpruefung(EvdaniaSystem system, C1TrueDBGrid grid, ContextMenuStrip mnu, INetzansichtOwner owner)
            : base(system, mnu, owner)
        {
            this.grid = grid;
        }

        /// <summary>
        /// Adds the elements of one row to the list.
        /// </summary>
        protected virtual void AddToList(List<ModellObjektDO> liste, object obj)
        {
        }

        public override List<ModellObjektDO> GetObjectList()
        {
            List<ModellObjektDO> liste = new List<ModellObjektDO>();
            if (grid.SelectedRows.Count == 0)
            {
                AddToList(liste, grid.CurrentDataBoundItem);
            }
            else
            {
                foreach (int index in grid.SelectedRows)
                {
                    AddToList(liste, grid.GetDataBoundItem(index));
                }
            }
            return liste;
        }
    }
}
