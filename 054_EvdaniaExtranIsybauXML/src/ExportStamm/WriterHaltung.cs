/*
 * Writes pipes (Haltungen) into IsyBau XML by overriding the installation writer's hooks for
 * object-dependent master data, hydraulic data and geometry. The master data is a Kante group with
 * its nodes, invert levels, length, material and profile, followed by either an open-channel
 * Gerinne group or a Haltung group with the computed length. The hydraulic data covers roughness,
 * calculation length and loss approach, plus an A110 channel class for higher norms. Polylines
 * with interior vertices are written as a chain of segments, and shorter lines go to the base
 * geometry writer. WriteEinzeleinleiter separately sums the dry-weather inflows of the single
 * dischargers attached to a pipe.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NetTopologySuite.Geometries;
using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.Net;
using Evdania.Extran.IsybauXML.Properties;
using Evdania.Extran.Simulation;

namespace Evdania.Extran.IsybauXML.ExportStamm
{
	/// <summary>
	/// Für das Exportieren einer Haltung
	/// </summary>
	internal class WriterHaltung : WriterATAnlage
	{

		/// <summary>
		/// Gibt an, ob die Profil-IDs geschrieben werden
		/// </summary>
		protected bool m_bKeepProfilIds;

		/// <summary>
		/// Konstruktor der Klasse <see cref="WriterHaltung"/>
		/// </summary>
		/// <param name="system">Elbe-Anwendung</param>
		/// <param name="xw">Das Stammdatenobjekt</param>
		/// <param name="bKeepProfilIds">Profil-IDs schreiben</param>
		/// <param name="norm">Norm</param>
		public WriterHaltung(EvdaniaSystem system, Isy06XmlWriter xw, bool bKeepProfilIds, IsyBauNorm norm) : base(system, xw, norm)
		{
			// Only WriteProfil reads this flag, and only for profile types that are not handled as
			// numbered special profiles.
			m_bKeepProfilIds = bKeepProfilIds;
		}

		/// <summary>
		/// Schreibt die Daten in die entsprechenden objektabhängigen Hydraulikteildatengruppe des Datenobjekts 
		/// </summary>
		/// <param name="ent">Das Datenobjekt</param>
		protected override void WriteObjectDependendHydDaten(EvdaniaObjektDO ent)
		{
			RohrDO rohr = ent as RohrDO;
			m_xw.WriteStartElement("Haltung");

			// Code 1 selects the Kb roughness value and code 2 the Kst value; the same display
			// roughness is written under whichever tag matches.
			m_xw.WriteValueWithTag("Rauigkeitsansatz", rohr.Rauigkeitsansatz ? 1 : 2);
			if (rohr.Rauigkeitsansatz)
			{
				m_xw.WriteValueWithTag("RauigkeitsbeiwertKb", rohr.RauhigkeitAnzeige, 4, 1);
			}
			else
			{
				m_xw.WriteValueWithTag("RauigkeitsbeiwertKst", rohr.RauhigkeitAnzeige, 7, 4);
			}

			m_xw.WriteValueWithTag("Berechnungslaenge", rohr.Laenge, 6, 2);

			m_xw.WriteValueWithTag("VerlustansatzA110", rohr.Individualkonzept);
			// The loss method is 2 when the individual concept is set and 1 otherwise, next to the
			// boolean itself.
			m_xw.WriteValueWithTag("VerlustmethodeA110", rohr.Individualkonzept ? 2 : 1);

			// The A110 channel class is written only for norms whose enum value is at least 3. A
			// class of 0, meaning none was found, or any value above 5 is left out.
			if ((int)m_norm >= 3)
			{
				int kanalkArt = GetWertKanalartA110(rohr);
				if (kanalkArt > 0 && kanalkArt <= 5)
				{
					m_xw.WriteValueWithTag("KanalartA110", kanalkArt);
				}
			}

			m_xw.WriteEndElement();
		}

		/// <summary>
		/// Picks the class in priority order: transport pipe, then inliner or walkable hose
		/// profile, then steel, lined steel or cast pressure profile, then profile height. For
		/// example, a plain pipe 800 high becomes Kleinprofile and one 1200 high becomes Sammler. A
		/// height for which neither comparison holds leaves 0, and any exception thrown while
		/// reading the properties also returns 0.
		/// </summary>
		private static int GetWertKanalartA110(RohrDO rohr)
		{
			int kanalkArt = 0;
			try
			{
				if (rohr.Transporthaltung)
				{
					kanalkArt = (int)EIsyWertKanalart.Transporthaltung;
				}
				else if (rohr.Inliner || rohr.Profiltyp == EProfiltyp.BegehbarerSchlauchprofil)
				{
					kanalkArt = (int)EIsyWertKanalart.Rehabilitation_mit_Deckungsgleichheit;
				}
				else if (rohr.Materialart == EMaterialart.ST || 
				         rohr.Materialart == EMaterialart.Stalrohr_ausgekleidet || 
				         rohr.Profiltyp == EProfiltyp.SohldruckGussrohre)
				{
					kanalkArt = (int)EIsyWertKanalart.Leitung_unter_hydraulischem_Druck;
				}
				else if (rohr.Profilhoehe <= 1000.0)
				{
					kanalkArt = (int)EIsyWertKanalart.Kleinprofile;
				}
				else if (rohr.Profilhoehe > 1000.0)
				{
					kanalkArt = (int)EIsyWertKanalart.Sammler;
				}
			}
			catch
			{
			}
			return kanalkArt;
		}

		/// <summary>
		/// Schreibt die Daten in die entsprechenden objektabhängigen Stammteildatengruppe des Datenobjekts 
		/// </summary>
		/// <param name="ent">Das Datenobjekt</param>
		protected override void WriteObjectDependendStammDaten(EvdaniaObjektDO ent)
		{
			RohrDO rohr = ent as RohrDO;
			// A trench profile gives KantenTyp 3 and everything else 0; the same test further down
			// chooses Gerinne over Haltung.
			KantenTyp kantenTyp = (KantenTyp) (rohr.Profiltyp == EProfiltyp.Grabenprofil ? 3 : 0);
			m_xw.WriteStartElement("Kante");

			m_xw.WriteValueWithTag("KantenTyp", (int)kantenTyp);

			// A missing node reference leaves out both its name and its type tag. The type is 0
			// for a manhole (SchachtDO) and 2 for any other node.
			KnotenDO knot = rohr.SchachtObenRef;
			if (knot != null)
			{
				m_xw.WriteValueWithTag("KnotenZulauf", knot.Name);
				m_xw.WriteValueWithTag("KnotenZulaufTyp", knot is SchachtDO ? 0 : 2);
			}
			knot = rohr.SchachtUntenRef;
			if (knot != null)
			{
				m_xw.WriteValueWithTag("KnotenAblauf", knot.Name);
				m_xw.WriteValueWithTag("KnotenAblaufTyp", knot is SchachtDO ? 0 : 2);
			}
			m_xw.WriteValueWithTag("SohlhoeheZulauf", rohr.SohlhoeheObenOr0, 7, 3);
			m_xw.WriteValueWithTag("SohlhoeheAblauf", rohr.SohlhoeheUntenOr0, 7, 3);
			m_xw.WriteValueWithTag("Laenge", rohr.Laenge, 6, 2);
			m_xw.WriteValueWithTag("Material", rohr.Materialart.ToString());
			WriteProfil(rohr);

			if (rohr.Profiltyp == EProfiltyp.Grabenprofil)
			{
				m_xw.WriteStartElement("Gerinne");
				m_xw.WriteComment("Keine Daten");
				m_xw.WriteEndElement();
			}
			else
			{
				m_xw.WriteStartElement("Haltung");
				// For a RohrDO, GetKanteLaenge returns the pipe's computed length rather than the
				// distance between its nodes.
				m_xw.WriteValueWithTag("DMPLaenge", GetKanteLaenge(rohr), 6, 2);
				m_xw.WriteEndElement();
			}

			m_xw.WriteEndElement();
		}

		protected override void WriteGeometriedaten(EvdaniaObjektDO ent)
		{
			RohrDO rohr = ent as RohrDO;

			LineString geom = rohr?.Geometry;
			// A line with only two points has no interior vertices, so it is written by the base
			// implementation.
			if (geom == null || rohr.Geometry.Coordinates.Length < 3)
			{
                base.WriteGeometriedaten(ent);
                return;
			}

			m_xw.WriteStartElement("Geometriedaten");
			m_xw.WriteStartElement("Polygone");
			m_xw.WriteStartElement("Polygon");
			m_xw.WriteValueWithTag("Polygonart", (int) IsyPolygonart.Stuetzpunkte_Haltung_2006_11_10_2015_05_21);

			// One Kante is written per segment, so 4 coordinates give 3 segments, and each
			// interior vertex appears twice, as the end of one segment and the start of the next.
			for (int i = 0; i < geom.Coordinates.Length - 1; i++)
			{
				Coordinate coordStart = geom.Coordinates[i];
				Coordinate coordEnde = geom.Coordinates[i+1];

				m_xw.WriteStartElement("Kante");
				m_xw.WriteStartElement("Start");

				m_xw.WriteValueWithTag("Rechtswert", Math.Round(coordStart.X, 3));
				m_xw.WriteValueWithTag("Hochwert", Math.Round(coordStart.Y, 3));

				// Only the very first point carries the upper invert level and the SMP attribute;
				// interior points are marked LHP and have no height.
				if (i == 0)
				{
					m_xw.WriteValueWithTag("Punkthoehe", (ent as RohrDO).SohlhoeheObenOr0, 7, 3);
					m_xw.WriteValueWithTag("PunktattributAbwasser", "SMP");
				}
				else
				{
					m_xw.WriteValueWithTag("PunktattributAbwasser", "LHP");
				}

				m_xw.WriteEndElement();

				m_xw.WriteStartElement("Ende");
				m_xw.WriteValueWithTag("Rechtswert", Math.Round(coordEnde.X, 3));
				m_xw.WriteValueWithTag("Hochwert", Math.Round(coordEnde.Y, 3));

				// Length minus 2 is the index of the last segment, whose end point carries the
				// lower invert level and SMP.
				if (i == rohr.Geometry.Coordinates.Length - 2)
				{
					m_xw.WriteValueWithTag("Punkthoehe", (ent as RohrDO).SohlhoeheUntenOr0, 7, 3);
					m_xw.WriteValueWithTag("PunktattributAbwasser", "SMP");
				}
				else
				{
					m_xw.WriteValueWithTag("PunktattributAbwasser", "LHP");
				}

				m_xw.WriteEndElement();

				m_xw.WriteEndElement(); // Kante
			}

			m_xw.WriteEndElement(); // Polygon
			m_xw.WriteEndElement(); // Polygone
			m_xw.WriteEndElement(); // Geometriedaten
		}

		/// <summary>
		/// Schreibt die entsprechenden Daten des Haltungs-Profils
		/// </summary>
		/// <param name="rohr">Das Rohr mit den Daten</param>
		private void WriteProfil(RohrDO rohr)
		{
			m_xw.WriteStartElement("Profil");

			// Profile types whose enum value is above 5 are flagged as special profiles.
			m_xw.WriteValueWithTag("SonderprofilVorhanden", (int)rohr.Profiltyp > 5 ? 1 : 0);
			int profilArt = (int)Enums.GetIsyProfilTyp(rohr.Profiltyp, m_norm);
			m_xw.WriteValueWithTag("Profilart", profilArt);

			// Types above 67, other than 900 and 901, need a numeric ProfilID taken from the
			// special profile name. A trimmed name of up to 10 characters that parses as a long,
			// such as " 4711 ", is written as 4711; otherwise a fallback ID is written and a
			// warning is logged.
			if ((int)rohr.Profiltyp > 67 && (int)rohr.Profiltyp != 900 &&
			    (int)rohr.Profiltyp != 901)
			{
				long profilId;
				if (rohr.Sonderprofilbezeichnung.Trim().Length <= 10 && long.TryParse(rohr.Sonderprofilbezeichnung.Trim(), out profilId))
				{
					m_xw.WriteValueWithTag("ProfilID", profilId);
				}
				else
				{
					m_xw.WriteValueWithTag("ProfilID", rohr.SonderprofilbezeichnungRef != null
						? rohr.SonderprofilbezeichnungRef.Id
						: new Random().Next());

					m_system.Validator.AddErrorMessage(ValidationType.Warning, rohr, "Name",
						string.Format(Properties.Resources.ExportProfilNummer, rohr.Sonderprofilbezeichnung), "EXPORT");
				}
			}
			else if (m_bKeepProfilIds)
			{
				// Standard profiles get their enum integer as ProfilID only when the constructor
				// flag was set.
				m_xw.WriteValueWithTag("ProfilID", (int)rohr.Profiltyp);
			}

			double? profilBreite = rohr.GetProfilBreiteMM();
			if (profilBreite.HasValue)
			{
				// The width is truncated to an integer and written even when it exceeds 9999; for
				// example, 12000.7 writes 12000 and also logs a warning.
				m_xw.WriteValueWithTag("Profilbreite", (int)profilBreite.Value, 4);
				if (profilBreite.Value > 9999)
				{
					m_system.Validator.AddErrorMessage(ValidationType.Warning, rohr, "Geometrie2",
						String.Format(Resources.ExportProfilbreite, rohr.Name, profilBreite.Value), "EXPORT");
				}
			}

			double? profilHoehe = rohr.GetProfilHoeheMM();
			if (profilHoehe.HasValue)
			{
				// Height follows the same truncate, write and warn rule as the width above.
				m_xw.WriteValueWithTag("Profilhoehe", (int)profilHoehe.Value, 4);
				if (profilHoehe.Value > 9999)
				{
					m_system.Validator.AddErrorMessage(ValidationType.Warning, rohr, "Geometrie1",
						String.Format(Resources.ExportProfilhoehe, rohr.Name, profilHoehe.Value), "EXPORT");
				}
			}

			m_xw.WriteEndElement();
		}

		/// <summary>
		/// Die gesamt Länge der Kante, bestehend aus der Geometrielänge der Kantengeometrie plus der Länge der Knotengeometrien 
		/// </summary>
		/// <param name="kant">Die Kante</param>
		/// <returns>Die gesamt Länge</returns>
		protected double? GetKanteLaenge(KanteDO kant)
		{
			if (kant is RohrDO rohr)
			{
				return rohr.BerechneteLaenge;
			}

			// For edges that are not pipes, the result is null if either node or any of their four
			// coordinates is missing.
			if (kant.SchachtObenRef == null || kant.SchachtUntenRef == null 
			                                || kant.SchachtObenRef.XKoordinate == null 
			                                || kant.SchachtObenRef.YKoordinate == null
				                              || kant.SchachtUntenRef.XKoordinate == null 
				                              || kant.SchachtUntenRef.YKoordinate == null)
			{
				return null;
			}

			var deltaX = (double) kant.SchachtObenRef.XKoordinate - (double) kant.SchachtUntenRef.XKoordinate;
		  var deltaY = (double) kant.SchachtObenRef.YKoordinate - (double) kant.SchachtUntenRef.YKoordinate;
			// Gives the straight-line distance between the node coordinates; nodes at (0,0) and
			// (3,4) give 5.
			return Math.Sqrt(Math.Pow(deltaX, 2) + Math.Pow(deltaY, 2));
		}

		/// <summary>
		/// Schreibt die entsprechenden Daten der Einzeleinleiter
		/// </summary>
		/// <param name="rohr">Das Rohr mit den Daten des Einzeleinleiters</param>
		public void WriteEinzeleinleiter(RohrDO rohr)
		{
			m_xw.WriteStartElement("Einzeleinleiter");

			m_xw.WriteStartElement("HydraulikObjekt");
			m_xw.WriteValueWithTag("Objektbezeichnung", rohr.Name);
			m_xw.WriteValueWithTag("HydObjektTyp", 1);
			m_xw.WriteEndElement();

			WriteZufluesse(rohr);

			m_xw.WriteEndElement();
		}

		/// <summary>
		/// Schreibt die entsprechenden Daten der Zuflüsse der Einzeleinleiter der Haltungen
		/// </summary>
		/// <param name="rohr">Die Haltungen an die die Einzeleinleiter angebunden sind</param>
		private void WriteZufluesse(RohrDO rohr)
		{
		    // Only EinzeleinleiterDO entries count. With none attached, no Trockenwetter element
		    // is written and the Einzeleinleiter holds just its HydraulikObjekt.
		    List<IBusinessEntity> einzelEinleiter = rohr.ListRefs.Where(k => k is EinzeleinleiterDO).ToList();
			if (einzelEinleiter.Count > 0)
			{
				// Die simulierten Trockenwetterzuflüsse summieren
				double trockenZufluss = 0.0;
				foreach (IBusinessEntity b in einzelEinleiter)
				{
					BusinessEntity ent = (BusinessEntity)b;
					trockenZufluss += (ent as EinzeleinleiterDO).ZuflussModell;
				}
				// Trockenwetter
				m_xw.WriteStartElement("Trockenwetter");
				// Trockenwetter Pauschal
				m_xw.WriteStartElement("TrwPauschal");

				// The pipe's single flat-rate dry-weather inflow is the sum of the model inflows
				// of all attached single dischargers.
				m_xw.WriteValueWithTag("TrockenwetterZufluss", trockenZufluss, 4, 1);

				m_xw.WriteEndElement();
				m_xw.WriteEndElement();
			}
		}

	}
}
