// Written for the build from its caller (CmdThiessen.Go, whose partial class held no file with these two members),
// as the BricsCAD twin's command (118's ThiessenPolygonBuilder/UI/CmdThiessen) has them: the builder's standard
// options (progress message, tolerance 0.25, the settings' progress bar) and the writing of the resulting polygons
// as catchment or parcel objects on the output layer (its colour by area type, names with the run's time stamp).
using System;
using System.Collections.Generic;
using Evdania.Gips.ThiessenPolygonBuilder.Auxiliary;
using Evdania.Gis.Base;
using Gips.Interface;
using NetTopologySuite.Geometries;
using Thiessen;
using Thiessen.Definition;
using ThiessenGeometry;

namespace Evdania.Gips.ThiessenPolygonBuilder.UI
{
    internal partial class CmdThiessen
    {
        private ISimplifiedThiessenForLineConstructionOptions CreateStandardOptions(CmdThiessenSettings settings)
        {
            // Progress messages are filled with the current and total step count, e.g. "step 3 of 7".
            var ops = new ExtendedThiessenForLineConstructionOptions { ProgressTemplateMessage = "step {0} of {1}", Tolerance = 0.25 };
            ops.AuxiliaryProgressBar = settings.ProgressBar;
            return ops;
        }

        private void WriteResults(string targetLayer, EGipsEinzugsflaechenTypExtended typ, IThiessenResultPolygonsCollection thiessenResultPolygons)
        {
            // Only these types get a pipe reference on their objects.
            bool isEf = typ == EGipsEinzugsflaechenTypExtended.HF || typ == EGipsEinzugsflaechenTypExtended.TwEF
                || typ == EGipsEinzugsflaechenTypExtended.BefGrad;

            // Types not listed keep colour index 0.
            short color = 0;
            switch (typ)
            {
                case EGipsEinzugsflaechenTypExtended.HF:
                    color = ThiessenGlobalSettings.ResultantHFPolygonsColorIndex;
                    break;
                case EGipsEinzugsflaechenTypExtended.EF:
                    color = ThiessenGlobalSettings.ResultantEFPolygonsColorIndex;
                    break;
                case EGipsEinzugsflaechenTypExtended.TwEF:
                    color = ThiessenGlobalSettings.ResultantTwEFPolygonsColorIndex;
                    break;
                case EGipsEinzugsflaechenTypExtended.BefGrad:
                    color = ThiessenGlobalSettings.ResultantBefGradPolygonsColorIndex;
                    break;
                case EGipsEinzugsflaechenTypExtended.Flurstueck:
                    color = ThiessenGlobalSettings.ResultantFlurstueckPolygonsColorIndex;
                    break;
            }

            CreateResultLayer(targetLayer, isEf, color);

            var cntDict = new Dictionary<string, int>();
            // The time stamp keeps names from this run apart from earlier runs on the same layer.
            var nameinfix = DateTime.Now.ToString("ddMMyyyy-HHmmss") + "_";

            foreach (IThiessenResultantPolygon polygon in thiessenResultPolygons.Polygons)
            {
                // One counter per pipe, so all parts of its result are numbered one after the other.
                string name = nameinfix + polygon.Oid;
                if (!cntDict.ContainsKey(name))
                    cntDict.Add(name, 0);

                var multipolygon = (GeoApiPolygon)polygon.Shape;
                GeometryCollection coll = multipolygon.InternalShape;
                foreach (Geometry g in coll.Geometries)
                {
                    // Only polygon members are written.
                    if (g is Polygon p)
                    {
                        var cnt = cntDict[name];
                        var polygonen = GeometryUtils.SplitPolygonIfDonut(p);
                        for (int i = 0; i < polygonen.Count; i++)
                        {
                            CreateEinzugsflaeche(polygon.Oid, name, targetLayer, typ, polygonen[i], isEf, i + cnt);
                        }
                        cntDict[name] = cnt + polygonen.Count;
                    }
                }
            }
        }
    }
}
