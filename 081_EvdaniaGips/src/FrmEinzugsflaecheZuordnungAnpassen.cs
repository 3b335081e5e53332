/*
 * Shows which pipe a single drawing entity is assigned to and which layer it lies on, and lets the
 * user reassign it by picking a pipe in AutoCAD or remove the assignment. The assignment lives in
 * the entity's XData: it is read through CmdAutoEinzugsflaechenzuweisung and resolved to a RohrDO
 * by name in the project data. Each change is written straight to XData when its button is
 * clicked, and the label is then refreshed. OK and Cancel both just dispose the form.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Evdania.Gui.Controls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Acad;

namespace Evdania.Gips
{
    public class FrmEinzugsflaecheZuordnungAnpassen : Form
    {
        /// <summary>
        /// The {0} placeholder receives the pipe name, or "&lt;keine&gt;" when no pipe is resolved.
        /// </summary>
        private const string zaunObjektZuordnungText = "Die ausgewählte Einzugsfläche ist der Haltung {0} zugeordnet.";
        /// <summary>
        /// The {0} placeholder receives the layer name, or "???" when the layer query throws.
        /// </summary>
        private const string zaunObjektLayerInfo = "Die ausgewählte Einzugsfläche liegt auf dem Layer {0}.";

        private GipsProject _projekt;
        /// <summary>
        /// Identifies the entity whose XData every handler reads or writes.
        /// </summary>
        private ObjectId _objectId;

        private IContainer components = null;
        private Button btnHelp;
        private Button btnOK;
        private Button btnCancel;
        private Label lblZaunobjektIsOnLayer;
        private Button button1;
        private Label lblZaunobjektHasZuordnung;
        private Button button2;

        public FrmEinzugsflaecheZuordnungAnpassen(GipsProject projekt, ObjectId objectId)
        {
            _projekt = projekt;
            _objectId = objectId;

            // Must run before Init, because Init writes into labels that InitializeComponent
            // creates.
            InitializeComponent();

            Init();
        }

        private void Init()
        {
            RohrDO haltung = GetHaltungFromXData();
            SetHaltungsZuordnungDescription(haltung);

            SetLayerInfo();
        }

        void button1_Click(object sender, EventArgs e)
        {
            // Clearing the network view selection and focusing AutoCAD lets the user pick the pipe
            // in the drawing.
            _projekt.Netz.NetzansichtClearSelection();
            _projekt.Netz.SetFocusAutoCAD();

            RohrDO haltungToAssing = _projekt.Netz.SelectionHelper.GetHaltungByUser("");
            // A null result means the pick was aborted, so the stored assignment is left
            // untouched.
            if (haltungToAssing == null)
            {
                // Abbruch
                return;
            }

            // neuen Wert setzen
            CmdAutoEinzugsflaechenzuweisung.SetHaltungsZuordnungXD(_objectId, haltungToAssing);
            // The label is filled from XData again rather than from haltungToAssing, so it shows
            // what was actually stored.
            RohrDO haltung = GetHaltungFromXData();
            SetHaltungsZuordnungDescription(haltung);

            // Brings the dialog back in front after the drawing interaction.
            this.BringToFront();
            this.Refresh();
        }

        private RohrDO GetHaltungFromXData()
        {
            string haltungName = CmdAutoEinzugsflaechenzuweisung.GetHaltungsZuordnungXD(_objectId);

            // The name from XData is resolved against the project data, and a null result is shown
            // as "<keine>".
            return _projekt.Daten.GetByName<RohrDO>(haltungName);
        }

        private void SetHaltungsZuordnungDescription(RohrDO rohr)
        {
            if (rohr != null)
            {
                lblZaunobjektHasZuordnung.Text = string.Format(zaunObjektZuordnungText, rohr.Name);
            }
            else
            {
                lblZaunobjektHasZuordnung.Text = string.Format(zaunObjektZuordnungText, "<keine>");
            }
        }

        private void SetLayerInfo()
        {
            try
            {
                // Reads the "Layer" property from the active document's database. Any exception
                // falls through to the "???" text.
                string layer = (string)DBTools.QueryAcadEntityProperty(_objectId, Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database, "Layer");
                lblZaunobjektIsOnLayer.Text = string.Format(zaunObjektLayerInfo, layer);
            }
            catch
            {
                lblZaunobjektIsOnLayer.Text = string.Format(zaunObjektLayerInfo, "???");
            }
        }

        void btnOK_Click(object sender, EventArgs e)
        {
            // No commit is needed here, because assignments were already written to XData by the
            // pick and remove handlers.
            this.Dispose();
        }

        void btnCancel_Click(object sender, EventArgs e)
        {
            this.Dispose();
        }

        void btnHelp_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(EvdaniaHelp.SecretHelpParentWindow, EvdaniaHelp.HelpFile, HelpNavigator.TopicId, EvdaniaHelpTopicId_Gesamt.GipsEinzugsflaechenZuweisungAnpassen);
        }

        void button2_Click(object sender, EventArgs e)
        {
            // Guards the XData erase against an entity that was erased or never set.
            if (_objectId.IsErased || _objectId.IsNull || !_objectId.IsValid)
            {
                MessageBox.Show("Es ist keine Einzugs- oder Haltungsfläche ausgewählt.");

                return;
            }

            try
            {
                GipsXData xdTool = new GipsXData();
                xdTool.EraseHaltungsZuordnungXD(_objectId);

                // The label is set to "<keine>" directly instead of rereading XData.
                SetHaltungsZuordnungDescription(null);
            }
            catch (Exception)
            {
                // On any failure the label keeps its previous text.
                MessageBox.Show("Beim Entfernen der Haltungszuordnung ist ein Fehler aufgetreten");

                return;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmEinzugsflaecheZuordnungAnpassen));
            this.btnHelp = new Button();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.lblZaunobjektIsOnLayer = new Label();
            this.button1 = new Button();
            this.lblZaunobjektHasZuordnung = new Label();
            this.button2 = new Button();
            this.SuspendLayout();

            // btnHelp
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new EventHandler(this.btnHelp_Click);

            // btnOK
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);

            // btnCancel
            this.btnCancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);

            // lblZaunobjektIsOnLayer
            resources.ApplyResources(this.lblZaunobjektIsOnLayer, "lblZaunobjektIsOnLayer");
            this.lblZaunobjektIsOnLayer.Name = "lblZaunobjektIsOnLayer";

            // button1
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);

            // lblZaunobjektHasZuordnung
            resources.ApplyResources(this.lblZaunobjektHasZuordnung, "lblZaunobjektHasZuordnung");
            this.lblZaunobjektHasZuordnung.Name = "lblZaunobjektHasZuordnung";

            // button2
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);

            // FrmEinzugsflaecheZuordnungAnpassen
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.button2);
            this.Controls.Add(this.lblZaunobjektHasZuordnung);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.lblZaunobjektIsOnLayer);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnHelp);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmEinzugsflaecheZuordnungAnpassen";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
