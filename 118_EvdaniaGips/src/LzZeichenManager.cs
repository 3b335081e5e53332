/*
 * Draws a long-term theme plan into the active CAD drawing. For each event a theme computes, it
 * finds a position, may scale and recolour by thresholds, and draws a filled circle or a ring with
 * an optional label and leader. PrepareLayersForDrawing is meant to run before ZeichneThema: it
 * can erase everything on the configured layers, then makes sure both the project layer objects
 * and the drawing layers exist and are visible. Each drawing helper opens its own transaction on
 * the working database, appends one entity and commits, so entities are written one at a time.
 */
using System;
using System.Collections.Generic;
using Evdania.Basestructures;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips.LangzeitThemenplan;
using Teigha.Colors;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using BLayerTable = Teigha.DatabaseServices.LayerTable;
using BlockTable = Teigha.DatabaseServices.BlockTable;
using LayerTableRecord = Teigha.DatabaseServices.LayerTableRecord;
using TransactionManager = Teigha.DatabaseServices.TransactionManager;

namespace Evdania.Gips
{
	/// <summary>
	/// Enthaelt Funktionen zum Zeichnen eines Langzeitthemenplans
	/// </summary>
	public class LzZeichenManager
	{

		/// <summary>
		/// Theme list read only by PrepareLayersForDrawing; ZeichneThema receives its theme as an
		/// argument instead.
		/// </summary>
		private LzThemenContainer pConfigurationContainer;

		private readonly bool isUeberstau;
		/// <summary>
		/// Project supplying name lookups for groups, SchachtDO entries and GipsLayerDO objects,
		/// plus the network object that creates drawing layers.
		/// </summary>
		private readonly GipsProject _projekt;
		public LzZeichenManager(GipsProject projekt, LzThemenContainer lztw, bool isUeberstau)
		{
			this._projekt = projekt;
			pConfigurationContainer = lztw;
			this.isUeberstau = isUeberstau;
		}


		/// <summary>
		/// Zeichnet ein Thema des Langzeit-Themenplans. <see cref="LzThema"/>
		/// </summary>
		/// <param name="thema"></param>
		/// <returns>Rückgabewert ist nur aus Kompatiblitätsgrunden vorhanden. Der Rückgabewert ist immer <c>true</c></returns>
		public bool ZeichneThema(LzThema thema)
		{
			// wenn es nicht gezeichnet werden soll dann beenden
			if (!thema.ZeichneThema)
			{
				// A skipped theme also returns true, so callers cannot tell a skipped theme from a
				// drawn one.
				return true;
			}
			// die tatsaechlichen Ereignisse bilden
			List<System.Tuple<LzKnotenStauEreignis, string>> ereignisList = thema.CalcResultData();

			double dWert = 0.0;
			int iDurchmesser = thema.InnenDurchmesser;
			int iAussen = thema.AussenDurchmesser;

			// ein Thema 
			foreach (System.Tuple<LzKnotenStauEreignis, string> tupleEintrag in ereignisList)
			{
				// Colour and scale are reset for every event, so a threshold hit by one event does
				// not carry over to the next.
				EvdaniaColor farbe = thema.Farbe;
				double skalier = 1.0;
				LzKnotenStauEreignis eintrag = tupleEintrag.Item1;
				string beschriftung = tupleEintrag.Item2;

				// Beschränkung auf gewählte Gruppe für das Zeichnen
				if (!thema.Beschriftung.ZeichneAlleSchaechte)
				{
					// Group and SchachtDO are looked up by name for every event; events whose node
					// is not in the chosen group are skipped before any drawing.
					GruppeDO gruppe = (GruppeDO)_projekt.Daten.GetByName<GruppeDO>(thema.Beschriftung.Gruppe);
					BusinessEntity fstelle = _projekt.Daten.GetByName<SchachtDO>(eintrag.KnotenName);
					// noch in der Gruppe?
					if (gruppe.Contains(fstelle) == false)
						continue;
				}

				// The three threshold checks are not else-if, so the last one passed wins.
				// Example: with AbWert {10, 20, 30} and a value of 25, indexes 0 and 1 match and
				// scale and colour come from index 1. A value below AbWert[0] keeps the theme
				// colour and scale 1.0. The arrays must hold at least three entries.
				dWert = eintrag.FilterValue;
				if (thema.Skaliere)
				{
					// wert_1
					if (dWert >= thema.AbWert[0])
					{
						skalier = thema.SkalierFaktorAbWert[0];
						farbe = thema.FarbeAbWert[0];
					}

					// wert_2
					if (dWert >= thema.AbWert[1])
					{
						skalier = thema.SkalierFaktorAbWert[1];
						farbe = thema.FarbeAbWert[1];
					}

					// wert_3
					if (dWert >= thema.AbWert[2])
					{
						skalier = thema.SkalierFaktorAbWert[2];
						farbe = thema.FarbeAbWert[2];
					}
				}

				// Without a position the event is skipped entirely: no circle, no ring and no
				// label.
				Point2d? posmarker = GeometricHelper.GetZeichenPositionFuerEreignis(_projekt, eintrag);
				// The theme layer is ensured for every drawn event, so the first event creates it
				// and later calls only re-check it and validate it.
				if (posmarker != null)
				{
					// erzeugen, falls nicht so vorhanden
					this.CreateGipsLayerIfNotExists(thema.LayerName);
					// zeichnen ...
					if (thema.AsKreisRing)
					{
						// Variante: Ring
						ZeichneRing(posmarker.Value.X, posmarker.Value.Y, iDurchmesser * skalier, iAussen * skalier, farbe, thema.LayerName);
					}
					else
					{
						// Variante: 1 Kreis
						ZeichneKreis(posmarker.Value.X, posmarker.Value.Y, iDurchmesser * skalier, farbe, thema.LayerName);
					}

					// The label goes on the label layer, which is created by
					// PrepareLayersForDrawing and not here.
					if (thema.Beschriftung.ZeichneBeschriftung == true)
					{
						// hier wird Beschriftung in den Zeichnungs-Layer geschrieben
						ZeichneBeschriftung(thema.Beschriftung, posmarker, beschriftung);
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Erstellt einen Gips-Layer, sofern noch nicht vorhanden und fügt ihn in den Layer-Manager
		/// </summary>
		private void CreateGipsLayerIfNotExists(string layerName, string displayNameExt = "")
		{
			// The project layer object is looked up by name and created only if absent.
			// displayNameExt is appended to its display text, for example " Beschriftung" for
			// label layers.
			var layer = _projekt.Daten.GetByName<GipsLayerDO>(layerName);
			if (layer == null)
			{
				layer = new GipsLayerDO(_projekt.Daten, layerName, 7, false, null, 0, true)
				{
					DisplayText = "Langzeit-Themenplan" + displayNameExt,
					Objekttyp = global::Gips.Interface.Gips7Classes.TextLayer
				};
				_projekt.Daten.AddNew(layer);
			}
			// The drawing layer is checked separately, so an existing project layer object whose
			// layer is missing from the drawing still gets one.
			if (!LayerManager.DoesLayerExistInDrawing(layerName))
			{
				// Layer erstellen:
				_projekt.Netz.CreateLayer(layer);
			}
			// Validate runs on every path, whether the layer object is new or existing.
			layer.Validate();
		}

		/// <summary>
		/// Adds a layer record directly to the drawing's layer table when the name is absent. The
		/// table is upgraded to write only when adding, and the method returns true whether or not
		/// a layer was added.
		/// </summary>
		private bool CreateLayerIfNotExists(string layerName)
		{
			Database currentDB = Teigha.DatabaseServices.HostApplicationServices.WorkingDatabase;

			using (Teigha.DatabaseServices.Transaction transaction = currentDB.TransactionManager.StartTransaction())
			{

				BLayerTable layer = (LayerTable)transaction.GetObject(currentDB.LayerTableId, OpenMode.ForRead);
				if (!layer.Has(layerName))
				{
					LayerTableRecord newLayer = new LayerTableRecord();
					newLayer.Name = layerName;
					newLayer.IsHidden = false;

					layer.UpgradeOpen();
					layer.Add(newLayer);
					transaction.AddNewlyCreatedDBObject(newLayer, true);

					newLayer.Dispose();

				}
				transaction.Commit();

			}
			return true;
		}

		// Ebene aktivieren
		private bool ActivateLayer(string layerName)
		{
			// Scans every layer record with a case-sensitive name comparison. The first match is
			// unhidden, switched on and committed, and the method returns true. With no match the
			// transaction is disposed without commit and false is returned.
			Database currentDB = Teigha.DatabaseServices.HostApplicationServices.WorkingDatabase;

			using (Teigha.DatabaseServices.Transaction transaction = currentDB.TransactionManager.StartTransaction())
			{

				BLayerTable blayer = (LayerTable)transaction.GetObject(currentDB.LayerTableId, OpenMode.ForRead);
				foreach (ObjectId id in blayer)
				{
					LayerTableRecord layer = (Teigha.DatabaseServices.LayerTableRecord)transaction.GetObject(id, OpenMode.ForRead);
					if (layerName.Equals(layer.Name))
					{
						layer.UpgradeOpen();
						layer.IsHidden = false;
						layer.IsOff = false;

						transaction.Commit();
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Erasing comes first so that the layers created or activated afterwards start empty.
		/// Erasing covers every non-null theme, even those with ZeichneThema off, while creation
		/// and activation cover only themes that will be drawn.
		/// </summary>
		public void PrepareLayersForDrawing()
		{
			// loesche in allen Layers alle Objekte auf Layer
			if (this.pConfigurationContainer.DeleteObjectsOnExistingLayer)
			{
				foreach (LzThema thema in this.pConfigurationContainer.themen)
				{
					if (thema == null)
						continue;
					this.DeleteObjectsOnLayer(thema.LayerName);
					this.DeleteObjectsOnLayer(thema.Beschriftung.LayerName);
				}
			}

			// aktivieren und evtl erzeugen
			foreach (LzThema lzThema in this.pConfigurationContainer.themen)
			{
				if (lzThema == null || !lzThema.ZeichneThema)
				{
					continue;
				}
				this.CreateGipsLayerIfNotExists(lzThema.LayerName);
				this.CreateGipsLayerIfNotExists(lzThema.Beschriftung.LayerName, " Beschriftung");
				// Results of ActivateLayer are ignored, so a layer that is still missing is passed
				// over silently.
				ActivateLayer(lzThema.LayerName);
				ActivateLayer(lzThema.Beschriftung.LayerName);
			}
		}

		private bool DeleteObjectsOnLayer(string layerName)
		{
			Database currentDB = Teigha.DatabaseServices.HostApplicationServices.WorkingDatabase;
			// IDs are collected through an editor selection before the transaction starts. All
			// erasures are then done inside one transaction and become permanent together on
			// commit.
			ObjectIdCollection ids = GetEntitiesOnLayer(layerName);

			using (Transaction transaction = currentDB.TransactionManager.StartTransaction())
			{
				foreach (ObjectId objectId in ids)
				{
					transaction.GetObject(objectId, OpenMode.ForWrite).Erase();
				}

				transaction.Commit();
			}
			return true;
		}


		// Gibt alle Entities, die sich auf dem angegebenen Layer befinden zurück.
		private static ObjectIdCollection GetEntitiesOnLayer(string layerName)
		{
			// SelectAll runs on the active document's editor with a DXF layer-name filter. Any
			// status other than OK, for example when nothing matches, gives an empty collection,
			// so the caller erases nothing.
			Bricscad.EditorInput.Editor ed = Drawing.MdiActiveDocument.Editor;
			Bricscad.EditorInput.SelectionFilter selFilter = new Bricscad.EditorInput.SelectionFilter(new TypedValue[]
			{
				new TypedValue((int)DxfCode.LayerName, layerName)
			});

			// zum selectieren muss kein Layer aktiv sein,
			// daher object ID, start transaction, nicht nöting
			Bricscad.EditorInput.PromptSelectionResult selResult = ed.SelectAll(selFilter);
			if (selResult.Status == Bricscad.EditorInput.PromptStatus.OK)
				return new ObjectIdCollection(selResult.Value.GetObjectIds());

			return new ObjectIdCollection();
		}

		/// <summary>
		/// zeichnet einen gefüllten Kreis auf eine bestehende Zeichnung
		/// </summary>
		/// <param name="dX"></param>
		/// <param name="dY"></param>
		/// <param name="dDurchmesser"></param>
		/// <param name="farbe"></param>
		/// <param name="cLayer"></param>
		/// <returns></returns>
		private bool ZeichneKreis(double dX, double dY, double dDurchmesser, EvdaniaColor farbe, string cLayer)
		{
			// Rückgabewert auf true setzen (Vermeidung des unnötigen Überschreiben in jedem Branch)
			bool ok = true;
			Database db = Teigha.DatabaseServices.HostApplicationServices.WorkingDatabase;

			// The project colour is converted to a CAD colour before the transaction opens.
			Color color = CtrlColorPicker2.GetAcadColor(farbe);

			using (Transaction acTrans = db.TransactionManager.StartTransaction())
			{
				BlockTable acBlkTbl = (BlockTable)acTrans.GetObject(db.BlockTableId, OpenMode.ForRead);

				// The circle is always appended to model space, while the ring, the label and the
				// leaders go to the current space.
				BlockTableRecord acBlkTblRec = (BlockTableRecord)acTrans.GetObject(acBlkTbl[BlockTableRecord.ModelSpace], OpenMode.ForWrite);


				Circle acCirc = new Circle();
				acCirc.Center = new Point3d(dX, dY, 0.0);
				// The radius is half the already scaled diameter. Example: an inner diameter of 8
				// with scale 1.5 gives 12, so the radius is 6.
				acCirc.Radius = (dDurchmesser / 2);
				acCirc.Layer = cLayer;
				acCirc.Color = color;
				acBlkTblRec.AppendEntity(acCirc);
				acTrans.AddNewlyCreatedDBObject(acCirc, true);

				acTrans.Commit();
				acCirc.Dispose();
			}

			return ok;
		}

		/// <summary>
		/// zeichnet einen Ring auf eine bestehende Zeichnung
		/// </summary>
		/// <param name="dX"></param>
		/// <param name="dY"></param>
		/// <param name="dInnen"></param>
		/// <param name="dAussen"></param>
		/// <param name="farbe"></param>
		/// <param name="cLayer"></param>
		/// <returns></returns>
		private bool ZeichneRing(double dX, double dY, double dInnen, double dAussen, EvdaniaColor farbe, string cLayer)
		{
			// The ring is a closed polyline of two half-circle arcs (bulge 1.0) with constant
			// width, running along the mid-radius between the inner and outer circles.
			Color color = CtrlColorPicker2.GetAcadColor(farbe);

			dInnen = dInnen / 2;
			dAussen = dAussen / 2;
			Database db = Teigha.DatabaseServices.HostApplicationServices.WorkingDatabase;
			// Worked example: diameters 4 and 8 give radii 2 and 4, so dWeite is 2 and the
			// mid-radius is 3. The vertices sit at x−3 and x+3, and the width of 2 covers radii 2
			// to 4. With an inner diameter of 0 the band reaches the centre and the ring becomes a
			// filled disc.
			double dWeite = dAussen - dInnen;
			Point2d pt1 = new Point2d(dX - (dInnen + dWeite / 2), dY);
			Point2d pt2 = new Point2d(dX + (dInnen + dWeite / 2), dY);

			Polyline acPoly = new Polyline();
			acPoly.Layer = cLayer;
			acPoly.AddVertexAt(0, pt1, 1.0, dWeite, dWeite);
			acPoly.AddVertexAt(1, pt2, 1.0, dWeite, dWeite);
			// The third vertex repeats pt1 with bulge 0, and Closed then joins the end back to the
			// start.
			acPoly.AddVertexAt(2, pt1, 0.0, dWeite, dWeite);
			acPoly.Closed = true;

			using (Transaction acTrans = db.TransactionManager.StartTransaction())
			{
				BlockTableRecord acBlkTblRec = (BlockTableRecord)acTrans.GetObject(db.CurrentSpaceId, OpenMode.ForWrite);
				acBlkTblRec.AppendEntity(acPoly);
				// The colour is set after AppendEntity, but still inside the transaction before
				// commit.
				acPoly.Color = color;
				acTrans.AddNewlyCreatedDBObject(acPoly, true);
				acTrans.Commit();
				acPoly.Dispose();
			}

			return true;
		}


		/// <summary>
		/// Zeichnet die Beschriftungsanzeite auf den angebenden Layer (zum nächstgelegenen Eckpunkt der Schriftumgebung) 
		/// </summary>
		/// <param name="beschriftung"></param>
		/// <param name="entityLocation"></param>
		/// <param name="extents"></param>
		/// <returns></returns>
		private bool ZeichneBeschriftungsAnzeiger(LzThemaBeschriftung beschriftung, Point2d entityLocation, Teigha.DatabaseServices.Extents3d extents)
		{
			Database db = Teigha.DatabaseServices.HostApplicationServices.WorkingDatabase;
			TransactionManager transManager = db.TransactionManager;

			// Among the four corners of the text extents, the corner closest to the entity wins,
			// compared by squared distance against 10000, that is a distance of 100 units. eps
			// pushes the leader one unit outside the text box.
			double eps = 1.0;
			double minDist = 10000.0;
			Point2d ptMin = new Point2d();
			Point2d ptMax = new Point2d();

			double dist, deltaX, deltaY;
			deltaX = entityLocation.X - extents.MinPoint.X;
			deltaY = entityLocation.Y - extents.MinPoint.Y;
			dist = (deltaX * deltaX) + (deltaY * deltaY);

			// The leader runs from the entity to just outside the winning corner, then along the
			// bottom or top edge to the opposite x. Example: entity at (0,0) and extents
			// (5,5)-(25,10) give squared distances 50, 725, 125 and 650. The lower-left corner
			// wins, so the points are (4,4) and (25,4), an underline beneath the text.
			if (dist < minDist)
			{
				ptMin = new Point2d(extents.MinPoint.X - eps, extents.MinPoint.Y - eps);
				ptMax = new Point2d(extents.MaxPoint.X, extents.MinPoint.Y - eps);
				minDist = dist;
			}

			deltaX = entityLocation.X - extents.MaxPoint.X;
			deltaY = entityLocation.Y - extents.MaxPoint.Y;
			dist = (deltaX * deltaX) + (deltaY * deltaY);
			if (dist < minDist)
			{
				ptMin = new Point2d(extents.MaxPoint.X + eps, extents.MaxPoint.Y + eps);
				ptMax = new Point2d(extents.MinPoint.X, extents.MaxPoint.Y + eps);
				minDist = dist;
			}

			deltaX = entityLocation.X - extents.MinPoint.X;
			deltaY = entityLocation.Y - extents.MaxPoint.Y;
			dist = (deltaX * deltaX) + (deltaY * deltaY);
			if (dist < minDist)
			{
				ptMin = new Point2d(extents.MinPoint.X - eps, extents.MaxPoint.Y + eps);
				ptMax = new Point2d(extents.MaxPoint.X, extents.MaxPoint.Y + eps);
				minDist = dist;
			}

			deltaX = entityLocation.X - extents.MaxPoint.X;
			deltaY = entityLocation.Y - extents.MinPoint.Y;
			dist = (deltaX * deltaX) + (deltaY * deltaY);
			if (dist < minDist)
			{
				ptMin = new Point2d(extents.MaxPoint.X + eps, extents.MinPoint.Y - eps);
				ptMax = new Point2d(extents.MinPoint.X, extents.MinPoint.Y - eps);
				minDist = dist;
			}

			// When no corner lies within 100 units, no leader is drawn and false is returned.
			if (minDist >= 10000.0)
			{
				return false;
			}
			else
			{
				using (Transaction trans = transManager.StartTransaction())
				{
					BlockTableRecord btr = (BlockTableRecord)trans.GetObject(db.CurrentSpaceId, OpenMode.ForWrite);
					Polyline pLine = new Polyline();
					pLine.AddVertexAt(0, new Point2d(entityLocation.X, entityLocation.Y), 0, 0, 0);
					pLine.AddVertexAt(1, ptMin, 0, 0, 0);
					pLine.AddVertexAt(2, ptMax, 0, 0, 0);

					pLine.Layer = beschriftung.LayerName;
					btr.AppendEntity(pLine);
					trans.AddNewlyCreatedDBObject(pLine, true);

					trans.Commit();
					pLine.Dispose();
				}
				return true;
			}
		}

		// zeichnet einen Beschriftungsanzeiger, wenn der Flächeninhalt des mtext nicht abgefragt werden kann
		private bool ZeichneBeschriftungsAnzeiger(LzThemaBeschriftung beschriftung, Point2d? textLocation, Point3d entityLocation, Extents3d extents)
		{
			// Draws a straight line from the text location to the entity. The extents argument is
			// not used, and a null textLocation throws when .Value is read.
			Database db = Teigha.DatabaseServices.HostApplicationServices.WorkingDatabase;
			using (Transaction trans = db.TransactionManager.StartTransaction())
			{
				BlockTableRecord btr = (BlockTableRecord)trans.GetObject(db.CurrentSpaceId, OpenMode.ForWrite);
				Line pLine = new Line(new Point3d(textLocation.Value.X, textLocation.Value.Y, 0), entityLocation);

				pLine.Layer = beschriftung.LayerName;
				btr.AppendEntity(pLine);
				trans.AddNewlyCreatedDBObject(pLine, true);
				trans.Commit();
				pLine.Dispose();
			}
			return true;
		}

		/// <summary>
		/// Ermittelt die ID für den angebenen Textstil
		/// </summary>
		/// <param name="textStil"></param>
		/// <returns></returns>
		private ObjectId GetTextStyleId(string textStil)
		{
			// Finds the first text style whose name matches exactly, case-sensitively. On a match
			// it returns from inside the using block, so the read-only transaction is disposed
			// without commit. ObjectId.Null means no match.
			Database db = Teigha.DatabaseServices.HostApplicationServices.WorkingDatabase;
			using (Transaction trans = db.TransactionManager.StartTransaction())
			{
				SymbolTableEnumerator iter = ((TextStyleTable)trans.GetObject(db.TextStyleTableId, OpenMode.ForRead)).GetEnumerator();
				if (iter != null)
				{
					while (iter.MoveNext())
					{
						TextStyleTableRecord txtstyle = trans.GetObject(iter.Current, OpenMode.ForRead) as TextStyleTableRecord;
						if (txtstyle != null)
						{
							if (txtstyle.Name.Equals(textStil))
							{
								return txtstyle.Id;
							}
						}
					}
				}
				trans.Commit();
			}
			return ObjectId.Null;
		}

		// schreibt die Beschriftung in die Zeichnung
		private bool ZeichneBeschriftung(LzThemaBeschriftung beschriftungsKonfiguration, Point2d? basePoint, string strBeschriftung)
		{
			Color color = CtrlColorPicker2.GetAcadColor(beschriftungsKonfiguration.Farbe);
			// An empty label draws nothing, not even a leader; a null label would throw on
			// .Length.
			if (strBeschriftung.Length == 0)
				return true;

			// The insertion point is the event position shifted by the configured offsets.
			Point3d ptInsert = new Point3d(beschriftungsKonfiguration.OffsetX + basePoint.Value.X, beschriftungsKonfiguration.OffsetY + basePoint.Value.Y, 0);

			MText text = new MText();
			// The \W code sets the MText width factor. The invariant culture keeps a decimal point
			// regardless of locale, so 0.8 becomes "\W0.8;" followed by the label.
			text.Contents = String.Format(System.Globalization.CultureInfo.InvariantCulture, "\\W{0};{1}", beschriftungsKonfiguration.TextBreitenFaktor, strBeschriftung);
			text.Location = ptInsert;
			text.Color = color;
			text.Layer = beschriftungsKonfiguration.LayerName;
			text.TextHeight = beschriftungsKonfiguration.TextHoehenFaktor;
			text.LineSpacingFactor = beschriftungsKonfiguration.TextZeilenAbstandFaktor;
			// Extents are captured here, before the text style below is assigned and before the
			// text joins the database, and the leader is placed from these measurements.
			Extents3d extents = new Extents3d(text.GeometricExtents.MinPoint, text.GeometricExtents.MaxPoint);

			// Schriftstil auswählen
			if (beschriftungsKonfiguration.Schriftstil.Length > 0)
			{
				// A style is applied only if a name is set and found; otherwise the text keeps its
				// default style.
				ObjectId txtId = GetTextStyleId(beschriftungsKonfiguration.Schriftstil);
				if (txtId != ObjectId.Null)
					text.TextStyleId = txtId;
			}

			Database db = Teigha.DatabaseServices.HostApplicationServices.WorkingDatabase;
			using (Transaction trans = db.TransactionManager.StartTransaction())
			{
				BlockTableRecord btr = (BlockTableRecord)trans.GetObject(db.CurrentSpaceId, OpenMode.ForWrite);
				btr.AppendEntity(text);
				trans.AddNewlyCreatedDBObject(text, true);
				trans.Commit();
				text.Dispose();
			}

			if (beschriftungsKonfiguration.ZeichneBeschriftungsanzeiger)
			{
				// The leader starts at the event position, not at the offset insertion point, and
				// its false result is ignored.
				ZeichneBeschriftungsAnzeiger(beschriftungsKonfiguration, basePoint.Value, extents);
			}

			return true;
		}


	}
}
