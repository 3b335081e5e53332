using System;
using System.Windows.Forms;

namespace Evdania.HE_Editor.Core.LangzeitControls
{
    partial class UcLzRegenreihe : UserControl
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht 
        /// werden sollen; andernfalls False.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UcLzRegenreihe));
            this.ucRegenreihe = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.label2 = new System.Windows.Forms.Label();
            this.txtBis = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtVon = new System.Windows.Forms.TextBox();
            this.ucRegenreiheName = new Evdania.Gui.Forms.EvdaniaRefLabel_Name(this.components);
            this.btnZeitraum = new System.Windows.Forms.Button();
            this.dateEditBeginn = new C1.Win.Calendar.C1DateEdit();
            this.dateEditEnde = new C1.Win.Calendar.C1DateEdit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditBeginn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditEnde)).BeginInit();
            this.SuspendLayout();
            // 
            // ucRegenreihe
            // 
            this.ucRegenreihe.DataClass = "LangzeitParametersatzDO";
            this.ucRegenreihe.DataMember = "Regenreihe";
            resources.ApplyResources(this.ucRegenreihe, "ucRegenreihe");
            this.ucRegenreihe.DisplayNameLabel = "Regenreihe";
            this.ucRegenreihe.FillComboWithChild = false;
            this.ucRegenreihe.GesamteBreite = true;
            this.ucRegenreihe.IndexDataControl = 0;
            this.ucRegenreihe.IstDateinameExport = false;
            this.ucRegenreihe.IstDateinameImport = false;
            this.ucRegenreihe.IstVerzeichnis = false;
            this.ucRegenreihe.Isy_DisplayMember = "Wert";
            this.ucRegenreihe.Isy_Nullable = true;
            this.ucRegenreihe.Isy_TypeName = null;
            this.ucRegenreihe.Isy_ValueMember = null;
            this.ucRegenreihe.KeineEinheit = false;
            this.ucRegenreihe.Multiline = false;
            this.ucRegenreihe.Name = "ucRegenreihe";
            this.ucRegenreihe.RefCombo_EntityInListCondition = null;
            this.ucRegenreihe.ReferenzAlsCombobox = true;
            this.ucRegenreihe.ReferenzAlsComboboxNullable = false;
            this.ucRegenreihe.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucRegenreihe.StringAlsCombobox = false;
            this.ucRegenreihe.UseCompatibleTextRendering = false;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // txtBis
            // 
            resources.ApplyResources(this.txtBis, "txtBis");
            this.txtBis.Name = "txtBis";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // txtVon
            // 
            resources.ApplyResources(this.txtVon, "txtVon");
            this.txtVon.Name = "txtVon";
            // 
            // ucRegenreiheName
            // 
            resources.ApplyResources(this.ucRegenreiheName, "ucRegenreiheName");
            this.ucRegenreiheName.DataClass = "LangzeitParametersatzDO";
            this.ucRegenreiheName.DataMember = "Regenreihe";
            this.ucRegenreiheName.Name = "ucRegenreiheName";
            this.ucRegenreiheName.NameEvdaniaComponent = null;
            // 
            // btnZeitraum
            // 
            resources.ApplyResources(this.btnZeitraum, "btnZeitraum");
            this.btnZeitraum.Name = "btnZeitraum";
            this.btnZeitraum.UseVisualStyleBackColor = true;
            this.btnZeitraum.Click += new System.EventHandler(this.btnZeitraumAnpassen_Click);
            // 
            // dateEditBeginn
            // 
            this.dateEditBeginn.Calendar.FirstDayOfWeek = ((System.DayOfWeek)(resources.GetObject("resource.FirstDayOfWeek")));
            this.dateEditBeginn.Calendar.RightToLeft = System.Windows.Forms.RightToLeft.Inherit;
            resources.ApplyResources(this.dateEditBeginn, "dateEditBeginn");
            this.dateEditBeginn.Name = "dateEditBeginn";
            this.dateEditBeginn.Validated += new System.EventHandler(this.dateEditBeginn_Validated);
            // 
            // dateEditEnde
            // 
            this.dateEditEnde.Calendar.FirstDayOfWeek = ((System.DayOfWeek)(resources.GetObject("resource.FirstDayOfWeek1")));
            this.dateEditEnde.Calendar.RightToLeft = System.Windows.Forms.RightToLeft.Inherit;
            resources.ApplyResources(this.dateEditEnde, "dateEditEnde");
            this.dateEditEnde.Name = "dateEditEnde";
            this.dateEditEnde.Validated += new System.EventHandler(this.dateEditEnde_Validated);
            // 
            // UcLzRegenreihe
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.dateEditEnde);
            this.Controls.Add(this.dateEditBeginn);
            this.Controls.Add(this.btnZeitraum);
            this.Controls.Add(this.ucRegenreiheName);
            this.Controls.Add(this.ucRegenreihe);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtBis);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtVon);
            this.Name = "UcLzRegenreihe";
            ((System.ComponentModel.ISupportInitialize)(this.dateEditBeginn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditEnde)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private Evdania.Gui.Forms.EvdaniaUserControl ucRegenreihe;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtBis;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtVon;
        private Evdania.Gui.Forms.EvdaniaRefLabel_Name ucRegenreiheName;
        private System.Windows.Forms.Button btnZeitraum;
        private C1.Win.Calendar.C1DateEdit dateEditBeginn;
        private C1.Win.Calendar.C1DateEdit dateEditEnde;
    }
}
