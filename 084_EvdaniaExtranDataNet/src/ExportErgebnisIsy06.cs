/*
 * Writes a simulation result export for the EXTRAN or ZEBEV run recorded in the database. The
 * start, end and comment are copied from the first row of that program's parameter table into an
 * ErgebnisIsy06 writer. After opening the writer, the code fills it by one of two paths. For ZEBEV
 * it writes per-edge maxima linked to the pipe and pump network. Otherwise it writes pump
 * runtimes, element, node and dry-weather data, the program info and the balance. All writes
 * happen between Open and Close on the same writer.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.Business.Framework;
using System.Data.Common;
using System.Data.OleDb;
using Evdania.Extran.Database;

namespace Evdania.Extran.Data.Net
{
    public class ExportErgebnisIsy06 : ExportErgebnisBasis
    {
        private IsyBauNorm m_IsyNorm;
        private string m_Rechenlaufbezeichnung;

        /// <summary>
        /// Only stores the norm and the run label; nothing is read from the database until
        /// Exportieren runs.
        /// </summary>
        public ExportErgebnisIsy06(DirectDatabase datenbank, string dateiname, IsyBauNorm IsyNorm, string Rechenlaufbezeichnung )
                : base( datenbank , dateiname )
        {
            m_IsyNorm = IsyNorm;
            m_Rechenlaufbezeichnung = Rechenlaufbezeichnung;
        }

		public override void Exportieren()
		{
            ErgebnisIsy06 isyErgebnis = new ErgebnisIsy06();
            isyErgebnis.Dateiname = m_strDateiname;
            isyErgebnis.IsyNorm = m_IsyNorm;
            isyErgebnis.Rechenlaufbezeichnung = m_Rechenlaufbezeichnung;
            
            EvdaniaProgInfo isyProg = null;
            List<EvdaniaProgInfo> proginfos = GetProgInfos();
            DataTable SimulationParameters = null;
            // The loop never stops at a match, so if both EXTRAN and ZEBEV entries exist, the last
            // one in the list decides both the program and its parameter table.
            foreach (EvdaniaProgInfo progInfo in proginfos)
            {
                if (progInfo.Programm == "EXTRAN")
                {
                    isyProg = progInfo;
                    SimulationParameters = m_db.GetTable("EXTRANPARAMETERSATZ");                    
                }
                else if (progInfo.Programm == "ZEBEV")
                {
                    isyProg = progInfo;
                    SimulationParameters = m_db.GetTable("ZEBEVPARAMETERSATZ");
                }
            }

            // Any other program names leave both values null, and the export stops before a file
            // is opened.
            if (isyProg == null || SimulationParameters == null)
            {
                throw new Exception(Properties.Resources.ExportProgrammNichtUnterstuetzt);
            }

		    if (SimulationParameters.Rows.Count > 0)
		    {
		        // Only the first parameter row is used; with no rows, start and end stay unset and
		        // the comment falls back to a resource text.
		        isyErgebnis.SimAnfang = EvdaniaDateTimeConverter.ToDateTime(SimulationParameters.Rows[0]["SIMULATIONANFANG"]);
		        isyErgebnis.SimEnde = EvdaniaDateTimeConverter.ToDateTime(SimulationParameters.Rows[0]["SIMULATIONENDE"]);
                isyErgebnis.Kommentar1 = SimulationParameters.Rows[0]["KOMMENTAR1"].ToString();
            }
			else
			{
				isyErgebnis.Kommentar1 = Properties.Resources.ZusammenfassungExportiert;
			}

			isyErgebnis.Open();
            if (isyProg.Programm == "ZEBEV")
            {
                List<KanteMaxZebev> kantenZebev = DatabaseEntity.FillFromDatabase<ResultOutputAttribute, KanteMaxZebev>(m_db);

                ExtranSystem netz = new ExtranSystem();
                netz.FillFromReportDatabase<RohrDO>( m_db );
                netz.FillFromReportDatabase<PumpeDO>(m_db);

                foreach (KanteMaxZebev mx in kantenZebev)
                {
                    // The edge is only linked back when it was loaded from the pipe or pump tables.
                    KanteDO kante = netz.GetByName<KanteDO>(mx.Kante);
                    // The record always gets the lookup result, null included, before the back
                    // link from the edge is attempted.
                    mx.KanteRef = kante;
                    if (kante != null)
                    {
                        kante.MaxZebev = mx;
                    }
                }
                isyErgebnis.Proginfo(isyProg);
                isyErgebnis.MaxDatenZebev(kantenZebev);
                // The network's report database link is released only after the maxima, which
                // reference its edges, have been written.
                netz.DisconnectReportDatabase();
            }
            else
            {
                Bilanzdaten bilanzdaten = GetBilanzDaten(null);
                List<StammdatenElement> elemente = GetStammdatenElement();

                List<KeyValuePair<string, double>> pumpen = new List<KeyValuePair<string, double>>();

                // Pump runtimes are built only for balance edges whose name matches an element
                // with Typ 4. Each such element's rows in PUMPETABELLE are summed over DAUER,
                // skipping null values; for example, 1.5, null and 2.0 give 3.5.
                foreach(MaxDatenKante kanteMax in bilanzdaten.listeKanten.Values)
                {
                    double laufzeit = 0;
                    StammdatenElement elem = elemente.Find(y => y.bezeichnung.Equals(kanteMax.bezeichnung));
                    if (elem != null && elem.Typ == 4)
                    {
                        DataTable pumpeTable = m_db.GetTable("PUMPETABELLE", "Pumpe", elem.bezeichnung);
                        foreach (DataRow reihePumpe in pumpeTable.Rows)
                        {
                            if (reihePumpe["DAUER"] != DBNull.Value)
                            {
                                // The unboxing cast needs DAUER to hold a double; a value of
                                // another numeric type throws here.
                                laufzeit += (double)reihePumpe["DAUER"];
                            }
                        }

                        pumpen.Add(new KeyValuePair<string, double>(elem.bezeichnung, laufzeit));
                    }
                }

                isyErgebnis.PumpenLaufzeit( pumpen );
                isyErgebnis.StammdatenElement(elemente);
                isyErgebnis.StammdatenKnoten(GetStammKnoten());
                isyErgebnis.TrockenwetterElement(GetTrockendatenkante());
                isyErgebnis.Proginfo(isyProg);
                isyErgebnis.Bilanz(bilanzdaten);
            }
            isyErgebnis.Close();
        }
    }
}
