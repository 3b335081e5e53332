using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DotSpatial.Projections;

namespace Evdania.Gis.NeoWMS.Services.NonTiled.WMS
{
    /// <summary>
    /// Auswahl des Koordinatenbezugssystems der Kartenanfrage unter denen, die alle gewählten Layer
    /// des Dienstes anbieten. Das System der Karte ist vorgewählt, wenn es dabei ist.
    /// </summary>
    public class FrmWMSShowConsentCRS : Form
    {
        private readonly ListBox lbCRS = new ListBox();
        private readonly Button btnOK = new Button();
        private readonly Button btnCancel = new Button();
        private readonly Label lblInfo = new Label();

        public FrmWMSShowConsentCRS(ProjectionInfo mapProjectionInfo, List<ProjectionInfo> consensusCRS)
        {
            Text = "Koordinatenbezugssystem der Anfrage";
            ClientSize = new Size(420, 300);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;

            lblInfo.Text = consensusCRS.Any()
                ? "Systeme, die alle gewählten Layer anbieten:"
                : "Die gewählten Layer bieten kein gemeinsames Koordinatenbezugssystem an.";
            lblInfo.SetBounds(10, 10, 400, 20);
            lbCRS.SetBounds(10, 35, 400, 220);
            lbCRS.Format += (s, e) => e.Value = $"{((ProjectionInfo)e.ListItem).Name} (EPSG: {((ProjectionInfo)e.ListItem).AuthorityCode})";
            foreach (ProjectionInfo crs in consensusCRS)
            {
                lbCRS.Items.Add(crs);
            }
            int mapIndex = consensusCRS.FindIndex(crs => crs.AuthorityCode == mapProjectionInfo?.AuthorityCode);
            lbCRS.SelectedIndex = mapIndex >= 0 ? mapIndex : (consensusCRS.Any() ? 0 : -1);
            lbCRS.DoubleClick += (s, e) => BtnOKClick(s, e);

            btnOK.Text = "OK";
            btnOK.SetBounds(250, 265, 75, 25);
            btnOK.Click += BtnOKClick;
            btnCancel.Text = "Abbrechen";
            btnCancel.SetBounds(335, 265, 75, 25);
            btnCancel.DialogResult = DialogResult.Cancel;

            Controls.AddRange(new Control[] { lblInfo, lbCRS, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        /// <summary>
        /// Das gewählte System; null, solange keines gewählt ist.
        /// </summary>
        public ProjectionInfo RequestCRS => lbCRS.SelectedItem as ProjectionInfo;

        private void BtnOKClick(object sender, EventArgs e)
        {
            if (RequestCRS == null)
            {
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
