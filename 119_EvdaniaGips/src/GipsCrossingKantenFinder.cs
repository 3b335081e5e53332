using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;
using System.Windows.Forms;
using System.Windows.Media.Media3D;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.IO;
using Evdania.Gips.Properties;
using NetTopologySuite.Geometries;
namespace Evdania.Gips
{
	/// <summary>
	/// Klasse, welche die Kanten findet, die im Worldviewer in den Längsschnitt gebracht sind und damit andere Kanten kreuzen.
	/// </summary>
	internal class GipsCrossingKantenFinder
	{
		private Dictionary<int, LineSegment2d> dictKantenToLines = new();

		/// <summary>
		/// Konstruktor.
		/// </summary>
		/// <param name="evdaniaSytem">EvdaniaSystem</param>
		public GipsCrossingKantenFinder(EvdaniaSystem evdaniaSytem)
		{
			InitDictionary(evdaniaSytem);
		}

		/// <summary>
		/// Die Methode sucht alle Kanten, welche die Kante "kante" kreuzen.
		/// </summary>
		/// <param name="kante">Kante</param>
		/// <param name="lengthFromModel">lengthFromModel</param>
		/// <param name="lstIds">LstIds</param>
		/// <returns>Success</returns>
		public bool FindCrossings(KanteDO kante, double lengthFromModel, List<CrossingInfo> lstIds)
		{
			bool isOk = false;

			// Edges whose plan line could not be built in InitDictionary are never searched, so
			// false comes back with nothing added.
			if (!dictKantenToLines.ContainsKey(kante.Id))
			{
				return isOk;
			}

			foreach (KeyValuePair<int, LineSegment2d> entry in dictKantenToLines)
			{
				// nicht gegen sich selbst prüfen
				if (kante.Id == entry.Key)
				{
					continue;
				}

				// nicht gegen direkt angeschlossenen Kanten prüfen
				KanteDO kanteToCheck = kante.EvdaniaSystem.GetById<KanteDO>(entry.Key);
				// Edges sharing a manhole with this one meet it at that manhole, which is not a
				// crossing.
				if (kanteToCheck.SchachtObenRef.ListRefs.Contains(kante)
					|| kanteToCheck.SchachtUntenRef.ListRefs.Contains(kante))
				{
					continue;
				}

				if (kante.Geometry == null)
				{
					throw new InvalidOperationException(string.Format(Resources.LaengsschnittKreuzendeHaltungenFehlerGeometryNull, kante.Name));
				}

				if (kanteToCheck.Geometry == null)
				{
					throw new InvalidOperationException(string.Format(Resources.LaengsschnittKreuzendeHaltungenFehlerGeometryNull, kanteToCheck.Name));
				}

				// The Z values must be set before CoordinatesZ is read just below.
				kante.SetZValues();
				kanteToCheck.SetZValues();

				double lengthFromTop;
				double heightAtIntersection;

				if (CalcIntersectionPoint(kante.CoordinatesZ, kante.Geometry.Length, kanteToCheck.CoordinatesZ, lengthFromModel, out lengthFromTop, out heightAtIntersection))
				{
					// The result is true if at least one crossing was found. Crossings are
					// appended to the caller's list, and that list is not cleared.
					isOk = true;
					lstIds.Add(new CrossingInfo(entry.Key, lengthFromTop, heightAtIntersection));
				}
			}

			return isOk;
		}

		private void InitDictionary(EvdaniaSystem evdaniaSytem)
		{
			dictKantenToLines = new Dictionary<int, LineSegment2d>();

			foreach (KanteDO kante in evdaniaSytem.GetList<KanteDO>())
			{
				try
				{
					// An edge whose manhole lacks X or Y throws here. It is reported to the user
					// and left out, and the remaining edges still load.
					dictKantenToLines.Add(kante.Id, CreateLine(kante));
				}
				catch (Exception)
				{
					string fehler = string.Format(Resources.LaengsschnittKreuzendeHaltungenFehler, kante.Name);
					MessageBox.Show(fehler);
					Logger.Log.Message(fehler);
				}
			}
		}

		/// <summary>
		/// Ermittelt den Schnittpunkt von den zwei 3D-Linien.
		/// </summary>
		/// <param name="A">Punkt A der Linie A</param>
		/// <param name="B">Punkt B der Linie A</param>
		/// <param name="C">Punkt C der Linie B</param>
		/// <param name="D">Punkt D der Linie B</param>
		/// <param name="p">Schnittpunkt zweier Linien in 3D</param>
		/// <returns>
		///		TRUE - Kreuzung gefunden,
		///		FALSE - Kreuzung nicht gefunden
		///	</returns>
		private static bool FindIntersection3D(Vector3D A, Vector3D B, Vector3D C, Vector3D D, out Vector3D p)
		{
			p = default(Vector3D);

			// The first column is the fixed vertical direction (0,0,1), the second AB and the
			// third CD reversed, so solving M*(b,a,r) = C-A finds where the vertical line through
			// a point of AB meets CD; the segments need not touch in plan height.
			Matrix3D mX = new Matrix3D
						{
							M11 = 0,
							M21 = 0,
							M31 = 1,
							M12 = (B - A).X,
							M22 = (B - A).Y,
							M32 = (B - A).Z,
							M13 = (C - D).X,
							M23 = (C - D).Y,
							M33 = (C - D).Z
						};

			Vector3D v = new Vector3D((C - A).X, (C - A).Y, (C - A).Z);
			double wDet = mX.Determinant;

			// A near-zero determinant means AB and CD are parallel in plan or degenerate, so no
			// single crossing exists and none is reported.
			if (Math.Abs(wDet) < 0.00000001)
			{
				return false;
			}

			// calculate sub-determinant to find r
			Matrix3D yXB = mX;
			yXB.M13 = v.X;
			yXB.M23 = v.Y;
			yXB.M33 = v.Z;

			// r is the position along CD, from 0 at C to 1 at D; outside that range the crossing
			// lies beyond the segment's ends.
			double r = yXB.Determinant / wDet;

			if (r < 0 || r > 1)
			{
				return false;
			}

			// calculate sub-determinant to find a
			Matrix3D mXyv = mX;
			mXyv.M12 = v.X;
			mXyv.M22 = v.Y;
			mXyv.M32 = v.Z;

			// a is the position along AB, from 0 at A to 1 at B, checked the same way.
			double a = mXyv.Determinant / wDet;

			if (a < 0 || a > 1)
			{
				return false;
			}

			// calculate sub-determinant to find b
			Matrix3D zYXv = mX;
			zYXv.M11 = v.X;
			zYXv.M21 = v.Y;
			zYXv.M31 = v.Z;

			// b is the vertical gap from AB to CD at the crossing. It is never range-checked,
			// because pipes at different heights still count as crossing.
			double b = zYXv.Determinant / wDet;

			// The returned point lies on AB, so its Z is the height of the first line, not of the
			// second.
			Vector3D intersection = A + (a * (B - A)) + (b * new Vector3D(0, 0, 1));

			p = intersection;
			return true;
		}

		/// <summary>
		/// Gibt den Schnittpunkt der zwei xyz-Linien (der Längsschnitt Haltung wird als xyz-Linie dargestellt).
		/// </summary>
		/// <param name="firstLine">firstLine</param>
		/// <param name="firstLineLength">FirstLineLength</param>
		/// <param name="secondLine">secondLine</param>
		/// <param name="lengthFromModel">LengthFromModel</param>
		/// <param name="laengeBisSchnittpunktVonSchachtOben">Laenge bis Schnittpunkt von Schacht oben</param>
		/// <param name="heightAtIntersection">HeightAtIntersection</param>
		/// <returns>
		///		TRUE - Kreuzung gefunden,
		///		FALSE - Kreuzung nicht gefunden
		///	</returns>
		private static bool CalcIntersectionPoint(List<CoordinateZ> firstLine, double firstLineLength, List<CoordinateZ> secondLine, double lengthFromModel, out double laengeBisSchnittpunktVonSchachtOben, out double heightAtIntersection)
		{
			laengeBisSchnittpunktVonSchachtOben = 0;
			heightAtIntersection = 0;

			if (firstLine == null || secondLine == null)
			{
				return false;
			}

			bool found = false;

			CoordinateZ? intersectionPoint = null;

			// Every segment pair is tested. The break only leaves the inner loop, so a later match
			// in the outer loop overwrites an earlier one and the last found crossing wins.
			for (int ctrFirstList = 1; ctrFirstList < firstLine.Count; ctrFirstList++)
			{
				CoordinateZ p1 = firstLine[ctrFirstList - 1];
				CoordinateZ p2 = firstLine[ctrFirstList];

				for (int ctrSecondList = 1; ctrSecondList < secondLine.Count; ctrSecondList++)
				{
					CoordinateZ s1 = secondLine[ctrSecondList - 1];
					CoordinateZ s2 = secondLine[ctrSecondList];

					Vector3D A = new Vector3D(p1.X, p1.Y, p1.Z);
					Vector3D B = new Vector3D(p2.X, p2.Y, p2.Z);
					Vector3D C = new Vector3D(s1.X, s1.Y, s1.Z);
					Vector3D D = new Vector3D(s2.X, s2.Y, s2.Z);
					Vector3D tmpInterPoint;

					if (FindIntersection3D(A, B, C, D, out tmpInterPoint))
					{
						intersectionPoint = new CoordinateZ(tmpInterPoint.X, tmpInterPoint.Y, tmpInterPoint.Z);
						heightAtIntersection = tmpInterPoint.Z;
						break;
					}
				}
			}

			if (intersectionPoint == null)
			{
				return false;
			}

			double lengthSum = 0;

			// Walks the first line again, summing segment lengths up to the segment that holds the
			// crossing. This gives the distance from its first point in 3D along the polyline.
			for (int i = 1; i < firstLine.Count; i++)
			{
				CoordinateZ p1 = firstLine[i - 1];
				CoordinateZ p2 = firstLine[i];
				LineSegment lineSegment = new LineSegment(p1, p2);

				// The tolerance absorbs rounding, since the point was rebuilt from the
				// intersection and lies only nearly on the segment.
				if (Math.Abs(lineSegment.Distance(intersectionPoint)) < 0.00001)
				{
					laengeBisSchnittpunktVonSchachtOben = lengthSum + p1.Distance(intersectionPoint);
					found = true;
					break;
				}

				lengthSum += lineSegment.Length;
			}

			// Rescales to the model length when it differs from the geometry length. Example: 20
			// of 100 geometry units with a model length of 110 gives 22.
			if (Math.Abs(firstLineLength - lengthFromModel) > 0.00001)
			{
				laengeBisSchnittpunktVonSchachtOben = laengeBisSchnittpunktVonSchachtOben / firstLineLength * lengthFromModel;
			}

			return found;
		}

		private static LineSegment2d CreateLine(KanteDO kante)
		{
			// Only the plan positions of the upper and lower manholes are used. Nothing in this
			// class reads this dictionary value; only its keys are used, to filter.
			Point2d startPoint = new Point2d(kante.SchachtObenRef.XKoordinate!.Value, kante.SchachtObenRef.YKoordinate!.Value);
			Point2d endPoint = new Point2d(kante.SchachtUntenRef.XKoordinate!.Value, kante.SchachtUntenRef.YKoordinate!.Value);
			return new LineSegment2d(startPoint, endPoint);
		}

		/// <summary>
		/// CrossingInfo.
		/// </summary>
		public struct CrossingInfo
		{
			/// <summary>
			/// Initialisiert eine neue Instanz der <see cref="CrossingInfo"/> struct.
			/// </summary>
			/// <param name="idLaengsschnittHaltung">idLaengsschnittHaltung</param>
			/// <param name="laengeBisSchnittpunkt">LaengeBisSchnittpunkt</param>
			/// <param name="hoeheBeiSchnittpunkt">HoeheBeiSchnittpunkt</param>
			public CrossingInfo(int idLaengsschnittHaltung, double laengeBisSchnittpunkt, double hoeheBeiSchnittpunkt)
			{
				LaengsschnittHaltungId = idLaengsschnittHaltung;
				LaengeBisSchnittpunkt = laengeBisSchnittpunkt;
				HoeheBeiSchnittpunkt = hoeheBeiSchnittpunkt;
			}

			/// <summary>
			/// Gibt die LaengsschnittHaltungId.
			/// </summary>
			public int LaengsschnittHaltungId { get; }

			/// <summary>
			/// Gibt die LaengeBisSchnittpunkt.
			/// </summary>
			public double LaengeBisSchnittpunkt { get; }

			/// <summary>
			/// Gibt die HoeheBeiSchnittpunkt.
			/// </summary>
			public double HoeheBeiSchnittpunkt { get; }
		}
	}
}
