using Evdania.Basestructures;
#if ACAD_19_00_64BIT
using Bricscad.Colors;
using Bricscad.Windows;
#elif ACAD_19_00
using Teigha.Colors;
using Bricscad.Windows;
#else
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Windows;
#endif

namespace Evdania.Gips.Coloring
{
    public class GipsColorHandler : IGipsColorHandler
    {

         public string GetColorText(System.Drawing.Color color)
        {
            #if ACAD_19_00_64BIT
            var bc = Bricscad.Colors.Color.FromColor(color);

            var bcByBlock = Bricscad.Colors.Color.FromColorIndex(Bricscad.Colors.ColorMethod.ByAci, bc.ColorIndex);
            #elif ACAD_19_00
            var bc = Teigha.Colors.Color.FromColor(color);

            var bcByBlock = Teigha.Colors.Color.FromColorIndex(Teigha.Colors.ColorMethod.ByAci, bc.ColorIndex);
            #else
            var bc = Autodesk.AutoCAD.Colors.Color.FromColor(color);

            var bcByBlock = Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, bc.ColorIndex);
            #endif

            if (bc.ColorValue ==  bcByBlock.ColorValue)
            {
                return bcByBlock.ColorNameForDisplay;
            }

            return bc.ColorNameForDisplay;
        }

        public EvdaniaColor ShowColorDialog(EvdaniaColor color)
        {
            var colorDialog = new ColorDialog();
            colorDialog.IncludeByBlockByLayer = false;
            colorDialog.SetDialogTabs(ColorDialog.ColorTabs.ACITab);
            if (color != null)
            {

                #if ACAD_19_00_64BIT

                Bricscad.Colors.Color bColor;
                #elif ACAD_19_00
                Teigha.Colors.Color bColor;
                #else
                Autodesk.AutoCAD.Colors.Color bColor;
                #endif
                if (color.ColorIndex.HasValue)
                {
                    bColor = Color.FromColorIndex(ColorMethod.ByAci, color.ColorIndex.Value);
                }
                else if (color.Color.HasValue)
                {
                    bColor = Color.FromColor(color.Color.Value);
                }
                else
                {
                    bColor = Color.FromColorIndex(ColorMethod.ByAci, 6);
                }
				
                colorDialog.Color = bColor;
			}
			if (colorDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				return new EvdaniaColor(colorDialog.Color.ColorIndex);
			}
			return null;
		}
	}
}
