// Written for the build from its caller (GipsProject.GetCoords, which GipsManager's point requests hand on to): the
// drawing's GetCoords, which no 119 file held. As the BricsCAD twin (118's GipsMap.GetCoords with 101's FrmGetCoords)
// does: only in the project's drawing while it is the active one, the user picks a point (from the start position as
// base point where both coordinates are given) while the calling window is hidden; the handler gets the result as
// TransactionResultArgs (OK, the coordinates and "x;y"), also when the pick is cancelled.
using System;
using System.Windows.Forms;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Evdania.Basestructures;

namespace Evdania.Gips
{
    public partial class GipsMap
    {
        public void GetCoords(EventHandler evtHdl, Form parentForm, double? xCoordStart, double? yCoordStart)
        {
            var doc = GetDocument();
            if (doc == null || doc != MdiActiveDocument)
                return;

            var options = new PromptPointOptions("\n" + Properties.Resources.BittePositionFuerPunktWaehlen);
            if (xCoordStart.HasValue && yCoordStart.HasValue)
            {
                options.BasePoint = new Point3d(xCoordStart.Value, yCoordStart.Value, 0);
                options.UseBasePoint = true;
            }

            parentForm?.Hide();
            PromptPointResult ppr = doc.Editor.GetPoint(options);
            parentForm?.Show();
            parentForm?.Focus();

            var args = new TransactionResultArgs { OK = ppr.Status == PromptStatus.OK };
            if (args.OK)
            {
                args.TransactionResult = ppr.Value.X.ToString() + ";" + ppr.Value.Y.ToString();
                args.xWert = ppr.Value.X;
                args.yWert = ppr.Value.Y;
            }
            evtHdl?.Invoke(this, args);
        }
    }
}
