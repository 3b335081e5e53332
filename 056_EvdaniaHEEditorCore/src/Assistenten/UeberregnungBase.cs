/*
 * Shared base for the rain assignment workers. It keeps the model system the workers read and
 * write, and offers helpers that turn NetTopologySuite geometry into shapes for the Thiessen
 * engine.
 */
using DotSpatial.Data;
using Evdania.Basestructures;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gis.Base;
using NetTopologySuite.Geometries;
using Thiessen;
using Thiessen.Definition;
using Thiessen.CoreGeometry;
using ThiessenGeometry;
using evdania.GridGenerator;

namespace Evdania.HE_Editor.Core.Assistenten
{
    public abstract class UeberregnungBase
    {
        protected EvdaniaSystem m_extranSystem;

        public UeberregnungBase(EvdaniaSystem extranSystem)
        {
            m_extranSystem = extranSystem;
        }

        /// <summary>
        /// Subclasses call this before building any engine shapes or Thiessen polygons. It installs
        /// a GeoApiGeometryFactory as the engine's global default geometry factory.
        /// </summary>
        protected void InitEngine()
        {
            GeoApiGeometryFactory fact = new GeoApiGeometryFactory();
            EngineGeometryFactory.Default = new GeoApiGeometryFactory();
        }

        protected IEnginePolygon ConvertPolygon(Polygon polygon)
        {
            // Wraps the single polygon in a multipolygon first, because the engine shape is
            // created from a multipolygon.
            MultiPolygon pg = GeometryUtils.CreateMultiPolygon(polygon);
            return GeoApiGeometryFactory.GeoApiDefault.CreateEngineShape(pg);
        }

        protected IEnginePolygon CalculateBoundary(Extent ext)
        {
            // The ring lists five corners with the first repeated at the end, which closes the
            // rectangle of the extent.
            MultiPolygon pg = GeometryUtils.CreateMultiPolygon(new[] {
                new Coordinate(ext.MinX, ext.MinY),
                new Coordinate(ext.MaxX, ext.MinY),
                new Coordinate(ext.MaxX, ext.MaxY),
                new Coordinate(ext.MinX, ext.MaxY),
                new Coordinate(ext.MinX, ext.MinY) });
            return GeoApiGeometryFactory.GeoApiDefault.CreateEngineShape(pg);
        }
    }
}
