/*
 * Assigns each area, outer catchment and parcel to the rain gauge whose Thiessen polygon contains
 * a point of that object. DoZuordnungThiessen checks the extent, builds the polygons around all
 * gauges with a location, writes the gauge names into the model objects with map events held back,
 * and returns the polygons paired with gauge names. Exceptions during this work are turned into a
 * failed result carrying the message.
 */
using System;
using System.Collections.Generic;
using Evdania.Basestructures;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gis.Base;
using NetTopologySuite.Geometries;
using Thiessen;
using Thiessen.Definition;
using Thiessen.CoreGeometry;
using ThiessenGeometry;
using DotSpatial.Data;
using Evdania.Gui.Forms;
using Evdania.IO.Logger;
using Evdania.HE_Editor.Core.Assistenten.Ueberregnung;

namespace Evdania.HE_Editor.Core.Assistenten
{
    public class UeberregnungWorker : UeberregnungBase
    {
        private Extent extent;
        public Extent Extent
        {
            get
            {
                // Filled lazily from the current network view the first time it is read, unless a
                // value was set before; a set value is kept for later calls.
                if (extent == null)
                {
                    extent = ((IEditorView)EditorManager.Manager.NetzansichtOwner.GetView()).Extent;
                }
                return extent;
            }
            set { extent = value; }
        }
        public UeberregnungWorker(EvdaniaSystem extranSystem) : base(extranSystem)
        { }

        IEnumerable<ThiessenPoint> CreateThiessenPoints(IEnumerable<RegenschreiberDO> raingauges)
        {
            List<ThiessenPoint> tp = new List<ThiessenPoint>();
            
            foreach (RegenschreiberDO rg in raingauges)
            {
                // Gauges without geometry get no Thiessen point and so no polygon; objects are
                // never assigned to them.
                if (rg.Geometry == null)
                    continue;
                tp.Add(new ThiessenPoint(GeoApiGeometryFactory.GeoApiDefault.CreateEnginePoint(rg.Geometry.Coordinate.X, rg.Geometry.Coordinate.Y), rg.Id));
            }
            return tp;
        }

        public UeberregnungResult DoZuordnungThiessen()
        {
            List<KeyValuePair<string, MultiPolygon>> resultPolygons = new List<KeyValuePair<string, MultiPolygon>>();
            if (Extent == null)
                return new UeberregnungResult(false, Properties.Resources.Fehler);
            // Extents wider or higher than 1,000,000 map units are rejected before any polygons
            // are built.
            if (Extent.Width > 1000000 || Extent.Height > 1000000)
                return new UeberregnungResult(false, Properties.Resources.ProjektgebietFuerThiessenZuGross);
            try
            {
                this.InitEngine();
                var raingauges = m_extranSystem.GetList<RegenschreiberDO>();
                // The boundary rectangle comes from the extent, and each point carries the gauge
                // Id, which later comes back as tp.Oid.
                var builder = new BoostThiessenPolygonBuilderForPoints(CalculateBoundary(Extent), CreateThiessenPoints(raingauges), 1000);
                var polygons = builder.BuildPolygons();

                // The model objects are changed here, before the result list is built, so they
                // stay changed even if the loop below throws.
                ZuordnungDurchfuehrenOhneNetzansichtEvents(polygons);

                foreach (IThiessenResultantPolygon tp in polygons.Polygons)
                {
                    MultiPolygon polygon = ((GeoApiPolygon)tp.Shape).InternalShape;
                    // The gauge name is looked up again through the Oid taken from the point's Id.
                    string name = m_extranSystem.GetById<RegenschreiberDO>(tp.Oid).Name;
                    resultPolygons.Add(new KeyValuePair<string, MultiPolygon>(name, polygon));
                }              
            }
            catch (Exception e)
            {
                return new UeberregnungResult(false, e.Message);
            }
            return new UeberregnungResult(true, Properties.Resources.ZurdnungErfolgrAbgeschlossen, resultPolygons);
        }

        private void ZuordnungDurchfuehrenOhneNetzansichtEvents(IThiessenResultPolygonsCollection polygons)
        {
            IEditorView m_startingView = EditorManager.Manager.NetzansichtOwner.GetView() as IEditorView;
            if (m_startingView != null)
            {
                // Property-change notifications are held back during the bulk update; the finally
                // block resumes them and redraws the map even if the assignment throws.
                m_startingView.SuspendPropertyChanged();
            }
            try
            {
                ZuordnungDurchfuehren(polygons);
            }
            finally
            {
                if (m_startingView != null)
                {
                    m_startingView.ResumePropertyChanged(true, false);
                }

                if (m_startingView != null)
                {
                    m_startingView.InvalidateMap();
                }
            }
        }

        private void ZuordnungDurchfuehren(IThiessenResultPolygonsCollection polygons)
        {
            foreach (FlaecheDO flaecheDO in m_extranSystem.GetList<FlaecheDO>())
            {
                Point point = null;
                // Areas with a parcel reference are skipped here; they are handled by the parcel
                // loop below. Otherwise the point is the area's own centroid, else the centroid of
                // its referenced Haltung, else the geometry of its Regenwasserbehandlung.
                if (flaecheDO.FlurstueckRef == null)
                {
                    if (flaecheDO.Geometry != null)
                        point = flaecheDO.GetGeometry().Centroid;
                    else if (flaecheDO.HaltungRef != null)
                    {
                        // If a Haltung reference exists but has no geometry, the
                        // Regenwasserbehandlung branch is not tried; the point stays null and the
                        // area keeps its old gauge.
                        if (flaecheDO.HaltungRef.Geometry != null)
                            point = flaecheDO.HaltungRef.GetGeometry().Centroid;
                    }
                    else if (flaecheDO.RegenwasserbehandlungRef != null)
                    {
                        if (flaecheDO.RegenwasserbehandlungRef.Geometry != null)
                            point = (Point) flaecheDO.RegenwasserbehandlungRef.GetGeometry();
                    }

                    ZuordnungIntersectingRegenschreiber(polygons, flaecheDO, point);
                }
            }
            foreach (AussengebietDO aussengebietDO in m_extranSystem.GetList<AussengebietDO>())
            {
                // The outer catchment geometry is cast to Point and used directly.
                if (aussengebietDO.Geometry != null)
                    ZuordnungIntersectingRegenschreiber(polygons, aussengebietDO, (Point) aussengebietDO.GetGeometry());
            }
            foreach (FlurstueckDO flurstueckDO in m_extranSystem.GetList<FlurstueckDO>())
            {
                if (flurstueckDO.Geometry != null)
                    ZuordnungIntersectingRegenschreiber(polygons, flurstueckDO, flurstueckDO.GetGeometry().Centroid);
            }
        }

        private void ZuordnungIntersectingRegenschreiber(IThiessenResultPolygonsCollection polygons, ModellObjektDO mo, Point point)
        {
            // Objects without a usable point are left unchanged.
            if (point == null)
                return;
            foreach (IThiessenResultantPolygon tp in polygons.Polygons)
            {
                MultiPolygon polygon = ((GeoApiPolygon) tp.Shape).InternalShape;
                // The loop does not stop at the first hit, so a point on a shared edge touching
                // several polygons ends up with the gauge of the last one in the collection. If
                // the gauge is not found, the name becomes null.
                if (polygon.Intersects(point))
                {
                    var rs = m_extranSystem.GetById<RegenschreiberDO>(tp.Oid);
                    string rsName = rs?.Name;

                    if (mo is FlaecheDO)
                        ((FlaecheDO) mo).Regenschreiber = rsName;
                    else if (mo is AussengebietDO)
                        ((AussengebietDO) mo).Regenschreiber = rsName;
                    else if (mo is FlurstueckDO)
                        ((FlurstueckDO) mo).Regenschreiber = rsName;
                    else
                        throw new Exception("Funktion nur mit Ags, Flächen oder Flurstücke verwendbar");
                }
            }
        }
    }
}
