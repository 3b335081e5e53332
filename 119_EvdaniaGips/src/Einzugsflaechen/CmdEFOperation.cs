using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Evdania.Basestructures;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips.Properties;
using Evdania.Gis.Base;
using Evdania.IO.Logger;
using NetTopologySuite.Geometries;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Autodesk.AutoCAD.ApplicationServices;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;

namespace Evdania.Gips.Einzugsflaechen
{
	internal abstract class CmdEFOperation
	{
		// Anzahl der Nachkommastellen bei der Flächengrößen-Speicherung
		protected const int FractionalDigitsFlaechenGroesse = 4;

		// Suffixe für die Flächennamenserweiterung von befestigten und unbefestigten Flächen
		protected const string FlaechenNameBefestigtSuffix = "_B";
		protected const string FlaechenNameUnbefestigtSuffix = "_U";

		protected const ENeigungsklasse DefaultNeigungsklasse = ENeigungsklasse.eins;

		protected GipsProject _projekt;

		protected AbflussParameterDO _befParameter; // Parameterdatensatz für Kalkulation bef. Flächen
		protected AbflussParameterDO _befParameterBak; // Ausgansparameterdatensatz der bef. Fläche
		protected AbflussParameterDO _unbefParameter; // Parameterdatensatz für Kalkulation unbef. Flächen
		protected AbflussParameterDO _unbefParameterBak; // Ausgansparameterdatensatz der unbef. Fläche
		public static bool ErrorFlag;

		/// <summary>
		/// Holt die Clipper-Polygon-Geometrien der übergebenen Flächen
		/// </summary>
		/// <param name="flaechen">übergebene Flächen</param>
		/// <returns>Liste Clipper-Polygone</returns>
		protected List<Polygon2> CreateClipperGeometryFromFlaeche(List<IFlaeche> flaechen)
		{
			return flaechen.Select(CreateClipperGeometryFromFlaeche).ToList();
		}

		/// <summary>
		/// Holt die Clipper-Polygon-Geometrien der übergebenen Flächen
		/// </summary>
		/// <param name="flaechen">übergebene Flächen</param>
		/// <param name="multiPolygonsOk"></param>
		/// <returns>Liste Clipper-Polygone</returns>
		protected List<Polygon2> CreateClipperGeometryFromFlaecheMP(List<IFlaeche> flaechen, ref bool multiPolygonsOk)
		{
			var polygons = new List<Polygon2>();
			// Starts true and turns false once a split failure has been shown, so the dialog
			// appears at most once per call across all areas.
			bool showMessage = true;
			flaechen.ForEach(ent => polygons.AddRange(CreateClipperGeometryFromFlaecheMP(ent, ref showMessage)));
			// multiPolygonsOk is only ever cleared here, never set to true, so the caller must
			// initialise it.
			if (!showMessage) { multiPolygonsOk = false; }
			return polygons;
		}

		/// <summary>
		/// Holt die Clipper-Polygon-Geometrie der übergebene Fläche
		/// </summary>
		/// <param name="flaeche">übergebene Fläche</param>
		/// <returns>Clipper-Polygon</returns>
		protected Polygon2 CreateClipperGeometryFromFlaeche(IFlaeche flaeche)
		{
			return ClipperHelper.CreateClipperPolygon(flaeche.GetFlaechenVertices());
		}

		/// <summary>
		/// Holt die Clipper-Polygon-Geometrie der übergebene Fläche
		/// </summary>
		/// <param name="flaeche">übergebene Fläche</param>
		/// <returns>Clipper-Polygon</returns>
		protected List<Polygon2> CreateClipperGeometryFromFlaecheMP(IFlaeche flaeche, ref bool showMessage)
		{
			var result = new List<Polygon2>();
			// An area without geometry contributes no polygon rather than failing.
			if (flaeche.Geometry == null) return result;
			try
			{
				// Multipart or holed areas are split into simple polygons; otherwise only the
				// first polygon of the collection is used.
				if (Acad2DotSpatial.IsMultipartOrDonut(flaeche))
				{
					var polygons = GeometryUtils.SplitMultipolygonWithoutDonuts2Polygon(flaeche.Geometry);
					// A null split result means the area could not be split; it is reported and
					// skipped, so the result may hold fewer polygons than areas.
					if (polygons == null)
					{
						showMessage = CantSplitMultipolygon(showMessage, flaeche);
					}
					else
					{
						result.AddRange(polygons.Select((polygon) => { return CreateClipperGeometryFromPolygon(polygon); }));
					}
				}
				else
				{
					result.Add(CreateClipperGeometryFromPolygon(((GeometryCollection)flaeche.Geometry).Geometries[0] as Polygon));
				}
			}
			catch (Exception e)
			{
				MessageBox.Show(GipsProject.ObjektName(flaeche as EvdaniaObjektDO) + " " + e.Message, "GIPS");
				Logger.Log.Message(e);
				Logger.Log.Message("bei CmdEFOperation.CreateClipperGeometryFromFlaecheMP");
				Logger.Log.Message("bei Objekt " + GipsProject.ObjektName(flaeche as EvdaniaObjektDO));
				Logger.Log.Message("bei Geometry " + flaeche.Geometry);
			}
			return result;
		}

		/// <summary>
		/// Erstellt die Clipper-Polygon-Geometrie des übergebenen Polygons
		/// </summary>
		/// <param name="polygon"></param>
		/// <returns>Clipper-Polygon</returns>
		protected Polygon2 CreateClipperGeometryFromPolygon(Polygon polygon)
		{
			return ClipperHelper.CreateClipperPolygon(polygon.Coordinates);
		}

		/// <summary>
		/// Gibt die zugehörige Haltung und die Geometrie als Clipper-Polygon der als übergebenen Fläche im Acad-Modell zurück
		/// </summary>
		/// <param name="haltungsflaecheId"></param>
		/// <returns></returns>
		protected Tuple<RohrDO, Polygon2> GetGeometrieAcadFlaeche(ObjectId haltungsflaecheId)
		{
			var vertices = GeometryHelper.GetVerticesForPolyline(haltungsflaecheId);
			var haltungsName = EinzugsflaechenManager.GetHaltungsZuordnungXD(haltungsflaecheId);
			// The pipe is looked up by the name stored in the drawing entity; the tuple may carry
			// a null pipe if no pipe has that name.
			var haltung = _projekt.Daten.GetByName<RohrDO>(haltungsName);
			var clipperVertices = ClipperHelper.CreateClipperPolygon(vertices);

			var result = new Tuple<RohrDO, Polygon2>(haltung, clipperVertices);
			return result;
		}

		/// <summary>
		/// Gibt die zugehörige Haltung und die Geometrie als Clipper-Polygon der als übergebenen Datenbank-Fläche im Modell zurück
		/// </summary>
		/// <param name="flaeche"></param>
		/// <returns></returns>
		protected Tuple<RohrDO, Polygon2> GetGeometrieAcadFlaeche(IFlaeche flaeche)
		{
			var clipperVertices = CreateClipperGeometryFromFlaeche(flaeche);
			var result = new Tuple<RohrDO, Polygon2>(flaeche.HaltungRef, clipperVertices);
			return result;
		}

		/// <summary>
		/// Gibt den Layer der als übergebenen ObjectId im Acad-Modell zurück (optimiert wegen Commit)
		/// </summary>
		/// <param name="id"></param>
		protected string GetLayerForObjectId(ObjectId id)
		{
			var tr = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction();
			// Opening with the erased flag allows the layer of an erased entity to be read.
			var getObject = tr.GetObject(id, OpenMode.ForRead, true) as Entity;
			var layer = getObject?.Layer;
			// The transaction only reads the layer; committing ends it.
			tr.Commit();
			return layer;
		}

		/// <summary>
		/// Gibt die zugehöriges Haltungen und die jeweilige Geometrie als Clipper-Polygon der als übergebenen Flächen im Acad-Modell zurück
		/// </summary>
		/// <param name="haltungsflaechenIds"></param>
		/// <returns></returns>
		protected List<Tuple<RohrDO, Polygon2>> GetGeometrieAcadFlaeche( IEnumerable<ObjectId> haltungsflaechenIds)
		{
			// Each step keeps the previous tuple, so the final select uses a.Item1.Item1.Item2 for
			// the vertices and a.Item2 for the pipe looked up by the assigned name.
			List<Tuple<ObjectId, Point2d[]>> polyline2d = haltungsflaechenIds.Select(
				haltungsflaecheId =>
					new Tuple<ObjectId, Point2d[]>(haltungsflaecheId,
					GeometryHelper.GetVerticesForPolyline(haltungsflaecheId))).ToList();

			List<Tuple<Tuple<ObjectId, Point2d[]>, string>> haltung = polyline2d.Select(
				a => new Tuple<Tuple<ObjectId, Point2d[]>, string>(a, EinzugsflaechenManager.GetHaltungsZuordnungXD(a.Item1))).ToList();

			List<Tuple<Tuple<Tuple<ObjectId, Point2d[]>, string>, RohrDO>> haltung2 = haltung.Select(
				a => new Tuple<Tuple<Tuple<ObjectId, Point2d[]>, string>, RohrDO>(a, _projekt.Daten.GetByName<RohrDO>(a.Item2))).ToList();

			List<Tuple<RohrDO, Polygon2>> result = haltung2.Select(
				a => new Tuple<RohrDO, Polygon2>(a.Item2, ClipperHelper.CreateClipperPolygon(a.Item1.Item1.Item2))).ToList();

			return result;
		}

		/// <summary>
		/// Gibt die Geometrien als Clipper-Polygone der übergebenen Flächen zurück
		/// </summary>
		/// <param name="flaechen"></param>
		/// <returns></returns>
		protected List<Tuple<RohrDO, Polygon2>> GetClipperGeometrieAcadFlaeche(IEnumerable<IFlaeche> flaechen)
		{
			return flaechen.Select(flaeche => new Tuple<RohrDO, Polygon2>(flaeche.HaltungRef, CreateClipperGeometryFromFlaeche(flaeche))).ToList();
		}

		/// <summary>
		/// Gibt die Geometrien als Clipper-Polygone der übergebenen Flächen zurück
		/// </summary>
		/// <param name="flaechen"></param>
		/// <returns></returns>
		protected List<Tuple<RohrDO, Polygon2>> GetClipperGeometrieMP(IEnumerable<IFlaeche> flaechen)
		{
			bool showMessage = true;
			var geometries = new List<Tuple<RohrDO, Polygon2>>();
			foreach (var flaeche in flaechen)
			{
				try
				{
					if (flaeche.Geometry != null)
					{
						if (Acad2DotSpatial.IsMultipartOrDonut(flaeche))
						{
							var splittedMPolygons = GeometryUtils.SplitMultipolygonWithoutDonuts2Polygon(flaeche.Geometry);
							if (splittedMPolygons == null)
							{
								showMessage = CantSplitMultipolygon(showMessage, flaeche);
							}
							else
							{
								geometries.AddRange(splittedMPolygons.Select((polygon) => {
									return new Tuple<RohrDO, Polygon2>(
										flaeche.HaltungRef,
										CreateClipperGeometryFromPolygon(polygon));
								}));
							}
						}
						else
						{
							geometries.Add(new Tuple<RohrDO, Polygon2>(
								flaeche.HaltungRef,
								CreateClipperGeometryFromPolygon(((GeometryCollection)flaeche.Geometry).Geometries[0] as Polygon)));
						}
					}
				}
				catch (Exception e)
				{
					MessageBox.Show(GipsProject.ObjektName(flaeche as EvdaniaObjektDO) + " " + e.Message, "GIPS");
					Logger.Log.Message(e);
					Logger.Log.Message("bei CmdEFOperation.GetClipperGeometrieMP");
					Logger.Log.Message("bei Objekt " + GipsProject.ObjektName(flaeche as EvdaniaObjektDO));
					Logger.Log.Message("bei Geometry " + flaeche.Geometry);
				}
			}

			// After all areas are processed, any failed split aborts the whole result with an
			// exception, even though the other geometries were collected.
			if (!showMessage)
			{
				throw new MPolygonNotOkException();
			}

			return geometries;
		}

		/// <summary>
		/// Always logs the specific message; shows the general dialog only while showMessage is
		/// still true, and returns false once it has been shown.
		/// </summary>
		private static bool CantSplitMultipolygon(bool showMessage, IFlaeche flaeche)
		{
			string message = GipsProject.ObjektName(flaeche as EvdaniaObjektDO) + ". " + Resources.CmdEFOperation_CantSplitMPolygon_SpecificMessage + "\n";
			message += GipsProject.ObjektName(flaeche.HaltungRef) + ". " + Resources.CmdEFOperation_CantSplitMPolygon_SpecificMessage2;
			Logger.Log.Message(message);
			if (showMessage)
			{
				MessageBox.Show(Resources.CmdEFOperation_FehlerhafteWerteDurchMPolygone_Meldung + "\n" +
								Resources.CmdEFOperation_FehlerhafteWerteDurchMPolygone_Meldung1 + "\n" +
								Resources.CmdEFOperation_FehlerhafteWerteDurchMPolygone_Meldung2,
					Resources.CmdEFOperation_FehlerhafteWerteDurchMPolygone);
				showMessage = false;
			}
			return showMessage;
		}

		/// <summary>
		/// Gibt die Geometrien der übergebenen Flächen zurück
		/// </summary>
		/// <param name="flaechen"></param>
		/// <returns></returns>
		protected List<Tuple<RohrDO, MultiPolygon>> GetGeometrieFlaeche(IEnumerable<IFlaeche> flaechen)
		{
			return flaechen.Select(flaeche => new Tuple<RohrDO, MultiPolygon>(flaeche.HaltungRef, flaeche.Geometry)).ToList();
		}

		/// <summary>
		/// Aktualisiert das Modell anhand der Ergebnisse
		/// </summary>
		/// <param name="resultCollection"></param>
		protected void UpdateModelFromResults(ConcurrentDictionary<RohrDO, Tuple<double, double>> resultCollection, string kommentar = "")
		{
			foreach (var value in resultCollection)
			{
				// Befestigte Fläche im Modell suchen
				UpdateModel(_projekt.Daten.GetByName<FlaecheDO>(value.Key.Name + FlaechenNameBefestigtSuffix), value.Key, true, value.Value.Item1, kommentar);
				// Unbefestigte Fläche im Modell suchen
				UpdateModel(_projekt.Daten.GetByName<FlaecheDO>(value.Key.Name + FlaechenNameUnbefestigtSuffix), value.Key, false, value.Value.Item2, kommentar);
			}

			// The sorted list is written only in internal builds and has no effect on the model
			// update.
			if (HelperClassBase.GIPS8Intern())
			{
				var sorted = resultCollection.ToList();
				var comparer = new UpdateComparer();
				sorted.Sort(comparer);

				comparer.Write(sorted);
			}
		}

		protected bool HasNoticableSize(double area)
		{
			// Sizes arrive in square metres and are divided by 10000 to hectares; the threshold
			// 1E-5 ha equals 0.1 m², so for example 0.05 m² counts as no noticeable size, and the
			// sign is ignored.
			return Math.Abs(area / 10000) > 1E-5; // größer 0,1 m²
		}

		/// <summary>
		/// Aktualisiert die als übergebene Fläche und erzeugt die fehlende Fläche im Modell anhand der übergebenen Informationen
		/// </summary>
		/// <param name="flaeche"></param>
		/// <param name="haltung"></param>
		/// <param name="bef"></param>
		/// <param name="size"></param>
		protected void UpdateModel(FlaecheDO flaeche, RohrDO haltung, bool bef, double size, string kommentar, string suffix = "")
		{
			bool hasNoticableSize = HasNoticableSize(size);
			if (flaeche == null)
			{
				// A missing record is created only for a noticeable size, so zero or tiny results
				// never add records.
				if (hasNoticableSize)
				{
					CreateFlaeche(haltung, size, bef, kommentar, suffix);
				}
			}
			else
			{
				// An existing record below the threshold is deleted only when EvdaniaSystem is
				// set; otherwise it is kept and updated with the small size.
				if (!hasNoticableSize && flaeche.EvdaniaSystem != null)
				{
					_projekt.Daten.Delete(flaeche);
					_projekt.Netz.UpdateEntities(new List<EvdaniaObjektDO> { flaeche }, false);
				}
				else { UpdateExistingFlaeche(flaeche, haltung, bef, size, kommentar); }
			}
		}

		/// <summary>
		/// Aktualisiert die übergebenen Fläche im Modell anhand der übergebenen Informationen
		/// </summary>
		/// <param name="flaeche"></param>
		/// <param name="haltung"></param>
		/// <param name="bef"></param>
		/// <param name="size"></param>
		/// <param name="kommentarOverride"></param>
		protected void UpdateExistingFlaeche(FlaecheDO flaeche, RohrDO haltung, bool bef, double size, string kommentarOverride = "")
		{
			// The handler is detached while the fields are set, so these assignments do not each
			// raise a network update; it is attached only around the Redraw toggle below.
			flaeche.PropertyChanged -= _projekt.Netz.aPropertyChangedEventHandler;
			flaeche.IstPolygonalflaeche = false;
			flaeche.Neigungsklasse = DefaultNeigungsklasse;
			// Stored in hectares rounded to four decimals, e.g. 12345.6 m² becomes 1.2346.
			flaeche.Groesse = Math.Round(size / 10000, FractionalDigitsFlaechenGroesse);
			flaeche.Kommentar = kommentarOverride.Length > 0 ? kommentarOverride : Resources.VerschneidungKommentarText;
			flaeche.HaltungRef = haltung;
			if (bef && _befParameter != null)
			{
				flaeche.ParametersatzRef = _befParameter;
			}
			if (!bef && _unbefParameter != null)
			{
				flaeche.ParametersatzRef = _unbefParameter;
			}

			flaeche.PropertyChanged += _projekt.Netz.aPropertyChangedEventHandler;
			// Toggling Redraw false then true with the handler attached makes exactly one change
			// notification reach the network for this object.
			flaeche.Redraw = false;
			flaeche.Redraw = true;
			flaeche.PropertyChanged -= _projekt.Netz.aPropertyChangedEventHandler;

			// The pipe gets the same single notification so its display reflects the changed area.
			haltung.PropertyChanged += _projekt.Netz.aPropertyChangedEventHandler;
			haltung.Redraw = false;
			haltung.Redraw = true;
			haltung.PropertyChanged -= _projekt.Netz.aPropertyChangedEventHandler;
		}

		/// <summary>
		/// Erstellt im Modell die als übergebene Fläche mit der übergebenen Haltung an neuer Stelle
		/// </summary>
		/// <param name="haltung"></param>
		/// <param name="size"></param>
		/// <param name="bef"></param>
		/// <param name="kommentarOverride"></param>
		/// <param name="nameSuffix"></param>
		protected void CreateFlaeche(RohrDO haltung, double size, bool bef, string kommentarOverride = "", string nameSuffix = "")
		{
			var f = new FlaecheDO
			{
				Name = haltung.Name + (bef ? FlaechenNameBefestigtSuffix : FlaechenNameUnbefestigtSuffix) + nameSuffix,
				Kommentar = kommentarOverride.Length > 0 ? kommentarOverride : Resources.VerschneidungKommentarText,
				Neigungsklasse = DefaultNeigungsklasse,
				IstPolygonalflaeche = false,
				HaltungRef = haltung,
				Groesse = size / 10000,
				GipsFlaechentyp = global::Gips.Interface.EFlaechentyp.Verschneidung,
				Flaechentyp = bef ? EFlaechentyp.Abflusswirksam : EFlaechentyp.Abflusslos,
			};
			if (bef && _befParameter != null)
			{
				f.ParametersatzRef = _befParameter;
			}
			if (!bef && _unbefParameter != null)
			{
				f.ParametersatzRef = _unbefParameter;
			}
			f.PropertyChanged += _projekt.Netz.aPropertyChangedEventHandler;
			f.Redraw = false;
			f.Redraw = true;
			f.PropertyChanged -= _projekt.Netz.aPropertyChangedEventHandler;

			haltung.PropertyChanged += _projekt.Netz.aPropertyChangedEventHandler;
			haltung.Redraw = false;
			haltung.Redraw = true;
			haltung.PropertyChanged -= _projekt.Netz.aPropertyChangedEventHandler;
			_projekt.Daten.AddNew(f);
		}

		protected bool ResultExistsInModel(ConcurrentBag<EinzeleinleiterDO> resultCollection)
		{
			// True if at least one result name already exists in the model.
			return resultCollection.Any(item => _projekt.Daten.GetByName<EinzeleinleiterDO>(item.Name) != null);
		}

		/// <summary>
		/// Aktualisiert das Modell aus den Ergebnissen
		/// </summary>
		/// <param name="resultCollection"></param>
		/// <param name="kommentar"></param>
		protected void UpdateModelFromResults(ConcurrentBag<Tuple<RohrDO, double>> resultCollection, string kommentar)
		{
			foreach (var value in resultCollection)
			{
				UpdateModel(value, kommentar);
			}
		}

		/// <summary>
		/// Aktualisiert das Modell für die als übergebene Haltung mit der Fläche
		/// </summary>
		/// <param name="t"></param>
		/// <param name="kommentar"></param>
		protected void UpdateModel(Tuple<RohrDO, double> t, string kommentar)
		{
			var alt = "";

			if (!string.IsNullOrWhiteSpace(t.Item1.Kommentar))
			{
				alt = t.Item1.Kommentar;
			}

			// kommentar is a format string whose {0} receives the computed value.
			var newComment = string.Format(kommentar, t.Item2);

			if (!string.IsNullOrWhiteSpace(alt))
			{
				newComment += string.Format(" (" + Resources.alt + ": {0})", alt);
			}
			// Comments are cut to 199 characters, which can drop the end of the older comment
			// appended above.
			newComment = newComment.Length > 199 ? newComment.Substring(0, 199) : newComment;
			t.Item1.Kommentar = newComment;
		}

		/// <summary>
		/// Aktualisiert das Modell mit den Ergebnissen
		/// </summary>
		/// <param name="resultCollection"></param>
		protected void UpdateModelFromResults(ConcurrentBag<EinzeleinleiterDO> resultCollection, string kommentar = "")
		{
			foreach (var value in resultCollection)
			{
				UpdateModel(value, kommentar);
			}

			if (HelperClassBase.GIPS8Intern())
			{
				var sorted = resultCollection.ToList();
				var comparer = new UpdateComparer();
				sorted.Sort(comparer);

				comparer.Write(sorted);
			}
		}

		/// <summary>
		/// Aktuallisiert das Modell für den übergebenen Einzeleinleiter mit dem Kommentar
		/// </summary>
		/// <param name="eel"></param>
		/// <param name="kommentar"></param>
		/// <param name="suffix"></param>
		protected void UpdateModel(EinzeleinleiterDO eel, string kommentar, string suffix = "")
		{
			// Vorher löschen falls geändert
			var t = _projekt.Daten.GetByName<EinzeleinleiterDO>(eel.Name);
			if (t != null)
			{
				// The handler is attached before deletion so the network is notified of the
				// removal.
				t.PropertyChanged += _projekt.Netz.aPropertyChangedEventHandler;
				_projekt.Daten.Delete(t);
			}
			eel.Kommentar = kommentar;
			_projekt.Daten.AddNew(eel);
		}
	}
}
