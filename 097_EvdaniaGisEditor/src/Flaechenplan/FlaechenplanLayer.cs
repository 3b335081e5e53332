/*
 * Shows the surface-plan polygons on a DotSpatial map layer, with one feature per
 * FlaechenplanFlaeche added by the generator and attribute columns Name, Visible, HaltungId, Typ
 * and Flaeche. The symbology has one category per Typ, and each matches only rows with Visible
 * true, so features are hidden by writing false into that column rather than by removing them.
 * During batch visibility updates, the generator sets IgnoreApplyScheme so that name-change
 * notifications do not reapply the scheme once per feature. ApplyFilter then recomputes Visible
 * for every row and redraws once.
 */
using DotSpatial.Controls;
using DotSpatial.Data;
using DotSpatial.Symbology;
using Evdania.Gis.Editor.Flaechenplan;
using Evdania.Gis.Interfaces;
using Evdania.Gis.UI;
using Evdania.Gis.UI.Properties;
using Evdania.IO.Logger;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using FeatureSet = DotSpatial.Data.FeatureSet;
using FeatureType = DotSpatial.Data.FeatureType;
using Resources = Evdania.Gis.Editor.Properties.Resources;

namespace Evdania.Gis.Editor.Flaechenplan
{
	internal sealed class FlaechenplanLayer : EvdaniaBaseDynamicFeatureLayer
	{
		private readonly EvdaniaLayerManager m_layerManager;

		public FlaechenplanLayer(EvdaniaLayerManager layerManager)
		{
			m_layerManager = layerManager;

			// The set takes its geometry type from the FeatureType override, so every feature is a
			// polygon.
			featureSet = new FeatureSet(FeatureType);
			layer = new MapPolygonLayer(featureSet)
			{
				LegendText = Name,
				SelectionEnabled = false
			};

			AddColumn("Name", typeof(string));
			AddColumn("Visible", typeof(bool));
			AddColumn("HaltungId", typeof(int));
			AddColumn("Typ", typeof(FlaechenplanFlaecheTyp));
			AddColumn("Flaeche", typeof(double));

			SetDynamicVisibility(6000);

			SetupContextMenu();

			SetDefaultSymbology();
		}

		#region public interface

		/// <summary>
		/// Falls back to an empty string so the legend text and the feature-table dialog title are
		/// never null.
		/// </summary>
		protected string Name => Resources.Flaechenplan ?? "";

		protected override FeatureType FeatureType => FeatureType.Polygon;

		public override IFeatureLayer Layer => layer;

		public bool IgnoreApplyScheme { get; set; }

		#endregion public interface

		#region Methods

		public IFeature Add(IGeometrieObjekt geoObjekt)
		{
			IFeature result = null;

			// Check if object is of type FlaechenplanFlaeche.
			if (!(geoObjekt is FlaechenplanFlaeche fpf))
			{
				return result;
			}

			var geometry = geoObjekt.GetGeometry();
			result = featureSet.AddFeature(geometry);
			// Keyed by the object's Id so that OnPropertyChanged and the generator's Delete calls
			// can find this feature again.
			dictFeatureById.Add(geoObjekt.Id, result);

			// Removing before adding keeps a single subscription when the same object is added
			// again after a regeneration.
			fpf.PropertyChanged -= OnPropertyChanged;
			fpf.PropertyChanged += OnPropertyChanged;

			result.DataRow["Name"] = fpf.Name;
			result.DataRow["Visible"] = fpf.Visible;
			result.DataRow["HaltungId"] = fpf.HaltungId;
			result.DataRow["Typ"] = fpf.Typ;
			result.DataRow["Flaeche"] = fpf.Flaeche;

			return result;
		}

		public void Clear()
		{
			featureSet.Features.Clear();
			dictFeatureById.Clear();
		}

		#endregion Methods

		private void SetupContextMenu()
		{
			// Items are removed from the highest index down so each removal leaves the earlier
			// indices unchanged; the renames below use the shortened list's indices.
			layer.ContextMenuItems.RemoveAt(7);
			layer.ContextMenuItems.RemoveAt(5);
			layer.ContextMenuItems.RemoveAt(0);

			layer.ContextMenuItems[0].Name = UI.Properties.Resources.ZoomToLayer;
			layer.ContextMenuItems[1].Name = UI.Properties.Resources.DynamicVisibility;
			layer.ContextMenuItems[3].Name = UI.Properties.Resources.MenuBeschriftung;
			layer.ContextMenuItems[3].MenuItems[0].Name = UI.Properties.Resources.MenuEigenschaften;
			layer.ContextMenuItems[3].MenuItems[1].Name = UI.Properties.Resources.DynamicVisibility;
			layer.ContextMenuItems[4].Name = UI.Properties.Resources.MenuEigenschaften;

			layer.ContextMenuItems.Insert(5, new SymbologyMenuItem(UI.Properties.Resources.FeatureTable, MenuHandler_FeatureTable));
		}

		private void MenuHandler_FeatureTable(object sender, EventArgs arsg)
		{
			var dlg = new UI.FrmFeatureTable()
			{
				FeatureSet = featureSet,
				LayerName = Name
			};
			dlg.Icon = m_layerManager.Icon;
			dlg.Show();
		}

		private void SetDefaultSymbology()
		{
			layer.Symbology.ClearCategories();
			var psl = (PolygonScheme)layer.Symbology;

			// Typ is compared with the enum's integer value, and the Visible condition makes rows
			// with false match no category, so they are not drawn.
			AddCategory(psl, $"{"Typ"} = {(int)FlaechenplanFlaecheTyp.Unbefestigt} and [Visible] = true", Editor.Properties.Resources.UnbefFlaeche, Color.LightGreen, Color.DarkGreen);
			AddCategory(psl, $"{"Typ"} = {(int)FlaechenplanFlaecheTyp.Befestigt} and [Visible] = true", Editor.Properties.Resources.BefFlaeche, Color.LightGray, Color.DarkSlateGray);
			AddCategory(psl, $"{"Typ"} = {(int)FlaechenplanFlaecheTyp.OhneAbfluss} and [Visible] = true", Editor.Properties.Resources.OhneAbfluss, Color.Red, Color.DarkRed);

			layer.ApplyScheme(psl);
		}

		private void AddCategory(PolygonScheme polygonScheme, string expression, string legendText, Color fillColor, Color borderColor)
		{
			// Alpha 128 makes the fill half transparent so that layers underneath show through.
			fillColor = Color.FromArgb(128, fillColor.R, fillColor.G, fillColor.B);
			var categoryUnbebaut = new PolygonCategory(new PolygonSymbolizer())
			{
				FilterExpression = expression,
				LegendText = legendText
			};
			categoryUnbebaut.Symbolizer.SetFillColor(fillColor);
			categoryUnbebaut.Symbolizer.OutlineSymbolizer.Strokes.Add(new SimpleStroke(1.0, borderColor));
			polygonScheme.AddCategory(categoryUnbebaut);
		}

		#region Event handling

		private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (!(sender is FlaechenplanFlaeche fpf))
			{
				return;
			}

			dictFeatureById.TryGetValue(fpf.Id, out var feature);
			// No feature is found once Clear or Delete has dropped the entry while the object
			// still raises events.
			if (feature == null)
			{
				return;
			}

			feature.DataRow["Name"] = fpf.Name;
			// The generator's UpdateNetzfilter sets this flag, then applies the scheme once at the
			// end.
			if (!IgnoreApplyScheme)
			{
				ApplyScheme();
			}
		}

		#endregion Event handling

		public override void ApplyFilter(GetVisibleFunc func)
		{
			// BeginLoadData and EndLoadData suspend DataTable notifications and index upkeep while
			// every row is rewritten.
			featureSet.DataTable.BeginLoadData();
			foreach (DataRow row in featureSet.DataTable.Rows)
			{
				var haltungsId = (int)row["HaltungID"];
				// The callback receives the row's haltung id; for example, GetVisibility returns
				// false for an id that has no surfaces.
				row["Visible"] = func(haltungsId);
			}
			featureSet.DataTable.EndLoadData();

			layer.ApplyScheme(layer.Symbology);
			layer.LabelLayer?.CreateLabels();
			Refresh(true);
		}
	}
}
