/*
 * Writes an LAU result file. Element and node master data are read first, and the header values
 * come from the first EXTRANPARAMETERSATZ row. After Open, the writer receives element data and
 * dry-weather edges. If enabled, it also receives the LAU_GL_EL time series, grouped by time
 * point. Finally, before Close, it receives balance data restricted to the element names collected
 * at the start.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database;

namespace Evdania.Extran.Data.Net
{
    public class ExportErgebnisLAU : ExportErgebnisBasis
    {
        private bool m_mitGanglinien;
        /// <summary>
        /// Filled with element names in Exportieren and passed to GetBilanzDaten; it is never
        /// cleared, so a second Exportieren call on the same instance keeps the names from the
        /// first.
        /// </summary>
        HashSet<string> kantenBezeichnungen = new HashSet<string>();

        public ExportErgebnisLAU( DirectDatabase datenbank , string dateiname, bool mitGanglinien = false)
                : base( datenbank , dateiname )
        {
            NurAktiveElemente = true;
            m_mitGanglinien = mitGanglinien;
        }

        public override void Exportieren()
		{
            List<StammdatenElement> elemente = GetStammdatenElement();
            foreach (StammdatenElement elem in elemente)
            {
                kantenBezeichnungen.Add(elem.bezeichnung);
            }

            List<StammdatenKnoten> knoten = GetStammKnoten();

            // Ergebnisdatei anlegen und Headerdaten abfüllen
            ErgebnisLAU ergbenisLAU = new ErgebnisLAU();
            ergbenisLAU.Dateiname = m_strDateiname;

            // ErgebnisDatei
            DataTable SimulationParameters = m_db.GetTable( "EXTRANPARAMETERSATZ" );
            // A missing parameter row stops the export before the file is opened.
            if (SimulationParameters.Rows.Count == 0)
            {
                throw new Exception(Properties.Resources.KeinExtranparametersatz);
            }

            ergbenisLAU.Kommentar1 = SimulationParameters.Rows[0]["KOMMENTAR1"].ToString();
            ergbenisLAU.Kommentar2 = SimulationParameters.Rows[0]["KOMMENTAR2"].ToString();

            ergbenisLAU.Anwendername = SimulationParameters.Rows[0]["ANWENDERNAME"].ToString();
            ergbenisLAU.Netzdatei = SimulationParameters.Rows[0]["KANALNETZDATEI"].ToString();
            ergbenisLAU.zeitpunktStart = EvdaniaDateTimeConverter.ToDateTime( SimulationParameters.Rows[0]["BERICHTANFANG"] );
            ergbenisLAU.zeitpunktEnde = EvdaniaDateTimeConverter.ToDateTime( SimulationParameters.Rows[0]["BERICHTENDE"] );
            ergbenisLAU.zeitschrittSimulation = (double)SimulationParameters.Rows[0]["SIMULATIONZEITSCHRITT"];
            // The report step is multiplied by 60 before it is stored, so a stored 5 becomes 300.
            ergbenisLAU.zeitschrittGanglinie = (double)SimulationParameters.Rows[0]["BERICHTZEITSCHRITT"] * 60;

            // Element-Knoten-LAU-Datei
            ergbenisLAU.AnzahlHaltungen = m_db.RowCountTable( "Rohr" );
            ergbenisLAU.AnzahlElemente = elemente.Count;
            ergbenisLAU.AnzahlSchaechte = knoten.Count;

            //Datei eroeffnen
            ergbenisLAU.Open();

            // Elementdaten abfuellen
            ergbenisLAU.StammdatenElement( elemente );

            // Trockenwetterabflusskanten abfuellen
            ergbenisLAU.TrockenwetterElement(GetTrockendatenkante());

            // Ganglinien abfueullen
            List<LaufendeDatenKante> ganglinien = new List<LaufendeDatenKante>();

            // The query runs even when time series are off, and the using block disposes the
            // reader either way. The ordering by ZEITPUNKT is what lets the loop treat rows of one
            // time point as one contiguous group.
            using (DbDataReader qry = m_db.ReadSelect( 
                "Select ZEITPUNKT, KANTE, ID, DURCHFLUSS, GESCHWINDIGKEIT, WASSERSTANDOBEN, WASSERSTANDUNTEN " + 
                " from LAU_GL_EL ORDER BY ZEITPUNKT, ID"))
            {

            DateTime lastTimePoint = DateTime.MinValue;
            if (m_mitGanglinien)
            {
                // Rows are collected until the time point changes, and the group is then written
                // under the previous time point. For rows at t1, t1, t2, the writer gets t1 with
                // two rows when t2 is read, then t2 with one row after the failed final read.
                while (true)
                {
                    bool gelesen = qry.Read();

                    DateTime timePoint = DateTime.MinValue;
                    if ( gelesen )
	                {
		                timePoint = EvdaniaDateTimeConverter.GetDateTimeEvdania(qry, 0);
	                }

	                if (lastTimePoint == DateTime.MinValue)
	                {
		                lastTimePoint = timePoint;
	                }
	                // A failed read also forces a flush; with an empty result, this writes one
	                // call with DateTime.MinValue and an empty list.
	                if ( lastTimePoint != timePoint || !gelesen )
	                {
		                //flush
		                ergbenisLAU.LaufendeDatenKante( lastTimePoint, ganglinien );
                        ganglinien.Clear();

		                lastTimePoint = timePoint;
	                }
	                if ( !gelesen )
	                {
		                break;
	                }

	                LaufendeDatenKante dt = new LaufendeDatenKante();
	                dt.bezeichnung = qry.GetString(1);
	                dt.id = qry.GetInt32(2);
	                dt.durchfluss = qry.GetDouble(3);
	                dt.geschwindigkeit = qry.GetDouble(4);
	                dt.wasserstandOben = qry.GetDouble(5);
	                dt.wasserstandUnten = qry.GetDouble(6);
	                ganglinien.Add( dt );
                }
            }

            }

            // Balance data is requested only after the reader is disposed, and it is limited to
            // the element names gathered at the start.
            ergbenisLAU.Bilanz(GetBilanzDaten(kantenBezeichnungen));

            //Datei schliessen
            ergbenisLAU.Close();
        }
    }
}
