/*
 * Creates the model rain events of an Otter-Koeniger parameter set. Existing events are deleted,
 * and one event per step of the unit model rain is created with its number, step duration, start
 * and length. Each event's rain is then built; when the parameter set asks for KOSTRA data, the
 * event's total is taken from that data first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evdania.Extran.Data.DataObjects;

namespace PelraRo
{
	/// <summary>
	/// Utilite für OtterKoeniger.
	/// </summary>
	public class RegenutilOtterKoeniger
	{
		public static void CreateModellregenEreignisse(
			OtterKoenigerParametersatzDO parametersatz)
		{
			// Ereignisliste löschen
			parametersatz.DeleteEreignisse();

			if (parametersatz.ArtBestimmungNiederschlagshoehe == 
				EArtBestimmungNiederschlagshoehe.KostraDWD)
			{
				// In KOSTRA mode without a dataset or with a zero return period, the method stops
				// right after deleting, leaving no events.
				if (parametersatz.KostraDatensatzRef == null 
					|| parametersatz.Wiederkehrzeit == 0.0)
				{
					return;
				}
			}
			// Numbers run from 1 in the enumeration order of ModellregenStufen.
			int i = 1;
			foreach (KeyValuePair<int, OtterKoenigerEinheitsmodellregen.RelNiederschlagsHoeheFuerIntervalle> modellregenStufe
				in OtterKoenigerEinheitsmodellregen.ModellregenStufen)
			{
				OtterKoenigerEreignisDO okeNeu
					= parametersatz.EvdaniaSystem.CreateEntity<OtterKoenigerEreignisDO>();

				okeNeu.OtterKoenigerParametersatzRef = parametersatz;
				okeNeu.Nr = i++;
				okeNeu.Name = okeNeu.Id.ToString();
				okeNeu.Dauerstufe = modellregenStufe.Key; // min
				okeNeu.Beginn = parametersatz.Regenbeginn;
				// The length is the step's interval count times the unit model rain's interval
				// width in minutes.
				int iDauer = modellregenStufe.Value.AnzahlInterval
					* OtterKoenigerEinheitsmodellregen.IntervallBreite;
				
				okeNeu.Dauer = new TimeSpan(0,iDauer,0); // min
			}

			CreateAlleModellregen(parametersatz);

		}

		private static void CreateAlleModellregen(
			OtterKoenigerParametersatzDO parametersatz)
		{
			foreach (OtterKoenigerEreignisDO oke in
				parametersatz.GetSimpleEreignisListe())
			{
				CreateModellregen(oke);
			}
		}

		public static void CreateModellregen(OtterKoenigerEreignisDO oke)
		{
			// Fall Regensumme aus KostraDatansatz
			if (oke.OtterKoenigerParametersatzRef.ArtBestimmungNiederschlagshoehe 
				== EArtBestimmungNiederschlagshoehe.KostraDWD)
			{
				// Runs before the parameter set builds the rain, so oke.Regensumme is already set
				// at that point.
				CalculateRegensummenFromKostra(oke);
			}
			// Modellregen erstellen
			oke.OtterKoenigerParametersatzRef.CreateModellregen(oke);
		}

		/// <param name="oke">das Ereignis</param>
		private static void CalculateRegensummenFromKostra(OtterKoenigerEreignisDO oke)
		{
			RegenUtil regenUtil = new RegenUtil();

			double wiederkehrzeit
				= oke.OtterKoenigerParametersatzRef.Wiederkehrzeit;
			KostraDO kostra = oke.OtterKoenigerParametersatzRef.KostraDatensatzRef;
			double[] kostraWerte = kostra.GetArray();

			// This statistic reads the six depths of KOSTRA-DWD 2000; the 2010 kinds (four depths) take
			// their own statistic in 033's Euler method, whose values are summed.
			double regensumme = kostra.Typ == EKostraTyp.KOS2000
				? regenUtil.CalculateRegensummenFromKostra(oke.Dauerstufe, wiederkehrzeit, kostraWerte,
					OtterKoenigerEinheitsmodellregen.IntervallBreite)
				: new Evdania.Langzeit.RegenUtil().CreateEuler(oke.Beginn, oke.Beginn, Evdania.Langzeit.EulerTyp.Euler1,
					Evdania.Langzeit.MengeVerfahren.Kostra, Evdania.Langzeit.DatenTyp.Kostra, oke.Dauerstufe, wiederkehrzeit, 0,
					0, kostraWerte, OtterKoenigerEinheitsmodellregen.IntervallBreite, kostra.Typ).Sum(w => w.Value ?? 0);

			// For KOS2000 the sum of interval depths approximates the cumulative depth at the step
			// duration; in the other branch, null values count as 0.
			oke.Regensumme = regensumme;
		}
	}
}
