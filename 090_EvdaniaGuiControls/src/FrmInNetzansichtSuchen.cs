/*
 * Runs a search for network objects through the owner, lists the hits, and passes the selected hit
 * back to the owner to select it, zoom to it or open its object dialog. A search asks the owner to
 * search and select, then reads the owner's result list and fills one row per hit, sorted by name.
 * Every selection-based action takes the name from the first column, prefers the class name of the
 * tagged hit over the element-type column, and parses the id from the third column. The scale box
 * and the owner's GeheZuDocScale are synced both ways.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Evdania.Gui.Controls
{
    public partial class FrmInNetzansichtSuchen : FrmSettingsBasis
    {
        /// <summary>
        /// May be null; then a search adds no rows, so the selection handlers never run against it.
        /// </summary>
        private readonly IEvdaniaSucheInNetzansicht m_netzansichtOwner;

        public FrmInNetzansichtSuchen(IEvdaniaSucheInNetzansicht netzansichtOwner)
        {
            // Must run before InitControls, which reads and hides controls created here.
            InitializeComponent();
            m_netzansichtOwner = netzansichtOwner;
            InitControls();
        }

        /// <summary>
        /// Runs on every activation too, so a scale the owner changed in the meantime is shown
        /// again.
        /// </summary>
        private void InitControls()
        {
            if (m_netzansichtOwner != null)
            {
                if (m_netzansichtOwner.HasDocScale)
                {
                    // Setting Value raises ValueChanged, which writes the same value back to the
                    // owner; a value outside 1..1000 makes NumericUpDown throw
                    // ArgumentOutOfRangeException.
                    tbDocScale.Value = (decimal)m_netzansichtOwner.GeheZuDocScale;
                }
                else
                {
                    this.tbDocScale.Visible = false;
                    this.lblSkalierung.Visible = false;
                }
            }
        }

        private void FrmInNetzansichtSuchen_Load(object sender, EventArgs e)
        {
            if (m_netzansichtOwner != null)
            {
                m_netzansichtOwner.CurrentForm = this;
            }

            // The object dialog button appears only when the owner also implements
            // IEvdaniaShowObjDialog.
            if (m_netzansichtOwner is IEvdaniaShowObjDialog)
            {
                btnShowObjDialog.Visible = true;
            }
            EnableButtons();
        }

        /// <summary>
        /// Trimmed, so input of only spaces counts as empty and the search skips the owner.
        /// </summary>
        public string SuchText => txtText.Text.Trim();

        private async void btnSearch_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            // Cleared before the await so old hits disappear while the search runs.
            listViewResult.Items.Clear();
            var suchText = SuchText;
            if (m_netzansichtOwner != null)
            {
                if (suchText.Length > 0)
                {
                    await m_netzansichtOwner.DoSearchAndSelectInNetzansicht(suchText);
                    List<GefundenesNetzobjekt> listeGefundenerObjekte = m_netzansichtOwner.ListeGefundenerNetzobjekte2;
                    // Cleared again after the await, because another click may have filled rows
                    // while this search was waiting.
                    listViewResult.Items.Clear();
                    if (listeGefundenerObjekte.Count > 0)
                    {
                        List<ListViewItem> listViewItems = new List<ListViewItem>();
                        foreach (var nob in listeGefundenerObjekte)
                        {
                            ListViewItem lvi = new ListViewItem()
                            {
                                Text = string.IsNullOrEmpty(nob.name) ? "??" : nob.name
                            };
                            lvi.SubItems.Add(string.IsNullOrEmpty(nob.elementtyp) ? "??" : nob.elementtyp);
                            // An id of -1 shows "??", which later fails int.TryParse: zoom and
                            // dialog then get id 0, and selection skips SelectObject.
                            lvi.SubItems.Add(nob.Id == -1 ? "??" : nob.Id.ToString());
                            // The tag keeps the hit so later handlers can read className and
                            // hasGeometry, which no column shows.
                            lvi.Tag = nob;
                            listViewItems.Add(lvi);
                        }
                        listViewResult.BeginUpdate();
                        // OrderBy is stable, so hits with equal names, such as several "??" rows,
                        // keep the owner's order.
                        foreach (ListViewItem item in listViewItems.OrderBy(sli => sli.Text))
                        {
                            listViewResult.Items.Add(item);
                        }
                        listViewResult.EndUpdate();
                    }
                }
            }
            EnableButtons();
            this.Cursor = Cursors.Default;
        }

        private void btnAbort_Click(object sender, EventArgs e)
        {
            // Clearing the text leaves SuchText empty for anyone reading it after the dialog
            // closes.
            txtText.Text = string.Empty;
            this.Close();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId.SuchenInNetzansicht);
        }

        private async void listViewResult_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            await this.ExecuteZoomToObj();
        }

        private async void btnGeheZu_Click(object sender, EventArgs e)
        {
            await this.ExecuteZoomToObj();
        }

        private async Task ExecuteZoomToObj()
        {
            // MultiSelect is off, so this only returns when nothing is selected.
            if (listViewResult.SelectedItems.Count != 1)
            {
                return;
            }

            var elemName = listViewResult.SelectedItems[0].Text;
            var elemClassName = listViewResult.SelectedItems[0].SubItems[1].Text;
            if (listViewResult.SelectedItems[0].Tag != null)
            {
                var gefundenesNetzObjekt = (GefundenesNetzobjekt)listViewResult.SelectedItems[0].Tag;
                // The class name from the hit replaces the displayed element type, which is only
                // shown text.
                elemClassName = gefundenesNetzObjekt.className;
            }

            int elemId = 0;
            // On a failed parse the out value is 0, so the owner receives id 0.
            int.TryParse(listViewResult.SelectedItems[0].SubItems[2].Text, out elemId);
            if (m_netzansichtOwner != null)
            {
                await m_netzansichtOwner.DoZoomToObj(elemName, elemClassName, elemId);
            }
        }

        private async void btnShowObjDialog_Click(object sender, EventArgs e)
        {
            if (listViewResult.SelectedItems.Count != 1)
            {
                return;
            }

            if (m_netzansichtOwner != null)
            {
                // The owner may lack this interface; then the click does nothing, matching the
                // button staying hidden in Load.
                if (m_netzansichtOwner is IEvdaniaShowObjDialog evdaniaShowObjDialog)
                {
                    var elemName = listViewResult.SelectedItems[0].Text;
                    var elemClassName = listViewResult.SelectedItems[0].SubItems[1].Text;
                    if (listViewResult.SelectedItems[0].Tag != null)
                    {
                        var gefundenesNetzObjekt = (GefundenesNetzobjekt)listViewResult.SelectedItems[0].Tag;
                        elemClassName = gefundenesNetzObjekt.className;
                    }

                    int elemId = 0;
                    int.TryParse(listViewResult.SelectedItems[0].SubItems[2].Text, out elemId);
                    await evdaniaShowObjDialog.ShowObjektDialog(elemName, elemClassName, elemId);
                }
            }
        }

        private void tbDocScale_ValueChanged(object sender, EventArgs e)
        {
            if (m_netzansichtOwner != null)
            {
                // The float is what the owner uses when zooming to a hit.
                m_netzansichtOwner.GeheZuDocScale = (float)tbDocScale.Value;
            }
        }

        private async void listViewResult_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Must come before the geometry check below, since it would otherwise re-enable the
            // zoom button for hits without geometry.
            EnableButtons();
            if (listViewResult.SelectedIndices.Count == 1)
            {
                var elemName = listViewResult.SelectedItems[0].Text;
                var elemClassName = listViewResult.SelectedItems[0].SubItems[1].Text;
                GefundenesNetzobjekt? netzObjekt = null;
                if (listViewResult.SelectedItems[0].Tag != null)
                {
                    netzObjekt = listViewResult.SelectedItems[0].Tag as GefundenesNetzobjekt;
                    if (netzObjekt != null)
                    {
                        elemClassName = netzObjekt.className;
                    }
                }
                int elemId;
                // Rows whose id column is "??" are not selected in the view.
                if (int.TryParse(listViewResult.SelectedItems[0].SubItems[2].Text, out elemId))
                {
                    await m_netzansichtOwner.SelectObject(elemName, elemClassName, elemId);
                }

                if (netzObjekt != null && !netzObjekt.hasGeometry)
                {
                    btnGeheZu.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Called after a search and on load, so both buttons are off until exactly one row is
        /// selected.
        /// </summary>
        private void EnableButtons()
        {
            btnGeheZu.Enabled = listViewResult.SelectedItems.Count == 1;
            btnShowObjDialog.Enabled = listViewResult.SelectedItems.Count == 1;
        }

        private void FrmInNetzansichtSuchen_Activated(object sender, EventArgs e)
        {
            // Refreshes the scale and its visibility each time the dialog gets focus.
            InitControls();
        }
    }
}
