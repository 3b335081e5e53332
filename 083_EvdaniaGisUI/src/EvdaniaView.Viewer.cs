using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using DotSpatial.Controls;
using DotSpatial.Data;
using DotSpatial.Projections;
using Evdania.Gui.Controls;
using NetTopologySuite.Geometries;

namespace Evdania.Gis.UI
{
    /// <summary>
    /// The members of the map view that the viewer's main form (110) calls on it and no part held: scale, reference
    /// systems, tools, zoom history, search and selection by id, printing and copying the map, the layers' visibility.
    /// </summary>
    public abstract partial class EvdaniaView
    {
        private Dictionary<string, bool> gespeicherteSichtbarkeiten;

        /// <summary>
        /// Scale of the map display (1 : DocScale) at 96 pixels per inch; setting it keeps the centre of the view (a map
        /// without width, or a scale not above 0, leaves the view as it is).
        /// </summary>
        public double DocScale
        {
            get => map.Width > 0 ? map.ViewExtents.Width / (map.Width * 0.0254 / 96.0) : 0;
            set
            {
                if (map.Width <= 0 || map.Height <= 0 || !(value > 0))
                    return;
                Coordinate mitte = map.ViewExtents.Center;
                double breite = value * map.Width * 0.0254 / 96.0;
                double hoehe = breite * map.Height / map.Width;
                map.ViewExtents = new Extent(mitte.X - breite / 2, mitte.Y - hoehe / 2, mitte.X + breite / 2, mitte.Y + hoehe / 2);
            }
        }

        /// <summary>Coordinate reference system of the map; null while none is set.</summary>
        public ProjectionInfo KBS
        {
            get => map.Projection;
            set => map.Projection = value;
        }

        /// <summary>Height reference system of the results.</summary>
        public virtual EHbs HBS { get; set; }

        /// <summary>Objects at the coordinates 0/0 are left out of the view.</summary>
        public virtual bool Ignoriere0Koordinaten { get; set; }

        /// <summary>The objects found by the last search.</summary>
        public List<GefundenesNetzobjekt> ListeGefundenerNetzobjekte2 { get; } = new List<GefundenesNetzobjekt>();

        public void SetPanTool() => map.FunctionMode = FunctionMode.Pan;

        public void SetZoomTool() => map.FunctionMode = FunctionMode.ZoomIn;

        public bool CanZoomToNext() => map.CanZoomToNext;

        public bool CanZoomToPrevious() => map.CanZoomToPrevious;

        /// <summary>Makes the layer manager's selection the map's tool.</summary>
        public void SetSelectFunction() => layerManager.SetSelectFunction();

        /// <summary>Selects the object of this id alone.</summary>
        public void SelectObject(int id)
        {
            map.ClearSelection(out _, true);
            SelectObj(id);
        }

        /// <summary>Zooms to the object of this id.</summary>
        public void ZoomToObj(int id)
        {
            Geometry geometry = layerManager.GetFeatureById(id)?.Geometry;
            if (geometry == null)
                return;
            Envelope env = geometry.EnvelopeInternal;
            ZoomTo(new Extent(env.MinX, env.MinY, env.MaxX, env.MaxY));
        }

        /// <summary>Selects every object whose name holds the search text (case-insensitive); they become ListeGefundenerNetzobjekte2.</summary>
        public void DoSearchAndSelectInNetzansicht(string suchString)
        {
            NetzansichtClearSelection();
            ListeGefundenerNetzobjekte2.Clear();
            if (string.IsNullOrEmpty(suchString))
                return;

            string suche = suchString.ToUpperInvariant();
            foreach (EvdaniaFeatureLayer layer in layerManager.FeatureLayers)
            {
                var ids = new HashSet<int>();
                foreach (IFeature feature in layer.FeatureSet.Features)
                {
                    string name = feature.DataRow["NAME"] as string;
                    if (name == null || !name.ToUpperInvariant().Contains(suche) || !(feature.DataRow["ID"] is int id))
                        continue;
                    ids.Add(id);
                    ListeGefundenerNetzobjekte2.Add(new GefundenesNetzobjekt(name, layer.Layer.LegendText) { Id = id });
                }

                if (ids.Count > 0)
                    layer.Select(ids);
            }

            map.Invalidate();
            UpdateStatus();
        }

        /// <summary>Every named object of the map (its name, layer and id), for the search box.</summary>
        public List<GefundenesNetzobjekt> GetAlleNetzObjekte()
        {
            var liste = new List<GefundenesNetzobjekt>();
            foreach (EvdaniaFeatureLayer layer in layerManager.FeatureLayers)
            {
                foreach (IFeature feature in layer.FeatureSet.Features)
                {
                    if (feature.DataRow["NAME"] is string name && feature.DataRow["ID"] is int id)
                        liste.Add(new GefundenesNetzobjekt(name, layer.Layer.LegendText) { Id = id });
                }
            }
            return liste;
        }

        /// <summary>Remembers which layers are visible.</summary>
        public void StoreVisibilities()
        {
            gespeicherteSichtbarkeiten = new Dictionary<string, bool>();
            foreach (var layer in map.MapFrame.GetAllLayers())
                gespeicherteSichtbarkeiten[layer.LegendText ?? string.Empty] = layer.IsVisible;
        }

        /// <summary>Shows the layers again as StoreVisibilities found them.</summary>
        public void RestoreVisibilities()
        {
            if (gespeicherteSichtbarkeiten == null)
                return;
            foreach (var layer in map.MapFrame.GetAllLayers())
            {
                if (gespeicherteSichtbarkeiten.TryGetValue(layer.LegendText ?? string.Empty, out bool sichtbar))
                    layer.IsVisible = sichtbar;
            }
            map.Invalidate();
        }

        /// <summary>
        /// Shows the objects in their colouring, or in their own colour: hiding clears the colours of the features only, the
        /// objects keep theirs, and showing hands them to the features again.
        /// </summary>
        public void SetEinfaerbungenVisible(bool visible)
        {
            if (visible)
            {
                layerManager.Einfaerben();
                return;
            }

            foreach (EvdaniaFeatureLayer layer in layerManager.FeatureLayers)
            {
                foreach (IFeature feature in layer.FeatureSet.Features)
                {
                    feature.DataRow["Color"] = DBNull.Value;
                    feature.DataRow["ColorLayerName"] = DBNull.Value;
                }
            }
            map.Invalidate();
        }

        /// <summary>Copies the map as a picture to the clipboard.</summary>
        public void SaveToClipboard()
        {
            using (Bitmap bitmap = GetBitmap())
                Clipboard.SetImage(bitmap);
        }

        /// <summary>Prints the map as a picture fitted to the page.</summary>
        public void PrintMap()
        {
            using (Bitmap bitmap = GetBitmap())
            using (var document = new PrintDocument())
            {
                document.PrintPage += (sender, e) =>
                {
                    Rectangle rand = e.MarginBounds;
                    float faktor = Math.Min(rand.Width / (float)bitmap.Width, rand.Height / (float)bitmap.Height);
                    e.Graphics.DrawImage(bitmap, rand.X, rand.Y, bitmap.Width * faktor, bitmap.Height * faktor);
                };
                using (var dialog = new PrintDialog { Document = document, UseEXDialog = true })
                {
                    if (dialog.ShowDialog(Hauptformular) == DialogResult.OK)
                        document.Print();
                }
            }
        }
    }
}
