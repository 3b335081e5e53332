/*
 * Maps System.Drawing and Evdania colors onto AutoCAD's color model. GetColorText produces a
 * display name for a color. ShowColorDialog opens AutoCAD's dialog limited to the index-color tab,
 * with no ByBlock or ByLayer options.
 */
using Evdania.Basestructures;
using SysColorDialog = System.Windows.Forms.ColorDialog;

namespace Evdania.Gips.Coloring
{
    public class GipsColorHandler : IGipsColorHandler
    {
        #region IGipsColorHandler Members

        public string GetColorText(System.Drawing.Color color)
        {
            Autodesk.AutoCAD.Colors.Color acadColor = Autodesk.AutoCAD.Colors.Color.FromColor(color);
            // acadColor.ColorIndex is the index nearest the RGB value. The index name is shown
            // only if that index's color equals the RGB exactly; otherwise the true-color name is
            // shown.
            Autodesk.AutoCAD.Colors.Color indexColor = Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, acadColor.ColorIndex);

            if (acadColor.ColorValue == indexColor.ColorValue)
            {
                return indexColor.ColorNameForDisplay;
            }
            else{
                return acadColor.ColorNameForDisplay;
            }
        }

        public EvdaniaColor ShowColorDialog(EvdaniaColor color)
        {
            Autodesk.AutoCAD.Windows.ColorDialog colorDialog = new Autodesk.AutoCAD.Windows.ColorDialog();
            colorDialog.IncludeByBlockByLayer = false;
            colorDialog.SetDialogTabs(Autodesk.AutoCAD.Windows.ColorDialog.ColorTabs.ACITab);
            // If the color is null, the dialog keeps its own default selection.
            if (color != null)
            {
                Autodesk.AutoCAD.Colors.Color colorInitValue;
                // The start value is chosen in this order: the stored index, then the RGB value,
                // then ACI index 6.
                if (color.ColorIndex != null)
                {
                    colorInitValue = Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, color.ColorIndex.Value);
                }
                else if (color.Color != null)
                {
                    colorInitValue = Autodesk.AutoCAD.Colors.Color.FromColor(color.Color.Value);
                }
                else
                {
                    colorInitValue = Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, 6);
                }

                colorDialog.Color = colorInitValue;
            }

            // On OK the result holds only the chosen index. On cancel or close, null is returned.
            if (colorDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                return new EvdaniaColor((int)colorDialog.Color.ColorIndex);
            }

            return null;
        }

        #endregion
    }
}
