using System.Collections.Generic;
using Evdania.Extran.Data.DataObjects;
using Evdania.HE_Editor.Core;
using NetTopologySuite.Geometries;

namespace Evdania.Gips
{
    /// <summary>
    /// GIPS's handling of node coordinate changes (GipsManager.GetEntityPendingChangedEventHandling, GipsMap's edge
    /// events); no part held it. Written from its callers: 056's CoordinateChangeEventHandling (the user confirms a node
    /// move that loses a bent pipe's geometry), one instance per project, which also keeps the geometry a bent pipe
    /// had before its geometry changed (SaveGeometryOld).
    /// </summary>
    public class CoordinateChangeAndSaveEventHandling : CoordinateChangeEventHandling
    {
        private static readonly Dictionary<GipsProject, CoordinateChangeAndSaveEventHandling> instances =
            new Dictionary<GipsProject, CoordinateChangeAndSaveEventHandling>();

        private readonly Dictionary<KanteDO, LineString> savedGeometries = new Dictionary<KanteDO, LineString>();

        protected CoordinateChangeAndSaveEventHandling()
        {
        }

        public static CoordinateChangeAndSaveEventHandling GetInstance(GipsProject projekt)
        {
            if (!instances.TryGetValue(projekt, out var instance))
            {
                instance = new CoordinateChangeAndSaveEventHandling();
                instances[projekt] = instance;
            }
            return instance;
        }

        /// <summary>
        /// Keeps the pipe's geometry before its last change (its GeometryOld).
        /// </summary>
        public void SaveGeometryOld(KanteDO kante)
        {
            if (kante?.GeometryOld != null)
                savedGeometries[kante] = kante.GeometryOld;
        }
    }
}
