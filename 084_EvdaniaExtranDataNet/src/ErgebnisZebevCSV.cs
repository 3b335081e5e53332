/*
 * Writes the results of a ZEBEV sewer dimensioning run to a Windows-1252 CSV file in a single pass
 * started by Open. Open writes a version line, then sections in fixed order: titles, file names,
 * simulation settings, network statistics, sub-catchments (not for storm-water systems), pipes,
 * node links and a results section matching Parameter.System. Each section is one pre-quoted
 * header line followed by data rows whose first field names the record type. Parameter, Statistik
 * and the text fields must be set before Open, Close releases the writer, and the pipe-based
 * sections list pipes in ascending MaxZebev.ReihenfolgeNr.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using Evdania.IO;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

namespace Evdania.Extran.Data.Net
{
	#region Public Members

	/// <summary>
	/// Ausgabe von ZEBEV-Ergebnisse in eine CSV-Dateien
	/// </summary>
	public class ErgebnisZebevCSV : FormatBasis
	{
		///<summary>Kommentar 1. Zeile</summary>
		public string Kommentar1 = "";
		///<summary>Kommentar 2. Zeile</summary>
		public string Kommentar2 = "";
		/// <summary>
		/// Network identifier, written as the fourth field of the ZEBEV_TITEL row.
		/// </summary>
		public string Netzkennung = "";
		/// <summary>
		/// User name, written as the last field of the ZEBEV_TITEL row.
		/// </summary>
		public string Anwendername = "";
		///<summary>zusätzlicher Versionseintrag</summary>
		public string Version = "";
		///<summary>Zugriff auf die Parameter</summary>
		public ZebevParametersatzDO Parameter;
		///<summary>Statistik des Netzes</summary>
		public NetzStatistik Statistik;

		///<summary>
		/// Datei öffnen, Header ausgeben
		///</summary>
		public void Open()
		{
			// Schreiben auf: true, Schreiben erlaubt
			Ausgabedatei = true;
			// Both steps run before the writer is created, so that the file name and directory are
			// settled before the file is opened.
			UseDirectoryHint();

			// CodePages registrieren, um Windows-1252 zu buztzen:
			Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
			// The provider registered above is needed because on .NET Core and later
			// Encoding.GetEncoding(1252) throws NotSupportedException without it.
			datei = new CSVWriter(Dateiname, Encoding.GetEncoding(1252)); // 1252 ist Windows-Codepage

			// Formatkonvertierung: true/false -> 1/0
			datei.Bool2Int = true;
			// Written with WriteLine as a complete line, unlike the field-by-field Write calls
			// that NextLine ends.
			datei.WriteLine("EVDANIA ZEBEV 6.3");
			// Allgemeine Kopfzeile:
			datei.Write("VERSION");
			datei.Write("ZEBEV");
			if (Version.Length > 0)
			{
				datei.Write(Version);
			}
			else
			{
				datei.Write(Assembly.GetExecutingAssembly().GetName().Version.ToString(3));
			}
			datei.NextLine();
			// The sections are written in this fixed order, and a reader of the file sees them in
			// the same order.
			WriteTitel();
			WriteDateien();
			WriteSimulation();
			WriteProfilhoehen();
			WriteStatistik();

			if (Parameter.System != EKanalart.Regenwasser) // ab ISYBAU 4.2 entfällt: ZEBEV_TEZG
				WriteTeileinzugsgebiet();

			WriteHaltung();
			WriteNetzverkuepfung();

			// There is no default case, so any other system kind ends the file after the node
			// links without a results section.
			switch (Parameter.System)
			{
				case EKanalart.Mischwasser:
					WriteMischwasserkanal();
					break;
				case EKanalart.Regenwasser:
					WriteRegenwasserkanal();
					break;
				case EKanalart.Schmutzwasser:
					WriteSchmutzwasserkanal();
					break;
			}
		}

		///<summary>
		/// Kopfzeile
		///</summary>
		private void WriteTitel()
		{
			// Header lines are passed pre-quoted as one string; the data row below must keep the
			// same column count and order.
			datei.WriteLine("\"HEADER_ZEBEV_TITEL\",\"Text 1. Zeile\",\"Text 2. Zeile\",\"Netzkennung\",\"Name des Anwenders\"");

			datei.Write("ZEBEV_TITEL");
			datei.Write(Kommentar1);
			datei.Write(Kommentar2);
			datei.Write(Netzkennung);
			datei.Write(Anwendername);
			datei.NextLine();
		}

		///<summary>
		/// Kopfzeile
		///</summary>
		private void WriteDateien()
		{
			// Seven file names follow the record tag, each taken as is from Parameter.
			datei.WriteLine("\"HEADER_ZEBEV_DATEIEN\", \"Name der Kanalnetzdatei\", \"Name der neubemessenen Kanalnetzdatei\", \"Name der laufenden Ausgabe\", \"Name der laufenden Ausgabe im CSV-Format\", \"Name der Ausgabedatei im ISYBAU-Format EY\", \"Name der Ergebnisliste\", \"Name der Ergebnisliste im CSV-Format\"");

			datei.Write("ZEBEV_DATEIEN");
			datei.Write(Parameter.Kanalnetzdatei);
			datei.Write(Parameter.KanalnetzdateiAusgabe);
			datei.Write(Parameter.LaufendeAusgabedateiAlt);
			datei.Write(Parameter.LaufendeAusgabedateiCSV);
			datei.Write(Parameter.LaufendeAusgabedateiIsybauEY);
			datei.Write(Parameter.ErgebnisAusgabedatei);
			datei.Write(Parameter.ZebevCSVAusgabedatei);
			datei.NextLine();
		}

		///<summary>
		/// Simulationstypen
		///</summary>
		private void WriteSimulation()
		{
			// The header names 24 columns after the tag; the Write calls below must match them one
			// for one.
			datei.WriteLine("\"HEADER_ZEBEV_SIMULATION\", \"Ausgabereihenfolge\", \"Rauhigkeitsansatz\", \"Systemart\", \"Berechnung mit Abminderung\", \"Anwendung von Gleichung 18\", \"Neubemessung des Systems\", \"Mindestdurchmesser [mm]\", \"Auslastungsgrad [%]\", \"Orientierung\", \"mittlere Geländegruppe\", \"kürzeste maßgebende Regendauer [min]\", \"Berechnung der Regenspende gemäß KOSTRA-Atlas\", \"Regenhöhe für D= 15 min, t=  1 a [mm]\", \"Regenhöhe für D= 15 min, t=100 a [mm]\", \"Regenhöhe für D= 60 min, t=  1 a [mm]\", \"Regenhöhe für D= 60 min, t=100 a [mm]\", \"Regenhöhe für D=720 min, t=  1 a [mm]\", \"Regenhöhe für D=720 min, t=100 a [mm]\", \"Bezugsregenspende r 15,1 [l/(s*ha)]\", \"Regenhäufigkeit [/a]\", \"Bemessungsregenspende r 15,n [l/(s*ha)]\", \"minimaler Spitzenabflussbeiwert\", \"maximaler Bebauungsanteil für Transportsammler [%]\"");

			datei.Write("ZEBEV_SIMULATION");
			datei.Write(3);		// ZebevAdapter: immer 3 = Berechnung ZEBEV/ISYBAU
			datei.Write(1);	// ZebevAdapter: immer 1 = Prandtl-Colebrook
			// The system kind is mapped to a column code: mixed 1, storm 3, foul 4. Any other kind
			// writes nothing here, so later values would each move one column to the left.
			switch (Parameter.System)
			{
				case EKanalart.Mischwasser:
					datei.Write(1);
					break;
				case EKanalart.Regenwasser:
					datei.Write(3);
					break;
				case EKanalart.Schmutzwasser:
					datei.Write(4);
					break;
			}
			// Boolean parameters are written as 1/0 because Bool2Int was set in Open.
			datei.Write(Parameter.Abminderung);
			datei.Write(Parameter.Gleichung18);
			datei.Write(Parameter.Neubemessung);
			datei.Write(Parameter.Mindestdurchmesser);
			datei.Write(Parameter.Auslastungsgrad);
			// The enum is written as its integer value.
			datei.Write((int)Parameter.Orientierung);
			datei.Write(Parameter.MittlereNeigungsklasse);
			datei.Write(Parameter.MinRegendauer);
			datei.Write(Parameter.Kostra);
			datei.Write(Parameter.Regenhoehe_15_1);
			datei.Write(Parameter.Regenhoehe_15_100);
			datei.Write(Parameter.Regenhoehe_60_1);
			datei.Write(Parameter.Regenhoehe_60_100);
			datei.Write(Parameter.Regenhoehe_720_1);
			datei.Write(Parameter.Regenhoehe_720_100);
			datei.Write(Parameter.Regenspende);
			datei.Write(Parameter.Bemessungshaeufigkeit);
			datei.Write(Parameter.Bemessungsregenspende);
			datei.Write(Parameter.MinSpitzenabflussbeiwert);
			datei.Write(Parameter.Bebauungsanteil);

			datei.NextLine();
		}

		///<summary>
		/// Profilhöhen NN (Ab ISYBAU 2018: Entfällt!)
		///</summary>
		private void WriteProfilhoehen()
		{
		}

		///<summary>
		/// Netzstatistik
		///</summary>
		private void WriteStatistik()
		{
			// One data row follows this header, built from the Statistik set before Open.
			datei.WriteLine("\"HEADER_ZEBEV_STATISTIK\", \"Anzahl Teileinzugsgebiete\", \"Anzahl Elemente\", \"Anzahl Haltungen\", \"Anzahl Schächte\", \"Gesamtlänge des Kanalnetzes [m]\", \"vorhandene Haltungslängen von [m]\", \"vorhandene Haltungslängen bis [m]\", \"vorhandene Rohrsohlen von [m NN]\", \"vorhandene Rohrsohlen bis [m NN]\", \"vorhandene Schachtsohlen von [m NN]\", \"vorhandene Schachtsohlen bis [m NN]\", \"vorhandene Schachtscheitel von [m NN]\", \"vorhandene Schachtscheitel bis [m NN]\", \"vorhandene Geländehöhen von [m NN]\", \"vorhandene Geländehöhen bis [m NN]\", \"Einzugsgebiet gesamt [ha]\", \"Einzugsgebiet undurchlässig [ha]\", \"Einzugsgebiet durchlässig [ha]\", \"Teileinzugsgebiete gesamt [ha]\", \"Trockenwetterabfluss gesamt [l/s]\", \"Trockenwetterabfluss Schmutzwasser [l/s]\", \"Trockenwetterabfluss Fremdwasser [l/s]\", \"Trockenwetterabfluss konstant [l/s]\"");

			datei.Write("ZEBEV_STATISTIK");
			datei.Write(Statistik.AnzahlTeileinzugsgebiete);
			datei.Write(Statistik.AnzahlElemente);
			datei.Write(Statistik.AnzahlHaltungen);
			datei.Write(Statistik.AnzahlSchaechte);
			datei.Write(Statistik.LaengeKanalnetz);
			datei.Write(Statistik.RohrlaengeMin);
			datei.Write(Statistik.RohrlaengeMax);
			datei.Write(Statistik.RohrsohleMin);
			datei.Write(Statistik.RohrsohleMax);
			datei.Write(Statistik.SchachtsohleMin);
			datei.Write(Statistik.SchachtsohleMax);
			datei.Write(Statistik.SchachtscheitelMin);
			datei.Write(Statistik.SchachtscheitelMax);
			datei.Write(Statistik.GelaendeMin);
			datei.Write(Statistik.GelaendeMax);
			datei.Write(Statistik.FlaecheGesamt);
			datei.Write(Statistik.FlaecheUndurchlaessig);
			datei.Write(Statistik.FlaecheDurchlaessig);
			datei.Write(Statistik.FlaecheTeileinzugsgebiete);
			// The total dry-weather flow is the sum of its three parts scaled by 1000 for the l/s
			// column, e.g. 0.002 + 0.0005 + 0.001 gives 3.5.
			datei.Write((Statistik.TWAbflussFremd + Statistik.TWAbflussKonstant + Statistik.TWAbflussSchmutz) * 1000);
			datei.Write(Statistik.TWAbflussSchmutz * 1000);
			datei.Write(Statistik.TWAbflussFremd * 1000);
			datei.Write(Statistik.TWAbflussKonstant * 1000);

			datei.NextLine();
		}

		///<summary>
		/// Teileinzugsgebiete (Ab ISYBAU 2018: Entfällt!)
		///</summary>
		private void WriteTeileinzugsgebiet()
		{
			// One ZEBEV_TEZG row is written for each sub-catchment in the network model.
			datei.WriteLine("\"HEADER_ZEBEV_TEZG\", \"Teileinzugsgebiet\", \"Einwohner [E/ha]\", \"Wasserverbrauch [l/(E*d)]\", \"Stundenmittel [h/d]\", \"Fremdwasserzuschlag [%]\", \"Abfluss [l/(s*ha)]\", \"Fläche gesamt [ha]\", \"Abfluss gesamt [l/s]\"");

			foreach (TeileinzugsgebietDO tezg in extranSystem.GetList<TeileinzugsgebietDO>())
			{
				datei.Write("ZEBEV_TEZG");
				datei.Write(tezg.Name);
				datei.Write(tezg.Einwohnerdichte);
				datei.Write(tezg.Wasserverbrauch);
				datei.Write(tezg.Stundenmittel);
				datei.Write(tezg.Fremdwasseranteil);
				// Specific runoff per hectare, scaled by 1000.
				datei.Write(tezg.GetAbfluss() * 1000);
				datei.Write(tezg.Flaeche);
				// Total runoff is specific runoff times area, e.g. GetAbfluss() 0.0005 on 2 ha
				// gives 0.001, written as 1.
				datei.Write(tezg.GetAbfluss() * tezg.Flaeche * 1000);
				datei.NextLine();
			}
		}

		///<summary>
		/// Stränge
		///</summary>
		private void WriteHaltung()
		{
			datei.WriteLine("\"HEADER_ZEBEV_HALTUNG\", \"Haltungsbezeichnung\", \"Schachtbezeichnung oben\", \"Schachtbezeichnung unten\", \"Teileinzugsgebiet\", \"Geländehöhe oben [m NN]\", \"Geländehöhe unten [m NN]\", \"Sohlhöhe oben [m NN]\", \"Sohlhöhe unten [m NN]\", \"Haltungslänge [m]\", \"Gefälle [%]\", \"Haltungsfläche gesamt [ha]\", \"Haltungsfläche undurchlässig [ha]\", \"Neigungsklasse\", \"Zuflüsse gesamt [l/s]\", \"Zuflüsse konstant [l/s]\", \"Profiltyp\", \"Profilbreite [mm]\", \"Profilhöhe [mm]\", \"Rauhigkeitsbeiwert\", \"Querschnittsfläche [qm]\", \"Q voll [cbm/s]\", \"V voll [m/s]\"");

			// Pipes are sorted by calculation order number, the same ordering that each results
			// section applies.
			List<RohrDO> kantenListe = extranSystem.GetList<RohrDO>();
			// List.Sort is not stable, so pipes with equal order numbers keep no guaranteed order
			// relative to each other.
			kantenListe.Sort((x, y) => x.MaxZebev.ReihenfolgeNr.CompareTo(y.MaxZebev.ReihenfolgeNr));
			foreach (RohrDO rohr in kantenListe)
			{
				datei.Write("ZEBEV_HALTUNG");
				datei.Write(rohr.Name);
				datei.Write(rohr.SchachtOben);
				datei.Write(rohr.SchachtUnten);
				datei.Write(rohr.Teileinzugsgebiet);
				// Ground levels come from the referenced upper and lower shaft objects, not from
				// the pipe itself.
				datei.Write(rohr.SchachtObenRef.Gelaendehoehe);
				datei.Write(rohr.SchachtUntenRef.Gelaendehoehe);
				datei.Write(rohr.SohlhoeheObenOr0);
				datei.Write(rohr.SohlhoeheUntenOr0);
				datei.Write(rohr.Laenge);
				datei.Write(rohr.Gefaelle);
				// Area and slope class are read from the pipe's own area record, fetched once per
				// pipe.
				HaltungHystemDO hystem = rohr.GetHaltungHystem();
				datei.Write(hystem.Gesamtflaeche);
				datei.Write(hystem.UndurchlaessigeFlaeche);
				datei.Write(hystem.Neigungsklasse);
				// Total inflow adds the constant inflow from the sub-catchment to the pipe's own
				// constant inflow, e.g. 0.002 + 0.001 gives 3 after scaling.
				datei.Write((rohr.KonstanterZuflussTezg + rohr.KonstanterZufluss) * 1000);
				datei.Write(rohr.KonstanterZufluss * 1000);
				datei.Write((int)rohr.Profiltyp);
				// Width in mm; the cast truncates toward zero instead of rounding.
				datei.Write((int)(rohr.Geometrie1 * 1000));
				double profilhoehe = 0;
				// An explicit second geometry value is used as the height when present; otherwise
				// the height is derived from the width.
				if (rohr.Geometrie2 != null)
				{
					profilhoehe = (double)rohr.Geometrie2;
				}
				else
				{
					switch (rohr.Profiltyp)
					{
						case EProfiltyp.Kreis:
							profilhoehe = rohr.Geometrie1;
							break;
						case EProfiltyp.EiGedrueckt:
							// Derived heights, for a width of 0.6: circle 0.6, compressed egg 0.4,
							// egg 0.8, written as 600, 400 and 800 mm. Profile types not listed
							// keep height 0.
							profilhoehe = 2 * rohr.Geometrie1 / 3;
							break;
						case EProfiltyp.Ei:
							profilhoehe = 4 * rohr.Geometrie1 / 3;
							break;
					}
				}
				// Truncated to whole mm like the width.
				datei.Write((int)(profilhoehe * 1000));
				datei.Write(rohr.Rauigkeitsbeiwert);
				datei.Write(rohr.Querschnitt);
				datei.Write(rohr.DurchflussVollfuellung);
				datei.Write(rohr.GeschwindigkeitVollfuellung);
				datei.NextLine();
			}
		}

		///<summary>
		/// Netzverknüpfung
		///</summary>
		private void WriteNetzverkuepfung()
		{
			// Rows here have a variable length: the node's inflow pipe names, then its outflow
			// pipe names, so a node with three pipes fills three of the name columns.
			datei.WriteLine("\"HEADER_ZEBEV_NETZVERKNUEPFUNG\", \"Schachtbezeichnung\", \"Sohlhöhe [m NN]\", \"Scheitelhöhe [m NN]\", \"Geländehöhe [m NN]\", \"1. Haltungsbezeichnung\", \"2. Haltungsbezeichnung\", \"3. Haltungsbezeichnung\", \"4. Haltungsbezeichnung\", \"5. Haltungsbezeichnung\", \"6. Haltungsbezeichnung\", \"7. Haltungsbezeichnung\", \"8. Haltungsbezeichnung\"");

			// Crown heights must be computed for all nodes before the loop reads Scheitelhoehe.
			KnotenDO.BerechneScheitelhoehe(extranSystem);
			foreach (KnotenDO knoten in extranSystem.GetList<KnotenDO>())
			{
				datei.Write("ZEBEV_NETZVERKNUEPFUNG");
				datei.Write(knoten.Name);
				datei.Write(knoten.Sohlhoehe);
				datei.Write(knoten.Scheitelhoehe);
				datei.Write(knoten.Gelaendehoehe);
				foreach (KanteDO kante in knoten.GetZuflussKanten())
				{
					datei.Write(kante.Name);
				}
				foreach (KanteDO kante in knoten.GetAbflussKanten())
				{
					datei.Write(kante.Name);
				}
				datei.NextLine();
			}
		}

		///<summary>
		/// Ergebnisse bei Mischsystem
		///</summary>
		private void WriteMischwasserkanal()
		{
			// One row per pipe with its maximum ZEBEV result values, in calculation order.
			datei.WriteLine("\"HEADER_ZEBEV_MISCHWASSERKANAL\", \"Nummer in der Berechnungsreihenfolge\", \"Haltungsbezeichnung\", \"Schmutzwasserzufluss einzeln [l/s]\", \"Schmutzwasserzufluss Summe [l/s]\", \"Regenwasserzufluss einzeln [cbm/s]\", \"Regenwasserzufluss Summe [cbm/s]\", \"Regenwasserabfluss maximal [cbm/s]\", \"Mischwasserabfluss [cbm/s]\", \"Mischwasserabfluss Auslastungsgrad\", \"Füllhöhe [m]\", \"Füllhöhe Auslastungsgrad\", \"V Schmutz [m/s]\", \"V Teilfüllung [m/s]\", \"Spitzenabflussbeiwert\", \"Zeitbeiwert\", \"Fließzeit [min]\"");

			List<RohrDO> kantenListe = extranSystem.GetList<RohrDO>();
			kantenListe.Sort((x, y) => x.MaxZebev.ReihenfolgeNr.CompareTo(y.MaxZebev.ReihenfolgeNr));
			foreach (RohrDO kante in kantenListe)
			{
				datei.Write("ZEBEV_MISCHWASSERKANAL");	//1
				datei.Write(kante.MaxZebev.ReihenfolgeNr);
				datei.Write(kante.Name);
				// Dry-weather flows are scaled by 1000 for the l/s columns, while storm flows stay
				// unscaled in cbm/s.
				datei.Write(kante.MaxZebev.QSchmutz * 1000);	//4
				datei.Write(kante.MaxZebev.QSchmutzSumme * 1000);	//5
				datei.Write(kante.MaxZebev.QRegen);	//6
				datei.Write(kante.MaxZebev.QRegenSumme);	//7
				// Storm outflow is derived as total mixed outflow minus summed dry-weather flow,
				// both unscaled, e.g. 0.150 - 0.010 gives 0.140.
				datei.Write(kante.MaxZebev.QAbfluss - kante.MaxZebev.QSchmutzSumme);	//8 ZEBEV-Parameter: Regenabfluss vor Anhaeufung 9-) !
				datei.Write(kante.MaxZebev.QAbfluss);	//9 ZEBEV-Parameter: Mischwasserabfluss der Kante 8-)
				datei.Write(kante.MaxZebev.Auslastung);
				datei.Write(kante.MaxZebev.Hoehe);
				// Fill ratio is fill height divided by the pipe's first geometry value, e.g. 0.3 /
				// 0.6 gives 0.5.
				datei.Write(kante.MaxZebev.Hoehe / kante.Geometrie1);
				// Dry-weather velocity is read from the pipe, not from MaxZebev, and appears only
				// in the mixed-system section.
				datei.Write(kante.GeschwindigkeitTrocken);
				datei.Write(kante.MaxZebev.Geschwindigkeit);
				datei.Write(kante.MaxZebev.PsiS);
				datei.Write(kante.MaxZebev.Zeitbeiwert);
				datei.Write(kante.MaxZebev.FliesszeitSumme);
				datei.NextLine();
			}
		}

		///<summary>
		/// Ergebnisse bei Regensystem
		///</summary>
		private void WriteRegenwasserkanal()
		{
			// Same row layout as the mixed section, without the dry-weather columns.
			datei.WriteLine("\"HEADER_ZEBEV_REGENWASSERKANAL\", \"Nummer in der Berechnungsreihenfolge\", \"Haltungsbezeichnung\", \"Regenwasserzufluss einzeln [cbm/s]\", \"Regenwasserzufluss Summe [cbm/s]\", \"Regenwasserabfluss maximal [cbm/s]\", \"Regenwasserabfluss Auslastungsgrad\", \"Füllhöhe [m]\", \"Füllhöhe Auslastungsgrad\", \"V Teilfüllung [m/s]\", \"Spitzenabflussbeiwert\", \"Zeitbeiwert\", \"Fließzeit [min]\"");

			List<RohrDO> kantenListe = extranSystem.GetList<RohrDO>();
			kantenListe.Sort((x, y) => x.MaxZebev.ReihenfolgeNr.CompareTo(y.MaxZebev.ReihenfolgeNr));
			foreach (RohrDO kante in kantenListe)
			{
				datei.Write("ZEBEV_REGENWASSERKANAL");	//1
				datei.Write(kante.MaxZebev.ReihenfolgeNr);
				datei.Write(kante.Name);
				datei.Write(kante.MaxZebev.QRegen);	//6
				datei.Write(kante.MaxZebev.QRegenSumme);	//7
				// Here the total outflow is written directly, without subtracting any dry-weather
				// flow.
				datei.Write(kante.MaxZebev.QAbfluss);	//9 !
				datei.Write(kante.MaxZebev.Auslastung);
				datei.Write(kante.MaxZebev.Hoehe);
				datei.Write(kante.MaxZebev.Hoehe / kante.Geometrie1);
				datei.Write(kante.MaxZebev.Geschwindigkeit);
				datei.Write(kante.MaxZebev.PsiS);
				datei.Write(kante.MaxZebev.Zeitbeiwert);
				datei.Write(kante.MaxZebev.FliesszeitSumme);
				datei.NextLine();
			}
		}

		///<summary>
		/// Ergebnisse bei Schmutzsystem
		///</summary>
		private void WriteSchmutzwasserkanal()
		{
			// Same row layout as the mixed section, without the storm-flow columns and the
			// dry-weather velocity.
			datei.WriteLine("\"HEADER_ZEBEV_SCHMUTZWASSERKANAL\", \"Nummer in der Berechnungsreihenfolge\", \"Haltungsbezeichnung\", \"Schmutzwasserzufluss einzeln [l/s]\", \"Schmutzwasserzufluss Summe [l/s]\", \"Schmutzwasserabfluss Auslastungsgrad\", \"Füllhöhe [m]\", \"Füllhöhe Auslastungsgrad\", \"V Teilfüllung [m/s]\", \"Spitzenabflussbeiwert\", \"Zeitbeiwert\", \"Fließzeit [min]\"");

			List<RohrDO> kantenListe = extranSystem.GetList<RohrDO>();
			kantenListe.Sort((x, y) => x.MaxZebev.ReihenfolgeNr.CompareTo(y.MaxZebev.ReihenfolgeNr));
			foreach (RohrDO kante in kantenListe)
			{
				datei.Write("ZEBEV_SCHMUTZWASSERKANAL");	//1
				datei.Write(kante.MaxZebev.ReihenfolgeNr);
				datei.Write(kante.Name);
				datei.Write(kante.MaxZebev.QSchmutz * 1000);	//4
				datei.Write(kante.MaxZebev.QSchmutzSumme * 1000);	//5
				datei.Write(kante.MaxZebev.Auslastung);
				datei.Write(kante.MaxZebev.Hoehe);
				// Fill ratio as in the other result sections.
				datei.Write(kante.MaxZebev.Hoehe / kante.Geometrie1);
				datei.Write(kante.MaxZebev.Geschwindigkeit);
				datei.Write(kante.MaxZebev.PsiS);
				datei.Write(kante.MaxZebev.Zeitbeiwert);
				datei.Write(kante.MaxZebev.FliesszeitSumme);
				datei.NextLine();
			}
		}

		///<summary>
		/// Datei schließen
		///</summary>
		public override void Close()
		{
			// The null check and the reset below let Close be called more than once, including
			// before Open.
			if (datei != null)
			{
				datei.Close();
				datei.Dispose();
				datei = null;
			}
		}
		#endregion

		#region Private Members
		/// <summary>
		/// Created in Open and shared by every Write method; it is null until Open runs and again
		/// after Close.
		/// </summary>
		private CSVWriter datei;
		#endregion
	}
}
