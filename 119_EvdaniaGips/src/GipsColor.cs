/*
 * Adds to EvdaniaColor a conversion to and from an AutoCAD Color, in which the ACI index takes
 * priority over the stored true color.
 */
#region using

using Autodesk.AutoCAD.Colors;
using Evdania.Basestructures;

#endregion using

namespace Evdania.Gips
{
    public class GipsColor : EvdaniaColor
    {
        #region c'tor

        public GipsColor()
        {
        }

        public GipsColor(short? index, int? farbe)
            : base(index, farbe)
        {
        }

        #endregion c'tor

        #region property AcadColor

        public Color AcadColor
        {
            get
            {
                // The index wins over Color, so an ACI color set below reads back as ACI even
                // though Color is also filled; with neither value set, the result is ACI index
                // 256.
                if (ColorIndex.HasValue)
                {
                    var aciIndex = ColorIndex.Value;
                    return Autodesk.AutoCAD.Colors.Color.FromColorIndex(ColorMethod.ByAci, aciIndex);
                }
                if (Color.HasValue)
                {
                    return Autodesk.AutoCAD.Colors.Color.FromColor(Color.Value);
                }
                return Autodesk.AutoCAD.Colors.Color.FromColorIndex(ColorMethod.ByAci, 256);
            }
            set
            {
                if (value == null)
                {
                    Color = null;
                    ColorIndex = null;
                    return;
                }
                // Color methods other than ByAci and ByColor leave both values unchanged.
                if (value.IsByAci)
                {
                    ColorIndex = value.ColorIndex;
                    // Color also keeps the RGB value that ColorOf gives for the index.
                    Color = ColorOf(value.ColorIndex);
                    return;
                }
                if (value.IsByColor)
                {
                    ColorIndex = null;
                    Color = value.ColorValue;
                    return;
                }
            }
        }

        #endregion property AcadColor
    }
}
