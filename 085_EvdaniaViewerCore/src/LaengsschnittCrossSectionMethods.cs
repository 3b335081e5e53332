/*
 * Supplies cross-section drawing, open-profile checks and map export for a longitudinal section.
 * The methods look up an edge by name in a fixed list of structure tables, read its profile
 * parameters and pass them to CrossSectionDrawingHelper. DataAccess gives that helper the
 * special-profile and value tables from the current database. The export selects the path on the
 * map, frames it in a square extent and switches the map viewpoint only for the duration of the
 * render.
 */
using Evdania.Basestructures;
using Evdania.Extran.Database;
using Evdania.Extran.Simulation;
using Evdania.Gui.Controls;
using NetTopologySuite.Geometries;
using System.Data.Common;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Media;
using Evdania.Viewer.ManagerInterface;
using HE_Viewer.MapElements;

namespace Evdania.Viewer.Core;

internal class LaengsschnittCrossSectionMethods : ILaengsschnittExtensionMethods
{
    /// <summary>
    /// Multiplies the buffered path extent to give the exported square some surrounding context.
    /// </summary>
    private const double ExportContextZoomOutFactor = 1.6;
    /// <summary>
    /// Lower bound on the side length of the exported square, so that very short paths are not
    /// rendered at extreme zoom.
    /// </summary>
    private const double MinimumExportExtentLength = 300d;

    private class KanteProfilParameters : IKanteProfilParameters
    {
        public double Geometrie1 { get; set; }
        public double? Geometrie2 { get; set; }
        public double? Geometrie3 { get; set; }
        public double? Geometrie4 { get; set; }
        public EProfiltyp Profiltyp { get; set; }
        public int? SonderprofilId { get; set; }
        public double? SchieberOeffnungsweite { get; set; }
    }

    private class SonderprofilParameters : ISonderprofilParameters
    {
        public double Profilhoehe { get; set; }
        public bool Normiert { get; set; }
        public List<EvdaniaKeyValuePair<double, double>> Tabelle { get; set; }
    }

    private class DataAccess : ICrossSectionDataAccess
    {
        /// <summary>
        /// Returns null when no profile row exists. Otherwise the row's Id also serves as the key
        /// into TABELLENINHALTE for the shape table.
        /// </summary>
        public ISonderprofilParameters GetSonderprofilParameters(int sonderprofilId)
        {
            var sql = $"SELECT Profilhoehe, Normiert, Id FROM Sonderprofil WHERE Id = '{sonderprofilId}'";
            using (var dataReader = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(sql))
            {
                if (dataReader.Read())
                {
                    var parameters = new SonderprofilParameters();
                    parameters.Profilhoehe = dataReader.GetDouble(0);
                    parameters.Normiert = dataReader.GetBoolean(1);

                    // The profile's own Id is reused as the table id, and its value pairs are
                    // loaded while this reader is still open.
                    var tableId = dataReader.GetInt32(2);
                    parameters.Tabelle = GetTabelle(tableId);

                    return parameters;
                }
            }
            return null;
        }

        public List<EvdaniaKeyValuePair<double, double>> GetGerinneTabelle(int gerinneId)
        {
            var sql = $"SELECT Id FROM OffenesSonderprofil WHERE Id = '{gerinneId}'";
            using (var dataReader = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(sql))
            {
                if (dataReader.Read())
                {
                    var tableId = dataReader.GetInt32(0);
                    return GetTabelle(tableId);
                }
            }
            return null;
        }

        /// <summary>
        /// Loads key/value pairs in their Reihenfolge order. If no rows match, it returns an empty
        /// list, not null.
        /// </summary>
        public List<EvdaniaKeyValuePair<double, double>> GetTabelle(int id)
        {
            var result = new List<EvdaniaKeyValuePair<double, double>>();
            var sql = $"SELECT KeyWert, Wert FROM TABELLENINHALTE  WHERE Id= {id} ORDER BY Reihenfolge";
            using (var dataReader = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(sql))
            {
                while (dataReader.Read())
                {
                    var key = dataReader.GetDouble(0);
                    var value = dataReader.GetDouble(1);

                    var kv = new EvdaniaKeyValuePair<double, double>(key, value);
                    result.Add(kv);
                }
            }
            return result;
        }
    }

    /// <summary>
    /// Doubles single quotes so that a name can sit inside a quoted SQL literal, for example "A'1"
    /// becomes "A''1". Null passes through as null.
    /// </summary>
    private static string EscapeSql(string value)
    {
        return value?.Replace("'", "''");
    }

    public void PanToKante(string kante)
    {
        ViewerManager.Manager.ViewManager.PanToObj(kante, EObjekttyp.Kante);
    }

    /// <summary>
    /// Returns null when there is no view or when none of the named nodes or edges has a non-empty
    /// geometry. The nodes and edges stay selected on the map after the export.
    /// </summary>
    public async Task<Bitmap?> ExportNetzansichtPfadBitmap(List<string> knoten, List<string> kanten)
    {
        var viewerView = ViewerManager.Manager.ViewManager;
        if (viewerView is null) return null;

        viewerView.NetzansichtClearSelection();
        viewerView.SelectNodes(knoten);
        viewerView.SelectLinks(kanten);

        // A default Envelope is null and only becomes non-null once a geometry has been added; the
        // check after the loops relies on this.
        var combinedEnvelope = new Envelope();
        foreach (var knotenName in knoten)
        {
            var mapElement = viewerView.GetElementByName(knotenName, EObjekttyp.Knoten);
            var geometry = mapElement?.GetGeometry();
            if (geometry is not null && !geometry.IsEmpty)
                combinedEnvelope.ExpandToInclude(geometry.EnvelopeInternal);
        }
        foreach (var kantenName in kanten)
        {
            var mapElement = viewerView.GetElementByName(kantenName, EObjekttyp.Kante);
            var geometry = mapElement?.GetGeometry();
            if (geometry is not null && !geometry.IsEmpty)
                combinedEnvelope.ExpandToInclude(geometry.EnvelopeInternal);
        }

        if (combinedEnvelope.IsNull) return null;

        // Adds a 5% margin (at least 1 unit) on every side. For example, a 1000 x 200 path gets a
        // 50 margin and becomes 1100 x 300.
        var originalBufferDistance = Math.Max(Math.Max(combinedEnvelope.Width, combinedEnvelope.Height) * 0.05, 1d);
        combinedEnvelope.ExpandBy(originalBufferDistance);

        // Side length of the square: the larger buffered dimension times 1.6, but at least 300. In
        // the example above this is 1100 * 1.6 = 1760. A 10 x 4 path gets a margin of 1, becomes
        // 12 x 6, and is raised to a side of 300.
        var exportedBufferDistance = Math.Max(Math.Max(combinedEnvelope.Width, combinedEnvelope.Height) * ExportContextZoomOutFactor, MinimumExportExtentLength);
        var centerX = (combinedEnvelope.MinX + combinedEnvelope.MaxX) / 2d;
        var centerY = (combinedEnvelope.MinY + combinedEnvelope.MaxY) / 2d;
        var half = exportedBufferDistance / 2d;
        // Recentres the extent as a square so that it matches the square 837 x 837 bitmap without
        // distortion.
        combinedEnvelope = new Envelope(centerX - half, centerX + half, centerY - half, centerY + half);

        var oldX = viewerView.Map.X;
        var oldY = viewerView.Map.Y;
        var oldWidth = viewerView.Map.ExtentWidth;
        var oldHeight = viewerView.Map.ExtentHeight;

        // The viewpoint is positioned by its top-left corner (MinX, MaxY) together with its width
        // and height.
        viewerView.SetViewpoint(combinedEnvelope.MinX, combinedEnvelope.MaxY, combinedEnvelope.Width, combinedEnvelope.Height);
        try
        {
            return await viewerView.GetBitmapAsync(837, 837, combinedEnvelope.MinX, combinedEnvelope.MaxY, combinedEnvelope.Width, combinedEnvelope.Height);
        }
        finally
        {
            // Restores the user's previous viewpoint even if rendering throws.
            viewerView.SetViewpoint(oldX, oldY, oldWidth, oldHeight);
        }
    }

    /// <summary>
    /// Returns null when the edge is found in none of the tables. Otherwise the profile parameters,
    /// together with a fresh DataAccess, go to the drawing helper.
    /// </summary>
    public PointCollection? GetCrossSection(string kante)
    {
        var table = FindTableForKante(kante);
        if (table == null) return null;
        var parameters = GetParameters(table, kante);
        if (parameters == null) return null;
        var drawingHelper = new CrossSectionDrawingHelper(new DataAccess());
        return drawingHelper.GetCrossSectionPolygon(parameters);
    }

    public bool IsOpenCrossSection(string kante)
    {
        var table = FindTableForKante(kante);
        if (table == null) return false;
        var profiltyp = GetProfiltyp(table, kante);
        return profiltyp == EProfiltyp.Trapez ||
               profiltyp == EProfiltyp.RechteckOffen ||
               profiltyp == EProfiltyp.Doppeltrapez ||
               profiltyp == EProfiltyp.Halbschale
            ;
    }

    /// <summary>
    /// The tables are searched in this fixed order and the first one containing a row with that
    /// Name wins, so an edge name that also appears in a later table resolves to the earlier table.
    /// Returns null if no table matches.
    /// </summary>
    private string FindTableForKante(string kante)
    {
        var tables = new List<string>();
        tables.Add("ROHR");
        tables.Add("QREGLER");
        tables.Add("HREGLER");
        tables.Add("WEHR");
        tables.Add("SCHIEBER");
        tables.Add("GRUNDSEITENAUSLASS");
        foreach (var table in tables)
        {
            var sql = $"SELECT Name FROM {table} WHERE Name = '{EscapeSql(kante)}'";
            using (var dataReader = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(sql))
            {
                if (dataReader.Read())
                {
                    return table;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Falls back to the enum's zero value when the row is not found.
    /// </summary>
    private EProfiltyp GetProfiltyp(string table, string kante)
    {
        var sql = $"SELECT Profiltyp FROM {table} WHERE Name = '{EscapeSql(kante)}'";
        using (var dataReader = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(sql))
        {
            if (dataReader.Read())
            {
                var profiltyp = (EProfiltyp)dataReader.GetInt32(0);
                return profiltyp;
            }
        }
        return 0;
    }

    /// <summary>
    /// If no row is read, the returned object keeps its default values rather than being null.
    /// Geometrie1 is read as a non-nullable value, while the other geometry columns and the
    /// special-profile reference map DBNull to null.
    /// </summary>
    private KanteProfilParameters GetParameters(string table, string kante)
    {
        var result = new KanteProfilParameters();
        var sql = $"SELECT Profiltyp, Geometrie1, Geometrie2, Geometrie3, Geometrie4, SonderprofilbezeichnungRef FROM {table} WHERE Name = '{EscapeSql(kante)}'";
        using (var dataReader = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(sql))
        {
            if (dataReader.Read())
            {
                result.Profiltyp = (EProfiltyp)dataReader.GetInt32(0);
                result.Geometrie1 = dataReader.GetDouble(1);
                result.Geometrie2 = dataReader.IsDBNull(2) ? null : dataReader.GetDouble(2);
                result.Geometrie3 = dataReader.IsDBNull(3) ? null : dataReader.GetDouble(3);
                result.Geometrie4 = dataReader.IsDBNull(4) ? null : dataReader.GetDouble(4);
                result.SonderprofilId = dataReader.IsDBNull(5) ? null : dataReader.GetInt32(5);
            }
        }

        // Only slide gates carry an opening width, so the extra query runs for SCHIEBER alone and
        // the value stays null for every other table.
        if (table == "SCHIEBER")
        {
            sql = $"SELECT MaxOeffnungsweite FROM {table} WHERE Name = '{EscapeSql(kante)}'";
            using (var dataReader = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(sql))
            {
                if (dataReader.Read())
                {
                    result.SchieberOeffnungsweite = dataReader.IsDBNull(0) ? null : dataReader.GetDouble(0);
                }
            }
        }

        return result;
    }
}
