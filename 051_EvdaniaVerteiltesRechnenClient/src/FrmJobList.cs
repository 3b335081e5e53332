// Written for the build from its caller (103's FrmMain, Extras -> distributed calculation's job list; in no part):
// the user's jobs as JobAdmin lists them, refreshed on demand, a finished job's result opened by double click.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Evdania.VerteiltesRechnen.Core;
using log4net;

namespace Evdania.VerteiltesRechnen.Client
{
    /// <summary>
    /// Liste der eigenen Rechenaufträge des verteilten Rechnens.
    /// </summary>
    public class FrmJobList : Evdania.Gui.Controls.FrmBasis
    {
        private static readonly ILog log = LogManager.GetLogger("VRClient");

        private readonly DataGridView gridJobs;
        private readonly Button btnRefresh;
        private List<JobInfo> liste;

        public FrmJobList()
        {
            Text = "Auftragsliste";
            Width = 800;
            Height = 400;
            gridJobs = new DataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect
            };
            gridJobs.CellDoubleClick += GridJobs_CellDoubleClick;
            btnRefresh = new Button { Text = "Aktualisieren", Dock = DockStyle.Bottom };
            btnRefresh.Click += (s, e) => RefreshListe();
            Controls.Add(gridJobs);
            Controls.Add(btnRefresh);
            Load += (s, e) => RefreshListe();
        }

        private void RefreshListe()
        {
            try
            {
                liste = JobAdmin.Instance.GetMyJobs();
                gridJobs.DataSource = liste;
            }
            catch (Exception ex)
            {
                log.Error(ex);
                MessageBox.Show(ex.Message);
            }
        }

        private void GridJobs_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (liste == null || e.RowIndex < 0 || e.RowIndex >= liste.Count)
            {
                return;
            }
            try
            {
                JobAdmin.Instance.ShowResult(liste[e.RowIndex]);
            }
            catch (Exception ex)
            {
                log.Error(ex);
                MessageBox.Show(ex.Message);
            }
        }
    }
}
