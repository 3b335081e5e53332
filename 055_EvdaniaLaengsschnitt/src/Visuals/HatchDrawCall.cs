/*
 * A hatch draw call that starts with no points and has ZIndex ForceBackground; the stroke colour
 * defaults to transparent.
 */
using System.Collections.Generic;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace Evdania.Laengsschnitt.Visuals
{
    internal class HatchDrawCall : DrawCall
    {
        public Extran.Data.DataObjects.EEvdaniaLaengsschnittSchraffurTyp SchraffurTyp { get; set; }

        public Color HatchColor { get; set; }
        public Color StrokeColor { get; set; } = Colors.Transparent;

        public HatchDrawCall()
        {
            this.DefiningGeometry = new List<Vector3D>();
            ZIndex = EZIndex.ForceBackground;
        }
    }
}
