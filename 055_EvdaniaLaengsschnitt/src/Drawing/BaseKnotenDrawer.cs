using Evdania.Extran.Data.DataObjects;
using Evdania.Laengsschnitt.Visuals;
using System.Windows.Media;

namespace Evdania.Laengsschnitt.Drawing
{
    /// <summary>
    /// Abstract drawer class for drawing knoten graphical elements e.g.
    /// pumps, knotens, schieber,...
    /// </summary>
    abstract class BaseKnotenDrawer : ElementDrawer
    {
        /// <summary>
        /// Returns an empty set; node elements add nothing here.
        /// </summary>
        public override DrawCalls Draw()
        {
            DrawCalls dc = new DrawCalls();

            return dc;
        }
    }
}
