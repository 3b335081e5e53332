using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.HE_Editor.Core.Properties;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// What the rain event lists of the long-term and Otter-Königer parameter sets (UCLzParamEreignisseAnzeigen,
    /// UcOtterKoenigerEreignisseAnzeigen) share: the table's foot, the calculation flags, the context menu of a row
    /// (single run, show and delete its result database) and the windows of the rain diagrams and return period
    /// profiles of the events. No part held it; written from its two callers and 103's older event list, which had
    /// these steps in the control itself.
    /// </summary>
    internal class HelperRegenEreignisGrid
    {
        private readonly IUcRegenEreignisAnzeigen anzeige;
        private readonly List<Form> regendiagramme = new List<Form>();
        private readonly List<Form> wkzFenster = new List<Form>();

        public HelperRegenEreignisGrid(IUcRegenEreignisAnzeigen anzeige)
        {
            this.anzeige = anzeige;
        }

        private BindingSource Quelle => anzeige.GridEreignisse.DataSource as BindingSource;

        private RegenEreignisDO AktuellesEreignis => Quelle?.Current as RegenEreignisDO;

        /// <summary>
        /// The table menu is not shown: the grid moves up into its place.
        /// </summary>
        public void InitControlsLayout()
        {
            var grid = anzeige.GridEreignisse;
            anzeige.MenuTabelle.Visible = false;
            grid.Location = new System.Drawing.Point(grid.Location.X, 25);
            grid.Size = new System.Drawing.Size(grid.Size.Width, grid.Size.Height + 27);
        }

        /// <summary>
        /// The number of events in the foot of the table, and how many the filter shows where it hides some.
        /// </summary>
        public void SetTabellenfussInfos()
        {
            if (Quelle == null)
            {
                anzeige.LabelAnzahl.Text = "";
                anzeige.LabelGefiltert.Text = "";
                return;
            }
            int alle = anzeige.AnzahlEreignisseOrigin;
            int gezeigt = anzeige.AnzahlEreignisse;
            anzeige.LabelAnzahl.Text = string.Format(Resources.AnzahlDatensaetze, alle);
            anzeige.LabelGefiltert.Text = alle == gezeigt ? "" : string.Format("-  {1} {0}", Resources.Gefiltert, gezeigt);
        }

        /// <summary>
        /// Sets the calculation flag of all events (on, off, inverted), or on for the events the filter shows and off
        /// for the others. The filter and the order of the rows stay as they were.
        /// </summary>
        public void ChangeAuswahlBerechnung(ETypBerechnungaenderung wieAendern, BusinessEntity parametersatz)
        {
            BindingSource quelle = Quelle;
            if (parametersatz == null || !(quelle?.DataSource is IEnumerable gezeigt))
            {
                return;
            }
            var gefiltert = new HashSet<RegenEreignisDO>(gezeigt.OfType<RegenEreignisDO>());
            IEnumerable alle = quelle.DataSource.GetType().GetProperty("OriginalList")?.GetValue(quelle.DataSource) as IEnumerable ?? gezeigt;
            foreach (RegenEreignisDO ereignis in alle.OfType<RegenEreignisDO>().ToList())
            {
                switch (wieAendern)
                {
                    case ETypBerechnungaenderung.AlleAn:
                        ereignis.Berechnen = true;
                        break;
                    case ETypBerechnungaenderung.AlleAus:
                        ereignis.Berechnen = false;
                        break;
                    case ETypBerechnungaenderung.Invertiere:
                        ereignis.Berechnen = !ereignis.Berechnen;
                        break;
                    case ETypBerechnungaenderung.FilterAn:
                        ereignis.Berechnen = gefiltert.Contains(ereignis);
                        break;
                }
            }
            SetTabellenfussInfos();
            ForceGridUpdate();
        }

        /// <summary>
        /// Redraws the rows: a change of the events' flags does not repaint the grid by itself.
        /// </summary>
        public void ForceGridUpdate()
        {
            anzeige.GridEreignisse.Refresh();
        }

        /// <summary>
        /// Makes the row under the mouse current and enables the row's menu items: the single run where the
        /// parameter set has no error, showing and deleting its result database where it has one (deleting not while a
        /// simulation runs).
        /// </summary>
        public void ShowGridContextMenu(SerienParametersatzDO parametersatz, MouseEventArgs e)
        {
            var grid = anzeige.GridEreignisse;
            int zeile = grid.RowContaining(e.Y);
            if (zeile >= 0)
            {
                grid.Row = zeile;
            }
            ToolStripMenuItem anzeigen = anzeige.GetMenuItemEreignisIDBFanzeigen();
            ToolStripMenuItem loeschen = anzeige.GetMenuItemEreignisIDBFloeschen();
            ToolStripMenuItem einzellauf = anzeige.GetMenuItemEinzellauf();
            anzeigen.Enabled = false;
            loeschen.Enabled = false;
            einzellauf.Enabled = false;
            if (parametersatz == null)
            {
                return;
            }
            einzellauf.Enabled = string.IsNullOrEmpty(parametersatz.Error);
            RegenEreignisDO ereignis = AktuellesEreignis;
            if (ereignis != null)
            {
                anzeigen.Enabled = ereignis.IstErgebnisVorhanden();
                loeschen.Enabled = anzeigen.Enabled && !parametersatz.IsSimulationRunning;
            }
        }

        /// <summary>
        /// Calculates the current event alone, once the user agrees.
        /// </summary>
        public void MenuitemEinzellauf_ClickEvent()
        {
            RegenEreignisDO ereignis = AktuellesEreignis;
            if (ereignis != null && HelperClassDialog.SimulationAusfuehren())
            {
                ereignis.SimulationStarten();
                ForceGridUpdate();
            }
        }

        public void MenuitemEreignisIDBFanzeigen_ClickEvent()
        {
            AktuellesEreignis?.ZeigeErgebnisdatenbank();
        }

        /// <summary>
        /// Deletes the current event's result database once the user agrees; a file in use is reported.
        /// </summary>
        public void MenuitemEreignisIDBFloeschen_ClickEvent()
        {
            RegenEreignisDO ereignis = AktuellesEreignis;
            if (ereignis == null || MessageBox.Show(string.Format(Resources.ErgebnisLoeschen, ereignis.Ergebnisdatenbank()), "",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            try
            {
                ereignis.LoescheErgebnisdatenbank();
            }
            catch (IOException exc)
            {
                MessageBox.Show(exc.Message);
            }
        }

        /// <summary>The events of the selected rows, else the current event.</summary>
        private List<RegenEreignisDO> AusgewaehlteEreignisse()
        {
            var liste = anzeige.GridEreignisse.SelectedRows.Select(zeile => Quelle?[zeile] as RegenEreignisDO).Where(ereignis => ereignis != null).ToList();
            if (liste.Count == 0 && AktuellesEreignis != null)
            {
                liste.Add(AktuellesEreignis);
            }
            return liste;
        }

        /// <summary>The rain series an event was taken from: its own (Otter-Königer) or its parameter set's.</summary>
        private static RegenreiheDO Regenreihe(RegenEreignisDO ereignis)
        {
            if (ereignis is OtterKoenigerEreignisDO otterKoeniger)
            {
                return otterKoeniger.RegenreiheRef;
            }
            return (ereignis as LangzeitEreignisseDO)?.LangzeitParametersatzRef?.RegenreiheRef;
        }

        private static Form Fenster(Control owner, string titel, Control inhalt, List<Form> liste)
        {
            var fenster = new Form { Text = titel, Width = 640, Height = 400, StartPosition = FormStartPosition.CenterParent };
            inhalt.Dock = DockStyle.Fill;
            fenster.Controls.Add(inhalt);
            fenster.FormClosed += (s, e) => liste.Remove(fenster);
            liste.Add(fenster);
            fenster.Show(owner?.FindForm());
            return fenster;
        }

        private void ZeigeRegendiagramm(Control owner, RegenEreignisDO ereignis)
        {
            RegenreiheDO regenreihe = Regenreihe(ereignis);
            if (regenreihe == null)
            {
                return;
            }
            var diagramm = new UCLzRegendiagramm();
            diagramm.SetRegen(regenreihe, ereignis.Beginn, ereignis.Ende);
            Fenster(owner, ereignis.Name, diagramm, regendiagramme);
        }

        public void Regendiagramm_Clickevent(Control owner)
        {
            if (AktuellesEreignis != null)
            {
                ZeigeRegendiagramm(owner, AktuellesEreignis);
            }
        }

        public void zeigeRegendiagrammFuerAusgewaehlteEreignisse(Control owner)
        {
            AusgewaehlteEreignisse().ForEach(ereignis => ZeigeRegendiagramm(owner, ereignis));
        }

        public void CloseAlleRegendiagrammFenster()
        {
            regendiagramme.ToList().ForEach(fenster => fenster.Close());
        }

        /// <summary>
        /// The return period profile of a long-term event: per duration level the rain sum and its return period.
        /// </summary>
        private void ZeigeWiederkehrzeitprofil(Control owner, RegenEreignisDO ereignis)
        {
            if (!(ereignis is LangzeitEreignisseDO langzeitEreignis))
            {
                return;
            }
            var tabelle = new DataGridView { ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            tabelle.Columns.Add("Dauerstufe", "Dauerstufe [min]");
            tabelle.Columns.Add("Regensumme", "Regensumme [mm]");
            tabelle.Columns.Add("Wiederkehrzeit", "Wiederkehrzeit [a]");
            foreach (LangzeitWkzpElementDO element in langzeitEreignis.Wiederkehrzeitprofil.OrderBy(element => element.Dauerstufe))
            {
                tabelle.Rows.Add(element.Dauerstufe, element.Regensumme, element.WiederkehrzeitBerechnet);
            }
            Fenster(owner, ereignis.Name, tabelle, wkzFenster);
        }

        public void WiederkehrzeitProfilAnzeigen_Clickevent(Control owner)
        {
            if (AktuellesEreignis != null)
            {
                ZeigeWiederkehrzeitprofil(owner, AktuellesEreignis);
            }
        }

        public void zeigeWiederkehrzeitprofilFuerAusgewaehlteEreignisse(Control owner)
        {
            AusgewaehlteEreignisse().ForEach(ereignis => ZeigeWiederkehrzeitprofil(owner, ereignis));
        }

        public void CloseAlleWkzFenster()
        {
            wkzFenster.ToList().ForEach(fenster => fenster.Close());
        }
    }
}
