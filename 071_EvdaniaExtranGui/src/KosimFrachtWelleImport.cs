/*
 * Converts a fixed-width KOSIM wave text file into an idbr result file for a single shaft, written
 * through ReportDBWelle. Start has to run its steps in order. Reading the header fills the
 * substance table, and that table sizes the shaft and substance lists in the shared
 * StartinformationHystem. ReportDBWelle.Open needs those lists before the data lines are read and
 * written one time step at a time.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.Net;
using Evdania.IO;
using Evdania.Viewer;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Evdania.Extran.Gui
{
	public class KosimFrachtWelleImport : IImport
	{
		/// <summary>
		/// Maps each substance name to its slot in the shaft's rate array; the slots follow
		/// alphabetical name order, not column order.
		/// </summary>
		private Dictionary<string, int> stoffe = new Dictionary<string, int>();
		private List<string> stoffListe = new List<string>();
		private StartinformationHystem info = new StartinformationHystem();
		public object? Icon { get; set; }

		private string kosimWellendatei = null!;
		private string pathIdbr = null!;
		private string schacht = null!;
		private int anzahlStoffe;
		private int lineNoAbs = 0;

		private ReportDBWelle exportWelle = null!;
		private FortranReader? readerKosimWellendatei;

		public EImportMode ImportMode
		{
			get { return EImportMode.InNewDb; }
		}

		/// <summary>
		/// Schnittstelle
		/// </summary>
		public string ImportInNewDB()
		{
			FrmKosimFrachtWelleImport showDialog = new FrmKosimFrachtWelleImport
			{
				Icon = (System.Drawing.Icon?)Icon
			};
			if (showDialog.ShowDialog() == DialogResult.OK)
			{
				pathIdbr = showDialog.Ergebnisdatei;
				kosimWellendatei = showDialog.Wellendatei;
				schacht = showDialog.Schacht;

				Start();
			}
			// On cancel nothing is imported and the previous path is returned, which is null
			// before any confirmed import.
			return pathIdbr;
		}

	

		public void Start()
		{
			OpenKosimWellendatei();
			CreateSchachtUndStoffe();
			CreateOpenIdbr(info);
			ReadKosimWriteIdbr();
			CloseKosimWellendatei();
			exportWelle.Close();
		}


		
		private void OpenKosimWellendatei()
		{

			readerKosimWellendatei = new FortranReader(kosimWellendatei);


			stoffe.Clear();

			var line = readerKosimWellendatei.CurrentLine; // Level 1
			lineNoAbs++;
			readerKosimWellendatei.NextLine(); // Level 2
			lineNoAbs++;
			readerKosimWellendatei.NextLine(); // Level 3
			// Header line three holds the start and end years in 10-character fields; for example,
			// 2001 and 2010 give 01.01.2001 00:05 to 31.12.2010 23:55.
			readerKosimWellendatei.A(out string anfangsjahrStr, 10);
			anfangsjahrStr = anfangsjahrStr.Trim();
			var anfangsjahr = int.Parse(anfangsjahrStr);
			var iu = new DateTime(anfangsjahr, 1, 1, 0, 5, 0);
			info.ZeitpunktAnfang = iu;
			readerKosimWellendatei.A(out string endjahrStr, 10);
			endjahrStr = endjahrStr.Trim();
			var endjahr = int.Parse(endjahrStr);
			var endzeitpunkt = new DateTime(endjahr, 12, 31, 23, 55, 0);
			info.ZeitpunktEnde = endzeitpunkt;


			// Vorspann
			line = readerKosimWellendatei.ReadLine();
			lineNoAbs++;
			// Lines are skipped up to the dry-weather matrix end marker and then up to the column
			// header that starts with DATUM; reaching the end of the file first leaves line null
			// and throws.
			while (!line!.StartsWith("TROCKENWETTERMATRIX ENDE")) // Level 4
			{
				line = readerKosimWellendatei.ReadLine();
				lineNoAbs++;
			}

			line = readerKosimWellendatei.ReadLine();
			lineNoAbs++;
			while (!line!.TrimStart().StartsWith("DATUM")) // Level 5
			{
				line = readerKosimWellendatei.ReadLine();
				lineNoAbs++;
			}

			string[] fields = line.Split(' ');
			foreach (var field in fields)
			{
				// Every header token other than the fixed column names is taken as a substance; a
				// repeated name makes Add throw.
				if (!string.IsNullOrEmpty(field) && field != "DATUM" && field != "ZEIT" && field != "DUMMY" && field != "QABR" && field != "ANZ.FEHL")
				{
					stoffe.Add(field, 0);
				}
			}
			anzahlStoffe = stoffe.Count();
			stoffListe = stoffe.Keys.ToList();

			// For example, header columns CSB NH4 AFS give stoffListe [CSB, NH4, AFS] and slots
			// AFS=0, CSB=1, NH4=2, so the third rate column lands in slot 0.
			stoffe = stoffe.OrderBy(ent => ent.Key).ToDictionary(v => v.Key, v => v.Value);
			for (int i = 0; i < stoffe.Count; i++)
			{
				stoffe[stoffe.Keys.ToList()[i]] = i;
			}
		}


		private void CreateSchachtUndStoffe()
		{
			// Schacht
			var id = 1000;
			info.SchachtListe = new List<KnotenDO>();
			var schachtDO = new SchachtDO()
			{
				Name = schacht,
				Id = id++,
			};
			schachtDO.InitStoff(stoffe.Count);
			info.SchachtListe.Add(schachtDO);

			// Stoffliste
			info.StoffListe = new List<StoffgroesseDO>();
			foreach (var stoff in stoffe.Keys)
			{
				var stoffDO = new StoffgroesseDO() { Name = stoff, Id = id++ };
				info.StoffListe.Add(stoffDO);
			}
		}

		private void CloseKosimWellendatei()
		{
			readerKosimWellendatei!.Close();
		}

		private void ReadKosimWriteIdbr()
		{
			var schachtDO = info.SchachtListe[0];
			int zeitschritt = 0;
			int line = 0;
			try
			{
				while (readerKosimWellendatei!.NextLine())
				{
					line++;
					double stofRate;
					readerKosimWellendatei.A(out string jahr, 16);
					// A blank date field marks a block separator: two more lines are skipped, and
					// a date that is still blank ends the data.
					if (string.IsNullOrWhiteSpace(jahr))
					{
						readerKosimWellendatei.NextLine();
						readerKosimWellendatei.NextLine();
						line += 2;
						readerKosimWellendatei.A(out jahr, 16);
						if (string.IsNullOrWhiteSpace(jahr))
						{
							break;
						}

					}
					var zeitpunkt = DateTime.Parse(jahr);
					var zeitpunktIdbr = zeitpunkt.ToString("dd.MM.yyyy HH:mm:ss");

					// After the date, 9 characters are skipped and a 2-character unit is ignored
					// before the 13-character discharge, which is divided by 1000 (250.0 becomes
					// 0.25).
					readerKosimWellendatei.A(9);
					readerKosimWellendatei.A(out string einheitUnsinn, 2);
					readerKosimWellendatei.F(out double abflussValue, 13, 1);
					schachtDO.Oberflaechenzufluss = abflussValue / 1000.0;



					// Each substance column is a 2-character unit followed by a 13-character rate,
					// read in file order and stored at its alphabetical slot.
					foreach (string stoff in stoffListe)
					{
						readerKosimWellendatei.A(out string einheit, 2);
						readerKosimWellendatei.F(out stofRate, 13, 1);
						var stoffnummer = stoffe[stoff];
						schachtDO.AktuelleFrachtrate[stoffnummer] = stofRate;
					}

					++zeitschritt;
					// The shaft values for this line are set before the writer receives the step
					// for that time point.
					exportWelle.Zeitschritt(zeitpunkt);
					Math.DivRem(zeitschritt, 1000, out int rest);
				}
			}
			catch (Exception ex)
			{
				// line counts data lines after the header, not absolute file lines; the end
				// message in finally appears even after an error.
				System.Windows.Forms.MessageBox.Show("Fehler in Zeile " + line + " " + ex.Message);
			}
			finally
			{
				lineNoAbs += line;
				System.Windows.Forms.MessageBox.Show(Properties.Resources.KosimFrachtWelleImport_Ende);

			}


		}
		public void CreateOpenIdbr(StartinformationHystem info)
		{
			exportWelle = new ReportDBWelle();
			// Set before Open, with the shaft and substance lists in info already filled.
			info.Hystem = true;
			exportWelle.Open(info, pathIdbr);
		}

		public string ImportInNewDB(Importdefinition definition)
		{
			// No import runs here; only the dialog path through ImportInNewDB imports.
			return "";
		}

		public bool SimpleImport(Database.DirectDatabase datenbank)
		{
			return false;
		}
	}

}
