using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using DotSpatial.Controls;
using DotSpatial.Data;
using DotSpatial.Symbology;
using Evdania.Gis.Interfaces;
using Evdania.Gis.UI;

namespace Evdania.Gis.Editor.Zuordnungslinien
{
    /// <summary>
    /// Linienlayer der Zuordnungslinien (Fläche, Regenwasserbehandlung, Außengebiet zu ihrem Ziel);
    /// ein Feature je Linie, über die Id der Quelle gefunden, das Geometrie, Länge und Namen der
    /// Linie über PropertyChanged folgt.
    /// </summary>
    public sealed class ZuordnungslinieLayer : EvdaniaBaseDynamicFeatureLayer, IZuordnungslinieLayer
    {
        private readonly EvdaniaLayerManager m_layerManager;

        public ZuordnungslinieLayer(EvdaniaLayerManager layerManager)
        {
            m_layerManager = layerManager;
            featureSet = new FeatureSet(FeatureType);
            layer = new MapLineLayer(featureSet);
            layer.LegendText = Name;
            layer.SelectionEnabled = false;

            AddColumn("ID", typeof(int));
            AddColumn("Visible", typeof(bool));
            AddColumn("Laenge", typeof(double));
            AddColumn("Typ_Startpunkt", typeof(string));
            AddColumn("Name_Startpunkt", typeof(string));
            AddColumn("Typ_Endpunkt", typeof(string));
            AddColumn("Name_Endpunkt", typeof(string));
            AddColumn("Abflussparameter", typeof(string));
            AddColumn("Flaechentyp", typeof(int));

            layer.Symbology.ClearCategories();
            var scheme = (LineScheme)layer.Symbology;
            var symbolizer = new LineSymbolizer(Color.DimGray, 1.5);
            symbolizer.Strokes[0] = new CartographicStroke(Color.DimGray) { Width = 1.5, DashStyle = DashStyle.Dash };
            layer.Symbolizer = symbolizer;
            // Linien, deren Quelle oder Ziel der Netzfilter ausblendet, treffen keine Kategorie.
            scheme.AddCategory(new LineCategory(symbolizer) { LegendText = Name, FilterExpression = "[Visible] = true" });
            layer.SelectionSymbolizer = new LineSymbolizer(Color.DimGray, Color.Turquoise, 5.5, DashStyle.Dash, LineCap.Flat);
            layer.ApplyScheme(scheme);
        }

        private string Name => nameof(Zuordnungslinie) + "en";

        protected override FeatureType FeatureType => FeatureType.Line;

        public override IFeatureLayer Layer => layer;

        public bool IgnoreApplyScheme { get; set; }

        public bool LegendItemVisible { get => Layer.LegendItemVisible; set => Layer.LegendItemVisible = value; }

        public bool IsVisible { get => Layer.IsVisible; set => Layer.IsVisible = value; }

        public void Refresh()
        {
            base.Refresh(true);
        }

        public void Add(IZuordnungslinie zl)
        {
            if (zl == null)
            {
                return;
            }
            IFeature feature = featureSet.AddFeature(zl.GetGeometry());
            dictFeatureById.Add(zl.Id, feature);
            zl.PropertyChanged -= OnPropertyChanged;
            zl.PropertyChanged += OnPropertyChanged;

            feature.DataRow["ID"] = zl.Id;
            feature.DataRow["Visible"] = zl.Visible;
            feature.DataRow["Laenge"] = (object)zl.Laenge ?? System.DBNull.Value;
            feature.DataRow["Typ_Startpunkt"] = zl.TypStartpunkt;
            feature.DataRow["Name_Startpunkt"] = zl.NameStartpunkt;
            feature.DataRow["Typ_Endpunkt"] = zl.TypEndpunkt;
            feature.DataRow["Name_Endpunkt"] = zl.NameEndpunkt;
            feature.DataRow["Abflussparameter"] = zl.Abflussparameter;
            feature.DataRow["Flaechentyp"] = (object)zl.FlaechenTyp ?? System.DBNull.Value;
        }

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!(sender is IZuordnungslinie linie) || !dictFeatureById.TryGetValue(linie.Id, out IFeature feature))
            {
                return;
            }

            switch (e.PropertyName)
            {
                case nameof(IZuordnungslinie.Geometry):
                    feature.Geometry = linie.GetGeometry();
                    feature.DataRow["Laenge"] = (object)linie.Laenge ?? System.DBNull.Value;
                    feature.DataRow["Typ_Endpunkt"] = linie.TypEndpunkt;
                    Refresh();
                    break;
                case nameof(IZuordnungslinie.NameStartpunkt):
                    feature.DataRow["Name_Startpunkt"] = linie.NameStartpunkt;
                    break;
                case nameof(IZuordnungslinie.NameEndpunkt):
                    feature.DataRow["Name_Endpunkt"] = linie.NameEndpunkt;
                    break;
                case nameof(IZuordnungslinie.Abflussparameter):
                    feature.DataRow["Abflussparameter"] = linie.Abflussparameter;
                    break;
                case nameof(IZuordnungslinie.FlaechenTyp):
                    feature.DataRow["Flaechentyp"] = (object)linie.FlaechenTyp ?? System.DBNull.Value;
                    break;
            }

            if (!IgnoreApplyScheme)
            {
                ApplyScheme();
            }
        }
    }
}
