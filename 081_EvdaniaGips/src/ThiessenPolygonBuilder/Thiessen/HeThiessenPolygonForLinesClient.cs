/*
 * Holds a tolerance constant and converts a GIPS progress bar into the Thiessen library's progress
 * bar interface through an adapter.
 */
using Autodesk.AutoCAD.Geometry;
using ISYBasestructures;
using Evdania.Gips.ThiessenPolygonBuilder.CoreGeometry;
using Evdania.Gips.ThiessenPolygonBuilder.Gui;
using Evdania.Gips.ThiessenPolygonBuilder.Thiessen.ThiessenExtensions;
using ThiessenPolygonsEngine;
using Polyline = Autodesk.AutoCAD.DatabaseServices.Polyline;
using Thiessen.Core.Classic.Diagrams;
using Thiessen.CoreGeometry;
using Thiessen.Definition;
using Thiessen.Definition.ExternalThiessenTaskDefinitionConstructor;
using Thiessen.Definition.TaskDefinitionConstructor;
using Thiessen.Definition.ThiessenPolygonsForLinesClient;
using Thiessen.GeoParameters;
using Thiessen.ThiessenCalculationEngine;
using ThiessenPolygonLibrary.CoreGeometry;

namespace Evdania.Gips.ThiessenPolygonBuilder.Thiessen
{
    public class HeThiessenPolygonForLinesClient
    {
        const double THIESSEN_TOLERANCE_M = 0.25;

        /// <summary>
        /// A null progress bar becomes null, not an adapter around null. Otherwise the calls are
        /// forwarded through ThiessenProgressBarAdapter.
        /// </summary>
        private global::Thiessen.IThiessenProgressBar ConvertToThiessenProgressBar(IGipsProgressBar progressBar)
        {
            if(progressBar == null)
            {
                return null;
            }
            return new ThiessenProgressBarAdapter(progressBar);
        }
    }
}
