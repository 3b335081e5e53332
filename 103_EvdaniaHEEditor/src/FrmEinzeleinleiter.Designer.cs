namespace Evdania.HE_Editor
{
    partial class FrmEinzeleinleiter
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmEinzeleinleiter));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabLage = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.ucZugeordneteGruppen1 = new UcZugeordneteGruppen();
            this.cmdAutoposition = new System.Windows.Forms.Button();
            this.ucZuordnungEzg = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucZuordngGesperrt = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.btnTakeKnoten = new System.Windows.Forms.Button();
            this.ucHaltung = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucxyKoordinate1 = new UCXYKoordinate();
            this.ucHausnummer = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucStrasse = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.tabHerkunft = new System.Windows.Forms.TabPage();
            this.ucHerkunft = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucZuflussModell = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.lblHerkFrischwasser = new System.Windows.Forms.Label();
            this.lblHerkEinwohner = new System.Windows.Forms.Label();
            this.lblHerkSiedlungstyp = new System.Windows.Forms.Label();
            this.ucFremdwasserzuschlag = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucStundenmittel = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucWasserverbrauch = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucEinwohner = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucAbzug = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucAbrechnungszeitraum = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucFrischwasserverbrauch = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucGesamtflaeche = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucFaktor = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucZufluss = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucArt = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucTeileinzugsgebiet = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucZeitmuster = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.tabStoffe = new System.Windows.Forms.TabPage();
            this.panelTezgStoffe = new System.Windows.Forms.Panel();
            this.lblDescription = new System.Windows.Forms.Label();
            this.gridTezgStoffe = new Evdania.Gui.Forms.EvdaniaGrid();
            this.panelStoffe = new System.Windows.Forms.Panel();
            this.gridStoffe = new Evdania.Gui.Forms.EvdaniaGrid();
            this.ucNameKommentar1 = new UCNameKommentar();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabLage.SuspendLayout();
            this.tabHerkunft.SuspendLayout();
            this.tabStoffe.SuspendLayout();
            this.panelTezgStoffe.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridTezgStoffe)).BeginInit();
            this.panelStoffe.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridStoffe)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabLage);
            this.tabControl1.Controls.Add(this.tabHerkunft);
            this.tabControl1.Controls.Add(this.tabStoffe);
            this.tabControl1.Location = new System.Drawing.Point(7, 104);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(716, 414);
            this.tabControl1.TabIndex = 21;
            // 
            // tabLage
            // 
            this.tabLage.Controls.Add(this.label1);
            this.tabLage.Controls.Add(this.ucZugeordneteGruppen1);
            this.tabLage.Controls.Add(this.cmdAutoposition);
            this.tabLage.Controls.Add(this.ucZuordnungEzg);
            this.tabLage.Controls.Add(this.ucZuordngGesperrt);
            this.tabLage.Controls.Add(this.btnTakeKnoten);
            this.tabLage.Controls.Add(this.ucHaltung);
            this.tabLage.Controls.Add(this.ucxyKoordinate1);
            this.tabLage.Controls.Add(this.ucHausnummer);
            this.tabLage.Controls.Add(this.ucStrasse);
            this.tabLage.Location = new System.Drawing.Point(4, 22);
            this.tabLage.Name = "tabLage";
            this.tabLage.Padding = new System.Windows.Forms.Padding(3);
            this.tabLage.Size = new System.Drawing.Size(708, 388);
            this.tabLage.TabIndex = 2;
            this.tabLage.Text = "Lage";
            this.tabLage.UseVisualStyleBackColor = true;
            this.tabLage.Click += new System.EventHandler(this.tabLage_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(402, 249);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 13);
            this.label1.TabIndex = 21;
            this.label1.Text = "Gruppen";
            // 
            // ucZugeordneteGruppen1
            // 
            this.ucZugeordneteGruppen1.Location = new System.Drawing.Point(500, 249);
            this.ucZugeordneteGruppen1.Name = "ucZugeordneteGruppen1";
            this.ucZugeordneteGruppen1.Size = new System.Drawing.Size(200, 133);
            this.ucZugeordneteGruppen1.TabIndex = 20;
            // 
            // cmdAutoposition
            // 
            this.cmdAutoposition.Image = ((System.Drawing.Image)(resources.GetObject("cmdAutoposition.Image")));
            this.cmdAutoposition.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cmdAutoposition.Location = new System.Drawing.Point(342, 103);
            this.cmdAutoposition.Margin = new System.Windows.Forms.Padding(0);
            this.cmdAutoposition.Name = "cmdAutoposition";
            this.cmdAutoposition.Size = new System.Drawing.Size(28, 21);
            this.cmdAutoposition.TabIndex = 19;
            this.cmdAutoposition.Tag = "DoSetEnable";
            this.toolTip1.SetToolTip(this.cmdAutoposition, "Position automatisch ermitteln.");
            this.cmdAutoposition.UseVisualStyleBackColor = true;
            this.cmdAutoposition.Click += new System.EventHandler(this.cmdAutoposition_Click);
            // 
            // ucZuordnungEzg
            // 
            this.ucZuordnungEzg.ControlPosition = 270;
            this.ucZuordnungEzg.DataMember = "ZuordnUnabhEZG";
            this.ucZuordnungEzg.DisplayName = null;
            this.ucZuordnungEzg.FillComboWithChild = false;
            this.ucZuordnungEzg.GesamteBreite = false;
            this.ucZuordnungEzg.IndexDataControl = 1;
            this.ucZuordnungEzg.IstDateinameExport = false;
            this.ucZuordnungEzg.IstDateinameImport = false;
            this.ucZuordnungEzg.KeineEinheit = true;
            this.ucZuordnungEzg.Location = new System.Drawing.Point(15, 361);
            this.ucZuordnungEzg.Multiline = false;
            this.ucZuordnungEzg.Name = "ucZuordnungEzg";
            this.ucZuordnungEzg.RefCombo_EntityInListCondition = null;
            this.ucZuordnungEzg.ReferenzAlsCombobox = false;
            this.ucZuordnungEzg.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucZuordnungEzg.Size = new System.Drawing.Size(435, 21);
            this.ucZuordnungEzg.TabIndex = 18;
            // 
            // ucZuordngGesperrt
            // 
            this.ucZuordngGesperrt.ControlPosition = 270;
            this.ucZuordngGesperrt.DataMember = "ZuordnungGesperrt";
            this.ucZuordngGesperrt.DisplayName = null;
            this.ucZuordngGesperrt.FillComboWithChild = false;
            this.ucZuordngGesperrt.GesamteBreite = false;
            this.ucZuordngGesperrt.IndexDataControl = 1;
            this.ucZuordngGesperrt.IstDateinameExport = false;
            this.ucZuordngGesperrt.IstDateinameImport = false;
            this.ucZuordngGesperrt.KeineEinheit = true;
            this.ucZuordngGesperrt.Location = new System.Drawing.Point(15, 334);
            this.ucZuordngGesperrt.Multiline = false;
            this.ucZuordngGesperrt.Name = "ucZuordngGesperrt";
            this.ucZuordngGesperrt.RefCombo_EntityInListCondition = null;
            this.ucZuordngGesperrt.ReferenzAlsCombobox = false;
            this.ucZuordngGesperrt.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucZuordngGesperrt.Size = new System.Drawing.Size(435, 21);
            this.ucZuordngGesperrt.TabIndex = 17;
            // 
            // btnTakeKnoten
            // 
            this.btnTakeKnoten.Image = ((System.Drawing.Image)(resources.GetObject("btnTakeKnoten.Image")));
            this.btnTakeKnoten.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnTakeKnoten.Location = new System.Drawing.Point(286, 170);
            this.btnTakeKnoten.Margin = new System.Windows.Forms.Padding(0);
            this.btnTakeKnoten.Name = "btnTakeKnoten";
            this.btnTakeKnoten.Size = new System.Drawing.Size(28, 20);
            this.btnTakeKnoten.TabIndex = 16;
            this.btnTakeKnoten.Tag = "DoSetEnable";
            this.toolTip1.SetToolTip(this.btnTakeKnoten, "Markierte Haltung übernehmen");
            this.btnTakeKnoten.UseVisualStyleBackColor = true;
            this.btnTakeKnoten.Click += new System.EventHandler(this.btnTakeKnoten_Click);
            // 
            // ucHaltung
            // 
            this.ucHaltung.ControlPosition = 97;
            this.ucHaltung.DataMember = "Rohr";
            this.ucHaltung.DisplayName = "Anschlussobjekt";
            this.ucHaltung.FillComboWithChild = false;
            this.ucHaltung.GesamteBreite = false;
            this.ucHaltung.IndexDataControl = 1;
            this.ucHaltung.IstDateinameExport = false;
            this.ucHaltung.IstDateinameImport = false;
            this.ucHaltung.KeineEinheit = false;
            this.ucHaltung.Location = new System.Drawing.Point(13, 170);
            this.ucHaltung.Multiline = false;
            this.ucHaltung.Name = "ucHaltung";
            this.ucHaltung.RefCombo_EntityInListCondition = null;
            this.ucHaltung.ReferenzAlsCombobox = false;
            this.ucHaltung.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucHaltung.Size = new System.Drawing.Size(255, 22);
            this.ucHaltung.TabIndex = 15;
            // 
            // ucxyKoordinate1
            // 
            this.ucxyKoordinate1.Location = new System.Drawing.Point(14, 87);
            this.ucxyKoordinate1.Name = "ucxyKoordinate1";
            this.ucxyKoordinate1.Size = new System.Drawing.Size(312, 54);
            this.ucxyKoordinate1.TabIndex = 13;
            // 
            // ucHausnummer
            // 
            this.ucHausnummer.ControlPosition = 93;
            this.ucHausnummer.DataMember = "Hausnummer";
            this.ucHausnummer.DisplayName = null;
            this.ucHausnummer.FillComboWithChild = false;
            this.ucHausnummer.GesamteBreite = false;
            this.ucHausnummer.IndexDataControl = 1;
            this.ucHausnummer.IstDateinameExport = false;
            this.ucHausnummer.IstDateinameImport = false;
            this.ucHausnummer.KeineEinheit = true;
            this.ucHausnummer.Location = new System.Drawing.Point(15, 60);
            this.ucHausnummer.Multiline = false;
            this.ucHausnummer.Name = "ucHausnummer";
            this.ucHausnummer.RefCombo_EntityInListCondition = null;
            this.ucHausnummer.ReferenzAlsCombobox = false;
            this.ucHausnummer.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucHausnummer.Size = new System.Drawing.Size(303, 21);
            this.ucHausnummer.TabIndex = 12;
            // 
            // ucStrasse
            // 
            this.ucStrasse.ControlPosition = 92;
            this.ucStrasse.DataClass = "EinzeleinleiterDO";
            this.ucStrasse.DataMember = "Strasse";
            this.ucStrasse.DisplayName = null;
            this.ucStrasse.FillComboWithChild = false;
            this.ucStrasse.GesamteBreite = false;
            this.ucStrasse.IndexDataControl = 1;
            this.ucStrasse.IstDateinameExport = false;
            this.ucStrasse.IstDateinameImport = false;
            this.ucStrasse.KeineEinheit = false;
            this.ucStrasse.Location = new System.Drawing.Point(14, 18);
            this.ucStrasse.Multiline = false;
            this.ucStrasse.Name = "ucStrasse";
            this.ucStrasse.RefCombo_EntityInListCondition = null;
            this.ucStrasse.ReferenzAlsCombobox = true;
            this.ucStrasse.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucStrasse.Size = new System.Drawing.Size(300, 22);
            this.ucStrasse.TabIndex = 11;
            // 
            // tabHerkunft
            // 
            this.tabHerkunft.Controls.Add(this.ucHerkunft);
            this.tabHerkunft.Controls.Add(this.ucZuflussModell);
            this.tabHerkunft.Controls.Add(this.lblHerkFrischwasser);
            this.tabHerkunft.Controls.Add(this.lblHerkEinwohner);
            this.tabHerkunft.Controls.Add(this.lblHerkSiedlungstyp);
            this.tabHerkunft.Controls.Add(this.ucFremdwasserzuschlag);
            this.tabHerkunft.Controls.Add(this.ucStundenmittel);
            this.tabHerkunft.Controls.Add(this.ucWasserverbrauch);
            this.tabHerkunft.Controls.Add(this.ucEinwohner);
            this.tabHerkunft.Controls.Add(this.ucAbzug);
            this.tabHerkunft.Controls.Add(this.ucAbrechnungszeitraum);
            this.tabHerkunft.Controls.Add(this.ucFrischwasserverbrauch);
            this.tabHerkunft.Controls.Add(this.ucGesamtflaeche);
            this.tabHerkunft.Controls.Add(this.ucFaktor);
            this.tabHerkunft.Controls.Add(this.ucZufluss);
            this.tabHerkunft.Controls.Add(this.ucArt);
            this.tabHerkunft.Controls.Add(this.ucTeileinzugsgebiet);
            this.tabHerkunft.Controls.Add(this.ucZeitmuster);
            this.tabHerkunft.Location = new System.Drawing.Point(4, 22);
            this.tabHerkunft.Name = "tabHerkunft";
            this.tabHerkunft.Padding = new System.Windows.Forms.Padding(3);
            this.tabHerkunft.Size = new System.Drawing.Size(708, 388);
            this.tabHerkunft.TabIndex = 0;
            this.tabHerkunft.Text = "Herkunft";
            this.tabHerkunft.UseVisualStyleBackColor = true;
            // 
            // ucHerkunft
            // 
            this.ucHerkunft.DataMember = "Herkunft";
            this.ucHerkunft.DisplayName = null;
            this.ucHerkunft.FillComboWithChild = false;
            this.ucHerkunft.GesamteBreite = false;
            this.ucHerkunft.IndexDataControl = 3;
            this.ucHerkunft.IstDateinameExport = false;
            this.ucHerkunft.IstDateinameImport = false;
            this.ucHerkunft.KeineEinheit = false;
            this.ucHerkunft.Location = new System.Drawing.Point(27, 44);
            this.ucHerkunft.Multiline = false;
            this.ucHerkunft.Name = "ucHerkunft";
            this.ucHerkunft.RefCombo_EntityInListCondition = null;
            this.ucHerkunft.ReferenzAlsCombobox = true;
            this.ucHerkunft.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucHerkunft.Size = new System.Drawing.Size(344, 22);
            this.ucHerkunft.TabIndex = 53;
            // 
            // ucZuflussModell
            // 
            this.ucZuflussModell.DataMember = "ZuflussModell";
            this.ucZuflussModell.DisplayName = null;
            this.ucZuflussModell.FillComboWithChild = false;
            this.ucZuflussModell.GesamteBreite = false;
            this.ucZuflussModell.IndexDataControl = 4;
            this.ucZuflussModell.IstDateinameExport = false;
            this.ucZuflussModell.IstDateinameImport = false;
            this.ucZuflussModell.KeineEinheit = false;
            this.ucZuflussModell.Location = new System.Drawing.Point(27, 156);
            this.ucZuflussModell.Multiline = false;
            this.ucZuflussModell.Name = "ucZuflussModell";
            this.ucZuflussModell.RefCombo_EntityInListCondition = null;
            this.ucZuflussModell.ReferenzAlsCombobox = false;
            this.ucZuflussModell.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucZuflussModell.Size = new System.Drawing.Size(260, 22);
            this.ucZuflussModell.TabIndex = 52;
            // 
            // lblHerkFrischwasser
            // 
            this.lblHerkFrischwasser.AutoSize = true;
            this.lblHerkFrischwasser.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHerkFrischwasser.Location = new System.Drawing.Point(24, 280);
            this.lblHerkFrischwasser.Name = "lblHerkFrischwasser";
            this.lblHerkFrischwasser.Size = new System.Drawing.Size(133, 13);
            this.lblHerkFrischwasser.TabIndex = 51;
            this.lblHerkFrischwasser.Text = "Herkunft Frischwasser";
            // 
            // lblHerkEinwohner
            // 
            this.lblHerkEinwohner.AutoSize = true;
            this.lblHerkEinwohner.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHerkEinwohner.Location = new System.Drawing.Point(393, 199);
            this.lblHerkEinwohner.Name = "lblHerkEinwohner";
            this.lblHerkEinwohner.Size = new System.Drawing.Size(119, 13);
            this.lblHerkEinwohner.TabIndex = 50;
            this.lblHerkEinwohner.Text = "Herkunft Einwohner";
            // 
            // lblHerkSiedlungstyp
            // 
            this.lblHerkSiedlungstyp.AutoSize = true;
            this.lblHerkSiedlungstyp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHerkSiedlungstyp.Location = new System.Drawing.Point(24, 199);
            this.lblHerkSiedlungstyp.Name = "lblHerkSiedlungstyp";
            this.lblHerkSiedlungstyp.Size = new System.Drawing.Size(132, 13);
            this.lblHerkSiedlungstyp.TabIndex = 49;
            this.lblHerkSiedlungstyp.Text = "Herkunft Siedlungstyp";
            // 
            // ucFremdwasserzuschlag
            // 
            this.ucFremdwasserzuschlag.DataMember = "Fremdwasserzuschlag";
            this.ucFremdwasserzuschlag.DisplayName = null;
            this.ucFremdwasserzuschlag.FillComboWithChild = false;
            this.ucFremdwasserzuschlag.GesamteBreite = false;
            this.ucFremdwasserzuschlag.IndexDataControl = 4;
            this.ucFremdwasserzuschlag.IstDateinameExport = false;
            this.ucFremdwasserzuschlag.IstDateinameImport = false;
            this.ucFremdwasserzuschlag.KeineEinheit = false;
            this.ucFremdwasserzuschlag.Location = new System.Drawing.Point(396, 307);
            this.ucFremdwasserzuschlag.Multiline = false;
            this.ucFremdwasserzuschlag.Name = "ucFremdwasserzuschlag";
            this.ucFremdwasserzuschlag.RefCombo_EntityInListCondition = null;
            this.ucFremdwasserzuschlag.ReferenzAlsCombobox = false;
            this.ucFremdwasserzuschlag.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucFremdwasserzuschlag.Size = new System.Drawing.Size(260, 22);
            this.ucFremdwasserzuschlag.TabIndex = 48;
            // 
            // ucStundenmittel
            // 
            this.ucStundenmittel.DataMember = "Stundenmittel";
            this.ucStundenmittel.DisplayName = null;
            this.ucStundenmittel.FillComboWithChild = false;
            this.ucStundenmittel.GesamteBreite = false;
            this.ucStundenmittel.IndexDataControl = 4;
            this.ucStundenmittel.IstDateinameExport = false;
            this.ucStundenmittel.IstDateinameImport = false;
            this.ucStundenmittel.KeineEinheit = false;
            this.ucStundenmittel.Location = new System.Drawing.Point(396, 280);
            this.ucStundenmittel.Multiline = false;
            this.ucStundenmittel.Name = "ucStundenmittel";
            this.ucStundenmittel.RefCombo_EntityInListCondition = null;
            this.ucStundenmittel.ReferenzAlsCombobox = false;
            this.ucStundenmittel.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucStundenmittel.Size = new System.Drawing.Size(260, 26);
            this.ucStundenmittel.TabIndex = 47;
            // 
            // ucWasserverbrauch
            // 
            this.ucWasserverbrauch.DataMember = "Wasserverbrauch";
            this.ucWasserverbrauch.DisplayName = null;
            this.ucWasserverbrauch.FillComboWithChild = false;
            this.ucWasserverbrauch.GesamteBreite = false;
            this.ucWasserverbrauch.IndexDataControl = 4;
            this.ucWasserverbrauch.IstDateinameExport = false;
            this.ucWasserverbrauch.IstDateinameImport = false;
            this.ucWasserverbrauch.KeineEinheit = false;
            this.ucWasserverbrauch.Location = new System.Drawing.Point(396, 252);
            this.ucWasserverbrauch.Multiline = false;
            this.ucWasserverbrauch.Name = "ucWasserverbrauch";
            this.ucWasserverbrauch.RefCombo_EntityInListCondition = null;
            this.ucWasserverbrauch.ReferenzAlsCombobox = false;
            this.ucWasserverbrauch.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucWasserverbrauch.Size = new System.Drawing.Size(260, 26);
            this.ucWasserverbrauch.TabIndex = 46;
            // 
            // ucEinwohner
            // 
            this.ucEinwohner.DataMember = "Einwohner";
            this.ucEinwohner.DisplayName = null;
            this.ucEinwohner.FillComboWithChild = false;
            this.ucEinwohner.GesamteBreite = false;
            this.ucEinwohner.IndexDataControl = 4;
            this.ucEinwohner.IstDateinameExport = false;
            this.ucEinwohner.IstDateinameImport = false;
            this.ucEinwohner.KeineEinheit = false;
            this.ucEinwohner.Location = new System.Drawing.Point(396, 224);
            this.ucEinwohner.Multiline = false;
            this.ucEinwohner.Name = "ucEinwohner";
            this.ucEinwohner.RefCombo_EntityInListCondition = null;
            this.ucEinwohner.ReferenzAlsCombobox = false;
            this.ucEinwohner.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucEinwohner.Size = new System.Drawing.Size(260, 26);
            this.ucEinwohner.TabIndex = 45;
            // 
            // ucAbzug
            // 
            this.ucAbzug.DataMember = "Abzug";
            this.ucAbzug.DisplayName = null;
            this.ucAbzug.FillComboWithChild = false;
            this.ucAbzug.GesamteBreite = false;
            this.ucAbzug.IndexDataControl = 4;
            this.ucAbzug.IstDateinameExport = false;
            this.ucAbzug.IstDateinameImport = false;
            this.ucAbzug.KeineEinheit = false;
            this.ucAbzug.Location = new System.Drawing.Point(27, 358);
            this.ucAbzug.Multiline = false;
            this.ucAbzug.Name = "ucAbzug";
            this.ucAbzug.RefCombo_EntityInListCondition = null;
            this.ucAbzug.ReferenzAlsCombobox = false;
            this.ucAbzug.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucAbzug.Size = new System.Drawing.Size(260, 22);
            this.ucAbzug.TabIndex = 44;
            // 
            // ucAbrechnungszeitraum
            // 
            this.ucAbrechnungszeitraum.DataMember = "Abrechnungszeitraum";
            this.ucAbrechnungszeitraum.DisplayName = null;
            this.ucAbrechnungszeitraum.FillComboWithChild = false;
            this.ucAbrechnungszeitraum.GesamteBreite = false;
            this.ucAbrechnungszeitraum.IndexDataControl = 4;
            this.ucAbrechnungszeitraum.IstDateinameExport = false;
            this.ucAbrechnungszeitraum.IstDateinameImport = false;
            this.ucAbrechnungszeitraum.KeineEinheit = false;
            this.ucAbrechnungszeitraum.Location = new System.Drawing.Point(27, 330);
            this.ucAbrechnungszeitraum.Multiline = false;
            this.ucAbrechnungszeitraum.Name = "ucAbrechnungszeitraum";
            this.ucAbrechnungszeitraum.RefCombo_EntityInListCondition = null;
            this.ucAbrechnungszeitraum.ReferenzAlsCombobox = false;
            this.ucAbrechnungszeitraum.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucAbrechnungszeitraum.Size = new System.Drawing.Size(260, 22);
            this.ucAbrechnungszeitraum.TabIndex = 43;
            // 
            // ucFrischwasserverbrauch
            // 
            this.ucFrischwasserverbrauch.DataMember = "Frischwasserverbrauch";
            this.ucFrischwasserverbrauch.DisplayName = null;
            this.ucFrischwasserverbrauch.FillComboWithChild = false;
            this.ucFrischwasserverbrauch.GesamteBreite = false;
            this.ucFrischwasserverbrauch.IndexDataControl = 4;
            this.ucFrischwasserverbrauch.IstDateinameExport = false;
            this.ucFrischwasserverbrauch.IstDateinameImport = false;
            this.ucFrischwasserverbrauch.KeineEinheit = false;
            this.ucFrischwasserverbrauch.Location = new System.Drawing.Point(27, 302);
            this.ucFrischwasserverbrauch.Multiline = false;
            this.ucFrischwasserverbrauch.Name = "ucFrischwasserverbrauch";
            this.ucFrischwasserverbrauch.RefCombo_EntityInListCondition = null;
            this.ucFrischwasserverbrauch.ReferenzAlsCombobox = false;
            this.ucFrischwasserverbrauch.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucFrischwasserverbrauch.Size = new System.Drawing.Size(260, 22);
            this.ucFrischwasserverbrauch.TabIndex = 42;
            // 
            // ucGesamtflaeche
            // 
            this.ucGesamtflaeche.DataMember = "Gesamtflaeche";
            this.ucGesamtflaeche.DisplayName = null;
            this.ucGesamtflaeche.FillComboWithChild = false;
            this.ucGesamtflaeche.GesamteBreite = false;
            this.ucGesamtflaeche.IndexDataControl = 4;
            this.ucGesamtflaeche.IstDateinameExport = false;
            this.ucGesamtflaeche.IstDateinameImport = false;
            this.ucGesamtflaeche.KeineEinheit = false;
            this.ucGesamtflaeche.Location = new System.Drawing.Point(27, 252);
            this.ucGesamtflaeche.Multiline = false;
            this.ucGesamtflaeche.Name = "ucGesamtflaeche";
            this.ucGesamtflaeche.RefCombo_EntityInListCondition = null;
            this.ucGesamtflaeche.ReferenzAlsCombobox = false;
            this.ucGesamtflaeche.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucGesamtflaeche.Size = new System.Drawing.Size(260, 22);
            this.ucGesamtflaeche.TabIndex = 41;
            // 
            // ucFaktor
            // 
            this.ucFaktor.DataMember = "Faktor";
            this.ucFaktor.DisplayName = null;
            this.ucFaktor.FillComboWithChild = false;
            this.ucFaktor.GesamteBreite = false;
            this.ucFaktor.IndexDataControl = 4;
            this.ucFaktor.IstDateinameExport = false;
            this.ucFaktor.IstDateinameImport = false;
            this.ucFaktor.KeineEinheit = false;
            this.ucFaktor.Location = new System.Drawing.Point(27, 128);
            this.ucFaktor.Multiline = false;
            this.ucFaktor.Name = "ucFaktor";
            this.ucFaktor.RefCombo_EntityInListCondition = null;
            this.ucFaktor.ReferenzAlsCombobox = false;
            this.ucFaktor.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucFaktor.Size = new System.Drawing.Size(260, 22);
            this.ucFaktor.TabIndex = 40;
            // 
            // ucZufluss
            // 
            this.ucZufluss.DataMember = "Zufluss";
            this.ucZufluss.DisplayName = "Zufluss (vorläufig)";
            this.ucZufluss.FillComboWithChild = false;
            this.ucZufluss.GesamteBreite = false;
            this.ucZufluss.IndexDataControl = 4;
            this.ucZufluss.IstDateinameExport = false;
            this.ucZufluss.IstDateinameImport = false;
            this.ucZufluss.KeineEinheit = false;
            this.ucZufluss.Location = new System.Drawing.Point(27, 100);
            this.ucZufluss.Multiline = false;
            this.ucZufluss.Name = "ucZufluss";
            this.ucZufluss.RefCombo_EntityInListCondition = null;
            this.ucZufluss.ReferenzAlsCombobox = false;
            this.ucZufluss.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucZufluss.Size = new System.Drawing.Size(260, 22);
            this.ucZufluss.TabIndex = 39;
            // 
            // ucArt
            // 
            this.ucArt.DataMember = "Abwasserart";
            this.ucArt.DisplayName = "Abwasserart";
            this.ucArt.FillComboWithChild = false;
            this.ucArt.GesamteBreite = false;
            this.ucArt.IndexDataControl = 3;
            this.ucArt.IstDateinameExport = false;
            this.ucArt.IstDateinameImport = false;
            this.ucArt.KeineEinheit = false;
            this.ucArt.Location = new System.Drawing.Point(27, 16);
            this.ucArt.Multiline = false;
            this.ucArt.Name = "ucArt";
            this.ucArt.RefCombo_EntityInListCondition = null;
            this.ucArt.ReferenzAlsCombobox = true;
            this.ucArt.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucArt.Size = new System.Drawing.Size(344, 22);
            this.ucArt.TabIndex = 37;
            // 
            // ucTeileinzugsgebiet
            // 
            this.ucTeileinzugsgebiet.DataMember = "Teileinzugsgebiet";
            this.ucTeileinzugsgebiet.DisplayName = "Siedlungstyp";
            this.ucTeileinzugsgebiet.FillComboWithChild = false;
            this.ucTeileinzugsgebiet.GesamteBreite = false;
            this.ucTeileinzugsgebiet.IndexDataControl = 4;
            this.ucTeileinzugsgebiet.IstDateinameExport = false;
            this.ucTeileinzugsgebiet.IstDateinameImport = false;
            this.ucTeileinzugsgebiet.KeineEinheit = false;
            this.ucTeileinzugsgebiet.Location = new System.Drawing.Point(27, 224);
            this.ucTeileinzugsgebiet.Multiline = false;
            this.ucTeileinzugsgebiet.Name = "ucTeileinzugsgebiet";
            this.ucTeileinzugsgebiet.RefCombo_EntityInListCondition = null;
            this.ucTeileinzugsgebiet.ReferenzAlsCombobox = true;
            this.ucTeileinzugsgebiet.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucTeileinzugsgebiet.Size = new System.Drawing.Size(260, 22);
            this.ucTeileinzugsgebiet.TabIndex = 36;
            // 
            // ucZeitmuster
            // 
            this.ucZeitmuster.ControlPosition = 128;
            this.ucZeitmuster.DataMember = "Zeitmuster";
            this.ucZeitmuster.DisplayName = "Zeitmuster Zufluss";
            this.ucZeitmuster.FillComboWithChild = false;
            this.ucZeitmuster.GesamteBreite = false;
            this.ucZeitmuster.IndexDataControl = 1;
            this.ucZeitmuster.IstDateinameExport = false;
            this.ucZeitmuster.IstDateinameImport = false;
            this.ucZeitmuster.KeineEinheit = false;
            this.ucZeitmuster.Location = new System.Drawing.Point(27, 72);
            this.ucZeitmuster.Multiline = false;
            this.ucZeitmuster.Name = "ucZeitmuster";
            this.ucZeitmuster.RefCombo_EntityInListCondition = null;
            this.ucZeitmuster.ReferenzAlsCombobox = true;
            this.ucZeitmuster.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucZeitmuster.Size = new System.Drawing.Size(363, 22);
            this.ucZeitmuster.TabIndex = 35;
            // 
            // tabStoffe
            // 
            this.tabStoffe.Controls.Add(this.panelTezgStoffe);
            this.tabStoffe.Controls.Add(this.panelStoffe);
            this.tabStoffe.Location = new System.Drawing.Point(4, 22);
            this.tabStoffe.Name = "tabStoffe";
            this.tabStoffe.Padding = new System.Windows.Forms.Padding(3);
            this.tabStoffe.Size = new System.Drawing.Size(708, 388);
            this.tabStoffe.TabIndex = 1;
            this.tabStoffe.Text = "Stoffparameter";
            this.tabStoffe.UseVisualStyleBackColor = true;
            // 
            // panelTezgStoffe
            // 
            this.panelTezgStoffe.Controls.Add(this.lblDescription);
            this.panelTezgStoffe.Controls.Add(this.gridTezgStoffe);
            this.panelTezgStoffe.Location = new System.Drawing.Point(512, 6);
            this.panelTezgStoffe.Name = "panelTezgStoffe";
            this.panelTezgStoffe.Size = new System.Drawing.Size(176, 327);
            this.panelTezgStoffe.TabIndex = 3;
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new System.Drawing.Point(3, 304);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(274, 13);
            this.lblDescription.TabIndex = 3;
            this.lblDescription.Text = "(schreibgeschützte Ansicht der Stoffe des Siedlungstyps)";
            // 
            // gridTezgStoffe
            // 
            this.gridTezgStoffe.AllowFilter = false;
            this.gridTezgStoffe.CellTips = C1.Win.C1TrueDBGrid.CellTipEnum.Floating;
            this.gridTezgStoffe.DefaultEntity = null;
            this.gridTezgStoffe.GroupByCaption = "Drag a column header here to group by that column";
            this.gridTezgStoffe.Images.Add(((System.Drawing.Image)(resources.GetObject("gridTezgStoffe.Images"))));
            this.gridTezgStoffe.Location = new System.Drawing.Point(0, 0);
            this.gridTezgStoffe.Name = "gridTezgStoffe";
            this.gridTezgStoffe.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.gridTezgStoffe.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.gridTezgStoffe.PreviewInfo.ZoomFactor = 75D;
            this.gridTezgStoffe.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("gridTezgStoffe.PrintInfo.PageSettings")));
            this.gridTezgStoffe.RecordSelectorWidth = 16;
            this.gridTezgStoffe.ShowObjectType = false;
            this.gridTezgStoffe.ShowState = false;
            this.gridTezgStoffe.Size = new System.Drawing.Size(305, 291);
            this.gridTezgStoffe.TabIndex = 1;
            this.gridTezgStoffe.Text = "evdaniaGrid1";
            this.gridTezgStoffe.PropBag = resources.GetString("gridTezgStoffe.PropBag");
            // 
            // panelStoffe
            // 
            this.panelStoffe.Controls.Add(this.gridStoffe);
            this.panelStoffe.Location = new System.Drawing.Point(6, 6);
            this.panelStoffe.Name = "panelStoffe";
            this.panelStoffe.Size = new System.Drawing.Size(485, 327);
            this.panelStoffe.TabIndex = 2;
            // 
            // gridStoffe
            // 
            this.gridStoffe.AllowFilter = false;
            this.gridStoffe.CellTips = C1.Win.C1TrueDBGrid.CellTipEnum.Floating;
            this.gridStoffe.DefaultEntity = null;
            this.gridStoffe.GroupByCaption = "Drag a column header here to group by that column";
            this.gridStoffe.Images.Add(((System.Drawing.Image)(resources.GetObject("gridStoffe.Images"))));
            this.gridStoffe.Location = new System.Drawing.Point(0, 0);
            this.gridStoffe.Name = "gridStoffe";
            this.gridStoffe.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.gridStoffe.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.gridStoffe.PreviewInfo.ZoomFactor = 75D;
            this.gridStoffe.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("gridStoffe.PrintInfo.PageSettings")));
            this.gridStoffe.RecordSelectorWidth = 16;
            this.gridStoffe.ShowObjectType = false;
            this.gridStoffe.ShowState = false;
            this.gridStoffe.Size = new System.Drawing.Size(482, 291);
            this.gridStoffe.TabIndex = 1;
            this.gridStoffe.Text = "evdaniaGrid1";
            this.gridStoffe.PropBag = resources.GetString("gridStoffe.PropBag");
            // 
            // ucNameKommentar1
            // 
            this.ucNameKommentar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.ucNameKommentar1.Location = new System.Drawing.Point(0, 25);
            this.ucNameKommentar1.Name = "ucNameKommentar1";
            this.ucNameKommentar1.Size = new System.Drawing.Size(723, 73);
            this.ucNameKommentar1.TabIndex = 22;
            // 
            // FrmEinzeleinleiter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(723, 570);
            this.Controls.Add(this.ucNameKommentar1);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmEinzeleinleiter";
            this.Text = "Einzeleinleiter";
            this.Controls.SetChildIndex(this.tabControl1, 0);
            this.Controls.SetChildIndex(this.ucNameKommentar1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabLage.ResumeLayout(false);
            this.tabLage.PerformLayout();
            this.tabHerkunft.ResumeLayout(false);
            this.tabHerkunft.PerformLayout();
            this.tabStoffe.ResumeLayout(false);
            this.panelTezgStoffe.ResumeLayout(false);
            this.panelTezgStoffe.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridTezgStoffe)).EndInit();
            this.panelStoffe.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridStoffe)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabLage;
        private System.Windows.Forms.TabPage tabHerkunft;
        private System.Windows.Forms.TabPage tabStoffe;
        private UCNameKommentar ucNameKommentar1;
        private Evdania.Gui.Forms.EvdaniaGrid gridStoffe;
        private Evdania.Gui.Forms.EvdaniaUserControl ucStrasse;
        private Evdania.Gui.Forms.EvdaniaUserControl ucHausnummer;
        private UCXYKoordinate ucxyKoordinate1;
        private System.Windows.Forms.Button btnTakeKnoten;
        private Evdania.Gui.Forms.EvdaniaUserControl ucHaltung;
        private Evdania.Gui.Forms.EvdaniaUserControl ucTeileinzugsgebiet;
        private Evdania.Gui.Forms.EvdaniaUserControl ucZeitmuster;
        private Evdania.Gui.Forms.EvdaniaUserControl ucZuordnungEzg;
        private Evdania.Gui.Forms.EvdaniaUserControl ucZuordngGesperrt;
        private Evdania.Gui.Forms.EvdaniaUserControl ucArt;
        private Evdania.Gui.Forms.EvdaniaUserControl ucZufluss;
        private Evdania.Gui.Forms.EvdaniaUserControl ucFaktor;
        private Evdania.Gui.Forms.EvdaniaUserControl ucGesamtflaeche;
        private Evdania.Gui.Forms.EvdaniaUserControl ucFrischwasserverbrauch;
        private Evdania.Gui.Forms.EvdaniaUserControl ucAbzug;
        private Evdania.Gui.Forms.EvdaniaUserControl ucAbrechnungszeitraum;
        private Evdania.Gui.Forms.EvdaniaUserControl ucFremdwasserzuschlag;
        private Evdania.Gui.Forms.EvdaniaUserControl ucStundenmittel;
        private Evdania.Gui.Forms.EvdaniaUserControl ucWasserverbrauch;
        private Evdania.Gui.Forms.EvdaniaUserControl ucEinwohner;
        private System.Windows.Forms.Label lblHerkFrischwasser;
        private System.Windows.Forms.Label lblHerkEinwohner;
        private System.Windows.Forms.Label lblHerkSiedlungstyp;
        private Evdania.Gui.Forms.EvdaniaUserControl ucZuflussModell;
        private Evdania.Gui.Forms.EvdaniaUserControl ucHerkunft;
        private System.Windows.Forms.Panel panelStoffe;
        private System.Windows.Forms.Panel panelTezgStoffe;
        private Evdania.Gui.Forms.EvdaniaGrid gridTezgStoffe;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Button cmdAutoposition;
        private UcZugeordneteGruppen ucZugeordneteGruppen1;
        private System.Windows.Forms.Label label1;
    }
}
