/*
 * Computes the hydraulic loss coefficients and the operational roughness of a sewer pipe, and
 * formats the pipe's values as text for map labels. CalcAllIndividualkonzeptAnzahl fills the pipe
 * counts and, through CalcWinkel and GetWinkel, stores the deflection angle at the lower manhole,
 * taken from the line geometry. CalcAllVerlustbeiwerte turns those counts, the diameters and that
 * angle into the single loss coefficients and the wall friction factor. CalcBetrieblichRauheit
 * then combines all stored coefficients into one equivalent roughness, so the three steps have to
 * run in that order. GetGipsProperty maps placeholder keys to formatted strings, partly from area
 * sums over the attached FlaecheDO entities.
 */
using Evdania.Extran.Database;

namespace Evdania.Extran.Data.DataObjects
{
	#region Using Directives

	using System;
	using System.Reflection;
	using Evdania.Business.Framework;
	using Evdania.Extran.Simulation;
	using Evdania.Extran.Data.DataObjects.Properties;
	using NetTopologySuite.Geometries;
	using NetTopologySuite.Algorithm;
	using System.Linq;
	using System.Collections.Generic;

	#endregion

	public partial class RohrDO : KanteProfilDO, IRohr, IHaltungVerlustExt, IExtendedObject, IHaltungLangzeitExt, IGetListRefsFlaechen
	{
		#region Eigenschaften
		/// <summary>
		/// Plain wrapper around m_GrundwasserZufluss with no range check; any double is stored as
		/// given.
		/// </summary>
		public double Grundwasserzufluss
		{
			get { return this.m_GrundwasserZufluss; }
			set { this.m_GrundwasserZufluss = value; }
		}

		#endregion Eigenschaften
		/// <summary>
		/// Sorts the pairs ascending by their double key, then drops entries from the end until at
		/// most two remain, so the two smallest keys are kept. Lists of zero, one or two entries
		/// are only sorted.
		/// </summary>
		private void ReduceList(List<KeyValuePair<double, RohrDO>> listRohrWinkel)
		{
			listRohrWinkel.Sort(delegate(KeyValuePair<double, RohrDO> ikvp1, KeyValuePair<double, RohrDO> ikvp2)
			{
				// Comparer returns 1 when the first key is larger, -1 when it is smaller and 0
				// when the keys are equal, which gives ascending order.
				return ikvp1.Key != ikvp2.Key ? ikvp1.Key > ikvp2.Key ? 1 : -1 : 0;
			});

			while (listRohrWinkel.Count > 2)
			{
				listRohrWinkel.RemoveAt(listRohrWinkel.Count - 1);
			}
		}

		/// <summary>
		/// Stores in HaltungVerlustExt_WinkelSchacht how far the flow bends at the lower manhole:
		/// the smallest deviation from a straight run (180°) over all other pipes at that manhole.
		/// For example, a connected pipe at 135° gives |135-180| = 45 and one at 170° gives 10, so
		/// 10 is kept. With no lower manhole, or no other pipe there, the value is 0.
		/// </summary>
		public void CalcWinkel()
		{
			double winkel = 0;

			if (SchachtUntenRef != null)
			{
				// Only RohrDO entries among the manhole's references count; other entity types
				// attached to the manhole are filtered out before the angle search.
				List<RohrDO> listRohr = SchachtUntenRef.ListRefs.Where(n => n is RohrDO).ToList().ConvertAll(l => (RohrDO)l);

				// 999 acts as a start value larger than any possible deviation, since GetWinkel
				// yields 0..180 and the deviation therefore lies within 0..180. Math.Min can then
				// pick up the first real value.
				if (listRohr.Count > 1)
					winkel = 999;

				foreach (RohrDO item in listRohr)
				{
					if (item != this)
						winkel = Math.Min(winkel, Math.Abs(GetWinkel(item) - 180));
				}
				// If no other pipe changed the start value, for example when the only pipe found
				// is this one, the result falls back to 0 instead of 999.
				if (winkel == 999)
					winkel = 0;
			}

			// The property is written only when the value differs, so an unchanged angle causes no
			// assignment.
			if (HaltungVerlustExt_WinkelSchacht != winkel)
			{
				HaltungVerlustExt_WinkelSchacht = winkel;
			}
		}

		/// <summary>
		/// Returns the geometry segment that touches one manhole: the first segment for the upper
		/// end (oben true) or the last segment for the lower end. Pipes without IsHaltungMitKnick
		/// always get the first segment, which is the same as the last when the line has exactly
		/// two points.
		/// </summary>
		public LineSegment GetLineSegmentBeginningAt(bool oben)
		{
			if (!IsHaltungMitKnick)
			{
				return new LineSegment(Geometry.CoordinateSequence.GetCoordinate(0),
					 Geometry.CoordinateSequence.GetCoordinate(1));
			}
			else
			{
				if (oben)
				{
					return new LineSegment(Geometry.CoordinateSequence.GetCoordinate(0),
						 Geometry.CoordinateSequence.GetCoordinate(1));
				}
				else
				{
					return new LineSegment(Geometry.CoordinateSequence.GetCoordinate(Geometry.NumPoints - 2),
						 Geometry.CoordinateSequence.GetCoordinate(Geometry.NumPoints - 1));
				}
			}
		}

		/// <summary>
		/// Returns the angle in degrees between this pipe and es at the manhole they share, as the
		/// vertex angle formed by the two adjoining segments. Two pipes continuing in a straight
		/// line give 180 and a right-angled junction gives 90.
		/// </summary>
		public double GetWinkel(RohrDO es)
		{

			// Builds a point triple of the form (far point of r1's segment, shared point at the
			// manhole, far point of r2's segment). The four cases cover every way the two ends can
			// meet, and the first matching case wins when pipes share both manholes.
			Tuple<Coordinate, Coordinate, Coordinate> GetAdjoiningSegments(RohrDO r1, RohrDO r2)
			{
				LineSegment ls1 = null;
				LineSegment ls2 = null;

				// r1 flows into r2: the end of r1's last segment and the start of r2's first
				// segment both lie at the shared manhole.
				if (r1.SchachtUntenRef == r2.SchachtObenRef)
				{
					ls1 = r1.GetLineSegmentBeginningAt(false);
					ls2 = r2.GetLineSegmentBeginningAt(true);
					return new Tuple<Coordinate, Coordinate, Coordinate>(ls1.P0, ls1.P1, ls2.P1);
				}

				// r2 flows into r1: r1's first segment starts at the shared manhole, so its P0 is
				// the vertex and r2's last segment contributes its P0 as the far point.
				if (r1.SchachtObenRef == r2.SchachtUntenRef)
				{
					ls1 = r1.GetLineSegmentBeginningAt(true);
					ls2 = r2.GetLineSegmentBeginningAt(false);

					return new Tuple<Coordinate, Coordinate, Coordinate>(ls1.P1, ls1.P0, ls2.P0);
				}

				// Both pipes start at the same manhole; both first segments are used, their P0
				// points are at the vertex and their P1 points are the far ends.
				if (r1.SchachtObenRef == r2.SchachtObenRef)
				{
					ls1 = r1.GetLineSegmentBeginningAt(true);
					ls2 = r2.GetLineSegmentBeginningAt(true);

					return new Tuple<Coordinate, Coordinate, Coordinate>(ls1.P1, ls1.P0, ls2.P1);
				}

				// Both pipes end at the same manhole; both last segments are used with P1 at the
				// vertex.
				if (r1.SchachtUntenRef == r2.SchachtUntenRef)
				{
					ls1 = r1.GetLineSegmentBeginningAt(false);
					ls2 = r2.GetLineSegmentBeginningAt(false);

					return new Tuple<Coordinate, Coordinate, Coordinate>(ls1.P0, ls1.P1, ls2.P0);
				}

				// Pipes without a common manhole end here. This plain Exception is not an
				// InvalidOperationException, so the catch below does not rewrap it and it reaches
				// the caller as it is.
				throw new Exception();
			}

			try
			{
				var x = GetAdjoiningSegments(this, es);

				// NetTopologySuite's AngleBetween takes the middle coordinate as the vertex and
				// returns the unoriented angle in radians, between 0 and π.
				var winkel = AngleUtility.AngleBetween(x.Item1, x.Item2, x.Item3);
				return AngleUtility.ToDegrees(winkel);
			}
			catch (InvalidOperationException)
			{
				// Replaces the exception with one whose message is built from the resource text
				// and the names of both pipes.
				throw new InvalidOperationException(string.Format(Properties.Resources.FehlerBeiWinkelberechnung, Name, es.Name));
			}
		}

		/// <summary>
		/// Outer width equals profile width plus the wall thickness on both sides, for example 300
		/// + 2 × 40 = 380. Without a wall thickness the profile width is returned unchanged, and
		/// without a profile width the result is null.
		/// </summary>
		public double? CalcAussenmassBreite()
		{
			double? aussenmassBreite;

			if (GetProfilBreiteMM() == null)
			{
				aussenmassBreite = null;
			}
			else
			{
				if (Wanddicke != null)
				{
					aussenmassBreite = GetProfilBreiteMM() + 2 * (Wanddicke.Value);
				}
				else
				{
					aussenmassBreite = GetProfilBreiteMM();
				}
			}
			return aussenmassBreite;
		}

		/// <summary>
		/// Same rule as CalcAussenmassBreite but for the height: null without a profile height,
		/// otherwise height + 2 × Wanddicke when a thickness is set.
		/// </summary>
		public double? CalcAussenmassHoehe()
		{
			double? aussenmassHoehe;
			if (GetProfilHoeheMM() == null)
			{
				aussenmassHoehe = null;
			}
			else
			{
				if (Wanddicke != null)
				{
					aussenmassHoehe = GetProfilHoeheMM() + 2 * (Wanddicke.Value);
				}
				else
				{
					aussenmassHoehe = GetProfilHoeheMM();
				}
			}
			return aussenmassHoehe;
		}

		/// <summary>
		/// Parametersätze für Individualkonzept berechnen
		/// </summary>
		/// <param name="iAnzHApro100m"></param>
		/// <param name="iAnzSApro100m"></param>
		public void CalcAllIndividualkonzeptAnzahl(int iAnzHApro100m, int iAnzSApro100m)
		{
			// CalcWinkel runs last here, and its stored angle is what CalcVerlustbeiwSchacht reads
			// later. This method must therefore have run before CalcAllVerlustbeiwerte for the
			// manhole coefficient to use the current geometry.
			CalcAnzEinzelrohre();
			CalcAnzHausAnschl(iAnzHApro100m);
			CalcAnzStrassenAnschl(iAnzSApro100m);
			CalcAnzRohrVerbindungen();
			CalcWinkel();
		}

		/// <summary>
		/// Berechnung Verlustbeiwerte, danach Rauheit kalkulieren
		/// </summary>
		public void CalcAllVerlustbeiwerte()
		{
			CalcVerlustBeiwertLage();
			ClacVerlustBeiwHausanschluss();
			CalcVerlustBeiwStrasseneinlauf();
			CalcVerlustbeiwSchacht();
			CalcVerlBeiwertRohrverb();

			// The wall friction factor is computed after the single coefficients and stored
			// separately; CalcBetrieblichRauheit later reads it as lambdaR.
			CalcVerlustbeiwRohrwand();

			if (HaltungVerlustExt_VerwendeVBWStroemungsZF)
			{
				CalcVerlBeiwStroemungszusamenfuehrung();
			}
			else
			{
				// When the flow-merging coefficient is not used, it is reset to 0 so that no
				// earlier value stays stored. CalcBetrieblichRauheit ignores it in this case
				// anyway.
				HaltungVerlustExt_VerlBeiwStroemZusammenfrng = 0.0;
			}
		}

		/// <summary>
		/// Hilfsmethode
		/// </summary>
		/// <param name="dVvoll"></param>
		/// <param name="dRhy"></param>
		/// <returns></returns>
		private double Reynoldszahl(double dVvoll, double dRhy)
		{
			// Reynolds number with hydraulic diameter 4 × rhy, divided by the fixed constant
			// 1.31E-06. For example, v = 1.0 and rhy = 0.075 give 1.0 × 0.3 / 1.31E-06 ≈ 229000.
			return dVvoll * 4 * dRhy / 1.31E-06;
		}

		/// <summary>
		/// berechnet den Verlustbeiwert infolge der Rauheit der Rohrwand und der Einbauten ( Rohrverbindungen,Schächte...)
		/// für die Geschwindigkeit wird Wert aus Berechnung genommen, ist dieser nicht vorhanden, so wird Berechnungsmodell verwendet
		/// </summary>
		public void CalcVerlustbeiwRohrwand()
		{
			// Velocity for the Reynolds number: the stored full-flow velocity scaled by
			// HaltungVerlustExt_FaktorVoll. When that velocity is missing or not positive, or the
			// factor is not positive, 0.8 is used as the base instead, e.g. factor 1.2 gives 0.96.
			// The float casts reduce the value to single precision.
			double dVvoll = 0.0;

			if (GeschwindigkeitVollfuellung == null)
			{
				dVvoll = 0.8 * HaltungVerlustExt_FaktorVoll;
			}
			else
			{
				if ((float)GeschwindigkeitVollfuellung <= 0.0 || HaltungVerlustExt_FaktorVoll <= 0.0)
				{
					dVvoll = 0.8 * HaltungVerlustExt_FaktorVoll;
				}
				else
				{
					dVvoll = (float)GeschwindigkeitVollfuellung * HaltungVerlustExt_FaktorVoll;
				}
			}

			// With d = 4 × rhy, the Colebrook-White term k/(3.71·d) becomes k/(14.84·rhy); k is
			// divided by 1000 below to convert HaltungVerlustExt_RauheitRohr from millimetres to
			// metres.
			double dRey = Reynoldszahl(dVvoll, HydraulischerRadius);
			double dRky = HaltungVerlustExt_RauheitRohr;

			double dLaSta = 0.008;

			// erster Schleifenumlauf beginnt bei minimal möglichem Widerstandsbeiwert
			double dLaDiff = 0.0;
			double dGleich = 100.0;
			bool blErstmaligerDurchlauf = true;
			// Linear search over lambda from 0.008 in steps of 0.0001 up to 3.0, which is at most
			// about 29900 passes. Each pass compares the Colebrook right-hand side with
			// 1/sqrt(lambda) and stops as soon as the mismatch no longer shrinks.
			double dSchritt = 0.0001;

			// Diese Schleife ist eine Iteration, sie beginnt beim Unterschreiten des Anfangswertes von Lambda,
			// er wird dann um dSchritt erhöht und die entstehende Abweichung ermittelt. Liegt die Abweichung unter der
			// vorher erreichten, wird ein weiterer Schritt durchlaufen. Wird die vorherige Abweichung größer, so
			// wird der vorherige Wert genommen.
			while (dLaSta < 3.0)
			{
				// zuerst wird Division durch NULL ausgeschaltet
				if ((dLaSta == 0.0 || dRey == 0.0) || HydraulischerRadius == 0.0)
				{
					HaltungVerlustExt_VerlBeiwertRohr = 0.0;

					return;
				}

				// zuerst offizieller Colebrook White Wert
				double dZnRKy = 2.51 / (dRey * Math.Sqrt(dLaSta)) + (dRky / 1000.0) / (14.84 * HydraulischerRadius);

				// A negative argument is possible only when dRey or the radius is negative, e.g.
				// from a negative velocity factor. The coefficient is then set to 0 instead of
				// taking a logarithm.
				if (dZnRKy > 0.0)
				{
					dLaDiff = -2.0 * Math.Log10(dZnRKy);
				}
				else
				{
					// Rechnung ist ungültig, da LOG nicht negativ werden darf

					HaltungVerlustExt_VerlBeiwertRohr = 0.0;

					return;
				}

				// dann 1 / Wurzel aus aktuellem Lambda
				double dZnScwn = 1.0 / Math.Sqrt(dLaSta);

				if (blErstmaligerDurchlauf)
				{
					dGleich = Math.Abs(dLaDiff - dZnScwn);

					blErstmaligerDurchlauf = false;
				}
				else
				{
					// An equal mismatch does not stop the search; only a strictly larger one does.
					if (dGleich < Math.Abs(dLaDiff - dZnScwn))
					{
						// vorheriger Wert ist besser, Schleife wird verlassen
						break;
					}
					else
					{
						dGleich = Math.Abs(dLaDiff - dZnScwn);
					}
				}

				dLaSta = dLaSta + dSchritt;
			}

			// If the mismatch kept shrinking up to the limit, the loop ends at the first step at
			// or above 3.0 and that value is stored.
			HaltungVerlustExt_VerlBeiwertRohr = dLaSta;
		}

		/// <summary>
		/// berechnet den Verlustbeiwert infolge Strömungsverlusten im Längsschnitt (Lage im Raum)
		/// </summary>
		private void CalcVerlustBeiwertLage()
		{
			// Looks up a per-pipe coefficient from matrixVerlustbeiwert: column 0 holds diameter
			// thresholds and column 1 the matching coefficient. The loop keeps the coefficient of
			// each row whose threshold does not exceed Geometrie1MM and stops at the first row
			// that does, by setting zei to 10. A diameter below the first threshold leaves 0.
			double BeiRohr=0.0;

			for(int zei=0;zei<10;zei++)
			{
				if(Geometrie1MM < matrixVerlustbeiwert[zei,0])
				{
					// Setting the counter to 10 ends the for loop after this pass, so later rows
					// are not read.
					zei = 10;
				}
				else
				{
					BeiRohr=matrixVerlustbeiwert[zei,1];
				}
			}

			// berechnet Verlustbeiwert aus Länge der Haltung und Geometrie
			HaltungVerlustExt_VerlBeiwEinzelrohr=BeiRohr*HaltungVerlustExt_EinzelrohrAnzahl;
		}

		/// <summary>
		/// Verlustbeiwert Rohrverbindung
		/// </summary>
		private void CalcVerlBeiwertRohrverb()
		{
			// Same threshold lookup as CalcVerlustBeiwertLage, but on matrixVerlustbeiwertLaenge,
			// and scaled by the number of pipe joints instead of the number of single pipes.
			double BeiRohr=0.0;
			for(int zei=0;zei<10;zei++)
			{
				if(Geometrie1MM < matrixVerlustbeiwertLaenge[zei,0])
				{
					zei = 10;
				}
				else
				{
					BeiRohr=matrixVerlustbeiwertLaenge[zei,1];
				}
			}
			// berechnet Verlustbeiwert aus Länge der Haltung und Geometrie
			HaltungVerlustExt_VerlBeiwertRohrverb=BeiRohr*HaltungVerlustExt_RohrverbAnzahl;
		}

		/// <summary>
		/// Verlustbeiwert Hausanschluß
		/// </summary>
		private void ClacVerlustBeiwHausanschluss()
		{
			// bestimmt Verlustbeiwert aus Durchmesser des Hausanschlußes & Durchmesser der Haltung
			double VerlBeiwHA=0.0;
			// Coefficient = 0.045 × (connection diameter / pipe diameter)² × number of
			// connections. For example, 150 / 300 = 0.5 gives 0.045 × 0.25 = 0.01125, and with 3
			// connections 0.03375. A pipe diameter of 0 or less gives 0, which avoids the
			// division.
			if((double)Geometrie1MM > 0.0)
			{
				double VerhDurchmesser= HaltungVerlustExt_HausAnschlDurchmesser / (double)Geometrie1MM;
				VerlBeiwHA = (0.045 * Math.Pow(VerhDurchmesser,2.0));
				VerlBeiwHA=VerlBeiwHA*HaltungVerlustExt_HausAnschlAnzahl;
			}
			HaltungVerlustExt_VerlBeiwertHausAnschl=VerlBeiwHA;
		}

		/// <summary>
		/// Verlustbeiwert Strasseneinlauf
		/// </summary>
		private void CalcVerlustBeiwStrasseneinlauf() // /3/ Seite 40
		{
			// bestimmt Verlustbeiwert aus Durchmesser des Strasseneinlaufes & Durchmesser der Haltung
			double VerlBeiwSt=0.0;
			// Same formula as for house connections, using the street inlet diameter and count:
			// 0.045 × ratio² × count, or 0 when Geometrie1MM is not positive.
			if((double)Geometrie1MM > 0.0)
			{
				double VerhDurchmesser= HaltungVerlustExt_StrassenEinlDurchmesser / (double)Geometrie1MM;
				VerlBeiwSt = (0.045 * Math.Pow(VerhDurchmesser,2.0));
				VerlBeiwSt=VerlBeiwSt*HaltungVerlustExt_StrassenEinlAnzahl;
			}
			HaltungVerlustExt_VerlBeiWertStrEinlauf=VerlBeiwSt;
		}

		/// <summary>
		/// berechnet den Verlustbeiwert Schacht, Eingangsdruckhöhe durch Einzugsstorm
		/// </summary>
		private void CalcVerlustbeiwSchacht()
		{

			// Table lookup by three criteria: standard manhole or not,
			// HaltungVerlustExt_FaktorVoll up to 1.0 (flow within the pipe) or above (backwater in
			// the manhole), and the deflection angle in the bands up to 10°, over 10° to 45°, and
			// over 45°. For example, a non-standard manhole with backwater and a 30° bend gives
			// 1.3.
			double VerlBeiw=0.0;
			double WinkelSchacht = HaltungVerlustExt_WinkelSchacht;
			if(HaltungVerlustExt_Regelschacht == true)
			{
				// Regelschacht
				if(HaltungVerlustExt_FaktorVoll<=1.0)
				{
					// Vollfüllung innerhalb Haltung
					if(WinkelSchacht <= 10.0)
					{
						VerlBeiw=0.1;
					}
						// Winkel Schacht 10 - 45 Grad
					else
						if(WinkelSchacht > 10.0 && WinkelSchacht <= 45)
					{
						VerlBeiw=0.2;
					}
							// Winkel Schacht größer 45 Grad
					else
					{
						VerlBeiw=0.5;
					}
				}
					// Stau im Schacht (nicht innerhalb der Haltung)
				else
						if(WinkelSchacht <= 10.0)
				{
					VerlBeiw=0.25;
				}
					// Winkel Schacht 10 - 45 Grad
				else
							if(WinkelSchacht > 10.0 && WinkelSchacht <= 45)
				{
					VerlBeiw=0.7;
				}
						// Winkel Schacht größer 45 Grad
				else
				{
					VerlBeiw=1.0;
				}
			}
				// kein Regelschacht
			else
					if(HaltungVerlustExt_FaktorVoll<=1.0)
			{
				// Vollfüllung innerhalb Haltung
				if(WinkelSchacht <=10.0)
				{
					VerlBeiw=0.3;
				}
					// Winkel Schacht 10 - 45 Grad
				else
						if(WinkelSchacht > 10.0 && WinkelSchacht <= 45)
				{
					VerlBeiw=0.4;
				}
						// Winkel Schacht größer 45 Grad
				else
				{
					VerlBeiw=1.0;
				}
			}
				// Stau im Schacht (nicht innerhalb der Haltung)
			else
					if(WinkelSchacht <= 10.0)
			{
				VerlBeiw=0.85;
			}
				// Winkel Schacht 10 - 45 Grad
			else
						if(WinkelSchacht > 10.0 && WinkelSchacht <= 45)
			{
				VerlBeiw=1.3;
			}
					// Winkel Schacht größer 45 Grad
			else
			{
				VerlBeiw=2.5;
			}
			HaltungVerlustExt_VerlBeiwertSchacht=VerlBeiw;
		}

		/// <summary>
		/// schreibt Rauheit der Haltung in RauhigkeitBetrieblich
		/// </summary>
		public void CalcBetrieblichRauheit()
		{
			// A length of 0 or less skips the calculation and stores the default roughness 0.1,
			// which also avoids dividing by Laenge further down.
			if (Laenge > 0.0)
			{
				// Same velocity rule as in CalcVerlustbeiwRohrwand, so both methods use the same
				// Reynolds number for the same pipe state.
				double vvoll = 0.0;

				if (GeschwindigkeitVollfuellung == null)
				{
					vvoll = 0.8 * HaltungVerlustExt_FaktorVoll;
				}
				else
				{
					if ((float)GeschwindigkeitVollfuellung <= 0.0 || HaltungVerlustExt_FaktorVoll <= 0.0)
					{
						vvoll = 0.8 * HaltungVerlustExt_FaktorVoll;
					}
					else
					{
						vvoll = (float)GeschwindigkeitVollfuellung * HaltungVerlustExt_FaktorVoll;
					}
				}

				// aufsummieren aller Verlustbeiwerte
				double verlsum = HaltungVerlustExt_VerlBeiwEinzelrohr + HaltungVerlustExt_VerlBeiwertRohrverb +
					HaltungVerlustExt_VerlBeiwertHausAnschl + HaltungVerlustExt_VerlBeiWertStrEinlauf +
					HaltungVerlustExt_VerlBeiwertSchacht;

				if (HaltungVerlustExt_VerwendeVBWStroemungsZF == true)
					verlsum = verlsum + HaltungVerlustExt_VerlBeiwStroemZusammenfrng;

				double reyno = Reynoldszahl(vvoll, HydraulischerRadius);

				// Division durch Null ausgeschaltet
				if (reyno == 0.0 || verlsum == 0.0)
				{
					HaltungVerlustExt_SummeRaubeiwert = 0.1;

					return;
				}

				double lambdaR = HaltungVerlustExt_VerlBeiwertRohr;
				double rhy = this.HydraulischerRadius;
				double zwerg;

				// zuerst 4*rhy/Laenge:
				if (Laenge >= 10.0)
				{
					zwerg = lambdaR + (4.0 * rhy / Laenge) * verlsum;
				}
				else
				{
					zwerg = lambdaR + (4.0 * rhy / Laenge) * (verlsum - HaltungVerlustExt_VerlBeiwertSchacht);

					zwerg = zwerg + (4.0 * rhy / 10.0) * HaltungVerlustExt_VerlBeiwertSchacht;
				}

				// Solves the Colebrook-White equation for the roughness with this total friction
				// value: k = 14.84·rhy·(10^(-1/(2√λ)) − 2.51/(Re·√λ)). The factor 1000 turns the
				// result from metres into millimetres, matching the division by 1000 in
				// CalcVerlustbeiwRohrwand.
				double zaehl1 = Math.Pow(10.0, (-1.0 / (2.0 * Math.Sqrt(zwerg))));
				double zaehl2 = 2.51 / (reyno * Math.Sqrt(zwerg));

				// aus Zaehler und 14.84*rhy wird k
				this.HaltungVerlustExt_SummeRaubeiwert = 1000.0 * (14.84 * rhy * (zaehl1 - zaehl2));
			}
			else
			{
				HaltungVerlustExt_SummeRaubeiwert = 0.1;
			}
		}

		/// <summary>
		/// Copies the invert heights of the upper and lower manholes and the computed length into
		/// this pipe. Each value is updated only when its source exists, so a missing manhole or
		/// length leaves the current value as it is.
		/// </summary>
		public void SetSohlhoeheLaenge()
		{
			if (this.SchachtObenRef != null)
				this.SohlhoeheOben = this.SchachtObenRef.Sohlhoehe;
			if (this.SchachtUntenRef != null)
				this.SohlhoeheUnten = this.SchachtUntenRef.Sohlhoehe;
			if (this.BerechneteLaenge.HasValue)
				this.Laenge = this.BerechneteLaenge.Value;
		}

		public static void BerechneTwZufluesse(Evdania.Business.Framework.EvdaniaSystem system)
		{
			List<RohrDO> list = system.GetList<RohrDO>();
			BerechneTwZufluesse(list);
		}

		/// <summary>
		/// Calls BerechneKonstantenZuflussTezg on every pipe in list order. An exception ends the
		/// loop at the failing pipe; later pipes are not processed and the caller gets no sign of
		/// the error.
		/// </summary>
		public static void BerechneTwZufluesse(List<RohrDO> list)
		{
			try
			{
				foreach (RohrDO rohr in list)
					rohr.BerechneKonstantenZuflussTezg();
			}
			catch (System.Exception)
			{
				// keine Fehlermeldung austragen
			}
		}

		/// <summary>
		/// Zusatztext 1 und 2. Als Platzhalter werden benutzt $zt1 und $zt2
		/// </summary>
		/// <param name="content">Platzhalter</param>
		/// <returns>Wert für die Beschriftung</returns>
		public override string GetGipsProperty(string content)
		{
			// Unknown or unset values give an empty string, so a label never receives null from
			// the known keys; the reflection fallback also maps null to "".
			string strGipsProperty = "";
			switch (content)
			{
				case "name":
					strGipsProperty = this.Name;
					break;
				case "kommentar":
					strGipsProperty = this.Kommentar;
					break;
				case "zt1":
					strGipsProperty = this.Zusatztext1forMap;
					break;
				case "zt2":
					strGipsProperty = this.Zusatztext2forMap;
					break;
				case "laenge":
					// Numbers are formatted with EvdaniaObjektDO.nfiNetzplan so labels use one
					// fixed number format whatever the current culture.
					strGipsProperty = this.Laenge.ToString("0.00", EvdaniaObjektDO.nfiNetzplan);
					break;
				case "berlaenge":
					if (this.BerechneteLaenge != null)
						strGipsProperty = this.BerechneteLaenge.Value.ToString("0.00", EvdaniaObjektDO.nfiNetzplan);
					break;
				case "profiltyp":
					strGipsProperty = KanteProfilDO.ProfilKuerzel(this.Profiltyp, false);
					break;
				case "nennweite":
					strGipsProperty = GetNennweite();
					break;
				case "am":
					// am für kreisprofil und am HxB für rechteckigeform
					if (Profiltyp == EProfiltyp.Kreis)
					{
						if (AussenmassHoehe != null)
						{
							strGipsProperty = AussenmassHoehe.Value.ToString("0", EvdaniaObjektDO.nfiNetzplan);
						}
					}
					else
					{
						if (AussenmassHoehe != null && AussenmassBreite != null)
						{
							strGipsProperty = AussenmassBreite.Value.ToString("0", EvdaniaObjektDO.nfiNetzplan) + '/' +
								AussenmassHoehe.Value.ToString("0", EvdaniaObjektDO.nfiNetzplan);
						}
						else if (AussenmassHoehe != null)
						{
							strGipsProperty = AussenmassHoehe.ToString();
						}
					}
					break;
				case "wdd":
					if (this.Wanddicke != null)
						strGipsProperty = this.Wanddicke.Value.ToString("0.0", EvdaniaObjektDO.nfiNetzplan);
					else
						strGipsProperty = String.Empty;
					break;
				case "material":
					strGipsProperty = this.m_Materialart.ToString();
					break;
				case "gefaelleprozent":
					strGipsProperty = this.Gefaelle.ToString("0.00", EvdaniaObjektDO.nfiNetzplan);
					break;
				case "gefaellepromille":
					// Gefaelle is treated as a percentage, so times 10 gives per mille; e.g. 0.35
					// % shows as "3.5".
					strGipsProperty = (this.Gefaelle * 10).ToString("0.0", EvdaniaObjektDO.nfiNetzplan);
					break;
				case "gefaelle1zun":
					// Slope as "1:n": percent slope = (upper − lower invert) / length × 100, and n
					// = 100 / percent. For example, a drop of 0.5 over 50 gives 1 % and the label
					// "1:100".
					double gef = (((double)this.SohlhoeheObenOr0 - (double)this.SohlhoeheUntenOr0) / (double)this.Laenge) * 100.0;
					strGipsProperty = "1:" + (1 / gef * 100).ToString("0", EvdaniaObjektDO.nfiNetzplan);
					break;
				case "strasse":
					strGipsProperty = this.Strasse;
					break;
				case "qvoll":
					if (this.DurchflussVollfuellung != null)
					{
						strGipsProperty = this.DurchflussVollfuellung.Value.ToString("0.00",
							EvdaniaObjektDO.nfiNetzplan);
					}
					break;
				case "qvoll3":
					if (this.DurchflussVollfuellung != null)
					{
						strGipsProperty = this.DurchflussVollfuellung.Value.ToString("0.000",
							EvdaniaObjektDO.nfiNetzplan);
					}
					break;
				case "vvoll":
					if (this.GeschwindigkeitVollfuellung != null)
					{
						strGipsProperty = this.GeschwindigkeitVollfuellung.Value.ToString("0.00",
							EvdaniaObjektDO.nfiNetzplan);
					}
					break;
				case "zufluesse":
					strGipsProperty = this.BerechneZufluesseEEL().ToString("0.00", EvdaniaObjektDO.nfiNetzplan);
					break;
				case "agesHA":
					strGipsProperty = this.BerechneAGes(false).ToString("0.00", EvdaniaObjektDO.nfiNetzplan);
					break;
				case "agesM2":
					// ha_2_qm scales the area sums for the square-metre variants of the area keys.
					strGipsProperty = (this.BerechneAGes(false) * ha_2_qm).ToString("0", EvdaniaObjektDO.nfiNetzplan);
					break;
				case "agesHAE":
					strGipsProperty = this.BerechneAGes(true).ToString("0.00", EvdaniaObjektDO.nfiNetzplan);
					break;
				case "agesM2E":
					strGipsProperty = (this.BerechneAGes(true) * ha_2_qm).ToString("0", EvdaniaObjektDO.nfiNetzplan);
					break;
				case "s3buHA":
					strGipsProperty = this.BerechneSumme3().ToString("0.00", EvdaniaObjektDO.nfiNetzplan);
					break;
				case "s3buM2":
					strGipsProperty = (this.BerechneSumme3() * ha_2_qm).ToString("0.00", EvdaniaObjektDO.nfiNetzplan);
					break;
				case "s4afHA":
					// BerechneGesamtflaeche is called first so that Gesamtflaeche holds a current
					// value before it is formatted.
					this.BerechneGesamtflaeche();
					strGipsProperty = this.Gesamtflaeche.ToString("0.00", EvdaniaObjektDO.nfiNetzplan);
					break;
				case "s4afM2":
					this.BerechneGesamtflaeche();
					strGipsProperty = (this.Gesamtflaeche * ha_2_qm).ToString("0", EvdaniaObjektDO.nfiNetzplan);
					break;
				case "befgr":
					{
						// Share of paved area in percent, rounded. When both sums are 0 the
						// division gives NaN, and the label shows "-".
						double ret = Math.Round(this.BerechneSummeFl(ETypFlaechenArt.Befestigt, false) * 100.0 / this.BerechneSumme3());
						strGipsProperty = (double.IsNaN(ret) ? "-" : ret.ToString("0", EvdaniaObjektDO.nfiNetzplan));
					}
					break;
				case "vhltns":
					// Ratio of paved area to the sum of paved and unpaved areas, written as a
					// decimal fraction, e.g. 0.62, not as a percentage.
					strGipsProperty = (this.BerechneSummeFl(ETypFlaechenArt.Befestigt, false) / this.BerechneSumme3()).ToString("0.00", EvdaniaObjektDO.nfiNetzplan);
					break;
				case "vhltnsmabflbeiw":
					strGipsProperty = (this.BerechneSummeFl(ETypFlaechenArt.Befestigt, true) / this.BerechneSumme3(true)).ToString("0.00", EvdaniaObjektDO.nfiNetzplan);
					break;
				case "befflHA":
					strGipsProperty = this.BerechneSummeFl(ETypFlaechenArt.Befestigt, false).ToString("0.00", EvdaniaObjektDO.nfiNetzplan);
					break;
				case "unbefflHA":
					strGipsProperty = this.BerechneSummeFl(ETypFlaechenArt.Unbefestigt, false).ToString("0.00", EvdaniaObjektDO.nfiNetzplan);
					break;
				case "befflHAE":
					strGipsProperty = (this.BerechneSummeFl(ETypFlaechenArt.Befestigt, true)).ToString("0.00", EvdaniaObjektDO.nfiNetzplan);
					break;
				case "unbefflHAE":
					strGipsProperty = (this.BerechneSummeFl(ETypFlaechenArt.Unbefestigt, true)).ToString("0.00", EvdaniaObjektDO.nfiNetzplan);
					break;
				case "befflM2":
					strGipsProperty = (this.BerechneSummeFl(ETypFlaechenArt.Befestigt, false) * ha_2_qm).ToString("0", EvdaniaObjektDO.nfiNetzplan);
					break;
				case "unbefflM2":
					strGipsProperty = (this.BerechneSummeFl(ETypFlaechenArt.Unbefestigt, false) * ha_2_qm).ToString("0", EvdaniaObjektDO.nfiNetzplan);
					break;
				case "befflM2E":
					strGipsProperty = (this.BerechneSummeFl(ETypFlaechenArt.Befestigt, true) * ha_2_qm).ToString("0",
						EvdaniaObjektDO.nfiNetzplan);
					break;
				case "unbefflM2E":
					strGipsProperty = (this.BerechneSummeFl(ETypFlaechenArt.Unbefestigt, true) * ha_2_qm).ToString("0",
						EvdaniaObjektDO.nfiNetzplan);
					break;
				case "st":
					strGipsProperty = this.Teileinzugsgebiet;
					break;
				case "tw_ezg":
					strGipsProperty = this.Einzugsgebiet.ToString("0.00", EvdaniaObjektDO.nfiNetzplan);
					break;
				case "tw_ezgm2":
					strGipsProperty = (this.Einzugsgebiet * ha_2_qm).ToString("0", EvdaniaObjektDO.nfiNetzplan);
					break;
				case "qt_st":
					strGipsProperty = this.KonstanterZuflussTezgLiter.ToString("0.00", EvdaniaObjektDO.nfiNetzplan);
					break;
				case "qt_ges":
					strGipsProperty = this.KonstanterZuflussGesamtLiter.ToString("0.00", EvdaniaObjektDO.nfiNetzplan);
					break;
				default:
					// Any other placeholder is looked up as a public property by name. A property
					// whose value is null gives an empty string.
					PropertyInfo prop = this.GetType().GetProperty(content);

					if (prop != null)
					{
						strGipsProperty = prop.GetValue(this, null)?.ToString() ?? "";
					}
					break;
			}
			return strGipsProperty;
		}

		/// <summary>
		/// Nominal width text: circular profiles give Geometrie1MM alone; other profiles with a
		/// width give width/Geometrie1MM, e.g. "1200/800". The circular case and the width part are
		/// formatted in the current culture, not with nfiNetzplan.
		/// </summary>
		public string GetNennweite()
		{
			string strNW;
			if (this.Profiltyp == EProfiltyp.Kreis)
				strNW = this.Geometrie1MM.ToString("0");
			else
			{
				var breite = GetProfilBreiteMM();
				if (breite.HasValue)
					strNW = breite.Value.ToString("0") + "/" + this.Geometrie1MM.ToString("0", EvdaniaObjektDO.nfiNetzplan);
				else
					strNW = this.Geometrie1MM.ToString("0", EvdaniaObjektDO.nfiNetzplan);
			}
			return strNW;
		}

		/// <summary>
		/// Sums ZuflussModell over all EinzeleinleiterDO among this pipe's references; other
		/// reference types are skipped, and no such entries give 0.
		/// </summary>
		private double BerechneZufluesseEEL()
		{
			double summe = 0;
			this.ListRefs.ForEach(delegate (Evdania.Business.Framework.IBusinessEntity ent)
			{
				if (ent is EinzeleinleiterDO)
					summe += (ent as EinzeleinleiterDO).ZuflussModell;
			});
			return summe;
		}

		/// <summary>
		/// Berechnet die angeschlossene Gesamtfläche mit ABflussbeiwert
		/// </summary>
		/// <returns></returns>
		private double BerechneAGes(bool mitEndAbflussbeiwert)
		{
			double summe = 0;
			IEntityList<IBusinessEntity> list = GetListRefsFlaechen();
			if (mitEndAbflussbeiwert)
				list.ForEach(delegate (Evdania.Business.Framework.IBusinessEntity ent)
				{
					FlaecheDO f = ent as FlaecheDO;
					if (f != null && f.ParametersatzRef != null && f.RegenschreiberRef != null)
						summe += f.Groesse * f.ParametersatzRef.AbflussbeiwertEnde;
				});
			else
				list.ForEach(delegate (Evdania.Business.Framework.IBusinessEntity ent)
				{
					FlaecheDO f = ent as FlaecheDO;
					if (f != null && f.ParametersatzRef != null && f.RegenschreiberRef != null)
						summe += f.Groesse;
				});
			return summe;
		}

		/// <summary>
		/// berechnet Fläche für eine bestimmten Flächentyp
		/// </summary>
		/// <param name="typ"></param>
		private double BerechneSummeFl(ETypFlaechenArt typ, bool mitEndAbflussbeiwert)
		{
			double summe = 0;
			IEntityList<IBusinessEntity> list = GetListRefsFlaechen();
			if (mitEndAbflussbeiwert)
				list.ForEach(delegate (Evdania.Business.Framework.IBusinessEntity ent)
				{
					if (ent is FlaecheDO)
						if ((ent as FlaecheDO).ParametersatzRef != null)
							if ((ent as FlaecheDO).ParametersatzRef.Typ == typ)
								summe += (ent as FlaecheDO).Groesse * (ent as FlaecheDO).ParametersatzRef.AbflussbeiwertEnde;
				});
			else
				list.ForEach(delegate (Evdania.Business.Framework.IBusinessEntity ent)
				{
					if (ent is FlaecheDO)
						if ((ent as FlaecheDO).ParametersatzRef != null)
							if ((ent as FlaecheDO).ParametersatzRef.Typ == typ)
								summe += (ent as FlaecheDO).Groesse;
				});
			return summe;
		}

		/// <summary>
		/// Berechnet das Abflussvermögen der angeschl. Flächen ohne Berücksichtung der Fremdwasserflächen
		/// </summary>
		/// <returns></returns>
		private double BerechneSumme1()
		{
			double summe = 0;
			IEntityList<IBusinessEntity> list = GetListRefsFlaechen();
			list.ForEach(delegate (Evdania.Business.Framework.IBusinessEntity ent)
			{
				if (ent is FlaecheDO)
					if ((ent as FlaecheDO).ParametersatzRef != null)
						if ((ent as FlaecheDO).ParametersatzRef.Typ == ETypFlaechenArt.Befestigt)
							summe += (ent as FlaecheDO).Groesse;
			});
			return summe;
		}

		/// <summary>
		/// Uses the same filter and sum as BerechneSumme1: sizes of attached areas typed Befestigt.
		/// </summary>
		private double BerechneSumme2()
		{
			double summe = 0;
			IEntityList<IBusinessEntity> list = GetListRefsFlaechen();
			list.ForEach(delegate (Evdania.Business.Framework.IBusinessEntity ent)
			{
				if (ent is FlaecheDO)
					if ((ent as FlaecheDO).ParametersatzRef != null)
						if ((ent as FlaecheDO).ParametersatzRef.Typ == ETypFlaechenArt.Befestigt)
							summe += (ent as FlaecheDO).Groesse;
			});
			return summe;
		}

		/// <summary>
		/// Sum of paved plus unpaved areas; areas with any other type or without a parameter set
		/// are left out. With the flag, each size is weighted by AbflussbeiwertEnde. This is the
		/// denominator for the "befgr", "vhltns" and "vhltnsmabflbeiw" labels.
		/// </summary>
		private double BerechneSumme3(bool mitEndabflussBeiwert = false)
		{
			double summe = 0;

			IEntityList<IBusinessEntity> list = GetListRefsFlaechen();
			if (mitEndabflussBeiwert)
			{
				list.ForEach(delegate (Evdania.Business.Framework.IBusinessEntity ent)
				{
					FlaecheDO flaeche = ent as FlaecheDO;
					if (flaeche != null && (ent as FlaecheDO).ParametersatzRef != null)
					{
						if ((ent as FlaecheDO).ParametersatzRef.Typ == ETypFlaechenArt.Befestigt)
							summe += (ent as FlaecheDO).Groesse * flaeche.ParametersatzRef.AbflussbeiwertEnde;
						else if ((ent as FlaecheDO).ParametersatzRef.Typ == ETypFlaechenArt.Unbefestigt)
							summe += (ent as FlaecheDO).Groesse * flaeche.ParametersatzRef.AbflussbeiwertEnde;
					}
				});
				return summe;
			}
			else
			{
				list.ForEach(delegate (Evdania.Business.Framework.IBusinessEntity ent)
				{
					if (ent is FlaecheDO)
						if ((ent as FlaecheDO).ParametersatzRef != null)
						{
							if ((ent as FlaecheDO).ParametersatzRef.Typ == ETypFlaechenArt.Befestigt)
								summe += (ent as FlaecheDO).Groesse;
							else if ((ent as FlaecheDO).ParametersatzRef.Typ == ETypFlaechenArt.Unbefestigt)
								summe += (ent as FlaecheDO).Groesse;
						}
				});
			}
			return summe;
		}


		public GwHaltungMax GwHaltungMax { get; set; }

		/// <summary>
		/// Liefert die Flächen, die an die Haltung angeschlossen sind.
		/// </summary>
		public IEntityList<IBusinessEntity> GetListRefsFlaechen()
		{
			IEntityList<IBusinessEntity> flaechen = this.GetListOf<FlaecheDO>();
			return flaechen;
		}
	}
}
