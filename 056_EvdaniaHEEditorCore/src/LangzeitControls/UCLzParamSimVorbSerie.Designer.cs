using System;
using Evdania.Gui.Forms;

namespace Evdania.HE_Editor.Core.LangzeitControls
{
    partial class UCLzParamSimVorbSerie : EvdaniaControlContainer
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCLzParamSimVorbSerie));
            this.lbHystem = new System.Windows.Forms.Label();
            this.tbInfoHystem = new System.Windows.Forms.TextBox();
            this.tbInfoExtran = new System.Windows.Forms.TextBox();
            this.lbExtran = new System.Windows.Forms.Label();
            this.ucLangzeitBatch1 = new Evdania.HE_Editor.Core.UCLangzeitBatch();
            this.ucModelOutputToResult = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.SuspendLayout();
            // 
            // lbHystem
            // 
            resources.ApplyResources(this.lbHystem, "lbHystem");
            this.lbHystem.Name = "lbHystem";
            // 
            // tbInfoHystem
            // 
            resources.ApplyResources(this.tbInfoHystem, "tbInfoHystem");
            this.tbInfoHystem.Name = "tbInfoHystem";
            // 
            // tbInfoExtran
            // 
            resources.ApplyResources(this.tbInfoExtran, "tbInfoExtran");
            this.tbInfoExtran.Name = "tbInfoExtran";
            // 
            // lbExtran
            // 
            resources.ApplyResources(this.lbExtran, "lbExtran");
            this.lbExtran.Name = "lbExtran";
            // 
            // ucLangzeitBatch1
            // 
            resources.ApplyResources(this.ucLangzeitBatch1, "ucLangzeitBatch1");
            this.ucLangzeitBatch1.Name = "ucLangzeitBatch1";
            // 
            // ucModelOutputToResult
            // 
            this.ucModelOutputToResult.DataClass = "LangzeitParametersatzDO";
            this.ucModelOutputToResult.DataMember = "ModelOutputToResult";
            resources.ApplyResources(this.ucModelOutputToResult, "ucModelOutputToResult");
            this.ucModelOutputToResult.DisplayNameLabel = "Modellausgabe für Ergebnisdatenbanken";
            this.ucModelOutputToResult.FillComboWithChild = false;
            this.ucModelOutputToResult.GesamteBreite = false;
            this.ucModelOutputToResult.IndexDataControl = 7;
            this.ucModelOutputToResult.IstDateinameExport = false;
            this.ucModelOutputToResult.IstDateinameImport = false;
            this.ucModelOutputToResult.IstVerzeichnis = false;
            this.ucModelOutputToResult.Isy_DisplayMember = "WertBedeutung";
            this.ucModelOutputToResult.Isy_Nullable = true;
            this.ucModelOutputToResult.Isy_TypeName = null;
            this.ucModelOutputToResult.Isy_ValueMember = null;
            this.ucModelOutputToResult.KeineEinheit = false;
            this.ucModelOutputToResult.Multiline = false;
            this.ucModelOutputToResult.Name = "ucModelOutputToResult";
            this.ucModelOutputToResult.RefCombo_EntityInListCondition = null;
            this.ucModelOutputToResult.ReferenzAlsCombobox = false;
            this.ucModelOutputToResult.ReferenzAlsComboboxNullable = false;
            this.ucModelOutputToResult.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucModelOutputToResult.StringAlsCombobox = false;
            this.ucModelOutputToResult.UseCompatibleTextRendering = false;
            // 
            // UCLzParamSimVorbSerie
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ucModelOutputToResult);
            this.Controls.Add(this.tbInfoExtran);
            this.Controls.Add(this.lbExtran);
            this.Controls.Add(this.ucLangzeitBatch1);
            this.Controls.Add(this.tbInfoHystem);
            this.Controls.Add(this.lbHystem);
            this.Name = "UCLzParamSimVorbSerie";
            this.VisibleChanged += new System.EventHandler(this.UC_VisibleChanged);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Label lbHystem;
        private System.Windows.Forms.TextBox tbInfoHystem;
        private UCLangzeitBatch ucLangzeitBatch1;
        private System.Windows.Forms.TextBox tbInfoExtran;
        private System.Windows.Forms.Label lbExtran;
        private EvdaniaUserControl ucModelOutputToResult;
    }
}
