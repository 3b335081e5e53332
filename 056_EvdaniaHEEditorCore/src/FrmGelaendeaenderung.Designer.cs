namespace Evdania.HE_Editor.Core
{
    partial class FrmGelaendeaenderung
    {
        // HINWEIS: Der folgende Prozeduraufruf ist für den Windows Form-Designer erforderlich.
        // Änderungen können mit dem Windows Form-Designer vorgenommen werden.
        // Verwenden Sie nicht den Code-Editor zur Bearbeitung.

        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmGelaendeaenderung));
            ucNameKommentar1 = new Core.UCNameKommentar();
            ucHoehenaenderungAbsolut = new Evdania.Gui.Forms.EvdaniaUserControl();
            ucHoehenaenderung = new Evdania.Gui.Forms.EvdaniaUserControl();
            labelUnit = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)bindingSource1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)errorProvider1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)warningProvider).BeginInit();
            SuspendLayout();
            // 
            // ucNameKommentar1
            // 
            resources.ApplyResources(ucNameKommentar1, "ucNameKommentar1");
            ucNameKommentar1.Name = "ucNameKommentar1";
            // 
            // ucHoehenaenderungAbsolut
            // 
            ucHoehenaenderungAbsolut.ControlPosition = 200;
            ucHoehenaenderungAbsolut.DataClass = "GelaendeaenderungDO";
            ucHoehenaenderungAbsolut.DataMember = "Absolut";
            resources.ApplyResources(ucHoehenaenderungAbsolut, "ucHoehenaenderungAbsolut");
            ucHoehenaenderungAbsolut.DisplayNameLabel = "Höhenänderung ist ein absoluter Wert";
            ucHoehenaenderungAbsolut.FillComboWithChild = true;
            ucHoehenaenderungAbsolut.GesamteBreite      = false;
            ucHoehenaenderungAbsolut.IndexDataControl = 1;
            ucHoehenaenderungAbsolut.IstDateinameExport = false;
            ucHoehenaenderungAbsolut.IstDateinameImport = false;
            ucHoehenaenderungAbsolut.Isy_DisplayMember = "WertBedeutung";
            ucHoehenaenderungAbsolut.Isy_Nullable = true;
            ucHoehenaenderungAbsolut.Isy_TypeName = null;
            ucHoehenaenderungAbsolut.Isy_ValueMember = null;
            ucHoehenaenderungAbsolut.KeineEinheit = false;
            ucHoehenaenderungAbsolut.Multiline = false;
            ucHoehenaenderungAbsolut.Name = "ucHoehenaenderungAbsolut";
            ucHoehenaenderungAbsolut.RefCombo_EntityInListCondition = null;
            ucHoehenaenderungAbsolut.ReferenzAlsCombobox = false;
            ucHoehenaenderungAbsolut.ReferenzAlsComboboxNullable = false;
            ucHoehenaenderungAbsolut.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            ucHoehenaenderungAbsolut.StringAlsCombobox = false;
            ucHoehenaenderungAbsolut.UseCompatibleTextRendering = false;
            // 
            // ucHoehenaenderung
            // 
            ucHoehenaenderung.ControlPosition = 200;
            ucHoehenaenderung.DataClass = "GelaendeaenderungDO";
            ucHoehenaenderung.DataMember = "Hoehenaenderung";
            resources.ApplyResources(ucHoehenaenderung, "ucHoehenaenderung");
            ucHoehenaenderung.DisplayNameLabel = "Höhenänderung";
            ucHoehenaenderung.FillComboWithChild = true;
            ucHoehenaenderung.GesamteBreite      = false;
            ucHoehenaenderung.IndexDataControl = 1;
            ucHoehenaenderung.IstDateinameExport = false;
            ucHoehenaenderung.IstDateinameImport = false;
            ucHoehenaenderung.Isy_DisplayMember = "WertBedeutung";
            ucHoehenaenderung.Isy_Nullable = true;
            ucHoehenaenderung.Isy_TypeName = null;
            ucHoehenaenderung.Isy_ValueMember = null;
            ucHoehenaenderung.KeineEinheit = true;
            ucHoehenaenderung.Multiline = false;
            ucHoehenaenderung.Name = "ucHoehenaenderung";
            ucHoehenaenderung.RefCombo_EntityInListCondition = null;
            ucHoehenaenderung.ReferenzAlsCombobox = false;
            ucHoehenaenderung.ReferenzAlsComboboxNullable = false;
            ucHoehenaenderung.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            ucHoehenaenderung.StringAlsCombobox = false;
            ucHoehenaenderung.UseCompatibleTextRendering = false;
            // 
            // labelUnit
            // 
            resources.ApplyResources(labelUnit, "labelUnit");
            labelUnit.Name = "labelUnit";
            // 
            // FrmGelaendeaenderung
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            Controls.Add(labelUnit);
            Controls.Add(ucHoehenaenderung);
            Controls.Add(ucNameKommentar1);
            Controls.Add(ucHoehenaenderungAbsolut);
            Name = "FrmGelaendeaenderung";
            Controls.SetChildIndex(ucHoehenaenderungAbsolut, 0);
            Controls.SetChildIndex(ucNameKommentar1, 0);
            Controls.SetChildIndex(ucHoehenaenderung, 0);
            Controls.SetChildIndex(labelUnit, 0);
            ((System.ComponentModel.ISupportInitialize)bindingSource1).EndInit();
            ((System.ComponentModel.ISupportInitialize)errorProvider1).EndInit();
            ((System.ComponentModel.ISupportInitialize)warningProvider).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private UCNameKommentar ucNameKommentar1;
        private Evdania.Gui.Forms.EvdaniaUserControl ucHoehenaenderungAbsolut;
        private Evdania.Gui.Forms.EvdaniaUserControl ucHoehenaenderung;
        private System.Windows.Forms.Label labelUnit;
    }
}
