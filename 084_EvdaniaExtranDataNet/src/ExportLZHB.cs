/*
 * Writes a CSV input file for the long-term hydraulic assessment, in Windows-1252 encoding. It
 * writes a title line and a version line, then one shaft row each for every Schacht,
 * Speicherbauwerk and Auslass, then one element row for every Rohr. WriteFile creates the writer
 * in datei, and Close must be called afterwards to release it. Missing optional values are written
 * as -9999, except the reference level, which falls back to Gelaendehoehe, and the rain frequency,
 * which falls back to 0.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.IO;
using System;
using System.Reflection;
using System.Text;

namespace Evdania.Extran.Data.Net
{
	/// <summary>
	/// Exportieren der Daten für die Langzeitsimulation zur hydraulischen Bewertung.
	/// </summary>
	public class ExportLZHB : ExportBasis
	{
		#region private Member

		/// <summary>
		/// Null until WriteFile runs, and set back to null by Close.
		/// </summary>
		private CSVWriter datei;
		#endregion

		#region public Methoden

		/// <summary>
		/// Konstruktor für den Export der Langzeitsimulation zur hydraulischen Bewertung.
		/// </summary>
		public ExportLZHB(string dateiname, Business.Framework.EvdaniaSystem system)
			: base(dateiname, system)
		{
		}

		#endregion


		#region protected Methoden

		/// <summary>
		/// Schreibt die Langzeitsimulation zur hydraulischen Bewertung in eine Datei
		/// 
		/// </summary>
		protected override void WriteFile()
		{
			// On .NET Core and later, GetEncoding(1252) only works after the code pages provider
			// has been registered.
			Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
			datei = new CSVWriter(Dateiname, Encoding.GetEncoding(1252));
			datei.WriteLine("EVDANIA LANGZEIT HYDRAULISCHE BEWERTUNG INPUT 6.6");
			datei.Write("VERSION");
			datei.Write("HYSTEM-EXTRAN");
			datei.Write(Assembly.GetExecutingAssembly().GetName().Version.ToString(3));
			datei.NextLine();

			// The header row is passed as one pre-quoted literal, while data rows are built field
			// by field with Write and ended with NextLine.
			datei.WriteLine("\"HEADER_HYD_BEWERTUNG_INPUT_SCHACHT\",\"Schacht\",\"zul. Überstauhäufigkeit [/a]\",\"zul. Überflutungshäufigkeit [/a]\",\"Bezugsniveau [m NN]\",\"zul. Überflutungsvolumen [cbm]\"");
			extranSystem.GetList<SchachtDO>().ForEach(schacht =>
			{
				datei.Write("HYD_BEWERTUNG_INPUT_SCHACHT");
				datei.Write(schacht.Name);
				if (schacht.SchachtLangzeitExt_ZulUeberstauhaeufigkeit.HasValue)
				{
					datei.Write(schacht.SchachtLangzeitExt_ZulUeberstauhaeufigkeit.Value);
				}
				else
				{
					datei.Write(-9999);
				}
				if (schacht.SchachtLangzeitExt_ZulUeberflutungshaeufigkeit.HasValue)
				{
					datei.Write(schacht.SchachtLangzeitExt_ZulUeberflutungshaeufigkeit.Value);
				}
				else
				{
					datei.Write(-9999);
				}
				if (schacht.SchachtLangzeitExt_Bezugsniveau.HasValue)
				{
					datei.Write(schacht.SchachtLangzeitExt_Bezugsniveau.Value);
				}
				else
				{
					// If no reference level is set, the shaft's ground level is used as the
					// reference level.
					datei.Write(schacht.Gelaendehoehe);
				}
				if (schacht.SchachtLangzeitExt_ZulUeberstauvolumen.HasValue)
				{
					datei.Write(schacht.SchachtLangzeitExt_ZulUeberstauvolumen.Value);
				}
				else
				{
					datei.Write(-9999);
				}
				datei.NextLine();
			});

			// Storage structures use the same SCHACHT record key and the same fallbacks as shafts,
			// so they appear as shaft rows.
			extranSystem.GetList<SpeicherbauwerkDO>().ForEach(speicher =>
			{
				datei.Write("HYD_BEWERTUNG_INPUT_SCHACHT");
				datei.Write(speicher.Name);
				if (speicher.SchachtLangzeitExt_ZulUeberstauhaeufigkeit.HasValue)
				{
					datei.Write(speicher.SchachtLangzeitExt_ZulUeberstauhaeufigkeit.Value);
				}
				else
				{
					datei.Write(-9999);
				}
				if (speicher.SchachtLangzeitExt_ZulUeberflutungshaeufigkeit.HasValue)
				{
					datei.Write(speicher.SchachtLangzeitExt_ZulUeberflutungshaeufigkeit.Value);
				}
				else
				{
					datei.Write(-9999);
				}
				if (speicher.SchachtLangzeitExt_Bezugsniveau.HasValue)
				{
					datei.Write(speicher.SchachtLangzeitExt_Bezugsniveau.Value);
				}
				else
				{
					datei.Write(speicher.Gelaendehoehe);
				}
				if (speicher.SchachtLangzeitExt_ZulUeberstauvolumen.HasValue)
				{
					datei.Write(speicher.SchachtLangzeitExt_ZulUeberstauvolumen.Value);
				}
				else
				{
					datei.Write(-9999);
				}
				datei.NextLine();
			});

			// Outlets carry no long-term fields, so every column except ground level is -9999.
			extranSystem.GetList<AuslassDO>().ForEach(auslass =>
			{
				datei.Write("HYD_BEWERTUNG_INPUT_SCHACHT");
				datei.Write(auslass.Name);
				datei.Write(-9999);
				datei.Write(-9999);
				datei.Write(auslass.Gelaendehoehe);
				datei.Write(-9999);
				datei.NextLine();
			});

			datei.WriteLine("\"HEADER_HYD_BEWERTUNG_INPUT_ELEMENT\",\"Element\",\"erf. Häufigkeit Regenspende [/a]\"");
			extranSystem.GetList<RohrDO>().ForEach(rohr =>
			{
				datei.Write("HYD_BEWERTUNG_INPUT_ELEMENT");
				datei.Write(rohr.Name);
				if (rohr.HaltungLangzeitExt_RegenspendeHaeufigkeit.HasValue)
				{
					datei.Write(rohr.HaltungLangzeitExt_RegenspendeHaeufigkeit.Value);
				}
				else
				{
					// A missing rain frequency is written as 0, not -9999.
					datei.Write(0);
				}
				datei.NextLine();
			});
		}
		public override void Close()
		{
			// If WriteFile never ran, there is nothing to close; nulling the field makes a second
			// Close do nothing.
			if (datei is object)
			{
				datei.Close();
				datei.Dispose();
				datei = null;
			}
		}
		#endregion
	}
}
