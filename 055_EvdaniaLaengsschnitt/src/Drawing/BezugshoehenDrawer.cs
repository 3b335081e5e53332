/*
 * Draw only creates and returns a new DrawCalls instance, adding no draw calls to it.
 */
using Evdania.Laengsschnitt.Visuals;
using System.Windows.Media;

namespace Evdania.Laengsschnitt.Drawing
{
    class BezugshoehenDrawer : BaseDrawer
    {
        public override DrawCalls Draw()
        {
            DrawCalls dc = new DrawCalls();

            
            return dc;
        }

    }
}
