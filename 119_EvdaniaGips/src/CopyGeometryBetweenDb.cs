/*
 * Supports copying area geometry into a GIPS project. It keeps a cached list of the project's
 * layer names and creates a layer on demand when an incoming object uses a name that is not in
 * that list. The shared base fills the cache once at construction. On a cache miss, each
 * CheckLayer creates the layer and rebuilds the cache from project data. HandleInvalidObjectId
 * clears an object's stored handles, and the FlaecheDO variant also resets its polygonal flag.
 */
using System;
using System.Collections.Generic;
using Amc;
using Evdania.Extran.Data.DataObjects;
using Evdania.IO.Logger;
using Evdania.Extran.Data.DataObjects.Enums;
using Evdania.Gips.Properties;
using Evdania.Basestructures;
using Autodesk.AutoCAD.Geometry;
using Evdania.IO;
using Autodesk.AutoCAD.ApplicationServices;
using NetTopologySuite.Geometries;
using Evdania.Gis.Base;
using Evdania.Gis.Base.Gips10Compatibility;


namespace Evdania.Gips
{
    internal abstract class CopyGeometryBetweenDatabasesHandler
    {
        /// <summary>
        /// Snapshot of the project's layer names taken in the constructor; layers added elsewhere
        /// afterwards are not seen until a CheckLayer miss rebuilds it.
        /// </summary>
        protected List<string> _listLayer;
        protected GipsProject _project;
        protected string _databaseName;
        public CopyGeometryBetweenDatabasesHandler(GipsProject projekt, string databaseName)
        {
            _project = projekt;
            _listLayer = new List<string>();
            projekt.Daten.GetList<GipsLayerDO>().ForEach(ent => _listLayer.Add(ent.Name));
            _databaseName = databaseName;
        }
    }

    internal class CopyGeometryBetweenDatabasesHandlerForFlaeche : CopyGeometryBetweenDatabasesHandler, ICopyGeometryBetweenDatabasesHandler

    {
        public CopyGeometryBetweenDatabasesHandlerForFlaeche(GipsProject projekt, string databasename) : base(projekt, databasename)
        {

        }

        /// <summary>
        /// Always returns true; the cast requires the object to be a FlaecheDO and throws
        /// InvalidCastException otherwise.
        /// </summary>
        public bool HandleInvalidObjectId(IGipsObjectExt flaeche)
        {
        
            flaeche.GipsObjectExt_Handle = null;
            flaeche.GipsObjectExt_LastHandle = null;
            ((FlaecheDO)flaeche).IstPolygonalflaeche = false;
            return true;
        }

        public bool CheckLayer(string layer)
        {

        
                try
                {
                    if (!_listLayer.Contains(layer))
                    {
                        _project.ObjectConfigManager.CreateLayer(global::Gips.Interface.Gips7Classes.FlaecheDO,
                        layer, 1, false, 0, "Aus Flächenimport: " + _databaseName);
                        // The cache is rebuilt from project data instead of just adding the name,
                        // so it reflects the layers that now exist and a repeat call with the same
                        // name skips creation.
                        _listLayer.Clear();
                        _project.Daten.GetList<GipsLayerDO>().ForEach(ent => _listLayer.Add(ent.Name));
                    }

                    return true;
                }
                catch (Exception ex)
                {
                    // Any failure, including one inside layer creation, is logged and reported as
                    // false instead of propagating.
                    Logger.Log.Message(ex);
                }

            return false;
        }
    }

    internal class CopyGeometryBetweenDatabasesHandlerForGipsEinzugsflaeche : CopyGeometryBetweenDatabasesHandler, ICopyGeometryBetweenDatabasesHandler
    {
        public CopyGeometryBetweenDatabasesHandlerForGipsEinzugsflaeche(GipsProject projekt, string databasename) : base(projekt, databasename)
        {
            // Besides caching names, the constructor makes every project layer exist in the
            // network's AutoCAD database.
            projekt.Daten.GetList<GipsLayerDO>().ForEach(ent => Evdania.Acad.Layer.CreateIfNotExists(_project.Netz.AcadDatabase,ent, false));
        }

        public bool HandleInvalidObjectId(IGipsObjectExt flaeche)
        {
            flaeche.GipsObjectExt_Handle = null;
            flaeche.GipsObjectExt_LastHandle = null;
            return true;
        }

        public bool CheckLayer(string layer)
        {


            try
            {
                if (!_listLayer.Contains(layer))
                {
                    // Uses the Einzugsflaechen-specific layer routine rather than CreateLayer, and
                    // passes it the current project layer list.
                    _project.ObjectConfigManager.CheckCreateEinzugsflaechenlayer(layer, _project.Daten.GetList<GipsLayerDO>(), 0, 0);
                    _listLayer.Clear();
                    _project.Daten.GetList<GipsLayerDO>().ForEach(ent => _listLayer.Add(ent.Name));
                }

                return true;
            }
            catch (Exception ex)
            {
                Logger.Log.Message(ex);
            }

            return false;
        }
    }
}
