/*
 * Connects a C1 TrueDBGrid color column to AutoCAD colors, and every read and write of that column
 * goes through the shared GridSetter. GetColorText turns a row's System.Drawing.Color into a
 * display name. ColorColumnEdit opens the AutoCAD color dialog on the ACI tab, presets it from the
 * current row, and writes the picked index back.
 */
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Windows;
using Evdania.Basestructures;
using Evdania.Coloring;
using C1.Win.TrueDBGrid;
using System.Data;

namespace Evdania.Gips.Coloring;
internal class GridSetterGipsInner
{   
    private GridSetter _gridSetter;
    internal GridSetterGipsInner(GridSetter gridSetter)
    {
        _gridSetter = gridSetter;
    }

    /// <summary>
    /// Returns an empty string when the grid is not a C1TrueDBGrid or the cell does not hold a
    /// System.Drawing.Color.
    /// </summary>
    internal string GetColorText(object grid, int row)
    {
        if (grid as C1TrueDBGrid is not C1TrueDBGrid g) return "";

        object oColor = _gridSetter.GetColorColumn(g, row);
        if (oColor is not System.Drawing.Color color) return "";

        var evdaniaColor = Autodesk.AutoCAD.Colors.Color.FromColor(color);
        // The color is rebuilt from its ColorIndex; if both give the same RGB value, the ACI name
        // is shown, otherwise the true-color name.
        var aci = Autodesk.AutoCAD.Colors.Color.FromColorIndex(ColorMethod.None, evdaniaColor.ColorIndex);
        if (evdaniaColor.ColorValue == aci.ColorValue) return aci.ColorNameForDisplay;
        else return evdaniaColor.ColorNameForDisplay;
    }
    internal void ColorColumnEdit(object grid)
    {
        if (grid as C1TrueDBGrid is not C1TrueDBGrid g) return;

        var dialog = new ColorDialog();
        dialog.IncludeByBlockByLayer = false;
        dialog.SetDialogTabs(ColorDialog.ColorTabs.ACITab);
        // The dialog is preset only when the grid reports a EvdaniaColor column and the current
        // row is in range of the bound DataTable.
        if (_gridSetter.GetColorColumn(g, -1) is EvdaniaColor evdaniaColor)
        {                    
            Color autocadColor;
            DataRow? dataRow = null;
            // The count check keeps the lookup inside the table; any other DataSource type leaves
            // dataRow null and the dialog unpreset.
            if (g.DataSource is DataTable dataTable && dataTable.Rows.Count > g.Row) dataRow = dataTable.Rows[g.Row];
            if (dataRow != null && dataRow[0] is EvdaniaColor evdaniaColor1)
            {
                // A stored index takes priority over an RGB value, and a color with neither falls
                // back to ACI 6.
                if (evdaniaColor1.ColorIndex is not null)
                {
                    autocadColor = Color.FromColorIndex(ColorMethod.ByAci, (short)evdaniaColor1.ColorIndex);
                }
                else if (evdaniaColor1.Color is not null) 
                {
                    autocadColor = Color.FromColor((System.Drawing.Color)evdaniaColor1.Color);
                }                
                else
                {
                    autocadColor = Color.FromColorIndex(ColorMethod.ByAci, (short)6);                    
                }
                dialog.Color = autocadColor;
            

            }                    
            
        }
        if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
        {
            // Only the ACI tab is offered, so the dialog's ColorIndex is the picked palette entry;
            // Cancel leaves the column unchanged.
            _gridSetter.SetColorColumn(g, new EvdaniaColor((int)dialog.Color.ColorIndex));
        }
    }    
}
