namespace Evdania.HE_Editor.Core
{
    partial class ucRwbEntleerung
    {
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucRwbEntleerung));
            this.gbEntleerung = new System.Windows.Forms.GroupBox();
            this.ippEntlastungsbauwerk = new Evdania.Gui.Forms.EvdaniaPropertyPanel(this.components);
            this.evdaniaLabel_Name5 = new Evdania.Gui.Forms.EvdaniaLabel_Name(this.components);
            this.evdaniaCheckBox1 = new Evdania.Gui.Forms.EvdaniaCheckBox();
            this.ippEntleerungTyp = new Evdania.Gui.Forms.EvdaniaPropertyPanel(this.components);
            this.evdaniaLabel_Name4 = new Evdania.Gui.Forms.EvdaniaLabel_Name(this.components);
            this.evdaniaComboBox1 = new Evdania.Gui.Forms.EvdaniaComboBox();
            this.ucWasserverbrauch = new Evdania.Gui.Forms.EvdaniaPropertyPanel(this.components);
            this.evdaniaTextBox3 = new Evdania.Gui.Forms.EvdaniaTextBox();
            this.evdaniaLabel_Unit3 = new Evdania.Gui.Forms.EvdaniaLabel_Unit(this.components);
            this.evdaniaLabel_Name3 = new Evdania.Gui.Forms.EvdaniaLabel_Name(this.components);
            this.ucEinwohner = new Evdania.Gui.Forms.EvdaniaPropertyPanel(this.components);
            this.evdaniaTextBox2 = new Evdania.Gui.Forms.EvdaniaTextBox();
            this.evdaniaLabel_Unit2 = new Evdania.Gui.Forms.EvdaniaLabel_Unit(this.components);
            this.evdaniaLabel_Name2 = new Evdania.Gui.Forms.EvdaniaLabel_Name(this.components);
            this.ucZuflussdirekt = new Evdania.Gui.Forms.EvdaniaPropertyPanel(this.components);
            this.evdaniaTextBox1 = new Evdania.Gui.Forms.EvdaniaTextBox();
            this.evdaniaLabel_Unit1 = new Evdania.Gui.Forms.EvdaniaLabel_Unit(this.components);
            this.evdaniaLabel_Name1 = new Evdania.Gui.Forms.EvdaniaLabel_Name(this.components);
            this.lblDirekt = new System.Windows.Forms.Label();
            this.lblHerkEinwohner = new System.Windows.Forms.Label();
            this.ucZeitmuster = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.gbEntleerung.SuspendLayout();
            this.ippEntlastungsbauwerk.SuspendLayout();
            this.ippEntleerungTyp.SuspendLayout();
            this.ucWasserverbrauch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.evdaniaTextBox3)).BeginInit();
            this.ucEinwohner.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.evdaniaTextBox2)).BeginInit();
            this.ucZuflussdirekt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.evdaniaTextBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // gbEntleerung
            // 
            resources.ApplyResources(this.gbEntleerung, "gbEntleerung");
            this.gbEntleerung.Controls.Add(this.ippEntlastungsbauwerk);
            this.gbEntleerung.Controls.Add(this.ippEntleerungTyp);
            this.gbEntleerung.Controls.Add(this.ucWasserverbrauch);
            this.gbEntleerung.Controls.Add(this.ucEinwohner);
            this.gbEntleerung.Controls.Add(this.ucZuflussdirekt);
            this.gbEntleerung.Controls.Add(this.lblDirekt);
            this.gbEntleerung.Controls.Add(this.lblHerkEinwohner);
            this.gbEntleerung.Controls.Add(this.ucZeitmuster);
            this.gbEntleerung.Name = "gbEntleerung";
            this.gbEntleerung.TabStop = false;
            // 
            // ippEntlastungsbauwerk
            // 
            this.ippEntlastungsbauwerk.Controls.Add(this.evdaniaLabel_Name5);
            this.ippEntlastungsbauwerk.Controls.Add(this.evdaniaCheckBox1);
            this.ippEntlastungsbauwerk.DataMember = "EntleerungBeiRegen";
            resources.ApplyResources(this.ippEntlastungsbauwerk, "ippEntlastungsbauwerk");
            this.ippEntlastungsbauwerk.FillComboWithChild = false;
            this.ippEntlastungsbauwerk.IstDateinameExport = false;
            this.ippEntlastungsbauwerk.IstDateinameImport = false;
            this.ippEntlastungsbauwerk.Isy_DisplayMember = "WertBedeutung";
            this.ippEntlastungsbauwerk.Isy_Nullable = true;
            this.ippEntlastungsbauwerk.Isy_TypeName = null;
            this.ippEntlastungsbauwerk.Isy_ValueMember = null;
            this.ippEntlastungsbauwerk.Name = "ippEntlastungsbauwerk";
            this.ippEntlastungsbauwerk.RefCombo_EntityInListCondition = null;
            this.ippEntlastungsbauwerk.ReferenzAlsCombobox = false;
            this.ippEntlastungsbauwerk.StringAlsCombobox = false;
            this.ippEntlastungsbauwerk.UseCompatibleTextRendering = false;
            // 
            // evdaniaLabel_Name5
            // 
            resources.ApplyResources(this.evdaniaLabel_Name5, "evdaniaLabel_Name5");
            this.evdaniaLabel_Name5.DataMember = null;
            this.evdaniaLabel_Name5.Name = "evdaniaLabel_Name5";
            this.evdaniaLabel_Name5.NameEvdaniaComponent = null;
            // 
            // evdaniaCheckBox1
            // 
            resources.ApplyResources(this.evdaniaCheckBox1, "evdaniaCheckBox1");
            this.evdaniaCheckBox1.Name = "evdaniaCheckBox1";
            this.evdaniaCheckBox1.NameEvdaniaComponent = null;
            this.evdaniaCheckBox1.UseVisualStyleBackColor = true;
            // 
            // ippEntleerungTyp
            // 
            this.ippEntleerungTyp.Controls.Add(this.evdaniaLabel_Name4);
            this.ippEntleerungTyp.Controls.Add(this.evdaniaComboBox1);
            this.ippEntleerungTyp.DataMember = "EntleerungTyp";
            resources.ApplyResources(this.ippEntleerungTyp, "ippEntleerungTyp");
            this.ippEntleerungTyp.FillComboWithChild = false;
            this.ippEntleerungTyp.IstDateinameExport = false;
            this.ippEntleerungTyp.IstDateinameImport = false;
            this.ippEntleerungTyp.Isy_DisplayMember = "WertBedeutung";
            this.ippEntleerungTyp.Isy_Nullable = true;
            this.ippEntleerungTyp.Isy_TypeName = null;
            this.ippEntleerungTyp.Isy_ValueMember = null;
            this.ippEntleerungTyp.Name = "ippEntleerungTyp";
            this.ippEntleerungTyp.RefCombo_EntityInListCondition = null;
            this.ippEntleerungTyp.ReferenzAlsCombobox = false;
            this.ippEntleerungTyp.StringAlsCombobox = false;
            this.ippEntleerungTyp.UseCompatibleTextRendering = false;
            // 
            // evdaniaLabel_Name4
            // 
            resources.ApplyResources(this.evdaniaLabel_Name4, "evdaniaLabel_Name4");
            this.evdaniaLabel_Name4.DataMember = "ArtDWAA166";
            this.evdaniaLabel_Name4.Name = "evdaniaLabel_Name4";
            this.evdaniaLabel_Name4.NameEvdaniaComponent = null;
            // 
            // evdaniaComboBox1
            // 
            this.evdaniaComboBox1.FormattingEnabled = true;
            resources.ApplyResources(this.evdaniaComboBox1, "evdaniaComboBox1");
            this.evdaniaComboBox1.Name = "evdaniaComboBox1";
            this.evdaniaComboBox1.NameEvdaniaComponent = null;
            // 
            // ucWasserverbrauch
            // 
            this.ucWasserverbrauch.Controls.Add(this.evdaniaTextBox3);
            this.ucWasserverbrauch.Controls.Add(this.evdaniaLabel_Unit3);
            this.ucWasserverbrauch.Controls.Add(this.evdaniaLabel_Name3);
            this.ucWasserverbrauch.DataMember = "EntleerungWasserverbrauch";
            resources.ApplyResources(this.ucWasserverbrauch, "ucWasserverbrauch");
            this.ucWasserverbrauch.FillComboWithChild = false;
            this.ucWasserverbrauch.IstDateinameExport = false;
            this.ucWasserverbrauch.IstDateinameImport = false;
            this.ucWasserverbrauch.Isy_DisplayMember = "WertBedeutung";
            this.ucWasserverbrauch.Isy_Nullable = true;
            this.ucWasserverbrauch.Isy_TypeName = null;
            this.ucWasserverbrauch.Isy_ValueMember = null;
            this.ucWasserverbrauch.Name = "ucWasserverbrauch";
            this.ucWasserverbrauch.RefCombo_EntityInListCondition = null;
            this.ucWasserverbrauch.ReferenzAlsCombobox = false;
            this.ucWasserverbrauch.StringAlsCombobox = false;
            this.ucWasserverbrauch.UseCompatibleTextRendering = false;
            // 
            // evdaniaTextBox3
            // 
            resources.ApplyResources(this.evdaniaTextBox3, "evdaniaTextBox3");
            this.evdaniaTextBox3.Name = "evdaniaTextBox3";
            this.evdaniaTextBox3.NameEvdaniaComponent = null;
            // 
            // evdaniaLabel_Unit3
            // 
            resources.ApplyResources(this.evdaniaLabel_Unit3, "evdaniaLabel_Unit3");
            this.evdaniaLabel_Unit3.DataMember = null;
            this.evdaniaLabel_Unit3.Name = "evdaniaLabel_Unit3";
            this.evdaniaLabel_Unit3.NameEvdaniaComponent = null;
            // 
            // evdaniaLabel_Name3
            // 
            resources.ApplyResources(this.evdaniaLabel_Name3, "evdaniaLabel_Name3");
            this.evdaniaLabel_Name3.DataMember = "ArtDWAA166";
            this.evdaniaLabel_Name3.Name = "evdaniaLabel_Name3";
            this.evdaniaLabel_Name3.NameEvdaniaComponent = null;
            // 
            // ucEinwohner
            // 
            this.ucEinwohner.Controls.Add(this.evdaniaTextBox2);
            this.ucEinwohner.Controls.Add(this.evdaniaLabel_Unit2);
            this.ucEinwohner.Controls.Add(this.evdaniaLabel_Name2);
            this.ucEinwohner.DataMember = "EntleerungAnzEinwohner";
            resources.ApplyResources(this.ucEinwohner, "ucEinwohner");
            this.ucEinwohner.FillComboWithChild = false;
            this.ucEinwohner.IstDateinameExport = false;
            this.ucEinwohner.IstDateinameImport = false;
            this.ucEinwohner.Isy_DisplayMember = "WertBedeutung";
            this.ucEinwohner.Isy_Nullable = true;
            this.ucEinwohner.Isy_TypeName = null;
            this.ucEinwohner.Isy_ValueMember = null;
            this.ucEinwohner.Name = "ucEinwohner";
            this.ucEinwohner.RefCombo_EntityInListCondition = null;
            this.ucEinwohner.ReferenzAlsCombobox = false;
            this.ucEinwohner.StringAlsCombobox = false;
            this.ucEinwohner.UseCompatibleTextRendering = false;
            // 
            // evdaniaTextBox2
            // 
            resources.ApplyResources(this.evdaniaTextBox2, "evdaniaTextBox2");
            this.evdaniaTextBox2.Name = "evdaniaTextBox2";
            this.evdaniaTextBox2.NameEvdaniaComponent = null;
            // 
            // evdaniaLabel_Unit2
            // 
            resources.ApplyResources(this.evdaniaLabel_Unit2, "evdaniaLabel_Unit2");
            this.evdaniaLabel_Unit2.DataMember = null;
            this.evdaniaLabel_Unit2.Name = "evdaniaLabel_Unit2";
            this.evdaniaLabel_Unit2.NameEvdaniaComponent = null;
            // 
            // evdaniaLabel_Name2
            // 
            resources.ApplyResources(this.evdaniaLabel_Name2, "evdaniaLabel_Name2");
            this.evdaniaLabel_Name2.DataMember = "ArtDWAA166";
            this.evdaniaLabel_Name2.Name = "evdaniaLabel_Name2";
            this.evdaniaLabel_Name2.NameEvdaniaComponent = null;
            // 
            // ucZuflussdirekt
            // 
            this.ucZuflussdirekt.Controls.Add(this.evdaniaTextBox1);
            this.ucZuflussdirekt.Controls.Add(this.evdaniaLabel_Unit1);
            this.ucZuflussdirekt.Controls.Add(this.evdaniaLabel_Name1);
            this.ucZuflussdirekt.DataMember = "EntleerungDirekt";
            resources.ApplyResources(this.ucZuflussdirekt, "ucZuflussdirekt");
            this.ucZuflussdirekt.FillComboWithChild = false;
            this.ucZuflussdirekt.IstDateinameExport = false;
            this.ucZuflussdirekt.IstDateinameImport = false;
            this.ucZuflussdirekt.Isy_DisplayMember = "WertBedeutung";
            this.ucZuflussdirekt.Isy_Nullable = true;
            this.ucZuflussdirekt.Isy_TypeName = null;
            this.ucZuflussdirekt.Isy_ValueMember = null;
            this.ucZuflussdirekt.Name = "ucZuflussdirekt";
            this.ucZuflussdirekt.RefCombo_EntityInListCondition = null;
            this.ucZuflussdirekt.ReferenzAlsCombobox = false;
            this.ucZuflussdirekt.StringAlsCombobox = false;
            this.ucZuflussdirekt.UseCompatibleTextRendering = false;
            // 
            // evdaniaTextBox1
            // 
            resources.ApplyResources(this.evdaniaTextBox1, "evdaniaTextBox1");
            this.evdaniaTextBox1.Name = "evdaniaTextBox1";
            this.evdaniaTextBox1.NameEvdaniaComponent = null;
            // 
            // evdaniaLabel_Unit1
            // 
            resources.ApplyResources(this.evdaniaLabel_Unit1, "evdaniaLabel_Unit1");
            this.evdaniaLabel_Unit1.DataMember = null;
            this.evdaniaLabel_Unit1.Name = "evdaniaLabel_Unit1";
            this.evdaniaLabel_Unit1.NameEvdaniaComponent = null;
            // 
            // evdaniaLabel_Name1
            // 
            resources.ApplyResources(this.evdaniaLabel_Name1, "evdaniaLabel_Name1");
            this.evdaniaLabel_Name1.DataMember = "ArtDWAA166";
            this.evdaniaLabel_Name1.Name = "evdaniaLabel_Name1";
            this.evdaniaLabel_Name1.NameEvdaniaComponent = null;
            // 
            // lblDirekt
            // 
            resources.ApplyResources(this.lblDirekt, "lblDirekt");
            this.lblDirekt.Name = "lblDirekt";
            // 
            // lblHerkEinwohner
            // 
            resources.ApplyResources(this.lblHerkEinwohner, "lblHerkEinwohner");
            this.lblHerkEinwohner.Name = "lblHerkEinwohner";
            // 
            // ucZeitmuster
            // 
            this.ucZeitmuster.ControlPosition = 118;
            this.ucZeitmuster.DataMember = "Zeitmuster";
            resources.ApplyResources(this.ucZeitmuster, "ucZeitmuster");
            this.ucZeitmuster.DisplayNameLabel = "Zeitmuster";
            this.ucZeitmuster.FillComboWithChild = false;
            this.ucZeitmuster.GesamteBreite = false;
            this.ucZeitmuster.IndexDataControl = 1;
            this.ucZeitmuster.IstDateinameExport = false;
            this.ucZeitmuster.IstDateinameImport = false;
            this.ucZeitmuster.IstVerzeichnis = false;
            this.ucZeitmuster.Isy_DisplayMember = "WertBedeutung";
            this.ucZeitmuster.Isy_Nullable = true;
            this.ucZeitmuster.Isy_TypeName = null;
            this.ucZeitmuster.Isy_ValueMember = null;
            this.ucZeitmuster.KeineEinheit = false;
            this.ucZeitmuster.Multiline = false;
            this.ucZeitmuster.Name = "ucZeitmuster";
            this.ucZeitmuster.RefCombo_EntityInListCondition = null;
            this.ucZeitmuster.ReferenzAlsCombobox = true;
            this.ucZeitmuster.ReferenzAlsComboboxNullable = false;
            this.ucZeitmuster.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucZeitmuster.StringAlsCombobox = false;
            this.ucZeitmuster.UseCompatibleTextRendering = false;
            // 
            // ucRwbEntleerung
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.gbEntleerung);
            this.Name = "ucRwbEntleerung";
            this.gbEntleerung.ResumeLayout(false);
            this.gbEntleerung.PerformLayout();
            this.ippEntlastungsbauwerk.ResumeLayout(false);
            this.ippEntlastungsbauwerk.PerformLayout();
            this.ippEntleerungTyp.ResumeLayout(false);
            this.ippEntleerungTyp.PerformLayout();
            this.ucWasserverbrauch.ResumeLayout(false);
            this.ucWasserverbrauch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.evdaniaTextBox3)).EndInit();
            this.ucEinwohner.ResumeLayout(false);
            this.ucEinwohner.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.evdaniaTextBox2)).EndInit();
            this.ucZuflussdirekt.ResumeLayout(false);
            this.ucZuflussdirekt.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.evdaniaTextBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.GroupBox gbEntleerung;
        private System.Windows.Forms.Label lblDirekt;
        private System.Windows.Forms.Label lblHerkEinwohner;
        private Evdania.Gui.Forms.EvdaniaUserControl ucZeitmuster;
        private Evdania.Gui.Forms.EvdaniaPropertyPanel ucZuflussdirekt;
        private Evdania.Gui.Forms.EvdaniaLabel_Name evdaniaLabel_Name1;
        private Evdania.Gui.Forms.EvdaniaTextBox evdaniaTextBox1;
        private Evdania.Gui.Forms.EvdaniaLabel_Unit evdaniaLabel_Unit1;
        private Evdania.Gui.Forms.EvdaniaPropertyPanel ucWasserverbrauch;
        private Evdania.Gui.Forms.EvdaniaTextBox evdaniaTextBox3;
        private Evdania.Gui.Forms.EvdaniaLabel_Unit evdaniaLabel_Unit3;
        private Evdania.Gui.Forms.EvdaniaLabel_Name evdaniaLabel_Name3;
        private Evdania.Gui.Forms.EvdaniaPropertyPanel ucEinwohner;
        private Evdania.Gui.Forms.EvdaniaTextBox evdaniaTextBox2;
        private Evdania.Gui.Forms.EvdaniaLabel_Unit evdaniaLabel_Unit2;
        private Evdania.Gui.Forms.EvdaniaLabel_Name evdaniaLabel_Name2;
        private Evdania.Gui.Forms.EvdaniaPropertyPanel ippEntleerungTyp;
        private Evdania.Gui.Forms.EvdaniaLabel_Name evdaniaLabel_Name4;
        private Evdania.Gui.Forms.EvdaniaComboBox evdaniaComboBox1;
        private Evdania.Gui.Forms.EvdaniaPropertyPanel ippEntlastungsbauwerk;
        private Evdania.Gui.Forms.EvdaniaLabel_Name evdaniaLabel_Name5;
        private Evdania.Gui.Forms.EvdaniaCheckBox evdaniaCheckBox1;
    }
}
