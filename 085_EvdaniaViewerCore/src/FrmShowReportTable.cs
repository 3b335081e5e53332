using System;
using System.Drawing;
using C1.FenleVel;
using C1.Win.TrueDBGrid;
using Evdania.Viewer.Core.Properties;

namespace Evdania.Viewer.Core
{
    /// <summary>
    /// Druckvoransicht von Tabellen: eine Tabelle wie im Fenster (sichtbare Spalten, gefilterte Zeilen) oder ein
    /// Vergleichsbericht zweier Datenbanken mit Kopfzeile, Deckblatt und mehreren Tabellen.
    /// </summary>
    public class FrmShowReportTable : FrmShowReportBasis
    {
        private readonly string titel;
        private readonly string datenbankA;
        private readonly string datenbankB;

        /// <summary>Eine Tabelle des Viewers, sofort erzeugt.</summary>
        public FrmShowReportTable(C1TrueDBGrid grid, string titel)
            : this(titel, null, null)
        {
            CreatePageHeader();
            AddGrid(grid, titel);
            GenerateDocument();
        }

        /// <summary>Ein Vergleichsbericht der Datenbanken A und B; Teile über AddGrid, dann GenerateDocument.</summary>
        public FrmShowReportTable(string titel, string datenbankA, string datenbankB)
        {
            this.titel = titel;
            this.datenbankA = datenbankA;
            this.datenbankB = datenbankB;
            Text = titel;
        }

        /// <summary>Kopfzeile jeder Seite: Titel und Datum.</summary>
        public void CreatePageHeader()
        {
            RenderText kopf = new RenderText();
            kopf.Text = titel + "    " + DateTime.Now.ToShortDateString();
            kopf.Style.Font = new Font("Arial", 7f);
            document.PageLayout.PageHeader = kopf;
        }

        /// <summary>Deckblatt des Vergleichs: Titel und die Datenbanken A und B.</summary>
        public void CreateDeckblatt()
        {
            RenderArea deckblatt = new RenderArea();
            RenderText ueberschrift = new RenderText();
            ueberschrift.Text = titel;
            ueberschrift.Style.Font = new Font("Arial", 16f, FontStyle.Bold);
            deckblatt.Children.Add(ueberschrift);
            RenderText datenbanken = new RenderText();
            datenbanken.Text = "A: " + datenbankA + Environment.NewLine + "B: " + datenbankB;
            datenbanken.Style.Font = new Font("Arial", 10f);
            deckblatt.Children.Add(datenbanken);
            deckblatt.BreakAfter = BreakEnum.Page;
            document.Body.Children.Add(deckblatt);
        }

        /// <summary>
        /// Fügt die sichtbaren Spalten und die angezeigten Zeilen des Grids als Tabelle mit Überschrift an.
        /// </summary>
        public void AddGrid(C1TrueDBGrid grid, string ueberschrift)
        {
            RenderText text = new RenderText();
            text.Text = ueberschrift;
            text.Style.Font = new Font("Arial", 10f, FontStyle.Bold);
            document.Body.Children.Add(text);

            var spalten = new System.Collections.Generic.List<int>();
            foreach (System.Windows.Forms.DataGridViewColumn column in ((System.Windows.Forms.DataGridView)grid).Columns)
            {
                if (column.Visible)
                {
                    spalten.Add(column.Index);
                }
            }

            spalten.Sort((a, b) => ((System.Windows.Forms.DataGridView)grid).Columns[a].DisplayIndex.CompareTo(((System.Windows.Forms.DataGridView)grid).Columns[b].DisplayIndex));
            int zeilen = 0;
            foreach (System.Windows.Forms.DataGridViewRow row in grid.Rows)
            {
                if (!row.IsNewRow && row.Visible)
                {
                    zeilen++;
                }
            }

            RenderTable tabelle = new RenderTable(zeilen + 1, spalten.Count);
            tabelle.CellStyle.Font = new Font("Arial", 7f);
            for (int c = 0; c < spalten.Count; c++)
            {
                tabelle.Cells[0, c].Text = ((System.Windows.Forms.DataGridView)grid).Columns[spalten[c]].HeaderText;
            }

            int r = 1;
            foreach (System.Windows.Forms.DataGridViewRow row in grid.Rows)
            {
                if (row.IsNewRow || !row.Visible)
                {
                    continue;
                }

                for (int c = 0; c < spalten.Count; c++)
                {
                    tabelle.Cells[r, c].Text = Convert.ToString(row.Cells[spalten[c]].FormattedValue);
                }

                r++;
            }

            document.Body.Children.Add(tabelle);
        }

        /// <summary>Erzeugt die Seiten des Dokuments.</summary>
        public void GenerateDocument()
        {
            document.Generate();
        }
    }
}
