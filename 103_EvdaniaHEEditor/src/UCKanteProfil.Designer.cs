namespace Evdania.HE_Editor
{
    partial class UCKanteProfil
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCKanteProfil));
            this.ucSonderprofilbezeichnung = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucGeometrie4 = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucGeometrie3 = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucGeometrie2 = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucGeometrie1 = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucProfiltyp = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucRauigkeitsansatz = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.btnReCalc = new System.Windows.Forms.Button();
            this.ucQuerschnitt = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucGeschwindigkeitVollfuellung = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucDurchflussVollfuellung = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.ucRauhigkeitAnzeigeMM = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucRauhigkeitAnzeigeM13S = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.rdPrantlColebrook = new System.Windows.Forms.RadioButton();
            this.rdManningStrickler = new System.Windows.Forms.RadioButton();
            this.gbRauheit = new System.Windows.Forms.GroupBox();
            this.gbRauheit.SuspendLayout();
            this.SuspendLayout();
            // 
            // ucSonderprofilbezeichnung
            // 
            this.ucSonderprofilbezeichnung.ControlPosition = 120;
            this.ucSonderprofilbezeichnung.DataClass = "RohrDO";
            this.ucSonderprofilbezeichnung.DataMember = "Sonderprofilbezeichnung";
            this.ucSonderprofilbezeichnung.DisplayName = "Name";
            this.ucSonderprofilbezeichnung.FillComboWithChild = true;
            this.ucSonderprofilbezeichnung.GesamteBreite = false;
            this.ucSonderprofilbezeichnung.IndexDataControl = 1;
            this.ucSonderprofilbezeichnung.IstDateinameExport = false;
            this.ucSonderprofilbezeichnung.IstDateinameImport = false;
            this.ucSonderprofilbezeichnung.KeineEinheit = false;
            resources.ApplyResources(this.ucSonderprofilbezeichnung, "ucSonderprofilbezeichnung");
            this.ucSonderprofilbezeichnung.Multiline = false;
            this.ucSonderprofilbezeichnung.Name = "ucSonderprofilbezeichnung";
            this.ucSonderprofilbezeichnung.RefCombo_EntityInListCondition = null;
            this.ucSonderprofilbezeichnung.ReferenzAlsCombobox = true;
            this.ucSonderprofilbezeichnung.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucGeometrie4
            // 
            this.ucGeometrie4.ControlPosition = 120;
            this.ucGeometrie4.DataClass = "RohrDO";
            this.ucGeometrie4.DataMember = "Geometrie4";
            this.ucGeometrie4.DisplayName = "Neigung rechts";
            this.ucGeometrie4.FillComboWithChild = false;
            this.ucGeometrie4.GesamteBreite = false;
            this.ucGeometrie4.IndexDataControl = 1;
            this.ucGeometrie4.IstDateinameExport = false;
            this.ucGeometrie4.IstDateinameImport = false;
            this.ucGeometrie4.KeineEinheit = false;
            resources.ApplyResources(this.ucGeometrie4, "ucGeometrie4");
            this.ucGeometrie4.Multiline = false;
            this.ucGeometrie4.Name = "ucGeometrie4";
            this.ucGeometrie4.RefCombo_EntityInListCondition = null;
            this.ucGeometrie4.ReferenzAlsCombobox = false;
            this.ucGeometrie4.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucGeometrie4.EnabledChanged += new System.EventHandler(this.uc_EnabledChanged);
            // 
            // ucGeometrie3
            // 
            this.ucGeometrie3.ControlPosition = 120;
            this.ucGeometrie3.DataClass = "RohrDO";
            this.ucGeometrie3.DataMember = "Geometrie3";
            this.ucGeometrie3.DisplayName = "Neigung links";
            this.ucGeometrie3.FillComboWithChild = false;
            this.ucGeometrie3.GesamteBreite = false;
            this.ucGeometrie3.IndexDataControl = 1;
            this.ucGeometrie3.IstDateinameExport = false;
            this.ucGeometrie3.IstDateinameImport = false;
            this.ucGeometrie3.KeineEinheit = false;
            resources.ApplyResources(this.ucGeometrie3, "ucGeometrie3");
            this.ucGeometrie3.Multiline = false;
            this.ucGeometrie3.Name = "ucGeometrie3";
            this.ucGeometrie3.RefCombo_EntityInListCondition = null;
            this.ucGeometrie3.ReferenzAlsCombobox = false;
            this.ucGeometrie3.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucGeometrie3.EnabledChanged += new System.EventHandler(this.uc_EnabledChanged);
            // 
            // ucGeometrie2
            // 
            this.ucGeometrie2.ControlPosition = 120;
            this.ucGeometrie2.DataClass = "RohrDO";
            this.ucGeometrie2.DataMember = "Geometrie2MM";
            this.ucGeometrie2.DisplayName = null;
            this.ucGeometrie2.FillComboWithChild = false;
            this.ucGeometrie2.GesamteBreite = false;
            this.ucGeometrie2.IndexDataControl = 1;
            this.ucGeometrie2.IstDateinameExport = false;
            this.ucGeometrie2.IstDateinameImport = false;
            this.ucGeometrie2.KeineEinheit = false;
            resources.ApplyResources(this.ucGeometrie2, "ucGeometrie2");
            this.ucGeometrie2.Multiline = false;
            this.ucGeometrie2.Name = "ucGeometrie2";
            this.ucGeometrie2.RefCombo_EntityInListCondition = null;
            this.ucGeometrie2.ReferenzAlsCombobox = false;
            this.ucGeometrie2.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucGeometrie2.EnabledChanged += new System.EventHandler(this.uc_EnabledChanged);
            // 
            // ucGeometrie1
            // 
            this.ucGeometrie1.ControlPosition = 120;
            this.ucGeometrie1.DataClass = "RohrDO";
            this.ucGeometrie1.DataMember = "Geometrie1MM";
            this.ucGeometrie1.DisplayName = "Profilhöhe";
            this.ucGeometrie1.FillComboWithChild = false;
            this.ucGeometrie1.GesamteBreite = false;
            this.ucGeometrie1.IndexDataControl = 1;
            this.ucGeometrie1.IstDateinameExport = false;
            this.ucGeometrie1.IstDateinameImport = false;
            this.ucGeometrie1.KeineEinheit = false;
            resources.ApplyResources(this.ucGeometrie1, "ucGeometrie1");
            this.ucGeometrie1.Multiline = false;
            this.ucGeometrie1.Name = "ucGeometrie1";
            this.ucGeometrie1.RefCombo_EntityInListCondition = null;
            this.ucGeometrie1.ReferenzAlsCombobox = false;
            this.ucGeometrie1.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucGeometrie1.EnabledChanged += new System.EventHandler(this.uc_EnabledChanged);
            // 
            // ucProfiltyp
            // 
            this.ucProfiltyp.ControlPosition = 120;
            this.ucProfiltyp.DataClass = "RohrDO";
            this.ucProfiltyp.DataMember = "Profiltyp";
            this.ucProfiltyp.DisplayName = null;
            this.ucProfiltyp.FillComboWithChild = false;
            this.ucProfiltyp.GesamteBreite = false;
            this.ucProfiltyp.IndexDataControl = 1;
            this.ucProfiltyp.IstDateinameExport = false;
            this.ucProfiltyp.IstDateinameImport = false;
            this.ucProfiltyp.KeineEinheit = false;
            resources.ApplyResources(this.ucProfiltyp, "ucProfiltyp");
            this.ucProfiltyp.Multiline = false;
            this.ucProfiltyp.Name = "ucProfiltyp";
            this.ucProfiltyp.RefCombo_EntityInListCondition = null;
            this.ucProfiltyp.ReferenzAlsCombobox = true;
            this.ucProfiltyp.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucRauigkeitsansatz
            // 
            this.ucRauigkeitsansatz.DataClass = "RohrDO";
            this.ucRauigkeitsansatz.DataMember = "Rauigkeitsansatz";
            this.ucRauigkeitsansatz.DisplayName = null;
            this.ucRauigkeitsansatz.FillComboWithChild = false;
            this.ucRauigkeitsansatz.GesamteBreite = false;
            this.ucRauigkeitsansatz.IndexDataControl = 5;
            this.ucRauigkeitsansatz.IstDateinameExport = false;
            this.ucRauigkeitsansatz.IstDateinameImport = false;
            this.ucRauigkeitsansatz.KeineEinheit = false;
            resources.ApplyResources(this.ucRauigkeitsansatz, "ucRauigkeitsansatz");
            this.ucRauigkeitsansatz.Multiline = false;
            this.ucRauigkeitsansatz.Name = "ucRauigkeitsansatz";
            this.ucRauigkeitsansatz.RefCombo_EntityInListCondition = null;
            this.ucRauigkeitsansatz.ReferenzAlsCombobox = false;
            this.ucRauigkeitsansatz.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucRauigkeitsansatz.EnabledChanged += new System.EventHandler(this.uc_EnabledChanged);
            // 
            // btnReCalc
            // 
            resources.ApplyResources(this.btnReCalc, "btnReCalc");
            this.btnReCalc.Name = "btnReCalc";
            this.toolTip1.SetToolTip(this.btnReCalc, resources.GetString("btnReCalc.ToolTip"));
            this.btnReCalc.UseVisualStyleBackColor = true;
            this.btnReCalc.Click += new System.EventHandler(this.btnReCalc_Click);
            // 
            // ucQuerschnitt
            // 
            this.ucQuerschnitt.ControlPosition = 120;
            this.ucQuerschnitt.DataClass = "RohrDO";
            this.ucQuerschnitt.DataMember = "Querschnitt";
            this.ucQuerschnitt.DisplayName = null;
            this.ucQuerschnitt.FillComboWithChild = false;
            this.ucQuerschnitt.GesamteBreite = false;
            this.ucQuerschnitt.IndexDataControl = 1;
            this.ucQuerschnitt.IstDateinameExport = false;
            this.ucQuerschnitt.IstDateinameImport = false;
            this.ucQuerschnitt.KeineEinheit = false;
            resources.ApplyResources(this.ucQuerschnitt, "ucQuerschnitt");
            this.ucQuerschnitt.Multiline = false;
            this.ucQuerschnitt.Name = "ucQuerschnitt";
            this.ucQuerschnitt.RefCombo_EntityInListCondition = null;
            this.ucQuerschnitt.ReferenzAlsCombobox = false;
            this.ucQuerschnitt.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucGeschwindigkeitVollfuellung
            // 
            this.ucGeschwindigkeitVollfuellung.ControlPosition = 120;
            this.ucGeschwindigkeitVollfuellung.DataClass = "RohrDO";
            this.ucGeschwindigkeitVollfuellung.DataMember = "GeschwindigkeitVollfuellung";
            this.ucGeschwindigkeitVollfuellung.DisplayName = null;
            this.ucGeschwindigkeitVollfuellung.FillComboWithChild = false;
            this.ucGeschwindigkeitVollfuellung.GesamteBreite = false;
            this.ucGeschwindigkeitVollfuellung.IndexDataControl = 1;
            this.ucGeschwindigkeitVollfuellung.IstDateinameExport = false;
            this.ucGeschwindigkeitVollfuellung.IstDateinameImport = false;
            this.ucGeschwindigkeitVollfuellung.KeineEinheit = false;
            resources.ApplyResources(this.ucGeschwindigkeitVollfuellung, "ucGeschwindigkeitVollfuellung");
            this.ucGeschwindigkeitVollfuellung.Multiline = false;
            this.ucGeschwindigkeitVollfuellung.Name = "ucGeschwindigkeitVollfuellung";
            this.ucGeschwindigkeitVollfuellung.RefCombo_EntityInListCondition = null;
            this.ucGeschwindigkeitVollfuellung.ReferenzAlsCombobox = false;
            this.ucGeschwindigkeitVollfuellung.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucDurchflussVollfuellung
            // 
            this.ucDurchflussVollfuellung.ControlPosition = 120;
            this.ucDurchflussVollfuellung.DataClass = "RohrDO";
            this.ucDurchflussVollfuellung.DataMember = "DurchflussVollfuellung";
            this.ucDurchflussVollfuellung.DisplayName = null;
            this.ucDurchflussVollfuellung.FillComboWithChild = false;
            this.ucDurchflussVollfuellung.GesamteBreite = false;
            this.ucDurchflussVollfuellung.IndexDataControl = 1;
            this.ucDurchflussVollfuellung.IstDateinameExport = false;
            this.ucDurchflussVollfuellung.IstDateinameImport = false;
            this.ucDurchflussVollfuellung.KeineEinheit = false;
            resources.ApplyResources(this.ucDurchflussVollfuellung, "ucDurchflussVollfuellung");
            this.ucDurchflussVollfuellung.Multiline = false;
            this.ucDurchflussVollfuellung.Name = "ucDurchflussVollfuellung";
            this.ucDurchflussVollfuellung.RefCombo_EntityInListCondition = null;
            this.ucDurchflussVollfuellung.ReferenzAlsCombobox = false;
            this.ucDurchflussVollfuellung.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucRauhigkeitAnzeigeMM
            // 
            this.ucRauhigkeitAnzeigeMM.ControlPosition = 120;
            this.ucRauhigkeitAnzeigeMM.DataClass = "RohrDO";
            this.ucRauhigkeitAnzeigeMM.DataMember = "RauhigkeitAnzeigeMM";
            this.ucRauhigkeitAnzeigeMM.DisplayName = null;
            this.ucRauhigkeitAnzeigeMM.FillComboWithChild = false;
            this.ucRauhigkeitAnzeigeMM.GesamteBreite = false;
            this.ucRauhigkeitAnzeigeMM.IndexDataControl = 1;
            this.ucRauhigkeitAnzeigeMM.IstDateinameExport = false;
            this.ucRauhigkeitAnzeigeMM.IstDateinameImport = false;
            this.ucRauhigkeitAnzeigeMM.KeineEinheit = false;
            resources.ApplyResources(this.ucRauhigkeitAnzeigeMM, "ucRauhigkeitAnzeigeMM");
            this.ucRauhigkeitAnzeigeMM.Multiline = false;
            this.ucRauhigkeitAnzeigeMM.Name = "ucRauhigkeitAnzeigeMM";
            this.ucRauhigkeitAnzeigeMM.RefCombo_EntityInListCondition = null;
            this.ucRauhigkeitAnzeigeMM.ReferenzAlsCombobox = false;
            this.ucRauhigkeitAnzeigeMM.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucRauhigkeitAnzeigeM13S
            // 
            this.ucRauhigkeitAnzeigeM13S.ControlPosition = 120;
            this.ucRauhigkeitAnzeigeM13S.DataClass = "RohrDO";
            this.ucRauhigkeitAnzeigeM13S.DataMember = "RauhigkeitAnzeigeM13S";
            this.ucRauhigkeitAnzeigeM13S.DisplayName = null;
            this.ucRauhigkeitAnzeigeM13S.FillComboWithChild = false;
            this.ucRauhigkeitAnzeigeM13S.GesamteBreite = false;
            this.ucRauhigkeitAnzeigeM13S.IndexDataControl = 1;
            this.ucRauhigkeitAnzeigeM13S.IstDateinameExport = false;
            this.ucRauhigkeitAnzeigeM13S.IstDateinameImport = false;
            this.ucRauhigkeitAnzeigeM13S.KeineEinheit = false;
            resources.ApplyResources(this.ucRauhigkeitAnzeigeM13S, "ucRauhigkeitAnzeigeM13S");
            this.ucRauhigkeitAnzeigeM13S.Multiline = false;
            this.ucRauhigkeitAnzeigeM13S.Name = "ucRauhigkeitAnzeigeM13S";
            this.ucRauhigkeitAnzeigeM13S.RefCombo_EntityInListCondition = null;
            this.ucRauhigkeitAnzeigeM13S.ReferenzAlsCombobox = false;
            this.ucRauhigkeitAnzeigeM13S.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // rdPrantlColebrook
            // 
            resources.ApplyResources(this.rdPrantlColebrook, "rdPrantlColebrook");
            this.rdPrantlColebrook.Name = "rdPrantlColebrook";
            this.rdPrantlColebrook.TabStop = true;
            this.rdPrantlColebrook.UseVisualStyleBackColor = true;
            this.rdPrantlColebrook.CheckedChanged += new System.EventHandler(this.rdPrantlColebrook_CheckedChanged);
            // 
            // rdManningStrickler
            // 
            resources.ApplyResources(this.rdManningStrickler, "rdManningStrickler");
            this.rdManningStrickler.Name = "rdManningStrickler";
            this.rdManningStrickler.TabStop = true;
            this.rdManningStrickler.UseVisualStyleBackColor = true;
            // 
            // gbRauheit
            // 
            this.gbRauheit.Controls.Add(this.rdPrantlColebrook);
            this.gbRauheit.Controls.Add(this.rdManningStrickler);
            this.gbRauheit.Controls.Add(this.ucRauhigkeitAnzeigeMM);
            this.gbRauheit.Controls.Add(this.ucRauhigkeitAnzeigeM13S);
            resources.ApplyResources(this.gbRauheit, "gbRauheit");
            this.gbRauheit.Name = "gbRauheit";
            this.gbRauheit.TabStop = false;
            // 
            // UCKanteProfil
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbRauheit);
            this.Controls.Add(this.ucQuerschnitt);
            this.Controls.Add(this.ucGeschwindigkeitVollfuellung);
            this.Controls.Add(this.ucDurchflussVollfuellung);
            this.Controls.Add(this.btnReCalc);
            this.Controls.Add(this.ucRauigkeitsansatz);
            this.Controls.Add(this.ucSonderprofilbezeichnung);
            this.Controls.Add(this.ucGeometrie4);
            this.Controls.Add(this.ucGeometrie3);
            this.Controls.Add(this.ucGeometrie2);
            this.Controls.Add(this.ucGeometrie1);
            this.Controls.Add(this.ucProfiltyp);
            this.Name = "UCKanteProfil";
            this.gbRauheit.ResumeLayout(false);
            this.gbRauheit.PerformLayout();
            this.ResumeLayout(false);

        }

        private Evdania.Gui.Forms.EvdaniaUserControl ucProfiltyp;
        
        #endregion
        
        private Evdania.Gui.Forms.EvdaniaUserControl ucGeometrie1;
        private Evdania.Gui.Forms.EvdaniaUserControl ucGeometrie2;
        private Evdania.Gui.Forms.EvdaniaUserControl ucGeometrie3;
        private Evdania.Gui.Forms.EvdaniaUserControl ucGeometrie4;
        private Evdania.Gui.Forms.EvdaniaUserControl ucSonderprofilbezeichnung;
        private Evdania.Gui.Forms.EvdaniaUserControl ucRauigkeitsansatz;
        private System.Windows.Forms.Button btnReCalc;
        private Evdania.Gui.Forms.EvdaniaUserControl ucQuerschnitt;
        private Evdania.Gui.Forms.EvdaniaUserControl ucGeschwindigkeitVollfuellung;
        private Evdania.Gui.Forms.EvdaniaUserControl ucDurchflussVollfuellung;
        private System.Windows.Forms.ToolTip toolTip1;
        private Evdania.Gui.Forms.EvdaniaUserControl ucRauhigkeitAnzeigeMM;
        private Evdania.Gui.Forms.EvdaniaUserControl ucRauhigkeitAnzeigeM13S;
        private System.Windows.Forms.RadioButton rdPrantlColebrook;
        private System.Windows.Forms.RadioButton rdManningStrickler;
        private System.Windows.Forms.GroupBox gbRauheit;
    }
}
