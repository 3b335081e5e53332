using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using CoreResources = Evdania.HE_Editor.Core.Properties.Resources;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Takes the pipe sizes a ZEB-EV dimensioning computed into the model; no part held this dialog. Written from its
    /// callers (103's FrmZebevParametersatz's "Übernehmen": the parameter set in <see cref="zebpar"/>; 056's
    /// FrmBemessungParametersatz, which hands over its run, lets <see cref="Init"/> read the results before it shows the
    /// dialog and takes Abort as "no results to take") and the grid's column texts (FrmZebevUebernahmeGrid_*): the run's
    /// result database holds per pipe the computed height and width (KanteMaxZebev, which ZEB-EV fills from the pipe's
    /// Geometrie1/Geometrie2); the grid lists them beside the model's values, and OK writes the ticked rows into the pipes.
    /// </summary>
    public class FrmZebevUebernahme : Form
    {
        public RechenlaufParametersatzDO zebpar;

        /// <summary>The help topic F1 opens.</summary>
        public string HelpTopicId { get; set; }

        private bool gefuellt;
        private bool keineErgebnisse;

        private readonly DataGridView grid = new DataGridView
        {
            Dock = DockStyle.Fill,
            AllowUserToAddRows = false,
            AllowUserToDeleteRows = false,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
            RowHeadersVisible = false
        };

        private readonly List<Tuple<RohrDO, KanteMaxZebev>> zeilen = new List<Tuple<RohrDO, KanteMaxZebev>>();

        public FrmZebevUebernahme()
        {
            Text = "ZEB-EV";
            ClientSize = new Size(720, 420);
            StartPosition = FormStartPosition.CenterParent;
            grid.Columns.Add(new DataGridViewCheckBoxColumn { Name = "OK", HeaderText = CoreResources.FrmZebevUebernahmeGrid_OK });
            AddTextColumn("Haltung", CoreResources.FrmZebevUebernahmeGrid_Haltung);
            AddTextColumn("Profiltyp", CoreResources.FrmZebevUebernahmeGrid_Profiltyp);
            AddTextColumn("HoeheAlt", CoreResources.FrmZebevUebernahmeGrid_HoeheAlt);
            AddTextColumn("HoeheNeu", CoreResources.FrmZebevUebernahmeGrid_HoeheNeu);
            AddTextColumn("BreiteAlt", CoreResources.FrmZebevUebernahmeGrid_BreiteAlt);
            AddTextColumn("BreiteNeu", CoreResources.FrmZebevUebernahmeGrid_BreiteNeu);
            grid.Columns.Add(new DataGridViewCheckBoxColumn { Name = "Geaendert", HeaderText = CoreResources.FrmZebevUebernahmeGrid_Geaendert, ReadOnly = true });

            var unten = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            var btnAbbrechen = new Button { Name = "btnAbbrechen", Text = "Abbrechen", AutoSize = true, DialogResult = DialogResult.Cancel };
            var btnOk = new Button { Name = "btnOk", Text = "OK", AutoSize = true };
            btnOk.Click += (s, e) => Uebernehmen();
            unten.Controls.AddRange(new Control[] { btnAbbrechen, btnOk });
            Controls.Add(grid);
            Controls.Add(unten);
            AcceptButton = btnOk;
            CancelButton = btnAbbrechen;
            Load += (s, e) =>
            {
                Fuellen();
                if (keineErgebnisse)
                {
                    DialogResult = DialogResult.Abort;
                }
            };
            HelpRequested += (s, e) => EvdaniaHelp.ShowHelp(HelpTopicId);
        }

        /// <summary>
        /// The dialog for a dimensioning run (<paramref name="art"/>: the program whose results are taken; the net view
        /// owner is not needed to list the pipes).
        /// </summary>
        public FrmZebevUebernahme(RechenlaufParametersatzDO parametersatz, string art, INetzansichtOwner netzansichtOwner) : this()
        {
            zebpar = parametersatz;
            Text = art + ": " + parametersatz?.Name;
        }

        /// <summary>Reads the computed sizes of the run's result database.</summary>
        public Task Init()
        {
            Fuellen();
            return Task.CompletedTask;
        }

        private void AddTextColumn(string name, string text)
        {
            grid.Columns.Add(new DataGridViewTextBoxColumn { Name = name, HeaderText = text, ReadOnly = true });
        }

        /// <summary>
        /// The computed sizes of the run's result database, beside the model's pipes of the same name; rows whose size
        /// changed are ticked.
        /// </summary>
        private void Fuellen()
        {
            if (gefuellt)
            {
                return;
            }
            gefuellt = true;
            if (zebpar?.EvdaniaSystem == null || string.IsNullOrEmpty(zebpar.ErgebnisAusgabedatei))
            {
                keineErgebnisse = true;
                return;
            }
            string ergebnisdatenbank = zebpar.EvdaniaSystem.CreateReportDatabaseName(zebpar.ErgebnisAusgabedatei);
            if (!File.Exists(ergebnisdatenbank))
            {
                keineErgebnisse = true;
                MessageBox.Show(this, ergebnisdatenbank, Text);
                return;
            }
            var db = new DirectDatabase(DirectDatabase.DefaultDbManagerType);
            db.Open(ergebnisdatenbank);
            try
            {
                foreach (KanteMaxZebev max in DatabaseEntity.FillFromDatabase<ResultOutputAttribute, KanteMaxZebev>(db))
                {
                    RohrDO rohr = zebpar.EvdaniaSystem.GetByName<RohrDO>(max.Kante);
                    if (rohr == null)
                    {
                        continue;
                    }
                    double? breiteNeu = max.BerechneteBreite > 0 ? max.BerechneteBreite : null;
                    bool geaendert = rohr.Geometrie1 != max.BerechneteHoehe || (breiteNeu.HasValue && rohr.Geometrie2 != breiteNeu);
                    zeilen.Add(Tuple.Create(rohr, max));
                    grid.Rows.Add(geaendert, rohr.Name, rohr.Profiltyp.ToString(), rohr.Geometrie1, max.BerechneteHoehe,
                        rohr.Geometrie2, breiteNeu, geaendert);
                }
            }
            finally
            {
                db.Close();
            }
        }

        /// <summary>
        /// Writes the computed height (and width, where there is one) into the ticked pipes.
        /// </summary>
        private void Uebernehmen()
        {
            for (int i = 0; i < zeilen.Count; i++)
            {
                if (!(grid.Rows[i].Cells["OK"].Value is bool ok) || !ok)
                {
                    continue;
                }
                RohrDO rohr = zeilen[i].Item1;
                KanteMaxZebev max = zeilen[i].Item2;
                rohr.Geometrie1 = max.BerechneteHoehe;
                if (max.BerechneteBreite > 0)
                {
                    rohr.Geometrie2 = max.BerechneteBreite;
                }
            }
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
