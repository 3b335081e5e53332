/*
 * Turns a catchment polygon and its input lines into Thiessen polygons for lines. Build installs
 * the Acad geometry factory as the engine default, wraps each line with its mapped oid, derives
 * construction options from the catchment's bounding box and hands a task definition to
 * ThiessenPolygonBuilderForLines. The builder's polygons and excluded oids come back in a
 * HeThiessenPolygonsAssignmentResult, and a null result raises an exception.
 */
using System;
using System.Collections.Generic;
using Net = NetTopologySuite.Geometries;
using System.Linq;

using GeoAPI.Geometries;
using Thiessen;
using Thiessen.Core.Classic.Diagrams;
using Thiessen.CoreGeometry;
using Thiessen.CoreGeometry.Implementation;
using Thiessen.CoreGeometry.Esri;
using Thiessen.DataModel.Buildup;
using Thiessen.Definition;
using Evdania.Gips.ThiessenPolygonBuilder.CoreGeometry;
using Evdania.Acad.Gis;
using Evdania.Acad;
using Evdania.Gips.Properties;

namespace Evdania.Gips.ThiessenPolygonBuilder.Thiessen
{
    public class HeThiessenPolygonForLinesClient
    {
        #region Const

        private const double THIESSEN_TOLERANCE_M = 0.25;

        #endregion

        public HeThiessenPolygonsAssignmentResult Build(string catchmentId, Net.Polygon areaPolygon, List<CmdThiessenLine> lines, int[] mappings, 
            IGipsProgressBar progressBar)
        {   
            // Sets a shared default factory; this has to happen before any engine geometry is
            // created below.
            EngineGeometryFactory.Default = new AcadEngineGeometryFactory();
            HeThiessenPolygonsAssignmentResult resultData = new HeThiessenPolygonsAssignmentResult();

            // Eingabelinien bilden
            List<HeThiessenInputLine> inputLines = new List<HeThiessenInputLine>();
            int count = 0;
            {
                // mappings is read in step with lines, one entry per line including null ones, so
                // it must be at least as long as lines; a null line still gets an input line with
                // a null shape, so later oids stay aligned.
                foreach (CmdThiessenLine polyline in lines)
                {
                    if (polyline != null)
                    {
                        inputLines.Add(new HeThiessenInputLine(mappings[count++], (AcadEngineGeometryFactory.AcadDefault.CreateEngineShape(GeometryUtils.Line2Polyline(polyline)))));
                    }
                    else
                    {
                        inputLines.Add(new HeThiessenInputLine(mappings[count++], null));
                    }
                }
            }

            // Bounding box of every coordinate of the catchment polygon.
            Envelope e = new Envelope(areaPolygon.Coordinates.Min((coord)=>coord.X), areaPolygon.Coordinates.Max((coord) => coord.X), areaPolygon.Coordinates.Min((coord) => coord.Y), areaPolygon.Coordinates.Max((coord) => coord.Y));

            // The catchment id is formatted into the first part, while the step text appended
            // afterwards keeps {0} / {1} as placeholders for the builder. MaxBoundaryEdgeLength is
            // the larger of the width and the height plus one, with the plus one applying to the
            // height only: 120 by 80 gives max(120, 81) = 120, and 50 by 80 gives 81.
            ExtendedThiessenForLineConstructionOptions taskOptions = new ExtendedThiessenForLineConstructionOptions 
            { 
                ProgressTemplateMessage = string.Format(Resources.HeThiessenPolygonForLinesClient_PolygoneErzuegen + " {0}: ", catchmentId) + Resources.Schritt + " {0} / {1}",
                Tolerance = THIESSEN_TOLERANCE_M,
                MaxBoundaryEdgeLength = Math.Round(Math.Max(Math.Abs(e.MaxX - e.MinX), Math.Abs(e.MaxY - e.MinY) + 1))
            };

            if (progressBar != null)
            {
                taskOptions.AuxiliaryProgressBar = ConvertToThiessenProgressBar(progressBar);
            }

            ExternalThiessenTaskDefinitionConstructor taskDefinitionConstructor = new ExternalThiessenTaskDefinitionConstructor
            { 
                CatchmentPolygon = (IEnginePolygon)AcadEngineGeometryFactory.AcadDefault.CreateEngineShape(
                        new List<IEngineRing> { GeometryUtils.RingFromPolygon(areaPolygon) }), 
                Options = taskOptions,
            };

            ExternalThiessenTaskDefinition taskDefinitionRolled = taskDefinitionConstructor.Construct(from ExternalThiessenTaskDefinitionConstructor.InputLine line in inputLines select line);
            ThiessenPolygonBuilderForLines thiBuilder = new ThiessenPolygonBuilderForLines
            {
                TaskDefinition = taskDefinitionRolled
            };
            IThiessenResultPolygonsCollection taskResult_rolled = thiBuilder.BuildPolygons();
            // Excluded oids are copied before the null check, but the result is only returned when
            // polygons were built.
            resultData.ExcludedOids = thiBuilder.ExcludedOids;

            if (taskResult_rolled == null)
            {
                throw new Exception(Resources.HeThiessenPolygonForLinesClient_KeinePolygoneErzeugt);
            }

            resultData.Polygons = taskResult_rolled;
            return resultData;
        }
        
        private IThiessenProgressBar ConvertToThiessenProgressBar(IGipsProgressBar progressBar)
        {
            if (progressBar == null)
            {
                return null;
            }
            return new ThiessenProgressBarAdapter(progressBar);
        }
    }
}
