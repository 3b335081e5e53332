/*
 * Connects a GridSetter to the static GipsColorHandler for C1TrueDBGrid grids: it gives display
 * text for a row's colour and edits the colour column through the handler's colour dialog. The
 * handler must be set before construction, otherwise the constructor throws. Grids of any other
 * type are ignored.
 */
using C1.Win.TrueDBGrid;
using Evdania.Basestructures;
using Evdania.Coloring;
using System;
using System.Data;
using System.Drawing;

namespace Evdania.Gips.Coloring
{
    internal class GridSetterGipsInner
    {
        private GridSetter _gridSetter;

        internal GridSetterGipsInner(GridSetter gridSetter)
        {
            _gridSetter = gridSetter;

            if (GridSetterGips.GipsColorHandler == null)
            {
                throw new Exception("GridSetterGips.GipsColorHandler is not set.");
            }
        }

        internal string GetColorText(object grid, int row)
        {
            // Returns an empty string for other grid types or when the cell does not hold a Color.
            if (!(grid is C1TrueDBGrid trueDBGrid))
            {
                return "";
            }

            var colorObj = _gridSetter.GetColorColumn(trueDBGrid, row);

            if (colorObj is Color color)
            {
                return GridSetterGips.GipsColorHandler.GetColorText(color);
            }

            return "";
        }

        internal void ColorColumnEdit(object grid)
        {
            if (!(grid is C1TrueDBGrid trueDBGrid))
            {
                return;
            }

            // Row -1 is passed; the result is used only to test the column's value type.
            var colorObj = _gridSetter.GetColorColumn(trueDBGrid, -1);

            EvdaniaColor startColor = null;

            // The start colour for the dialog is taken only when the colour column holds
            // EvdaniaColor values; otherwise the dialog opens with null.
            if (colorObj is EvdaniaColor)
            {
                DataRow row = null;

                var table = trueDBGrid.DataSource as DataTable;
                // Guards the index, e.g. with 3 rows and Row 3 no row is read and the dialog
                // starts with null.
                if (table != null && table.Rows.Count > (trueDBGrid.Row))
                {
                    row = table.Rows[trueDBGrid.Row];
                }

                // The start colour is read from column 0 of the current row.
                if (row != null && row[0] is EvdaniaColor)
                {
                    startColor = (EvdaniaColor)row[0];
                }
            }

            var newColor = GridSetterGips.GipsColorHandler.ShowColorDialog(startColor);

            // A null result leaves the column unchanged.
            if (newColor != null)
            {
                _gridSetter.SetColorColumn(trueDBGrid, newColor);
            }
        }
    }
}
