/*
 * Lays out a single-line name field, a multiline scrollable comment field and a label. Both fields
 * point at members of ElementDO, and their placement and text come from the class's resources.
 */
using Evdania.Business.Framework;
using Evdania.Gui.Forms;
namespace PelraRo
{
    public class UCNameKommentarR : EvdaniaControlContainer
    {
        private System.ComponentModel.IContainer components;
        private Evdania.Gui.Forms.EvdaniaUserControl ucName;
        private Evdania.Gui.Forms.EvdaniaUserControl ucKommentar;
        public UCNameKommentarR()
        {
            InitializeComponent();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Layout stays suspended while the resources place each control, and resumes only after
        /// all three controls have been added.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(UCNameKommentarR));
            var lblKommentar = new System.Windows.Forms.Label();
            ucKommentar = new Evdania.Gui.Forms.EvdaniaUserControl();
            ucName = new Evdania.Gui.Forms.EvdaniaUserControl();
            base.SuspendLayout();
            //
            // lblKommentar
            //
            lblKommentar.AccessibleDescription = null;
            lblKommentar.AccessibleName = null;
            resources.ApplyResources(lblKommentar, "lblKommentar");
            lblKommentar.Font = null;
            lblKommentar.Name = "lblKommentar";
            lblKommentar.Tag = "DoSetEnable";
            //
            // ucKommentar
            //
            ucKommentar.AccessibleDescription = null;
            ucKommentar.AccessibleName = null;
            resources.ApplyResources(ucKommentar, "ucKommentar");
            ucKommentar.BackgroundImage = null;
            ucKommentar.DataClass = "ElementDO";
            ucKommentar.DataMember = "Kommentar";
            ucKommentar.DisplayName = null;
            ucKommentar.FillComboWithChild = false;
            ucKommentar.Font = null;
            ucKommentar.GesamteBreite = true;
            ucKommentar.IndexDataControl = 3;
            ucKommentar.IstDateinameExport = false;
            ucKommentar.IstDateinameImport = false;
            ucKommentar.KeineEinheit = true;
            ucKommentar.Multiline = true;
            ucKommentar.Name = "ucKommentar";
            ucKommentar.RefCombo_EntityInListCondition = null;
            ucKommentar.ReferenzAlsCombobox = false;
            ucKommentar.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.Both;
            //
            // ucName
            //
            ucName.AccessibleDescription = null;
            ucName.AccessibleName = null;
            resources.ApplyResources(ucName, "ucName");
            ucName.BackgroundImage = null;
            ucName.DataClass = "ElementDO";
            ucName.DataMember = "Name";
            ucName.DisplayName = null;
            ucName.FillComboWithChild = false;
            ucName.Font = null;
            ucName.GesamteBreite = false;
            ucName.IndexDataControl = 1;
            ucName.IstDateinameExport = false;
            ucName.IstDateinameImport = false;
            ucName.KeineEinheit = true;
            ucName.Multiline = false;
            ucName.Name = "ucName";
            ucName.RefCombo_EntityInListCondition = null;
            ucName.ReferenzAlsCombobox = false;
            ucName.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // UCNameKommentar
            // 
            AccessibleDescription = null;
            AccessibleName = null;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            BackgroundImage = null;
            Controls.Add(lblKommentar);
            Controls.Add(ucKommentar);
            Controls.Add(ucName);
            Font = null;
            Name = "UCNameKommentar";
            ResumeLayout(false);
            PerformLayout();
        }

    }
}
