using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using System;
using System.Windows.Forms;

namespace Evdania.HE_Editor {
    public partial class FrmWehr : ObjectWehrDO {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose( bool disposing ) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Evdania.HE_Editor.FrmWehr));
            this.ucSchachtObenUnten = new Evdania.HE_Editor.Core.UCSchachtObenUnten();
            this.ucTyp = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucSchwellenhoehe = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.wehrDOBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.ucUeberfallbeiwert = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucVerfahrbar = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucRueckschlagklappe = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucSeitenueberfallbeiwert = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucVerfahrgeschwindigkeit = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucAnfangsstellung = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucEndCon = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucOeffnungsweite = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucPlanungsstatus = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucNameKommentar1 = new Evdania.HE_Editor.Core.UCNameKommentar();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ucSchwellenlaenge = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucZugeordneteGruppen1 = new Evdania.HE_Editor.Core.UcZugeordneteGruppen();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wehrDOBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // ucSchachtObenUnten
            // 
            resources.ApplyResources(this.ucSchachtObenUnten, "ucSchachtObenUnten");
            this.ucSchachtObenUnten.Name = "ucSchachtObenUnten";
            // 
            // ucTyp
            // 
            this.ucTyp.DataMember = "Typ";
            this.ucTyp.DisplayName = null;
            this.ucTyp.FillComboWithChild = false;
            this.ucTyp.GesamteBreite = false;
            this.ucTyp.IndexDataControl = 3;
            this.ucTyp.IstDateinameExport = false;
            this.ucTyp.IstDateinameImport = false;
            this.ucTyp.KeineEinheit = false;
            resources.ApplyResources(this.ucTyp, "ucTyp");
            this.ucTyp.Multiline = false;
            this.ucTyp.Name = "ucTyp";
            this.ucTyp.RefCombo_EntityInListCondition = null;
            this.ucTyp.ReferenzAlsCombobox = false;
            this.ucTyp.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucTyp.Enter += new System.EventHandler(this.ucTyp_Enter);
            // 
            // ucSchwellenhoehe
            // 
            this.ucSchwellenhoehe.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.wehrDOBindingSource, "Schwellenhoehe", true));
            this.ucSchwellenhoehe.DataMember = "Schwellenhoehe";
            this.ucSchwellenhoehe.DisplayName = null;
            this.ucSchwellenhoehe.FillComboWithChild = false;
            this.ucSchwellenhoehe.GesamteBreite = false;
            this.ucSchwellenhoehe.IndexDataControl = 3;
            this.ucSchwellenhoehe.IstDateinameExport = false;
            this.ucSchwellenhoehe.IstDateinameImport = false;
            this.ucSchwellenhoehe.KeineEinheit = false;
            resources.ApplyResources(this.ucSchwellenhoehe, "ucSchwellenhoehe");
            this.ucSchwellenhoehe.Multiline = false;
            this.ucSchwellenhoehe.Name = "ucSchwellenhoehe";
            this.ucSchwellenhoehe.RefCombo_EntityInListCondition = null;
            this.ucSchwellenhoehe.ReferenzAlsCombobox = false;
            this.ucSchwellenhoehe.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // wehrDOBindingSource
            // 
            this.wehrDOBindingSource.DataSource = typeof(Evdania.Extran.Data.DataObjects.WehrDO);
            // 
            // ucUeberfallbeiwert
            // 
            this.ucUeberfallbeiwert.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.wehrDOBindingSource, "Ueberfallbeiwert", true));
            this.ucUeberfallbeiwert.DataMember = "Ueberfallbeiwert";
            this.ucUeberfallbeiwert.DisplayName = null;
            this.ucUeberfallbeiwert.FillComboWithChild = false;
            this.ucUeberfallbeiwert.GesamteBreite = false;
            this.ucUeberfallbeiwert.IndexDataControl = 3;
            this.ucUeberfallbeiwert.IstDateinameExport = false;
            this.ucUeberfallbeiwert.IstDateinameImport = false;
            this.ucUeberfallbeiwert.KeineEinheit = false;
            resources.ApplyResources(this.ucUeberfallbeiwert, "ucUeberfallbeiwert");
            this.ucUeberfallbeiwert.Multiline = false;
            this.ucUeberfallbeiwert.Name = "ucUeberfallbeiwert";
            this.ucUeberfallbeiwert.RefCombo_EntityInListCondition = null;
            this.ucUeberfallbeiwert.ReferenzAlsCombobox = false;
            this.ucUeberfallbeiwert.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucVerfahrbar
            // 
            this.ucVerfahrbar.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.wehrDOBindingSource, "Verfahrbar", true));
            this.ucVerfahrbar.DataMember = "Verfahrbar";
            this.ucVerfahrbar.DisplayName = null;
            this.ucVerfahrbar.FillComboWithChild = false;
            this.ucVerfahrbar.GesamteBreite = false;
            this.ucVerfahrbar.IndexDataControl = 4;
            this.ucVerfahrbar.IstDateinameExport = false;
            this.ucVerfahrbar.IstDateinameImport = false;
            this.ucVerfahrbar.KeineEinheit = false;
            resources.ApplyResources(this.ucVerfahrbar, "ucVerfahrbar");
            this.ucVerfahrbar.Multiline = false;
            this.ucVerfahrbar.Name = "ucVerfahrbar";
            this.ucVerfahrbar.RefCombo_EntityInListCondition = null;
            this.ucVerfahrbar.ReferenzAlsCombobox = false;
            this.ucVerfahrbar.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucRueckschlagklappe
            // 
            this.ucRueckschlagklappe.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.wehrDOBindingSource, "Rueckschlagklappe", true));
            this.ucRueckschlagklappe.DataClass = "WehrDO";
            this.ucRueckschlagklappe.DataMember = "Rueckschlagklappe";
            this.ucRueckschlagklappe.DisplayName = null;
            this.ucRueckschlagklappe.FillComboWithChild = false;
            this.ucRueckschlagklappe.GesamteBreite = false;
            this.ucRueckschlagklappe.IndexDataControl = 4;
            this.ucRueckschlagklappe.IstDateinameExport = false;
            this.ucRueckschlagklappe.IstDateinameImport = false;
            this.ucRueckschlagklappe.KeineEinheit = false;
            resources.ApplyResources(this.ucRueckschlagklappe, "ucRueckschlagklappe");
            this.ucRueckschlagklappe.Multiline = false;
            this.ucRueckschlagklappe.Name = "ucRueckschlagklappe";
            this.ucRueckschlagklappe.RefCombo_EntityInListCondition = null;
            this.ucRueckschlagklappe.ReferenzAlsCombobox = false;
            this.ucRueckschlagklappe.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucSeitenueberfallbeiwert
            // 
            this.ucSeitenueberfallbeiwert.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.wehrDOBindingSource, "SeitenUeberfallbeiwert", true));
            this.ucSeitenueberfallbeiwert.DataMember = "SeitenUeberfallbeiwert";
            this.ucSeitenueberfallbeiwert.DisplayName = null;
            this.ucSeitenueberfallbeiwert.FillComboWithChild = false;
            this.ucSeitenueberfallbeiwert.GesamteBreite = false;
            this.ucSeitenueberfallbeiwert.IndexDataControl = 4;
            this.ucSeitenueberfallbeiwert.IstDateinameExport = false;
            this.ucSeitenueberfallbeiwert.IstDateinameImport = false;
            this.ucSeitenueberfallbeiwert.KeineEinheit = false;
            resources.ApplyResources(this.ucSeitenueberfallbeiwert, "ucSeitenueberfallbeiwert");
            this.ucSeitenueberfallbeiwert.Multiline = false;
            this.ucSeitenueberfallbeiwert.Name = "ucSeitenueberfallbeiwert";
            this.ucSeitenueberfallbeiwert.RefCombo_EntityInListCondition = null;
            this.ucSeitenueberfallbeiwert.ReferenzAlsCombobox = false;
            this.ucSeitenueberfallbeiwert.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucVerfahrgeschwindigkeit
            // 
            this.ucVerfahrgeschwindigkeit.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.wehrDOBindingSource, "Verfahrgeschwindigkeit", true));
            this.ucVerfahrgeschwindigkeit.DataMember = "Verfahrgeschwindigkeit";
            this.ucVerfahrgeschwindigkeit.DisplayName = null;
            this.ucVerfahrgeschwindigkeit.FillComboWithChild = false;
            this.ucVerfahrgeschwindigkeit.GesamteBreite = false;
            this.ucVerfahrgeschwindigkeit.IndexDataControl = 4;
            this.ucVerfahrgeschwindigkeit.IstDateinameExport = false;
            this.ucVerfahrgeschwindigkeit.IstDateinameImport = false;
            this.ucVerfahrgeschwindigkeit.KeineEinheit = false;
            resources.ApplyResources(this.ucVerfahrgeschwindigkeit, "ucVerfahrgeschwindigkeit");
            this.ucVerfahrgeschwindigkeit.Multiline = false;
            this.ucVerfahrgeschwindigkeit.Name = "ucVerfahrgeschwindigkeit";
            this.ucVerfahrgeschwindigkeit.RefCombo_EntityInListCondition = null;
            this.ucVerfahrgeschwindigkeit.ReferenzAlsCombobox = false;
            this.ucVerfahrgeschwindigkeit.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucAnfangsstellung
            // 
            this.ucAnfangsstellung.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.wehrDOBindingSource, "Anfangsstellung", true));
            this.ucAnfangsstellung.DataMember = "Anfangsstellung";
            this.ucAnfangsstellung.DisplayName = null;
            this.ucAnfangsstellung.FillComboWithChild = false;
            this.ucAnfangsstellung.GesamteBreite = false;
            this.ucAnfangsstellung.IndexDataControl = 4;
            this.ucAnfangsstellung.IstDateinameExport = false;
            this.ucAnfangsstellung.IstDateinameImport = false;
            this.ucAnfangsstellung.KeineEinheit = false;
            resources.ApplyResources(this.ucAnfangsstellung, "ucAnfangsstellung");
            this.ucAnfangsstellung.Multiline = false;
            this.ucAnfangsstellung.Name = "ucAnfangsstellung";
            this.ucAnfangsstellung.RefCombo_EntityInListCondition = null;
            this.ucAnfangsstellung.ReferenzAlsCombobox = false;
            this.ucAnfangsstellung.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucEndCon
            // 
            this.ucEndCon.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.wehrDOBindingSource, "EndCon", true));
            this.ucEndCon.DataMember = "EndCon";
            this.ucEndCon.DisplayName = null;
            this.ucEndCon.FillComboWithChild = false;
            this.ucEndCon.GesamteBreite = false;
            this.ucEndCon.IndexDataControl = 4;
            this.ucEndCon.IstDateinameExport = false;
            this.ucEndCon.IstDateinameImport = false;
            this.ucEndCon.KeineEinheit = false;
            resources.ApplyResources(this.ucEndCon, "ucEndCon");
            this.ucEndCon.Multiline = false;
            this.ucEndCon.Name = "ucEndCon";
            this.ucEndCon.RefCombo_EntityInListCondition = null;
            this.ucEndCon.ReferenzAlsCombobox = false;
            this.ucEndCon.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucOeffnungsweite
            // 
            this.ucOeffnungsweite.DataMember = "Geometrie1";
            this.ucOeffnungsweite.DisplayName = "Öffnungsweite";
            this.ucOeffnungsweite.FillComboWithChild = false;
            this.ucOeffnungsweite.GesamteBreite = false;
            this.ucOeffnungsweite.IndexDataControl = 3;
            this.ucOeffnungsweite.IstDateinameExport = false;
            this.ucOeffnungsweite.IstDateinameImport = false;
            this.ucOeffnungsweite.KeineEinheit = false;
            resources.ApplyResources(this.ucOeffnungsweite, "ucOeffnungsweite");
            this.ucOeffnungsweite.Multiline = false;
            this.ucOeffnungsweite.Name = "ucOeffnungsweite";
            this.ucOeffnungsweite.RefCombo_EntityInListCondition = null;
            this.ucOeffnungsweite.ReferenzAlsCombobox = false;
            this.ucOeffnungsweite.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucPlanungsstatus
            // 
            this.ucPlanungsstatus.DataClass = "WehrDO";
            this.ucPlanungsstatus.DataMember = "Planungsstatus";
            this.ucPlanungsstatus.DisplayName = null;
            this.ucPlanungsstatus.FillComboWithChild = false;
            this.ucPlanungsstatus.GesamteBreite = false;
            this.ucPlanungsstatus.IndexDataControl = 3;
            this.ucPlanungsstatus.IstDateinameExport = false;
            this.ucPlanungsstatus.IstDateinameImport = false;
            this.ucPlanungsstatus.KeineEinheit = false;
            resources.ApplyResources(this.ucPlanungsstatus, "ucPlanungsstatus");
            this.ucPlanungsstatus.Multiline = false;
            this.ucPlanungsstatus.Name = "ucPlanungsstatus";
            this.ucPlanungsstatus.RefCombo_EntityInListCondition = null;
            this.ucPlanungsstatus.ReferenzAlsCombobox = false;
            this.ucPlanungsstatus.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucNameKommentar1
            // 
            resources.ApplyResources(this.ucNameKommentar1, "ucNameKommentar1");
            this.ucNameKommentar1.Name = "ucNameKommentar1";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // ucSchwellenlaenge
            // 
            this.ucSchwellenlaenge.DataMember = "Schwellenlaenge";
            this.ucSchwellenlaenge.DisplayName = null;
            this.ucSchwellenlaenge.FillComboWithChild = false;
            this.ucSchwellenlaenge.GesamteBreite = false;
            this.ucSchwellenlaenge.IndexDataControl = 3;
            this.ucSchwellenlaenge.IstDateinameExport = false;
            this.ucSchwellenlaenge.IstDateinameImport = false;
            this.ucSchwellenlaenge.KeineEinheit = false;
            resources.ApplyResources(this.ucSchwellenlaenge, "ucSchwellenlaenge");
            this.ucSchwellenlaenge.Multiline = false;
            this.ucSchwellenlaenge.Name = "ucSchwellenlaenge";
            this.ucSchwellenlaenge.RefCombo_EntityInListCondition = null;
            this.ucSchwellenlaenge.ReferenzAlsCombobox = false;
            this.ucSchwellenlaenge.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucZugeordneteGruppen1
            // 
            resources.ApplyResources(this.ucZugeordneteGruppen1, "ucZugeordneteGruppen1");
            this.ucZugeordneteGruppen1.Name = "ucZugeordneteGruppen1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // FrmWehr
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ucZugeordneteGruppen1);
            this.Controls.Add(this.ucSchwellenlaenge);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.ucNameKommentar1);
            this.Controls.Add(this.ucPlanungsstatus);
            this.Controls.Add(this.ucOeffnungsweite);
            this.Controls.Add(this.ucEndCon);
            this.Controls.Add(this.ucAnfangsstellung);
            this.Controls.Add(this.ucVerfahrgeschwindigkeit);
            this.Controls.Add(this.ucSeitenueberfallbeiwert);
            this.Controls.Add(this.ucRueckschlagklappe);
            this.Controls.Add(this.ucVerfahrbar);
            this.Controls.Add(this.ucUeberfallbeiwert);
            this.Controls.Add(this.ucSchwellenhoehe);
            this.Controls.Add(this.ucSchachtObenUnten);
            this.Controls.Add(this.ucTyp);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmWehr";
            this.Controls.SetChildIndex(this.ucTyp, 0);
            this.Controls.SetChildIndex(this.ucSchachtObenUnten, 0);
            this.Controls.SetChildIndex(this.ucSchwellenhoehe, 0);
            this.Controls.SetChildIndex(this.ucUeberfallbeiwert, 0);
            this.Controls.SetChildIndex(this.ucVerfahrbar, 0);
            this.Controls.SetChildIndex(this.ucRueckschlagklappe, 0);
            this.Controls.SetChildIndex(this.ucSeitenueberfallbeiwert, 0);
            this.Controls.SetChildIndex(this.ucVerfahrgeschwindigkeit, 0);
            this.Controls.SetChildIndex(this.ucAnfangsstellung, 0);
            this.Controls.SetChildIndex(this.ucEndCon, 0);
            this.Controls.SetChildIndex(this.ucOeffnungsweite, 0);
            this.Controls.SetChildIndex(this.ucPlanungsstatus, 0);
            this.Controls.SetChildIndex(this.ucNameKommentar1, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.ucSchwellenlaenge, 0);
            this.Controls.SetChildIndex(this.ucZugeordneteGruppen1, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wehrDOBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
