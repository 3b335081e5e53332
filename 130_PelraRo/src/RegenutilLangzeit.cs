/*
 * Builds one model rain series for a single-event long-term parameter set. Rows of
 * tabelle_hydrodynamisch are chosen from the manholes' permitted surcharge and flooding
 * frequencies. For each of the five columns and each chosen row, a KOSTRA Euler-2 event is
 * generated, recorded with its frequency, fed to the shared step list, and appended to the series.
 * Series data and events are cleared before generation; values, limits and validation are written
 * back only afterwards.
 */
using System;
using System.Collections.Generic;
using Evdania.Extran.Database;
using Evdania.Extran.Data.DataObjects;

namespace PelraRo
{
	public class RegenutilLangzeit
	{	
		/// <summary>
		/// Rechnet die einzelnen Dauerstufen in eine einzige Modellregenreihe um.
		/// </summary>
		public static void ErzeugeLangzeitRegenreiheEinzel(
			LangzeitParametersatzDO lzpar)
		{
			// Regen wird aus dem Parametersatz abgelesen
			if (lzpar.Art != ELangzeitArt.HEEinzelereignis)
			{
				// Other kinds return without touching events or the series.
				return;
			}
			// Zielkriterien für Zeilenauswahl festlegen

			TZielkriterien zielkriterien = new TZielkriterien();

			zielkriterien.zeile = new bool[8];
			for ( int i = 0; i < 8; i++ )
			{
				zielkriterien.zeile[i] = false;				
			}

			lzpar.EvdaniaSystem.GetList<SchachtDO>().ForEach(
				delegate(SchachtDO s)
				{
					if ( s.SchachtLangzeitExt_ZulUeberstauhaeufigkeit != null )
					{
						double rhue 
							= (double)s.SchachtLangzeitExt_ZulUeberstauhaeufigkeit;
						for ( int j = 0; j < 8; j++ )
						{
							// A row is chosen when the permitted frequency is at least its
							// column-0 value; for example, 0.2 chooses rows 3 to 7.
							if ( rhue >= tabelle_hydrodynamisch[j,0] )
							{
								zielkriterien.zeile[j] = true;
							}
						}
					}
					if ( s.SchachtLangzeitExt_ZulUeberflutungshaeufigkeit != null )
					{
						double rhue 
							= (double)s.SchachtLangzeitExt_ZulUeberflutungshaeufigkeit;
						for ( int j = 0; j < 8; j++ )
						{
							if ( rhue >= tabelle_hydrodynamisch[j,0] )
							{
								zielkriterien.zeile[j] = true;
							}
						}
					}
				});

			bool b = false;
			foreach ( bool z in zielkriterien.zeile )
			{
				b |= z;
			}
			if ( !b ) // keine konkreten Vorgaben - von 1/3 bis 0.05 Häufigkeit
			{
				zielkriterien.zeile[2] = true;
				zielkriterien.zeile[5] = true;
			}

			if ( lzpar.RegenreiheRef == null )
			{
				RegenreiheDO rr = lzpar.EvdaniaSystem.CreateEntity<RegenreiheDO>();
				rr.Name = lzpar.Regenreihe;
				lzpar.CheckReferences ();
			}

			lzpar.RegenreiheRef.ClearDaten();
			lzpar.RegenreiheRef.Modellregen = true;
			// Matches the 5-minute interval used to build every event below.
			lzpar.RegenreiheRef.Intervallbreite = 5;				

			RegenUtil UtilRI = new RegenUtil();

			zielkriterien.stufenListe = LangzeitDauerstufe.CreateStufenliste(lzpar);

			// Ereignisliste löschen
			lzpar.DeleteEreignisse();

			int regendauer = lzpar.KostraRegendauer;
			int interval = 5;
			int anzwerte = regendauer / interval;

			//zum letzten Ereignis---sammle regenhöhen
			double[] daWerte = lzpar.KostraDatensatzRef.GetArray();
			List<EvdaniaKeyValuePair<DateTime, double?>> daWerte1Ereignis
				= new List<EvdaniaKeyValuePair<DateTime, double?>>();

			// Each event starts at 10:00 on month hz+1, day zeile+1 of the current year, so all
			// starts differ and rise in loop order.
			int jahr = DateTime.Now.Year;

			#region Erstellung der einzelnen Ereignisse==============================//
			for ( int hz = 0; hz < 5; hz++ )
			{
				for ( int zeile = 0; zeile < 8; zeile++ )
				{
					if ( zielkriterien.zeile[zeile] )
					{
						
						DateTime beginn = new DateTime(jahr, hz+1, zeile+1, 10,0,0);
						DateTime ende = beginn.AddMinutes(regendauer);

						// The cell is the event's frequency and its reciprocal is the return
						// period: 0.2 gives 5.
						double d0wert = 1.0 / tabelle_hydrodynamisch[zeile, hz];

						List<EvdaniaKeyValuePair<DateTime, double?>> werte 
							= UtilRI.CreateEuler(beginn, ende, EulerTyp.Euler2, 
							MengeVerfahren.Kostra, DatenTyp.Kostra, 
							regendauer, d0wert, 
							0.0, anzwerte, daWerte, interval);

						double regensumme = 0;
						werte.ForEach(
							delegate(EvdaniaKeyValuePair<DateTime, double?> kvp)
							{
								double  wert = kvp.Value ?? 0d;
								regensumme += wert;
								// The same step list is fed by every event in turn, value by
								// value.
								zielkriterien.stufenListe.ForEach(
									delegate(LangzeitDauerstufe d)
									{
										d.Next(wert); 
									});
							});

						// The event number is (zeile+1)·10 + hz+1, so row 2, column 0 gives 31.
						// The end passed in is the start of the last 5-minute interval.
						LangzeitEreignisseDO lle =
							lzpar.NeuesEreignis((zeile + 1) * 10 + hz + 1,
							beginn, ende.AddMinutes(-5), regensumme, 
							zielkriterien.stufenListe, TimeSpan.FromMinutes(interval));

						lle.Haeufigkeit = tabelle_hydrodynamisch[zeile, hz];

						// Columns form the outer loop, so the appended values stay in time order.
						daWerte1Ereignis.AddRange(werte);
					}
				}
			}
			#endregion

			lzpar.RegenreiheRef.Niederschlag = daWerte1Ereignis;

			if (String.IsNullOrEmpty(lzpar.RegenreiheRef.Station))
			{
				lzpar.RegenreiheRef.Station = "EVDANIA";
			}
			lzpar.RegenreiheRef.AktualisiereGrenzen();
			lzpar.Validate();
		}

		private struct TZielkriterien
		{
			public bool[] zeile;
			public List<LangzeitDauerstufe> stufenListe;
		}

		// bestimmungen von hydrodynamischen Stufen/Häufigkeiten einzelner regenereignisse
		private static double[,] tabelle_hydrodynamisch 
			= new double[,] {
					{ 1.0, 1.013, 1.026, 1.081, 1.273 },
					{ 0.5, 0.513, 0.526, 0.581, 0.773 },
					{ 0.333, 0.346, 0.359, 0.414, 0.607 },
					{ 0.2, 0.213, 0.226, 0.281, 0.472 },
					{ 0.1, 0.113, 0.126, 0.181, 0.373 },
					{ 0.05, 0.063, 0.076, 0.131, 0.323 },
					{ 0.033, 0.046, 0.059, 0.114, 0.307 },
					{ 0.02, 0.033, 0.046, 0.101, 0.293 }
		};
	}
}
