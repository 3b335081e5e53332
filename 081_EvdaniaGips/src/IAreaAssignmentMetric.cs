/*
 * Contract for choosing the pipe Id an area belongs to, from either the area's vertices or the
 * area object itself.
 */
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Gips
{
    internal interface IAreaAssignmentMetric
    {
        bool FindAssignmentPartner(IEnumerable<Point2d> flaechenVertices, RohrDO[] haltungen, out int shouldAssignToId);

        bool FindAssignmentPartner(FlaecheDO flaeche, RohrDO[] haltungen, out int shouldAssignToId);
    }
}
