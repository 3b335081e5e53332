/*
 * Edits the two XData assignments of one polyline, its Haltung and its parcel number, and shows
 * the polyline's layer. The constructor reads both values once through GipsXData and fills the
 * text boxes, showing "<keine>" for a missing value. The assignment buttons write or erase XData
 * on the drawing immediately, so OK only closes the form and there is nothing to roll back.
 */
using System;
using System.Windows.Forms;
using Bricscad.ApplicationServices;
using Evdania.IO.Logger;
using Bricscad.EditorInput;
using Teigha.DatabaseServices;
using Evdania.Gui.Controls;
using Evdania.Extran.Data.DataObjects;
using Evdania.Acad;
using Teigha.Runtime;
using g = Evdania.Gips.Properties.Resources;
using Application = Bricscad.ApplicationServices.Application;

namespace Evdania.Gips.DalsanexFlurstuecke
{
    internal partial class FrmDalsanexFlurstueckeZuordnungAnpassen : Form
    {
        /// <summary>
        /// The form acts only on the object passed in; _netz supplies the interactive Haltung pick.
        /// </summary>
        private GipsMap _netz;
        private ObjectId _objectId;
        private string _helpId;

        public FrmDalsanexFlurstueckeZuordnungAnpassen(GipsMap netz, ObjectId objectId)
        {
            _netz = netz;
            _objectId = objectId;
            InitializeComponent();
            Init();
        }

        private void Init()
        {
            GipsXData manager = new GipsXData();

            var haltungsZuordnung = manager.ReadHaltungsZuordnungXD(_objectId);
            var flurstueckZuordnung = manager.ReadFlurstuecksZuordnungXD(_objectId);
            SetHaltungsZuordnungDescription(haltungsZuordnung);
            SetFlurstueckZuordnungDescription(flurstueckZuordnung);
            SetLayerInfo();
        }

        /// <summary>
        /// Shows "???" when the layer cannot be read; the finally writes whichever value ends up in
        /// layer.
        /// </summary>
        void SetLayerInfo()
        {
            string layer = string.Empty;
            try
            {
                layer = (string)Acad.DBTools.QueryAcadEntityProperty(_objectId, Application.DocumentManager.MdiActiveDocument.Database, "Layer");
            }
            catch
            {
                layer = "???";
            }
            finally
            {
                tbLayer.Text = layer;
            }

        }

        private void SetHaltungsZuordnungDescription(String rohrName)
        {
            tbZuordnung.Text = (!string.IsNullOrEmpty(rohrName)) ? rohrName : "<keine>";
        }

        private void SetFlurstueckZuordnungDescription(String flurstuck)
        {
            tbFlurstuecksNr.Text = (!string.IsNullOrEmpty(flurstuck)) ? flurstuck : "<keine>";
        }

        /// <summary>
        /// Hands focus to the drawing for the pick; a cancelled or empty pick leaves the assignment
        /// unchanged. The chosen Haltung's name is stored right away, then the form is brought back
        /// to front.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            _netz.NetzansichtClearSelection();
            _netz.SetFocusAutoCAD();
            var selectedRohr = _netz.SelectionHelper.GetHaltungByUser("", true);
            if (selectedRohr == null)
            {
                return;
            }

            GipsXData manager = new GipsXData();
            manager.SetHaltungsZuordnungXD(_objectId, selectedRohr.Name);

            SetHaltungsZuordnungDescription(selectedRohr.Name);
            BringToFront();
            Refresh();
        }

        /// <summary>
        /// Disposing closes the form; all changes were already written by the buttons.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            Dispose();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Dispose();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            EvdaniaHelp.ShowHelp(_helpId);
        }

        /// <summary>
        /// Refuses erased, null or invalid ids before touching XData, and reports a failed erase in
        /// a message box instead of throwing.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            ObjectId objId = this._objectId;

            if (objId.IsErased || objId.IsNull || !objId.IsValid)
            {
                MessageBox.Show(g.FrmEFZuordnungAnpassen_KeineEinzugsHaltungsflaecheAusgewaehlt);
                return;
            }

            try
            {
                GipsXData manager = new GipsXData();
                manager.EraseHaltungsZuordnungXD(this._objectId);

                // An empty string makes the box show "<keine>".
                SetHaltungsZuordnungDescription("");    
            }
            catch (System.Exception)
            {
                MessageBox.Show(g.FrmEFZuordnungAnpassen_FehlerBeimEntfernen);
            }
        }

        private void FrmEFZuordnungAnpassen_Load(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Stores the text box content as typed, without trimming or validation, unless it is the "&lt;keine&gt;" placeholder.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            if (this.tbFlurstuecksNr.Text == "<keine>")
            {
                return;
            }
            GipsXData manager = new GipsXData();
            manager.SetFlurstuecksZuordnungXD(_objectId, this.tbFlurstuecksNr.Text);
        }

        /// <summary>
        /// Erases the parcel XData and resets the box to "&lt;keine&gt;".
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            GipsXData manager = new GipsXData();
            manager.EraseFlurstuecksZuordnungXD(_objectId);

            SetFlurstueckZuordnungDescription("");
        }
    }
}
