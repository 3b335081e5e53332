using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gis.Base;
using Evdania.Gis.Editor.Properties;
using Evdania.IO.Logger;
using NetTopologySuite.Geometries;
using NetTopologySuite.Mathematics;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Evdania.Gis.Editor.Flaechenplan
{
	/// <summary>
	/// Keeps one set of map polygons per pipe section, keyed by its id, so a single pipe can be
	/// redrawn or removed without rebuilding the whole layer. It subscribes to every pipe and to
	/// entity add/delete events from its constructor onward.
	/// </summary>
	internal class FlaechenplanGenerator
	{
		private readonly EditorLayerManager m_layerManager;

		public FlaechenplanLayer Layer { get; private set; }

		public EFlaechenplanTyp? LastGeneratedForFlaechenplanTyp { get; private set; }

		/// <summary>
		/// Only changes to these properties trigger a redraw; the non-connected area is read when
		/// drawing but does not trigger one by itself.
		/// </summary>
		private readonly HashSet<string> m_haltungProperties = new()
		{
			nameof(RohrDO.Name),
			nameof(RohrDO.BefestigteFlaeche),
			nameof(RohrDO.UnbefestigteFlaeche),
			nameof(RohrDO.Gesamtflaeche),
		};

		private FlaechenplanCalculator m_calculator;
		/// <summary>
		/// Invariant: every polygon in the layer was added through AddFeatureToDict, so deleting by
		/// pipe id removes all of that pipe's shapes.
		/// </summary>
		private Dictionary<int, List<FlaechenplanFlaeche>> m_flaechenplanFlaecheByHaltungsId;

		public FlaechenplanGenerator(EditorLayerManager layerManager)
		{
			m_layerManager = layerManager;
			m_flaechenplanFlaecheByHaltungsId = new Dictionary<int, List<FlaechenplanFlaeche>>();

			var haltungen = m_layerManager.ExtranSystem.GetList<RohrDO>();
			foreach (var haltung in haltungen)
			{
				haltung.PropertyChanged += HaltungOnPropertyChanged;
			}

			m_layerManager.ExtranSystem.DeletingEntity += ExtranSystemOnDeletingEntity;
			m_layerManager.ExtranSystem.DeletedEntity += ExtranSystemOnDeletedEntity;
			m_layerManager.ExtranSystem.AddingEntity += ExtranSystemOnAddingEntity;
		}

		public void Generate(EFlaechenplanTyp flaechenplanTyp, bool nurFlaechenOhneGeometrie, bool highlightFlaechenOhneAbfluss)
		{
			// Set before drawing so later property changes redraw in the same style;
			// RefreshFeaturesForHaltung does nothing while this is still null.
			LastGeneratedForFlaechenplanTyp = flaechenplanTyp;

			if (Layer == null)
			{
				Layer = new FlaechenplanLayer(m_layerManager);
			}

			// Both the id map and the layer are cleared together so they never hold different sets
			// of shapes.
			m_flaechenplanFlaecheByHaltungsId.Clear();
			Layer.Clear();

			var haltungen = m_layerManager.ExtranSystem.GetList<RohrDO>();

			m_calculator = new FlaechenplanCalculator(nurFlaechenOhneGeometrie, highlightFlaechenOhneAbfluss);

			switch (flaechenplanTyp)
			{
				case EFlaechenplanTyp.Rechtecke:
					ErzeugeRechteckeFuerHaltungen(haltungen);
					break;

				case EFlaechenplanTyp.Tortendiagramme:
					ErzeugeTortendiagrammFuerHaltungen(haltungen);
					break;
			}

			// The layer is created lazily here, so callers of UpdateNetzfilter or Clear need
			// Generate to have run first.
			Layer.Layer!.EditMode = false;
			Layer.ApplyScheme();
		}

		/// <summary>
		/// Erzeugt drei Rechtecke zu den Keys "BefestigteFlaeche", "UnbefestigteFlaeche" und "NichtAngeschlflaeche" der <paramref name="haltung"/>.
		/// Die Rechtecke werden auf der Achse der Haltung positioniert.
		/// </summary>
		/// <param name="haltung"></param>
		private void ErzeugeRechteckFuerHaltung(RohrDO haltung)
		{
			if (haltung == null)
			{
				return;
			}

			// Gesamtfläche der Haltung neu berechnen
			haltung.BerechneGesamtflaeche();

			double befestigteFlaecheQm = ha_to_m2(haltung.BefestigteFlaeche);
			double unbefestigteFlaecheQm = ha_to_m2(haltung.UnbefestigteFlaeche);
			double nichtAngeschlFlaecheQm = ha_to_m2(haltung.NichtAngeschlflaeche);
			double gesamtFlaecheQm = befestigteFlaecheQm + unbefestigteFlaecheQm + nichtAngeschlFlaecheQm;
			// Totals under 0.01 m² draw nothing; this also avoids dividing by zero in the shares
			// below.
			if (gesamtFlaecheQm < 0.01)
			{
				return;
			}

			var vektorHaltung = KnotenToVector2D(haltung.SchachtUntenRef!);
			if (vektorHaltung == null)
			{
				return;
			}

			var vektorSchacht = KnotenToVector2D(haltung.SchachtObenRef!);
			if (vektorSchacht == null)
			{
				return;
			}

			// Vektor vom oberen zum unteren Schacht
			var vecR = vektorHaltung.Subtract(vektorSchacht);

			// Rechteck auf Achse der Haltung aufspannen
			double anteilBefestigt = befestigteFlaecheQm / gesamtFlaecheQm;
			double anteilNichtAngeschl = nichtAngeschlFlaecheQm / gesamtFlaecheQm;
			double haltungsBreite = vecR.Length();

			var rLaengeBefestigt = anteilBefestigt * haltungsBreite;
			var rLaengeNichtAngeschl = anteilNichtAngeschl * haltungsBreite;
			// The unpaved length is the remainder, so the three pieces together span exactly the
			// pipe length. Example: 100 m pipe, 600 m² paved of 1000 m² total gives 60 m paved.
			var rLaengeUnbefestigt = haltungsBreite - rLaengeBefestigt - rLaengeNichtAngeschl;

			// Normaleinheitsvektor
			var vecN = new Vector2D(-vecR.Y, vecR.X);
			// Rotating the pipe direction by 90° gives the side offset; a zero-length pipe makes
			// this and the widths below undefined, and the resulting exception is logged by the
			// caller.
			vecN = vecN.Normalize();

			// Längeneinheitsvektor, steht orthogonal zu Normaleinheitsvektor
			var vecL = vecR.Normalize();

			// Rechteck befestigt / angeschlossen.
			if (!rLaengeBefestigt.Equals(0.0))
			{
				var vecValidBefestigt = vecL.Multiply(rLaengeBefestigt);
				// Width is area divided by length, halved because the rectangle extends to both
				// sides of the axis. Example: 600 m² over 60 m is 10 m wide, 5 m each side.
				var vecValidBefestigtNormale = vecN.Multiply(BerechneRechteckBreite(befestigteFlaecheQm, rLaengeBefestigt) / 2.0);
				var befestigtGeometry = ErzeugeRechteckFeature(haltung, vecValidBefestigt, vecValidBefestigtNormale, vektorSchacht, FlaechenplanFlaecheTyp.Befestigt, befestigteFlaecheQm);

				AddFeatureToDict(haltung.Id, befestigtGeometry);
				Layer.Add(befestigtGeometry);
			}

			// Rechteck unbefestigt
			if (!rLaengeUnbefestigt.Equals(0.0))
			{
				var vecValidUnbefestigt = vecL.Multiply(rLaengeUnbefestigt);
				var vecValidUnbefestigtNormale = vecN.Multiply(BerechneRechteckBreite(unbefestigteFlaecheQm, rLaengeUnbefestigt) / 2.0);
				var unbefestigtGeometry = ErzeugeRechteckFeature(
					haltung,
					vecValidUnbefestigt,
					vecValidUnbefestigtNormale,
					vektorSchacht.Add(vecL.Multiply(rLaengeBefestigt)),
					FlaechenplanFlaecheTyp.Unbefestigt,
					unbefestigteFlaecheQm);

				AddFeatureToDict(haltung.Id, unbefestigtGeometry);
				Layer.Add(unbefestigtGeometry);
			}

			// Rechteck nicht angeschlossen
			if (!rLaengeNichtAngeschl.Equals(0.0))
			{
				var vecValidNichtAngeschl = vecL.Multiply(rLaengeNichtAngeschl);
				var vecValidNichtAngeschlNormale = vecN.Multiply(BerechneRechteckBreite(nichtAngeschlFlaecheQm, rLaengeNichtAngeschl) / 2.0);
				var nichtAngeschlGeometry = ErzeugeRechteckFeature(
					haltung,
					vecValidNichtAngeschl,
					vecValidNichtAngeschlNormale,
					vektorSchacht.Add(vecL.Multiply(rLaengeBefestigt + rLaengeUnbefestigt)),
					FlaechenplanFlaecheTyp.OhneAbfluss,
					nichtAngeschlFlaecheQm);

				AddFeatureToDict(haltung.Id, nichtAngeschlGeometry);
				Layer.Add(nichtAngeschlGeometry);
			}
		}

		/// <summary>
		/// Erzeugt ein Rechteck auf der Achse einer Haltung mit variierender Länge und Breite abhängig von den Flächenwerten.
		/// Das Rechteck wird bei vecSchacht gezeichnet. Am:
		///				1. Eckpunkt:	vecSchacht + vecNormal
		///				2. Eckpunkt:	vecSchacht - vecNormal
		///				3. Eckpunkt:	vecSchacht + vecNormal + vecLaenge
		///				4. Eckpunkt:	vecSchacht - vecNormal + vecLaenge
		/// Ist vecLaenge und vecNormal nicht orthogonal, wird ein Parallelogramm erzeugt.
		/// </summary>
		/// <param name="rohr">Haltung, für die das Rechteck erzeugt wird.</param>
		/// <param name="vecLaenge">Vektor zu Ecke 3 und 4.</param>
		/// <param name="vecNormal">Normalvektor zur Haltungsachse mit entsprechender Länge für halbe Rechteckbreite.</param>
		/// <param name="vecSchacht">Vektor zum Schachtende der Haltung</param>
		/// <param name="typ">Flächentyp (Befestigt, Unbefestigt, Ohne Abfluss)</param>
		/// <param name="flaeche">Flaechenanteil des zu berechnenden Rechtecks</param>
		/// <returns>Rechteck-Polygon</returns>
		private FlaechenplanFlaeche ErzeugeRechteckFeature(
			RohrDO rohr,
			Vector2D vecLaenge,
			Vector2D vecNormal,
			Vector2D vecSchacht,
			FlaechenplanFlaecheTyp typ,
			double flaeche)
		{
			var vec1 = vecSchacht.Add(vecNormal);
			var vec2 = vecSchacht.Add(vecNormal.Negate());
			var vec3 = vec1.Add(vecLaenge);
			var vec4 = vec2.Add(vecLaenge);

			var f = new FlaechenplanFlaeche(rohr, typ, flaeche);
			// Corners are ordered 1-2-4-3 so the ring runs around the edge instead of crossing
			// itself, and it is closed by repeating the first point.
			f.Geometry = Geometry.DefaultFactory.CreatePolygon(new Coordinate[]
			{
				new(vec1.X, vec1.Y),
				new(vec2.X, vec2.Y),
				new(vec4.X, vec4.Y),
				new(vec3.X, vec3.Y),
				new(vec1.X, vec1.Y)
			});

			return f;
		}

		private FlaechenplanFlaeche ErzeugeKuchenstueckFeature(
			RohrDO rohr,
			Coordinate kreismittelpunkt,
			double radius,
			double fromAngleDegree,
			double toAngleDegree,
			FlaechenplanFlaecheTyp typ,
			double flaeche,
			bool atLeastZweiKreissegmente)
		{
			var f = new FlaechenplanFlaeche(rohr, typ, flaeche);
			f.Geometry = Geometry.DefaultFactory.CreatePolygon(KuchenstueckFromTo(kreismittelpunkt, radius, fromAngleDegree, toAngleDegree, 1, atLeastZweiKreissegmente).ToCoordinateArray());
			return f;
		}

		private void ErzeugeRechteckeFuerHaltungen(List<RohrDO> haltungen)
		{
			// Errors are caught per pipe so one bad pipe is logged and the rest are still drawn.
			haltungen.ToList().ForEach(h =>
			{
				try
				{
					ErzeugeRechteckFuerHaltung(h);
				}
				catch (Exception)
				{
					Log.Message(string.Format(Resources.Flaechenplan_FehlerBeiHaltung, h.Name, h.BefestigteFlaeche, h.UnbefestigteFlaeche));
				}
			});
		}

		/// <summary>
		/// Erzeugt drei Kuchenstücke zu den Keys "BefestigteFlaeche", "UnbefestigteFlaeche" und "NichtAngeschlflaeche" der <paramref name="haltung"/>.
		/// Das Tortendiagramm wird um den Mittelpunkt der Haltung erzeugt.
		/// </summary>
		/// <param name="haltung"></param>
		private void ErzeugeTortendiagrammFuerHaltung(RohrDO haltung)
		{
			if (haltung == null)
			{
				return;
			}

			// Gesamtfläche der Haltung neu berechnen
			haltung.BerechneGesamtflaeche();

			var befestigteFlaecheQm = ha_to_m2(haltung.BefestigteFlaeche);
			var unbefestigteFlaecheQm = ha_to_m2(haltung.UnbefestigteFlaeche);
			var nichtAngeschlFlaecheQm = ha_to_m2(haltung.NichtAngeschlflaeche);
			var gesamtFlaecheQm = befestigteFlaecheQm + unbefestigteFlaecheQm + nichtAngeschlFlaecheQm;
			if (gesamtFlaecheQm < 0.01)
			{
				return;
			}

			var anteilBefestigt = befestigteFlaecheQm / gesamtFlaecheQm;
			var anteilNichtAngeschl = nichtAngeschlFlaecheQm / gesamtFlaecheQm;

			// Despite its name this holds the radius of a circle whose area equals the total area.
			// Example: 1000 m² gives about 17.84 m.
			var totalFlaecheKreis = A_to_radius(gesamtFlaecheQm);

			// berechne WinkelAnteile
			var winkelBefestigt = 360.0 * anteilBefestigt;
			var winkelNichtAngeschl = 360.0 * anteilNichtAngeschl;
			// Slices are laid out clockwise from north: not connected from 0°, then paved, then
			// unpaved up to 360°.
			var winkelUnbefestigt = 360.0 - winkelBefestigt - winkelNichtAngeschl;

			// Mittelpunkt berechnen
			var ptMitte = haltung.GetMittelpunktKoordinate();
			if (ptMitte.IsEmpty)
			{
				// The exception is caught and logged per pipe by
				// ErzeugeTortendiagrammFuerHaltungen.
				throw new InvalidOperationException();
			}

			var coordKreismitte = new Coordinate(ptMitte.X, ptMitte.Y);

			// With at least two non-zero slices each slice is closed through the centre as a
			// wedge; a single slice is drawn as a full circle without the centre point.
			bool closeCircularSegment =
				(!winkelUnbefestigt.Equals(0.0) && !winkelBefestigt.Equals(0.0)) ||
				(!winkelUnbefestigt.Equals(0.0) && !winkelNichtAngeschl.Equals(0.0)) ||
				(!winkelNichtAngeschl.Equals(0.0) && !winkelBefestigt.Equals(0.0));

			// Kreissegment nicht Angeschlossen
			if (!winkelNichtAngeschl.Equals(0.0))
			{
				var befestigtGeometry = ErzeugeKuchenstueckFeature(haltung, coordKreismitte, totalFlaecheKreis, 0.0, winkelNichtAngeschl, FlaechenplanFlaecheTyp.OhneAbfluss, nichtAngeschlFlaecheQm, closeCircularSegment);
				AddFeatureToDict(haltung.Id, befestigtGeometry);
				Layer.Add(befestigtGeometry);
			}

			// Kreissegment Befestigt
			if (!winkelBefestigt.Equals(0.0))
			{
				var befestigtGeometry = ErzeugeKuchenstueckFeature(haltung, coordKreismitte, totalFlaecheKreis, winkelNichtAngeschl, winkelBefestigt + winkelNichtAngeschl, FlaechenplanFlaecheTyp.Befestigt, befestigteFlaecheQm, closeCircularSegment);
				AddFeatureToDict(haltung.Id, befestigtGeometry);
				Layer.Add(befestigtGeometry);
			}

			// Kreissegment unbefestigt
			if (!winkelUnbefestigt.Equals(0.0))
			{
				var angleFromUnbefestigt = winkelBefestigt + winkelNichtAngeschl;
				// Guards against rounding leaving a tiny unpaved angle while the start is already
				// at 360°, because equal start and end angles would throw.
				if (angleFromUnbefestigt < 360.0)
				{
					var unbefestigtGeometry = ErzeugeKuchenstueckFeature(haltung, coordKreismitte, totalFlaecheKreis, angleFromUnbefestigt, 360.0, FlaechenplanFlaecheTyp.Unbefestigt, unbefestigteFlaecheQm, closeCircularSegment);
					AddFeatureToDict(haltung.Id, unbefestigtGeometry);
					Layer.Add(unbefestigtGeometry);
				}
			}
		}

		private void ErzeugeTortendiagrammFuerHaltungen(List<RohrDO> haltungen)
		{
			haltungen.ToList().ForEach(h =>
			{
				try
				{
					ErzeugeTortendiagrammFuerHaltung(h);
				}
				catch (Exception)
				{
					Log.Message(string.Format(Resources.Flaechenplan_FehlerBeiHaltung, h.Name, h.BefestigteFlaeche, h.UnbefestigteFlaeche));
				}
			});
		}

		/// <summary>
		/// Erstellt eine CoordinateList, die ein Kreissegment beschreibt: Von bis in Grad angegebenen Winkel im Kreis mit radius um kreismittelpunkt.
		/// Die CoordinateList schließt immer auf Punkt kreismittelpunkt.
		/// </summary>
		/// <param name="kreismittelpunkt">Mittelpunkt des Kreises.</param>
		/// <param name="radius">Radius des Kreises.</param>
		/// <param name="fromAngleDegree">Anfang des definierten Kreissegmentes.</param>
		/// <param name="toAngleDegree">Ende des definierten Kreissegmentes.</param>
		/// <param name="stepDegree">Schrittgröße zwischen "fromAngleDegree" und "toAngleDegree".</param>
		/// <param name="atLeastZweiKreissegmente">Gibt an, ob Kreissegment mit zwei Linienabschnitten gezeichnet wird. Scheme: Z-M-S-Z</param>
		/// <returns>CoordinateList des definierten Kreissegmentes.</returns>
		private CoordinateList KuchenstueckFromTo(Coordinate kreismittelpunkt, double radius, double fromAngleDegree, double toAngleDegree, double stepDegree, bool atLeastZweiKreissegmente)
		{
			if (fromAngleDegree.Equals(toAngleDegree))
			{
				// Equal angles would produce a degenerate segment, so they are rejected.
				throw new ArgumentException("Values for fromAngleDegree and toAngleDegree shall not be equal.");
			}

			var cs = new CoordinateList();

			if (atLeastZweiKreissegmente)
			{
				cs.Add(kreismittelpunkt);
			}

			// Steps of stepDegree may stop short of the end angle; the end point is then added
			// explicitly below.
			for (var angle = fromAngleDegree; angle <= toAngleDegree; angle = angle + stepDegree)
			{
				cs.Add(AngleToCoordOnCircle(angle, radius, kreismittelpunkt));
			}

			var cLast = cs.LastOrDefault();

			// Ist toAngle und der Letzte Punkt gleich, einfach rüber iterieren.
			var cTo = AngleToCoordOnCircle(toAngleDegree, radius, kreismittelpunkt);
			if (!cTo.Equals(cLast))
			{
				cs.Add(cTo);
			}

			if (atLeastZweiKreissegmente)
			{
				// Closes the ring back to the first point, the centre, so the polygon factory gets
				// a closed ring.
				cs.Add(cs.FirstOrDefault());
			}

			return cs;
		}

		/// <summary>
		/// Berechnet das zu einem Winkel auf einem Kreis um kreismittelpunkt liegende Koordinate.
		/// </summary>
		/// <param name="angleDegree">Winkel des Punkts. Wird automatisch auf [ 0, 360 ) normalisiert.</param>
		/// <param name="radius">Radius des gedachten Kreises.</param>
		/// <param name="kreismittelpunkt">Mittelpunkt des gedachten Kreises.</param>
		/// <returns>Koordinate auf dem Kreis.</returns>
		private Coordinate AngleToCoordOnCircle(double angleDegree, double radius, Coordinate kreismittelpunkt)
		{
			// Sine for X and cosine for Y measure the angle clockwise from north rather than
			// counter-clockwise from east.
			return new Coordinate(
				kreismittelpunkt.X + radius * Math.Sin(deg_to_rad(angleDegree % 360)),
				kreismittelpunkt.Y + radius * Math.Cos(deg_to_rad(angleDegree % 360)));
		}

		private double deg_to_rad(double angleInDegree)
		{
			return (angleInDegree * Math.PI) / 180.0;
		}

		private double A_to_radius(double A)
		{
			return Math.Sqrt(A) / Math.Sqrt(Math.PI);
		}

		/// <summary>
		/// Erzeugt die Breite (für DotSpatial) des Rechtecks aus Flaeche und Laenge.
		/// </summary>
		/// <param name="flaecheRechteck">Der anteilige Wert für die Schachtfläche (BefestigteFlaeche, UnbefestigteFlaeche oder OhneAbfluss).</param>
		/// <param name="laengeRechteck">Anteiliger Wert für die Länge der Haltung (BefestigteFlaeche, UnbefestigteFlaeche oder OhneAbfluss).</param>
		/// <returns>Breite des Rechtecks.</returns>
		private double BerechneRechteckBreite(double flaecheRechteck, double laengeRechteck)
		{
			return flaecheRechteck / laengeRechteck;
		}

		private Vector2D KnotenToVector2D(KnotenDO knoten)
		{
			if (knoten == null || !knoten.XKoordinate.HasValue || !knoten.YKoordinate.HasValue)
			{
				return null;
			}

			return Vector2D.Create(knoten.XKoordinate.Value, knoten.YKoordinate.Value);
		}

		/// <summary>
		///Konvertiert Hektar in Quadratmeter.
		/// </summary>
		/// <param name="ha">Hektar</param>
		/// <returns>Quadratmeter</returns>
		private double ha_to_m2(double ha)
		{
			return ha * 10000.0;
		}

		private void ExtranSystemOnAddingEntity(object sender, int id)
		{
			var haltung = m_layerManager.ExtranSystem.GetById(id) as BaseEntity;
			if (haltung is RohrDO)
			{
				haltung.PropertyChanged += HaltungOnPropertyChanged;
			}
		}

		private void ExtranSystemOnDeletingEntity(object sender, int id)
		{
			var haltung = m_layerManager.ExtranSystem.GetById(id) as BaseEntity;
			if (haltung is RohrDO)
			{
				haltung.PropertyChanged -= HaltungOnPropertyChanged;
			}
		}

		private void ExtranSystemOnDeletedEntity(object sender, int id)
		{
			DeleteFlaechenplanFlaeche(id);
		}

		private void DeleteFlaechenplanFlaeche(int haltungsId)
		{
			if (m_flaechenplanFlaecheByHaltungsId.ContainsKey(haltungsId))
			{
				m_flaechenplanFlaecheByHaltungsId[haltungsId].ToList().ForEach(fpf =>
				{
					// Shapes are removed from the layer by their own ids before the map entry is
					// dropped; an unknown pipe id is a no-op.
					Layer.Delete(new List<int>() { fpf.Id });
				});
			}

			m_flaechenplanFlaecheByHaltungsId.Remove(haltungsId);
		}

		/// <summary>
		/// Fügt zu einer Haltungs-Id neues Flaechenplanflächen-Feature hinzu.
		/// </summary>
		/// <param name="idHaltung">Id der Haltung</param>
		/// <param name="fpf">Flaechenplanfläche</param>
		private void AddFeatureToDict(int idHaltung, FlaechenplanFlaeche fpf)
		{
			if (!m_flaechenplanFlaecheByHaltungsId.ContainsKey(idHaltung))
			{
				m_flaechenplanFlaecheByHaltungsId.Add(idHaltung, new List<FlaechenplanFlaeche>());
			}

			m_flaechenplanFlaecheByHaltungsId[idHaltung].Add(fpf);
		}

		private void HaltungOnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			var haltung = sender as RohrDO;
			if (haltung == null)
			{
				return;
			}

			// Do nothing if the property is no relevant one.
			if (!m_haltungProperties.Contains(e.PropertyName))
			{
				return;
			}

			// Create the features if there are none yet.
			if (!m_flaechenplanFlaecheByHaltungsId.ContainsKey(haltung.Id))
			{
				RefreshFeaturesForHaltung(haltung);
				return;
			}

			switch (e.PropertyName)
			{
				case nameof(RohrDO.BefestigteFlaeche):
				case nameof(RohrDO.UnbefestigteFlaeche):
				case nameof(RohrDO.Gesamtflaeche):
					// Each pass deletes and redraws all shapes of the pipe, so repeating it per
					// existing shape yields the same end state.
					m_flaechenplanFlaecheByHaltungsId[haltung.Id].ToList().ForEach(f =>
					{
						RefreshFeaturesForHaltung(haltung);
					});
					break;

				case nameof(RohrDO.Name):
					foreach (var flaechenplanFlaeche in m_flaechenplanFlaecheByHaltungsId[haltung.Id])
					{
						// A name change needs no new geometry; only the feature label is updated.
						flaechenplanFlaeche.NotifyPropertyChanged(nameof(RohrDO.Name));
					}
					break;
			}
		}

		private void RefreshFeaturesForHaltung(RohrDO rohr)
		{
			// Do nothing if flaechenplan has not been generated until now.
			if (LastGeneratedForFlaechenplanTyp == null)
			{
				return;
			}

			DeleteFlaechenplanFlaeche(rohr.Id);

			switch (LastGeneratedForFlaechenplanTyp)
			{
				case EFlaechenplanTyp.Rechtecke:
					ErzeugeRechteckFuerHaltung(rohr);
					break;

				case EFlaechenplanTyp.Tortendiagramme:
					ErzeugeTortendiagrammFuerHaltungen(new List<RohrDO> { rohr });
					break;

				default: break;
			}

			Layer.ApplyScheme();
			Layer.Refresh(true);
		}

		public void UpdateNetzfilter()
		{
			// Suppresses the per-shape scheme update while visibility changes, then applies the
			// scheme once at the end.
			Layer.IgnoreApplyScheme = true;

			foreach (var fpfListe in m_flaechenplanFlaecheByHaltungsId.Values)
			{
				foreach (var fpf in fpfListe)
				{
					fpf.UpdateVisibility();
				}
			}

			Layer.ApplyFilter(GetVisibility);

			Layer.IgnoreApplyScheme = false;
			Layer.ApplyScheme();
		}

		/// <summary>
		/// Returns whether the shapes for flaechenplanFlaeches should be displayed. If no flaechenplanFlaeche exists, false is returned.
		/// </summary>
		/// <param name="haltungId"></param>
		/// <returns>Visibility of flaechenplanFlaeches for a haltung</returns>
		private bool GetVisibility(int haltungId)
		{
			if (!m_flaechenplanFlaecheByHaltungsId.ContainsKey(haltungId))
			{
				return false;
			}

			var fpfs = m_flaechenplanFlaecheByHaltungsId[haltungId];

			if (!fpfs.Any())
			{
				return false;
			}

			// All shapes of a pipe share one visibility, so the first one stands for the rest.
			return fpfs[0].Visible;
		}

		public void Clear()
		{
			m_flaechenplanFlaecheByHaltungsId.Clear();
			Layer.Clear();
		}
	}

	internal enum FlaechenplanFlaecheTyp
	{
		Befestigt,
		Unbefestigt,
		OhneAbfluss
	}
}
