/*
 * Keeps a list of colouring conditions in step with the rows of a DataTable. The table is built
 * around one IEinfaerbung and registers itself on it as its DataTable. Its row events find the
 * condition whose DataRow is the affected row, add or remove conditions to match, and pass the
 * pair to the GridSetter. While IsContructing is true, every event only runs the base handler, so
 * bulk loading or clearing does not touch the condition list.
 */
using System.Data;
using Evdania.Extran.Database.Coloring;
using Evdania.IO.Logger;

namespace Evdania.Coloring
{
    /// <summary>
    /// DataTable von Coloring
    /// </summary>
    public class DataTableEinfaerbung : DataTable
    {
        public DataTableEinfaerbung(IEinfaerbung einfaerbung, GridSetter setter)
            : base()
        {
            // The back-reference is set before any row event can fire, so the IEinfaerbung already
            // knows its table when the first rows arrive.
            _einfaerbung = einfaerbung;
            _einfaerbung.DataTable = this;
            _gridSetter = setter;
        }

        
        #region Member
        private IEinfaerbung _einfaerbung;
        private GridSetter _gridSetter;
        /// <summary>
        /// Callers set this to true before bulk operations. All four overrides check it right after
        /// the base call and return early, so the condition list stays as it is.
        /// </summary>
        public bool IsContructing = false;
        #endregion

        #region Events

        /// <summary>
        /// Row neu
        /// </summary>
        /// <param name="e"></param>
        protected override void OnTableNewRow(DataTableNewRowEventArgs e)
        {
            base.OnTableNewRow(e);
            if (IsContructing)
                return;

            // Looks up an existing condition first, so a row that is already linked reuses its
            // condition instead of getting a second one. Only when no condition matches is a new
            // one created.
            IEinfaerbeBedingung childBedingung = _einfaerbung.EinfaerbeBedingungen.Find(delegate(IEinfaerbeBedingung ent)
            {
                return ent.DataRow == e.Row;
            });

            if (childBedingung == null)
                childBedingung = _einfaerbung.AddNewBedingung();

            // The row and its condition are handed to the GridSetter together with the owning
            // IEinfaerbung.
            _gridSetter.GetRow(_einfaerbung, childBedingung, e.Row);
        }
        /// <summary>
        /// Row gelöscht
        /// </summary>
        /// <param name="e"></param>
        protected override void OnRowDeleted(DataRowChangeEventArgs e)
        {
            base.OnRowDeleted(e);
            if (IsContructing)
                return;

            // The lookup uses the same row match as OnTableNewRow, so the condition removed is the
            // one linked to the deleted row.
            IEinfaerbeBedingung childBedingung = _einfaerbung.EinfaerbeBedingungen.Find(delegate(IEinfaerbeBedingung ent)
            {
                return ent.DataRow == e.Row;
            });

            _einfaerbung.RemoveBedingung(childBedingung);
        }
        /// <summary>
        /// Row geändert
        /// </summary>
        /// <param name="e"></param>
        protected override void OnRowChanged(DataRowChangeEventArgs e)
        {
            base.OnRowChanged(e);
            if (IsContructing)
                return;

            // A change to a row that has no condition yet, such as a row just added to the table,
            // creates one, as OnTableNewRow does.
            IEinfaerbeBedingung childBedingung = _einfaerbung.EinfaerbeBedingungen.Find(delegate(IEinfaerbeBedingung ent)
            {
                return ent.DataRow == e.Row;
            });

            if (childBedingung == null)
                childBedingung = _einfaerbung.AddNewBedingung();
            _gridSetter.GetRow(_einfaerbung, childBedingung, e.Row);
        }

        /// <summary>
        /// Alle Rows gelöscht
        /// </summary>
        /// <param name="e"></param>
        protected override void OnTableCleared(DataTableClearEventArgs e)
        {
            base.OnTableCleared(e);
            if (IsContructing)
                return;

            // alle löschen
            for (int i = _einfaerbung.EinfaerbeBedingungen.Count - 1; i >= 0; i--)  // muss von hinten her, weil automatisch entfernte ent noch in der Auflistung von _einfaerbung bleiben
                _einfaerbung.RemoveBedingung(_einfaerbung.EinfaerbeBedingungen[i]);
        }
        #endregion
    }
}
