using System;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips.Properties;
using Evdania.IO.Exceptions;
using Evdania.IO.Logger;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Evdania.Gips
{
	/// <summary>
	/// Class for old project import.
	/// </summary>
	/// <remarks>
	/// Befehl um Altprojektflächen zu übernehmen.
	/// </remarks>
	internal partial class CmdAltProjektFlaechenuebernahme
	{
		/// <summary>
		///	Represents the gips project.
		///	</summary>
		private GipsProject _projekt;

		/// <summary>
		/// Manager für Gips5-Flächen.
		/// </summary>
		private readonly Gips5Flaechen _gips5FlaechenManager;

		/// <summary>
		/// Liste aller Gips5-Flächen-Layer.
		/// </summary>
		private List<string> _allGips5AreaLayers;

		/// <summary>
		///	Liste der verfügbaren Layer.
		///	</summary>
		private HashSet<string> _availableLayers;

		/// <summary>
		/// Flag, ob es sich um ein Gips5-Projekt handelt.
		/// </summary>
		private bool _isGips5Project;

		/// <summary>
		/// Initialisiert eine neue Instanz.
		/// </summary>
		public CmdAltProjektFlaechenuebernahme()
		{
			_projekt = null;

			_gips5FlaechenManager = new Gips5Flaechen();
		}

		/// <summary>
		///	Initialisiert die Felder für den Import.
		///	</summary>
		///	<param name="dwgFileName">Der Name der DWG-Datei.</param>
		private void Init(string dwgFileName)
		{
			// Must run first: the version decides which legacy layer names are searched and
			// created in the following steps.
			_isGips5Project = TryGetGipsVersionFromDrawing(dwgFileName).Equals(GipsVersion.Gips5);
			_allGips5AreaLayers = _gips5FlaechenManager.GetAllGips5AreaLayerNames(_isGips5Project).ToList();

			// Filled by LoadAreaLayerFromExtDb with the layers that actually had copied entities;
			// DoPostImportLayerMove later works only on what is left in it.
			_availableLayers = new HashSet<string>();
		}

		/// <summary>
		///	Does the import work.
		///	</summary>
		///	<param name="projekt">Das Projekt.</param>
		///	<param name="dwgFileName">Der Name der DWG-Datei.</param>
		///	<param name="deleteSourceLayersAndRemainingEntities">Falls true, werden die alten Layer und verbleibende Entitäten gelöscht.</param>
		///	<param name="beQuiet">Falls true, werden keine Nachrichtenboxen angezeigt.</param>
		public void Do(GipsProject projekt, string dwgFileName,
			bool deleteSourceLayersAndRemainingEntities = true, bool beQuiet = false)
		{
			bool showMsgWarning = false;
			_projekt = projekt;
			try
			{
				Init(dwgFileName);

				// Layers are created before the copy so every legacy area layer exists in the
				// current drawing.
				PrepareImportLayers();

				LoadAreaLayerFromExtDb(dwgFileName);

				// Area conversion expects lightweight polylines, so copied 2D polylines are
				// converted first; a failure surfaces as PolylineConversionException.
				Convert2dPolylinesToLwPolylines(GetAvailableGips5AreaLayer());

				var myGips5Flaechen = new Gips5Flaechen();

				foreach (var areaType in (EGips5Flaechentyp[])
					 Enum.GetValues(typeof(EGips5Flaechentyp)))
				{
					var gips5FlaechenName = myGips5Flaechen.GipsLegacyLayerName(areaType, _isGips5Project);

					// Area types that need a data object are turned into Gips 7 areas here, and
					// their layer is removed from _availableLayers so the later layer move skips
					// it.
					if (FlaechenTypEnum.NeedsDO(areaType))
					{
						var flaechenuebernahme = new Flaechenuebernahme(_projekt);
						// Hier findet die eigentliche Flächenübernahme statt
						flaechenuebernahme.ConvertPolyline2Areas(
							gips5FlaechenName,
							EinzelFlaechenManager.FromGips5ToGips7ToEAlleFlaechen(
								areaType),
							true,
							false);

						// The source layer and anything left on it are deleted after conversion.
						LayerManager.DeleteLayerWithAllEntities(gips5FlaechenName);
						_availableLayers.Remove(gips5FlaechenName);
					}
				}

				DoPostImportLayerMove();
			}
			catch (LoadDrawingDatabaseException e)
			{
				showMsgWarning = true;
				var msg = Resources
							  .CmdAltProjektUebernahme_FehlerBeimLadenDerOriginalZeichnung +
						  " " + e.Message;
				Log.Message(msg);
				MessageBox.Show(msg);
			}
			catch (PolylineConversionException)
			{
				showMsgWarning = true;

				var msg = Resources.CmdAltProjektUebernahme_FehlerBeimKonvertierenDerPolylinien;
				Log.Message(msg);
				MessageBox.Show(msg);
			}
			catch (System.Exception e)
			{
				// A locked drawing file is recognised only by this text in the exception message.
				if (e.Message.Contains("eFileSharingViolation"))
				{
					MessageBox.Show(Resources.CmdAltProjektUebernahme_FehlerBeimOeffnen);
					Log.Message(Resources.CmdAltProjektUebernahme_FehlerBeimOeffnen);
				}
				else
				{
					MessageBox.Show(
						Resources.CmdAltProjektUebernahme_FehlerBeiProjektkonvertierung + " \n " +
						e.StackTrace);
					Log.Message(Resources
										   .CmdAltProjektUebernahme_FehlerBeiProjektkonvertierung);
				}
				Log.Message(e);
			}
			finally
			{
				// The summary warning appears only after a load or polyline-conversion error, and
				// only when not quiet.
				if (showMsgWarning &&
					!beQuiet)
				{
					MessageBox.Show(Resources
										.CmdAltProjektUebernahme_FehlerOderWarnungMeldung);
				}
			}
		}

		/// <summary>
		///	Führt die Post-Import-Layer-Verschiebung durch.
		///	</summary>
		private void DoPostImportLayerMove()
		{
			foreach (var layerToMove in _availableLayers)
			{
				var layer = new GipsLayerDO();
				layer.Name = _gips5FlaechenManager.MapGipsLegcyTo7GipsAreaLayerName(layerToMove);
				// Layers whose name contains "FLUR" get colour 7, all others 136.
				layer.ColorIndex = layerToMove.Contains("FLUR")
									   ? (short)7
									   : (short)136;
				layer.CreateOnDemand = false;
				layer.Kommentar = layerToMove;
				layer.DisplayText = layerToMove.Replace(GipsLayer.Praefix_GIPS, string.Empty);

				// The prefix is stripped for the display text; "FLAECHE" gets a resource text,
				// every other name is capitalised, e.g. "HOCHPUNKT" becomes "Hochpunkt".
				if (layer.DisplayText == "FLAECHE")
				{
					layer.DisplayText = Resources.Einzugsflaeche_HF;
				}
				else
				{
					// Fails on an empty display text, i.e. a layer name equal to the prefix alone.
					var tx = layer.DisplayText.Substring(0, 1).ToUpper();
					tx += layer.DisplayText.Substring(1).ToLower();
					layer.DisplayText = tx;
				}

				layer.Objekttyp = global::Gips.Interface.Gips7Classes.Gips7Flaeche;
				_projekt.Daten.AddNew(layer);
				_projekt.Netz.CreateLayer(layer);

				var destLayer = _gips5FlaechenManager.MapGipsLegcyTo7GipsAreaLayerName(layerToMove);

				// Drop XData for non halt einzugsflaechen
				if (!destLayer.Equals("GIPS_HALTUNGSFLAECHE"))
				{
					DropXDataForAllEntitiesOnLayer(layerToMove);
				}

				MoveEntityBetweenLayers(layerToMove, destLayer);

				// Runs after the move, so only entities that were not Polyline or Circle are
				// deleted with the old layer.
				LayerManager.DeleteLayerWithAllEntities(layerToMove);
			}

			// Only Gips 5 drawings carry catchment areas to convert; Gips 4 gets a notice instead.
			if (_isGips5Project)
			{
				ConvertToGips7XData("GIPS_HALTUNGSFLAECHE",
					global::Gips.Interface.EGipsEinzugsflaechenTyp.HF);
			}
			else
			{
				// Es gibt keine HF bei Gips 4
				MessageBox.Show(Resources.CmdAltProjektFlaechenuebernahmeKeineHFUebernahmeAusGips4);
			}
		}

		/// <summary>
		///	Bereitet die Import-Layer vor.
		///	</summary>
		private void PrepareImportLayers()
		{
			foreach (var areaType in (EGips5Flaechentyp[])
				 Enum.GetValues(typeof(EGips5Flaechentyp)))
			{
				LayerManager.CreateLayerIfNotExists(_gips5FlaechenManager.
						GipsLegacyLayerName(areaType, _isGips5Project));
			}
		}

		/// <summary>
		///	Versucht, die Gips-Version aus der DWG-Datei zu bestimmen.
		///	</summary>
		///	<param name="dwgFilePath">Der Pfad zur DWG-Datei.</param>
		///	<returns>Die Gips-Version.</returns>
		private GipsVersion TryGetGipsVersionFromDrawing(string dwgFilePath)
		{
			var myDatabase = new Autodesk.AutoCAD.DatabaseServices.Database(false, true);

			using (myDatabase)
			{
				try
				{
					// A read failure is shown and logged but not rethrown, so the layer table
					// check below then decides, usually by throwing.
					myDatabase.ReadDwgFile(dwgFilePath, FileShare.Read, false, string.Empty);
				}
				catch (System.Exception e)
				{
					MessageBox.Show("Can't read file " + dwgFilePath);
					Log.Message(
						"Fehler in CmdAltProjektFlaechenuebernahme.TryGetGipsVersionFromDrawing"
					);
					Log.Message(e);
				}

				using (var trx = myDatabase.TransactionManager.StartTransaction())
				{
					var lt = trx.GetObject(myDatabase.LayerTableId, OpenMode.ForRead) as LayerTable;

					if (lt is null)
					{
						throw new Exception(Resources
								.CmdAltProjektFlaechenuebernahmeFehlerBeimDurchsuchenDesDokuments);
					}

					// "HALTUNG" is tested before "GIPS_HALTUNG"; a drawing with both is treated as
					// Gips 4. A drawing with neither throws.
					if (lt.Has("HALTUNG"))
					{
						return GipsVersion.Gips4;
					}

					if (lt.Has("GIPS_HALTUNG"))
					{
						return GipsVersion.Gips5;
					}

					throw new Exception(Resources.CmdAltProjektFlaechenuebernahmeFehlerBeimDurchsuchenDesDokuments);
				}
			}
		}

		/// <summary>
		///	Verschiebt Entitäten zwischen Layern.
		///	</summary>
		///	<param name="sourceLayer">Der Quell-Layer.</param>
		///	<param name="destLayer">Der Ziel-Layer.</param>
		private void MoveEntityBetweenLayers(string sourceLayer, string destLayer)
		{
			var acadDoc = Application.DocumentManager.MdiActiveDocument;
			var trxMgr = acadDoc.Database.TransactionManager;

			using (acadDoc.LockDocument())
			{
				using (var tr = trxMgr.StartTransaction())
				{
					var allObjIds = LayerManager.GetAllEntitiesFromLayer(sourceLayer);

					foreach (ObjectId objId in allObjIds)
					{
						var ent = tr.GetObject(objId, OpenMode.ForWrite) as Entity;
						// Only polylines and circles are moved; other entities stay on the source
						// layer.
						if (ent is Polyline ||
							ent is Circle)
						{
							ent.Layer = destLayer;
						}
					}

					tr.Commit();
				}
			}
		}

		/// <summary>
		///	Entfernt die GIPS-XData (alten und neuen Stils) aller Entitäten eines Layers.
		///	</summary>
		///	<param name="layer">Der Layer.</param>
		private void DropXDataForAllEntitiesOnLayer(string layer)
		{
			var acadDoc = Application.DocumentManager.MdiActiveDocument;
			var xData = new GipsXData();

			using (acadDoc.LockDocument())
			using (var tr = acadDoc.Database.TransactionManager.StartTransaction())
			{
				foreach (ObjectId objId in LayerManager.GetAllEntitiesFromLayer(layer))
				{
					if (tr.GetObject(objId, OpenMode.ForWrite) is Entity ent)
					{
						xData.RemoveOldXD(ent);
						xData.RemoveXD(ent);
					}
				}

				tr.Commit();
			}
		}

		/// <summary>
		///	Conversion from txt-Db files to Gips7 XDs.
		///	</summary>
		///	<param name="layer">The layer to convert.</param>
		///	<param name="typ">The type of the layer.</param>
		private void ConvertToGips7XData(string layer, global::Gips.Interface.EGipsEinzugsflaechenTyp typ)
		{
			var allEntitiesOnLayer = LayerManager.GetAllEntitiesFromLayer(layer);

			using (var trx = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
			{
				bool problemWhileReadingXData = false;
				foreach (ObjectId entId in allEntitiesOnLayer)
				{
					var gips4Name = string.Empty;
					Entity entity = null;
					try
					{
						// Any failure while reading or removing the Gips 5 XData is ignored,
						// leaving gips4Name empty.
						entity =
							trx.GetObject(entId, OpenMode.ForWrite) as Entity;

						// Read XD from Gips 5
						var xDat = new GipsXData();
						xDat.ReadEntityXDGips5(entity);
						gips4Name = xDat.Name;
						// Finaly drop XData
						xDat.RemoveOldXD(entity);
					}
					catch
					{
					}


					try
					{
						_projekt.EinzugsflaechenManager.CreateEinzugsflaeche(entId,
							typ, gips4Name, layer);
					}
					catch (System.Exception)
					{
						// If GetObject itself failed, entity is still null here and the drawing entity
						// cannot be marked.
						Log.Message(string.Format(
							Resources.ApImportXDReadWriteError, entId.Handle));
						// Colour index 1 marks failed entities in the drawing so they can be
						// found.
						if (entity != null)
						{
							entity.ColorIndex = 1;
						}
						problemWhileReadingXData = true;
					}
				}

				trx.Commit();

				if (problemWhileReadingXData)
				{
					MessageBox.Show(Resources.ApImportFehlerBeiFlaechenuebernahme);
				}
			}
		}

		/// <summary>
		///	Lädt die Objekte der Flächen-Layer aus einer externen Zeichnung und fügt sie dem aktuellen Dokument hinzu.
		///	</summary>
		///	<param name="dwgFilePath">Der Pfad zur DWG-Datei.</param>
		private void LoadAreaLayerFromExtDb(string dwgFilePath)
		{
			var sourceDb = new Autodesk.AutoCAD.DatabaseServices.Database(false, true);
			var currentDoc = Application.DocumentManager.MdiActiveDocument;
			var currentDb = currentDoc.Database;

			using (sourceDb)
			{
				sourceDb.ReadDwgFile(dwgFilePath, FileShare.Read, false, string.Empty);

				using (var tr = sourceDb.TransactionManager.StartTransaction())
				{
					var sourceModelSpace = (BlockTableRecord)
						tr.GetObject(sourceDb.CurrentSpaceId, OpenMode.ForRead);

					using (currentDoc.LockDocument())
					{
						using (var currentTrx = currentDb.TransactionManager.StartTransaction())
						{
							var targetModelSpace = (BlockTableRecord)
								currentTrx.GetObject(currentDb.CurrentSpaceId, OpenMode.ForRead);

							var objIdsToCopy = new ObjectIdCollection();

							foreach (ObjectId currentSourceModelSpaceObjectId in sourceModelSpace)
							{
								// Erased objects are still listed in the block table record and
								// must be skipped.
								if (currentSourceModelSpaceObjectId.IsErased)
								{
									continue;
								}

								var ent = tr.GetObject(currentSourceModelSpaceObjectId, OpenMode.ForRead) as Entity;

								if (ent is null)
								{
									continue;
								}

								if (!_allGips5AreaLayers.Contains(ent.Layer))
								{
									continue;
								}

								// Nur 2D-Polylinien und Kreise auf Layern, deren Name "HOCHPUNKT" enthält
								if (ent is Polyline2d ||
									(ent is Circle &&
									 (ent.Layer.Contains("HOCHPUNKT"))))
								{
									_availableLayers.Add(ent.Layer);
									objIdsToCopy.Add(currentSourceModelSpaceObjectId);
								}
							}

							// Copy all Layers, Blocks, and Blockrecords that are referenced from our ObjectIdCollection
							currentDb.WblockCloneObjects(objIdsToCopy, targetModelSpace.Id,
								new IdMapping(), DuplicateRecordCloning.Replace, false);

							currentTrx.Commit();
						}
					}

					tr.Commit();
				}
			}
		}

		/// <summary>
		///	Konvertiert die 2d-Polylinien auf den angegebenen Layern in LW-Polylinien.
		///	</summary>
		///	<param name="layer">Die Liste der Layer.</param>
		private void Convert2dPolylinesToLwPolylines(IEnumerable<string> layer)
		{
			var polylineChecker = new PolylineChecker(Application.DocumentManager.MdiActiveDocument);
			try
			{
				polylineChecker.ConvertToLwPolylines(layer.ToList());
			}
			catch (System.Exception)
			{
				throw new PolylineConversionException();
			}
		}

		/// <summary>
		///	Gibt alle verfügbaren Gips5-Flächen-Layer zurück.
		///	</summary>
		///	<returns>Die verfügbaren Gips5-Flächen-Layer.</returns>
		private IEnumerable<string> GetAvailableGips5AreaLayer()
		{
			var myGips5Flaechen = new Gips5Flaechen();
			return myGips5Flaechen
				.GetAllGips5AreaLayerNames(_isGips5Project)
				.Where(LayerManager.DoesLayerExistInDrawing);
		}

		/// <summary>
		/// Exceptions
		/// </summary>
		private class LayerNotInDrawingException : System.Exception
		{
			public LayerNotInDrawingException() : base()
			{
			}
		}

		private class PolylineConversionException : System.Exception
		{
			public PolylineConversionException() : base()
			{
			}
		}

		private class LoadDrawingDatabaseException : System.Exception
		{
			public LoadDrawingDatabaseException(string message) : base(message)
			{
			}
		}

		private enum GipsVersion
		{
			Gips4 = 0,
			Gips5 = 1
		}
	}
}
