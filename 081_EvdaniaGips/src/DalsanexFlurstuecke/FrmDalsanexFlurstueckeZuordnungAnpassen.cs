/*
 * Shows the layer, the Haltung assignment and the Flurstück number of one drawing object, and lets
 * the user change both assignments. The constructor stores the GipsMap and the ObjectId, builds
 * the controls, and then reads both assignments from the object's XData through GipsXData. Each
 * button writes or erases its own XData entry at once and updates the matching text box, so
 * nothing is pending when the form closes; OK only disposes it. Missing values show as the
 * "<keine>" placeholder, which the Flurstück save button treats as nothing to store.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Evdania.Gips.DalsanexFlurstuecke
{
    /// <summary>
    /// Form zur Zuordnung des ausgewählten Objekts zu einer Haltung und zu einem Flurstück.
    /// </summary>
    class FrmDalsanexFlurstueckeZuordnungAnpassen : System.Windows.Forms.Form
    {
        /// <summary>
        /// Used to clear the Netzansicht selection, hand focus to AutoCAD and let the user pick a
        /// Haltung.
        /// </summary>
        GipsMap _netz;
        /// <summary>
        /// The one object whose XData every button reads or changes; it is set before Init runs.
        /// </summary>
        ObjectId _objectId;
        string _helpId;

        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label lblZaunobjektIsOnLayer;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label lblZaunobjektHasZuordnung;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.TextBox tbLayer;
        private System.Windows.Forms.TextBox tbZuordnung;
        private System.Windows.Forms.TextBox tbFlurstuecksNr;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button4;

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="netz">Das aktuelle GipsMap Objekt.</param>
        /// <param name="objectId">ObjectId des aktuell ausgewählten Objekts.</param>
        public FrmDalsanexFlurstueckeZuordnungAnpassen(GipsMap netz, ObjectId objectId)
        {
            this._netz = netz;
            this._objectId = objectId;

            // InitializeComponent has to come first, since Init writes into the text boxes it
            // creates.
            InitializeComponent();
            this.Init();
        }

        /// <summary>
        /// Das Form wird initialisiert.
        /// </summary>
        private void Init()
        {
            // Both assignments are read fresh from the object's XData and kept only in the text
            // boxes, which button4_Click later reads back.
            GipsXData gipsXData = new GipsXData();
            string haltungsZuordnungXData = gipsXData.ReadHaltungsZuordnungXD(this._objectId);
            string flurstucksZuordnung = gipsXData.ReadFlurstuecksZuordnungXD(this._objectId);
            SetHaltungsZuordnungDescription(haltungsZuordnungXData);
            SetFlurstueckZuordnungDescription(flurstucksZuordnung);
            SetLayerInfo();
        }

        private void SetLayerInfo()
        {
            // If the property query throws, "???" is shown instead; the finally block writes
            // whichever value resulted.
            string layer = string.Empty;
            try
            {
                layer = ((string) Evdania.Acad.DBTools.QueryAcadEntityProperty(this._objectId, Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database, "Layer"));
            }
            catch
            {
                layer = "???";
            }
            finally
            {
                this.tbLayer.Text = layer;
            }
        }

        private void SetHaltungsZuordnungDescription(string rohrName)
        {
            // Null and empty both show "<keine>"; the erase buttons rely on this by passing null.
            tbZuordnung.Text = !string.IsNullOrEmpty(rohrName) ? rohrName : "<keine>";
        }

        private void SetFlurstueckZuordnungDescription(string flurstuck)
        {
            tbFlurstuecksNr.Text = !string.IsNullOrEmpty(flurstuck) ? flurstuck : "<keine>";
        }

        #region Methoden

        #region public Methoden

        
        /// <summary>
        /// Der Benutzer wählt eine Haltung, die dem Objekt zugeordnet wird.
        /// </summary>
        private void button1_Click(object sender, System.EventArgs e)
        {
            // The selection is cleared and AutoCAD gets focus so the user can pick a Haltung in
            // the drawing; a null result leaves both the XData and the text box unchanged.
            this._netz.NetzansichtClearSelection();
            this._netz.SetFocusAutoCAD();
            RohrDO haltung = this._netz.SelectionHelper.GetHaltungByUser("", true);

            if (haltung == null)
            {
                return;
            }

            GipsXData gipsXData = new GipsXData();
            // The name is written to the XData right away and then shown; BringToFront returns the
            // form to the top after focus went to AutoCAD.
            gipsXData.SetHaltungsZuordnungXD(this._objectId, haltung.Name);
            SetHaltungsZuordnungDescription(haltung.Name);

            this.BringToFront();
            this.Refresh();
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // Disposes without saving or undoing anything, since each change has already been
            // written by its own button.
            this.Dispose();
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.Dispose();
        }

        private void btnHelp_Click(object sender, System.EventArgs e)
        {
            EvdaniaHelp.ShowHelp(_helpId);
        }

        private void button2_Click(object sender, System.EventArgs e)
        {
            
            // Stops with a message before erasing if the id does not point to a live, valid
            // object.
            if (_objectId == null || _objectId.IsErased || _objectId.IsNull || !_objectId.IsValid)
            {
                MessageBox.Show(Evdania.Gips.Properties.Resources.FrmEFZuordnungAnpassen_KeineEinzugsHaltungsflaecheAusgewaehlt);
                return;
            }
                       
            
            try
            {
                GipsXData gipsXData = new GipsXData();
                // On success the text box falls back to "<keine>"; if erasing throws, only an
                // error message appears and the text box keeps the old name.
                gipsXData.EraseHaltungsZuordnungXD(_objectId);
                SetHaltungsZuordnungDescription(null);
            }
            catch (Exception ex)
            {
                MessageBox.Show(Evdania.Gips.Properties.Resources.FrmEFZuordnungAnpassen_FehlerBeimEntfernen);
            }
        }

        private void FrmEFZuordnungAnpassen_Load(object sender, EventArgs e)
        {

        }

        private void button4_Click(object sender, EventArgs e)
        {
            // tbFlurstuecksNr is the only editable text box; its placeholder is never stored,
            // while any other text, an empty one included, is written as the Flurstück assignment.
            if (tbFlurstuecksNr.Text == "<keine>")
            {
                return;
            }
            GipsXData gipsXData = new GipsXData();
            gipsXData.SetFlurstuecksZuordnungXD(_objectId, tbFlurstuecksNr.Text);
        }

        private void button3_Click(object sender, EventArgs e)
        {
            GipsXData gipsXData = new GipsXData();
            // Erases the Flurstück entry and resets the box to "<keine>".
            gipsXData.EraseFlurstuecksZuordnungXD(_objectId);
            SetFlurstueckZuordnungDescription(null);
        }


        /// <summary>Die verwendeten Resourcen freigeben.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container's components before the base form cleans up.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion public Methoden

        #region Designer generierter Code

        /// <summary>Die Steuerelemente und deren Eigenschaften initialisieren.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDalsanexFlurstueckeZuordnungAnpassen));
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.lblZaunobjektIsOnLayer = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.lblZaunobjektHasZuordnung = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.tbLayer = new System.Windows.Forms.TextBox();
            this.tbZuordnung = new System.Windows.Forms.TextBox();
            this.tbFlurstuecksNr = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.button3 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnHelp
            // 
            // @@localizable: manual added
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnOK
            // 
            // @@localizable: manual added
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lblZaunobjektIsOnLayer
            // 
            // @@localizable: manual added
            resources.ApplyResources(this.lblZaunobjektIsOnLayer, "lblZaunobjektIsOnLayer");
            this.lblZaunobjektIsOnLayer.Name = "lblZaunobjektIsOnLayer";
            // 
            // button1
            // 
            // @@localizable: manual added
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // lblZaunobjektHasZuordnung
            // 
            // @@localizable: manual added
            resources.ApplyResources(this.lblZaunobjektHasZuordnung, "lblZaunobjektHasZuordnung");
            this.lblZaunobjektHasZuordnung.Name = "lblZaunobjektHasZuordnung";
            // 
            // button2
            // 
            // @@localizable: manual added
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // tbLayer
            // 
            // @@localizable: manual added
            resources.ApplyResources(this.tbLayer, "tbLayer");
            this.tbLayer.Name = "tbLayer";
            this.tbLayer.ReadOnly = true;
            // 
            // tbZuordnung
            // 
            // @@localizable: manual added
            resources.ApplyResources(this.tbZuordnung, "tbZuordnung");
            this.tbZuordnung.Name = "tbZuordnung";
            this.tbZuordnung.ReadOnly = true;
            // 
            // tbFlurstuecksNr
            // 
            // @@localizable: manual added
            resources.ApplyResources(this.tbFlurstuecksNr, "tbFlurstuecksNr");
            this.tbFlurstuecksNr.Name = "tbFlurstuecksNr";
            // 
            // label1
            // 
            // @@localizable: manual added
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // button3
            // 
            // @@localizable: manual added
            resources.ApplyResources(this.button3, "button3");
            this.button3.Name = "button3";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button4
            // 
            // @@localizable: manual added
            resources.ApplyResources(this.button4, "button4");
            this.button4.Name = "button4";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // FrmDalsanexFlurstueckeZuordnungAnpassen
            // 
            this.AcceptButton = this.btnOK;
            // @@localizable: manual added
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.tbFlurstuecksNr);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbZuordnung);
            this.Controls.Add(this.tbLayer);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.lblZaunobjektHasZuordnung);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.lblZaunobjektIsOnLayer);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnHelp);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmDalsanexFlurstueckeZuordnungAnpassen";
            this.Tag = "";
            this.Load += new System.EventHandler(this.FrmEFZuordnungAnpassen_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion Designer generierter Code

        #endregion Methoden
    }
}
