using System;
using System.Windows.Forms;
using Evdania.Gui.Forms;
using Evdania.Business.Framework;

namespace Evdania.HE_Editor
{
    public class UCSchachtObenUnten : EvdaniaControlContainer
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Evdania.Gui.Forms.EvdaniaUserControl ucSohlhoeheUnten;
        private Evdania.Gui.Forms.EvdaniaUserControl ucDeckelhoeheUnten;
        private Evdania.Gui.Forms.EvdaniaUserControl ucSchachtUnten;
        private Evdania.Gui.Forms.EvdaniaUserControl ucSohlhoeheOben;
        private Evdania.Gui.Forms.EvdaniaUserControl ucDeckelhoeheOben;
        private Evdania.Gui.Forms.EvdaniaUserControl ucSchachtOben;
        private System.Windows.Forms.Button btnTakeKnotenO;
        private System.Windows.Forms.Button btnTakeKnotenU;
        private System.Windows.Forms.ToolTip toolTip1;

        public UCSchachtObenUnten()
        {
            InitializeComponent();
            // Index am Last Referenz noch bestimmen:
            // führt die Relation von der Leitung zum Schacht oben bzw. Unten durch
            // IndexDataControl = 3
            foreach (Control c in Controls)
            {
                if (c.GetType() == typeof(EvdaniaUserControl))
                {
                    (c as EvdaniaUserControl).IndexDataControl = 3;
                }
            }
            
        }
        private void btnTakeKnotenO_Click(object sender, EventArgs e)
        {
            BusinessEntity be = CurrentEntity;
            if (be != null)
            {
                HelperClassDialog.SetSchachtRef(be, "SchachtOben");
                ucDeckelhoeheOben.InitRefControl();
                ucSohlhoeheOben.InitRefControl();
            }
        }

        private void btnTakeKnotenU_Click(object sender, EventArgs e)
        {
            BusinessEntity be = CurrentEntity;
            if (be != null)
            {
                HelperClassDialog.SetSchachtRef(be, "SchachtUnten");
                ucDeckelhoeheUnten.InitRefControl();
                ucSohlhoeheUnten.InitRefControl();
            }
        }
            
        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCSchachtObenUnten));
            this.btnTakeKnotenO = new System.Windows.Forms.Button();
            this.btnTakeKnotenU = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.ucSohlhoeheUnten = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucDeckelhoeheUnten = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucSchachtUnten = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucSohlhoeheOben = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucDeckelhoeheOben = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucSchachtOben = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.SuspendLayout();
            // 
            // btnTakeKnotenO
            // 
            resources.ApplyResources(this.btnTakeKnotenO, "btnTakeKnotenO");
            this.btnTakeKnotenO.Name = "btnTakeKnotenO";
            this.btnTakeKnotenO.Tag = "DoSetEnable";
            this.toolTip1.SetToolTip(this.btnTakeKnotenO, resources.GetString("btnTakeKnotenO.ToolTip"));
            this.btnTakeKnotenO.UseVisualStyleBackColor = true;
            this.btnTakeKnotenO.Click += new System.EventHandler(this.btnTakeKnotenO_Click);
            // 
            // btnTakeKnotenU
            // 
            resources.ApplyResources(this.btnTakeKnotenU, "btnTakeKnotenU");
            this.btnTakeKnotenU.Name = "btnTakeKnotenU";
            this.btnTakeKnotenU.Tag = "DoSetEnable";
            this.toolTip1.SetToolTip(this.btnTakeKnotenU, resources.GetString("btnTakeKnotenU.ToolTip"));
            this.btnTakeKnotenU.UseVisualStyleBackColor = true;
            this.btnTakeKnotenU.Click += new System.EventHandler(this.btnTakeKnotenU_Click);
            // 
            // ucSohlhoeheUnten
            // 
            this.ucSohlhoeheUnten.DataClass = "RohrDO";
            this.ucSohlhoeheUnten.DataMember = "SchachtUnten.Sohlhoehe";
            this.ucSohlhoeheUnten.DisplayName = "Sohlhöhe";
            this.ucSohlhoeheUnten.FillComboWithChild = false;
            this.ucSohlhoeheUnten.GesamteBreite = false;
            this.ucSohlhoeheUnten.IndexDataControl = 3;
            this.ucSohlhoeheUnten.IstDateinameExport = false;
            this.ucSohlhoeheUnten.IstDateinameImport = false;
            this.ucSohlhoeheUnten.KeineEinheit = false;
            resources.ApplyResources(this.ucSohlhoeheUnten, "ucSohlhoeheUnten");
            this.ucSohlhoeheUnten.Multiline = false;
            this.ucSohlhoeheUnten.Name = "ucSohlhoeheUnten";
            this.ucSohlhoeheUnten.RefCombo_EntityInListCondition = null;
            this.ucSohlhoeheUnten.ReferenzAlsCombobox = false;
            this.ucSohlhoeheUnten.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucDeckelhoeheUnten
            // 
            this.ucDeckelhoeheUnten.DataClass = "RohrDO";
            this.ucDeckelhoeheUnten.DataMember = "SchachtUnten.ObereHoehe";
            this.ucDeckelhoeheUnten.DisplayName = "Deckelhöhe";
            this.ucDeckelhoeheUnten.FillComboWithChild = false;
            this.ucDeckelhoeheUnten.GesamteBreite = false;
            this.ucDeckelhoeheUnten.IndexDataControl = 3;
            this.ucDeckelhoeheUnten.IstDateinameExport = false;
            this.ucDeckelhoeheUnten.IstDateinameImport = false;
            this.ucDeckelhoeheUnten.KeineEinheit = false;
            resources.ApplyResources(this.ucDeckelhoeheUnten, "ucDeckelhoeheUnten");
            this.ucDeckelhoeheUnten.Multiline = false;
            this.ucDeckelhoeheUnten.Name = "ucDeckelhoeheUnten";
            this.ucDeckelhoeheUnten.RefCombo_EntityInListCondition = null;
            this.ucDeckelhoeheUnten.ReferenzAlsCombobox = false;
            this.ucDeckelhoeheUnten.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucSchachtUnten
            // 
            this.ucSchachtUnten.DataClass = "RohrDO";
            this.ucSchachtUnten.DataMember = "SchachtUnten";
            this.ucSchachtUnten.DisplayName = null;
            this.ucSchachtUnten.FillComboWithChild = false;
            this.ucSchachtUnten.GesamteBreite = false;
            this.ucSchachtUnten.IndexDataControl = 3;
            this.ucSchachtUnten.IstDateinameExport = false;
            this.ucSchachtUnten.IstDateinameImport = false;
            this.ucSchachtUnten.KeineEinheit = false;
            resources.ApplyResources(this.ucSchachtUnten, "ucSchachtUnten");
            this.ucSchachtUnten.Multiline = false;
            this.ucSchachtUnten.Name = "ucSchachtUnten";
            this.ucSchachtUnten.RefCombo_EntityInListCondition = null;
            this.ucSchachtUnten.ReferenzAlsCombobox = false;
            this.ucSchachtUnten.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucSohlhoeheOben
            // 
            this.ucSohlhoeheOben.DataClass = "RohrDO";
            this.ucSohlhoeheOben.DataMember = "SchachtOben.Sohlhoehe";
            this.ucSohlhoeheOben.DisplayName = "Sohlhöhe";
            this.ucSohlhoeheOben.FillComboWithChild = false;
            this.ucSohlhoeheOben.GesamteBreite = false;
            this.ucSohlhoeheOben.IndexDataControl = 3;
            this.ucSohlhoeheOben.IstDateinameExport = false;
            this.ucSohlhoeheOben.IstDateinameImport = false;
            this.ucSohlhoeheOben.KeineEinheit = false;
            resources.ApplyResources(this.ucSohlhoeheOben, "ucSohlhoeheOben");
            this.ucSohlhoeheOben.Multiline = false;
            this.ucSohlhoeheOben.Name = "ucSohlhoeheOben";
            this.ucSohlhoeheOben.RefCombo_EntityInListCondition = null;
            this.ucSohlhoeheOben.ReferenzAlsCombobox = false;
            this.ucSohlhoeheOben.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucDeckelhoeheOben
            // 
            this.ucDeckelhoeheOben.DataClass = "RohrDO";
            this.ucDeckelhoeheOben.DataMember = "SchachtOben.ObereHoehe";
            this.ucDeckelhoeheOben.DisplayName = "Deckelhöhe";
            this.ucDeckelhoeheOben.FillComboWithChild = false;
            this.ucDeckelhoeheOben.GesamteBreite = false;
            this.ucDeckelhoeheOben.IndexDataControl = 3;
            this.ucDeckelhoeheOben.IstDateinameExport = false;
            this.ucDeckelhoeheOben.IstDateinameImport = false;
            this.ucDeckelhoeheOben.KeineEinheit = false;
            resources.ApplyResources(this.ucDeckelhoeheOben, "ucDeckelhoeheOben");
            this.ucDeckelhoeheOben.Multiline = false;
            this.ucDeckelhoeheOben.Name = "ucDeckelhoeheOben";
            this.ucDeckelhoeheOben.RefCombo_EntityInListCondition = null;
            this.ucDeckelhoeheOben.ReferenzAlsCombobox = false;
            this.ucDeckelhoeheOben.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucSchachtOben
            // 
            this.ucSchachtOben.DataClass = "RohrDO";
            this.ucSchachtOben.DataMember = "SchachtOben";
            this.ucSchachtOben.DisplayName = null;
            this.ucSchachtOben.FillComboWithChild = false;
            this.ucSchachtOben.GesamteBreite = false;
            this.ucSchachtOben.IndexDataControl = 3;
            this.ucSchachtOben.IstDateinameExport = false;
            this.ucSchachtOben.IstDateinameImport = false;
            this.ucSchachtOben.KeineEinheit = false;
            resources.ApplyResources(this.ucSchachtOben, "ucSchachtOben");
            this.ucSchachtOben.Multiline = false;
            this.ucSchachtOben.Name = "ucSchachtOben";
            this.ucSchachtOben.RefCombo_EntityInListCondition = null;
            this.ucSchachtOben.ReferenzAlsCombobox = false;
            this.ucSchachtOben.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // UCSchachtObenUnten
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnTakeKnotenU);
            this.Controls.Add(this.btnTakeKnotenO);
            this.Controls.Add(this.ucSohlhoeheUnten);
            this.Controls.Add(this.ucDeckelhoeheUnten);
            this.Controls.Add(this.ucSchachtUnten);
            this.Controls.Add(this.ucSohlhoeheOben);
            this.Controls.Add(this.ucDeckelhoeheOben);
            this.Controls.Add(this.ucSchachtOben);
            this.Name = "UCSchachtObenUnten";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
