/*
 * Post-processes areas after a network import, in one of two ways chosen by the import type. For
 * an import from an AutoCAD drawing, it looks for a .dwg next to the imported database and copies
 * the area geometries from it into the current drawing. It then uses the returned handle map to
 * point each area at its new polyline, sets the area type from the layer name and redraws the
 * area. For any other import type, it checks and splits the new geometries as multipolygons;
 * catchment areas first get a standard layer when their layer fails the check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.ExtranIO;
using Evdania.Gips.AcadUtils;
using Evdania.Gips.Einzugsflaechen;
using Evdania.Gips.FunctionObjects.DataObjects;
using Evdania.Gips.UI.MessageHandling;
using Evdania.Gips.UI.ViewModel.Settings;
using Evdania.Gips.UI.ViewModel.ViewModelUtils;
using System.IO;
using System.Windows.Forms;
using Evdania.Gips.Properties;
using Evdania.Gis.Base.Geom;
using Evdania.Extran.Data.DataObjects.Flaeche;
using Evdania.Basestructures.Geometries;
using Gips.Interface;
using EFlaechentyp = global::Gips.Interface.EFlaechentyp;

namespace Evdania.Gips
{
	/// <summary>
	/// Holds the project whose data and network receive the imported areas, and handles the
	/// import-finished events for plain areas and for catchment areas.
	/// </summary>
	internal class NetzImportFinished
	{
		private GipsProject _project;
		private HE_Editor.Core.NetzImportFinishedEventArgs _args;

		public NetzImportFinished(GipsProject projekt)
		{
			_project = projekt;
		}

		public void NetzImportFinished_Flaeche(HE_Editor.Core.NetzImportFinishedEventArgs args)
		{
			// A drawing import copies geometry instead of splitting it, so the split step below is
			// skipped for it.
			if (args.NetzImportType == HE_Editor.Core.ENetzImport.AusAutoCadZeichnung)
			{
				NetzImportFinished_FlaecheAusDwg(args);
				return;
			}

			MultiPolygonUsage.CheckFlaechenGeometrieAndSplit<FlaecheDO>(_project.Daten, args.NewEntities);
		}

		public void NetzImportFinished_FlaecheAusDwg(HE_Editor.Core.NetzImportFinishedEventArgs args)
		{
			if (args is null)
			{
				return;
			}

			_args = args;

			// The new entities are assumed to be FlaecheDO; each one is cast lazily when a query
			// below enumerates it.
			IEnumerable<FlaecheDO> newFlaechen = args.NewEntities.Cast<FlaecheDO>();

			// Only polygonal areas that have a drawing handle take part in the geometry copy and
			// handle remapping.
			var importierteFlaechen = newFlaechen
			   .Where(flaeche => flaeche.IstPolygonalflaeche.HasValue && flaeche.IstPolygonalflaeche.Value && flaeche.Handle.HasValue)
			   .Cast<IGipsObjectExt>()
			   .ToList();

			// GipsHandle zurücksetzen. GipsHandle gibt es nur, wenn die Flächen einzeln in eine Flächengruppe kopiert werden.
			newFlaechen.Where(flaeche => !flaeche.IstPolygonalflaeche.HasValue || flaeche.IstPolygonalflaeche.HasValue && !flaeche.IstPolygonalflaeche.Value).ToList().ForEach(fl =>
			{
				fl.GipsObjectExt_Handle = null;
				fl.GipsObjectExt_LastHandle = null;
			});

			// The drawing must sit next to the database with the same base name, e.g. "netz.idbf"
			// gives "netz.dwg".
			string dwgFileToGeometryImport = Path.ChangeExtension(args.DatabaseName, "dwg");
			// Without the drawing, the import only logs a message and stops, so the areas keep
			// their old handles. For plain areas, the non-polygonal handle reset above has already
			// run.
			if (!File.Exists(dwgFileToGeometryImport))
			{
				Evdania.IO.Logger.Log.Message(
								Evdania.Gips.Properties.Resources.KeinGeometrieImportFuerFlaechen + " " +
								string.Format(Evdania.Gips.Properties.Resources.FileXNotFound, dwgFileToGeometryImport));
				return;
			}

			var handler = new CopyGeometryBetweenDatabasesHandlerForFlaeche(_project, args.DatabaseName);

			var handleMap =
			_project.Netz.CopyFlaechenGeometrienBetweenDatabases(
				dwgFileToGeometryImport, importierteFlaechen, handler);

			// Must run after the copy, because handleMap only exists once the geometries are in
			// the current drawing.
			RemapHandles(importierteFlaechen, handleMap);

			if (args.ShowMessage)
			{
				MessageBox.Show(Resources.FlImportAbgeschlossen);
			}
		}

		public void NetzImportFinished_GipsEinzugsflaeche(HE_Editor.Core.NetzImportFinishedEventArgs args)
		{
			if (args.NetzImportType == HE_Editor.Core.ENetzImport.AusAutoCadZeichnung)
			{
				NetzImportFinished_GipsEinzugsflaecheAusDwg(args);
				return;
			}
			foreach (GipsEinzugsflaecheDO eff in args.NewEntities)
			{
				// Null entries are skipped. Areas whose layer fails the project check are moved to
				// the standard layer before splitting.
				if (eff != null && !eff.CheckLayer(_project))
				{
					eff.SetStandardLayer(true);
				}
			}

			MultiPolygonUsage.CheckFlaechenGeometrieAndSplit<GipsEinzugsflaecheDO>(_project.Daten, args.NewEntities);
		}

		public void NetzImportFinished_GipsEinzugsflaecheAusDwg(HE_Editor.Core.NetzImportFinishedEventArgs args)
		{
			if (args is null)
			{
				return;
			}

			_args = args;

			string dwgFileToGeometryImport = Path.ChangeExtension(args.DatabaseName, "dwg");
			if (!File.Exists(dwgFileToGeometryImport))
			{
				Evdania.IO.Logger.Log.Message(
								Evdania.Gips.Properties.Resources.KeinGeometrieImportFuerFlaechen + " " +
								string.Format(Evdania.Gips.Properties.Resources.FileXNotFound, dwgFileToGeometryImport));
				return;
			}

			// Unlike the plain-area path, every new entity takes part here, with no polygonal or
			// handle filter.
			var importierteFlaechen = args.NewEntities.Cast<IGipsObjectExt>().ToList();

			var handler = new CopyGeometryBetweenDatabasesHandlerForGipsEinzugsflaeche(_project, args.DatabaseName);

			var handleMap =
				_project.Netz.CopyFlaechenGeometrienBetweenDatabases(
					dwgFileToGeometryImport, importierteFlaechen, handler);

			RemapHandles(importierteFlaechen, handleMap);

			if (args.ShowMessage)
			{
				MessageBox.Show(Resources.FlImportAbgeschlossen);
			}
		}

		/// <summary>
		/// handleMap maps each old drawing handle to the new handle and the layer name of the
		/// copied geometry.
		/// </summary>
		private void RemapHandles(
			List<IGipsObjectExt> importierteFlaechen,
			Dictionary<Autodesk.AutoCAD.DatabaseServices.Handle, Tuple<Autodesk.AutoCAD.DatabaseServices.Handle, string>> handleMap)
		{
			foreach (IGipsObjectExt entity in importierteFlaechen)
			{
				// Entities without a handle have no source geometry and are left unchanged.
				if (!entity.GipsObjectExt_Handle.HasValue)
				{
					continue;
				}
				// The stored handle value is wrapped as an AutoCAD Handle, so it can be looked up
				// as a key in handleMap.
				var handle = new Autodesk.AutoCAD.DatabaseServices.Handle(entity.GipsObjectExt_Handle.Value);
				if (handleMap.ContainsKey(handle))
				{
					var newHandleAndLayer = handleMap[handle];
					EFlaechentyp? gipsFlaechentyp = null;
					if (entity is FlaecheDO flaecheDO)
					{
						// For plain areas, the type comes from the target layer name. If the layer
						// maps to no type, the entity is skipped entirely and keeps its old
						// handle.
						gipsFlaechentyp = EinzelFlaechenManager.GipsFlaechentypByLayername(newHandleAndLayer.Item2);
						if (!gipsFlaechentyp.HasValue)
						{
							continue;
						}
						flaecheDO.GipsFlaechentyp = gipsFlaechentyp.Value;
						entity.GipsObjectExt_Handle = handleMap[handle].Item1.Value;
					}
					entity.GipsObjectExt_Handle = handleMap[handle].Item1.Value;

					// Hier müssen jetzt die Flächen beschriftet werden!
					if (entity is IFlaeche flaeche)
					{
						entity.GipsObjectExt_Handle = handleMap[handle].Item1.Value;
						// For catchment areas, gipsFlaechentyp stays null, so only the polyline
						// link is set, without an area type.
						_project.Netz.SetFlaechenPolylinie(
							flaeche,
							entity.GipsObjectExt_Handle,
							gipsFlaechentyp,
							null);
					}
				}
			}
		}
	}
}
