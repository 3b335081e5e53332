using System;
using System.Collections;
using System.Windows.Forms;

namespace Evdania.HE_Editor.Core.Assistenten
{
    /// <summary>
    /// Sortierklasse für ListView
    /// Nach Spaltenkopf sortieren
    /// </summary>
    internal class FrmSubGraphAssistentListViewColumnSorter : IComparer
    {
        /// <summary>
        /// Gibt die zu sortierende Spalte an
        /// </summary>
        private int ColumnToSort;
        /// <summary>
        /// Gibt die Art der Sortierung an (auf- oder absteigend)
        /// </summary>
        private SortOrder OrderOfSort;
        /// <summary>
        /// Klasse für die Durchführung der Vergleiche
        /// </summary>
        private CaseInsensitiveComparer ObjectCompare;

        /// <summary>
        /// Der Konstruktor. Initialisiert die verschiedenen Standardwerte
        /// </summary>
        public FrmSubGraphAssistentListViewColumnSorter()
        {
            // Anfangswert für die zu untersuchende Spalte
            ColumnToSort = 0;

            // Der Anfangswert der Sortiereihenfolge ist "keine Sortierung"
            OrderOfSort = SortOrder.None;

            // Initialisieren des CaseInsensitiveComparer-Objekts
            ObjectCompare = new CaseInsensitiveComparer();
        }

        /// <summary>
        /// Diese Methode ist in der IComparer-Schnittstelle enthalten.
        /// Dabei handelt es sich um die Methode, die das ListView-Steuerelement aufruft,
        /// wenn Elemente sortiert werden.
        /// </summary>
        /// <param name="x">Erstes zu vergleichendes Objekt</param>
        /// <param name="y">Zweites zu vergleichendes Objekt</param>
        /// <returns>Eine negative Zahl, wenn das erste Objekt kleiner als das zweite Objekt ist, ansonsten eine positive Zahl.</returns>
        public int Compare(object x, object y)
        {
            int compareResult;
            ListViewItem listviewX, listviewY;

            listviewX = (ListViewItem)x;
            listviewY = (ListViewItem)y;

            // A column the item has no subitem for compares as null. In the text branch,
            // CaseInsensitiveComparer sorts null before any string.
            string sx = (ColumnToSort >= listviewX.SubItems.Count) ? null : listviewX.SubItems[ColumnToSort].Text;
            string sy = (ColumnToSort >= listviewY.SubItems.Count) ? null : listviewY.SubItems[ColumnToSort].Text;

            // Vergleichen der beiden Objekte
            object objX = sx;
            object objY = sy;

            // A time comparison is used only when both cells parse as a TimeSpan. A whole number
            // such as 5 also parses, as days, so integer columns are ordered in this branch.
            if (TimeSpan.TryParse(sx, out TimeSpan tx) && TimeSpan.TryParse(sy, out TimeSpan ty))
            {
                compareResult = ObjectCompare.Compare(tx, ty);
            }
            else if (double.TryParse(sx, out double dx) && double.TryParse(sy, out double dy))
            {
                compareResult = ObjectCompare.Compare(dx, dy);
            }
            else
            {
                // Mixed cells, for example one numeric and one text, fall back to a
                // case-insensitive text comparison.
                compareResult = ObjectCompare.Compare(objX, objY);
            }

            // Die Vergleichsergebnisse korrekt zurückgeben
            if (OrderOfSort == SortOrder.Ascending)
            {
                // Sortieren in aufsteigender Reihenfolge
                return compareResult;
            }
            else if (OrderOfSort == SortOrder.Descending)
            {
                // Sortieren in absteigender Reihenfolge
                return (-compareResult);
            }
            else
            {
                // Rückgabe von '0', um 'keine Sortierung' anzugeben
                return 0;
            }
        }

        /// <summary>
        /// Gibt die zu sortierende Spaltennummer zurück oder legt diese fest.
        /// </summary>
        public int SortColumn
        {
            set
            {
                // Setting the column does not re-sort by itself. The ListView has to be sorted
                // again afterwards.
                ColumnToSort = value;
            }
            get
            {
                return ColumnToSort;
            }
        }

        /// <summary>
        /// Gibt die Sortierreihenfolge an.
        /// Gibt die Sortierreihenfolge zurück oder legt diese fest.
        /// </summary>
        public SortOrder Order
        {
            set
            {
                // With SortOrder.None every pair compares equal, so no order is imposed.
                OrderOfSort = value;
            }
            get
            {
                return OrderOfSort;
            }
        }
    }
}
