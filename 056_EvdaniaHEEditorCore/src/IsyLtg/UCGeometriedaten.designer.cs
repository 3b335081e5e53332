namespace Evdania.HE_Editor.Core.IsyLtg
{
    partial class UCGeometriedaten
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.BindingSource cPolygonTypeBindingSource;
        private System.Windows.Forms.ContextMenuStrip contextLoeschen;

        private System.Windows.Forms.ToolStripMenuItem löschenToolStripMenuItem;

        private System.Windows.Forms.BindingSource cRefListZuordnungListBindingSource_Polygonart;
        private System.Windows.Forms.ContextMenuStrip contextPolyKantePunkt;
        private System.Windows.Forms.ToolStripMenuItem punktLöschenToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextPolygonePolygon;

        private System.Windows.Forms.ToolStripMenuItem löschenToolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem kanteHinzufügenToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem amAnfangToolStripMenuItem1;

        private System.Windows.Forms.ToolStripMenuItem amEndeToolStripMenuItem1;
        private System.Windows.Forms.ContextMenuStrip contextPolyKante;
        private System.Windows.Forms.ToolStripMenuItem suchenToolStripMenuItem;

        private System.Windows.Forms.ToolStripMenuItem löschenToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem punktEinfügenToolStripMenuItem;
        private System.Windows.Forms.BindingSource cRefListZuordnungListBindingSource_Hoehengenauigkeitsstufe;
        private System.Windows.Forms.ContextMenuStrip contextPolygone;

        private System.Windows.Forms.ToolStripMenuItem polygonHinzufügenToolStripMenuItem;

        private System.Windows.Forms.ContextMenuStrip contextPunkte;
        private System.Windows.Forms.ToolStripMenuItem contextPunkteMenuItem1;
        private System.Windows.Forms.ContextMenuStrip contextKantenKante;
        private System.Windows.Forms.ToolStripMenuItem löschenToolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem punktEinfügenInKanteToolStripMenuItem1;
        private System.Windows.Forms.Label lblLaenge;
        private System.Windows.Forms.Label lblPolygonart;
        private System.Windows.Forms.Label lblHoehengenauigkeitsstufe;
        private System.Windows.Forms.BindingSource cRefListZuordnungListBindingSource_Lagegenauigkeitsstufe;
        private System.Windows.Forms.Label lblLagegenauigkeitsstufe;
        private System.Windows.Forms.Label lblPunktattributAbwasser;
        private System.Windows.Forms.ContextMenuStrip contextKanten;
        private System.Windows.Forms.ToolStripMenuItem contextKanteMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem contextKantenItem1;
        private System.Windows.Forms.ToolStripMenuItem linieAusZeichnungToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem punkteAusZeichnungToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem kreisbogenToolStripMenuItem;
        private System.Windows.Forms.Label lblPunkthoehe;
        private System.Windows.Forms.ContextMenuStrip contextUCGeometriedaten;
        private System.Windows.Forms.ToolStripMenuItem zeichnungAktualisierenToolStripMenuItem;
        private System.Windows.Forms.Label lblHochwert;
        private System.Windows.Forms.BindingSource cPunktTypeBindingSource;
        private System.Windows.Forms.BindingSource cRefListZuordnungListBindingSource_PunktattributAbwasser;
        private System.Windows.Forms.Label lblRechtswert;
        private System.Windows.Forms.TreeView treeGeometriedaten;
        private System.Windows.Forms.ComboBox comboPolygonart;
        private System.Windows.Forms.ComboBox comboPunktattributAbwasser;
        private System.Windows.Forms.ComboBox comboLagegenauigkeitsstufe;
        private System.Windows.Forms.ComboBox comboHoehengenauigkeitsstufe;
        private System.Windows.Forms.TextBox textLaenge;
        private System.Windows.Forms.TextBox textRechtswert;
        private System.Windows.Forms.TextBox textHochwert;
        private System.Windows.Forms.TextBox textPunkthoehe;
        private System.Windows.Forms.Button buttonPunktSuchen;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.BindingSource _DataSource;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCGeometriedaten));
            this.cPolygonTypeBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.contextLoeschen = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.löschenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cRefListZuordnungListBindingSource_Polygonart = new System.Windows.Forms.BindingSource(this.components);
            this.contextPolyKantePunkt = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.punktLöschenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextPolygonePolygon = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.löschenToolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.kanteHinzufügenToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.amAnfangToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.amEndeToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.contextPolyKante = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.suchenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.löschenToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.punktEinfügenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cRefListZuordnungListBindingSource_Hoehengenauigkeitsstufe = new System.Windows.Forms.BindingSource(this.components);
            this.contextPolygone = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.polygonHinzufügenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextPunkte = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextPunkteMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.contextKantenKante = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.löschenToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.punktEinfügenInKanteToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.lblLaenge = new System.Windows.Forms.Label();
            this.lblPolygonart = new System.Windows.Forms.Label();
            this.lblHoehengenauigkeitsstufe = new System.Windows.Forms.Label();
            this.cRefListZuordnungListBindingSource_Lagegenauigkeitsstufe = new System.Windows.Forms.BindingSource(this.components);
            this.lblLagegenauigkeitsstufe = new System.Windows.Forms.Label();
            this.lblPunktattributAbwasser = new System.Windows.Forms.Label();
            this.contextKanten = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextKanteMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.contextKantenItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.linieAusZeichnungToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.punkteAusZeichnungToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.kreisbogenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lblPunkthoehe = new System.Windows.Forms.Label();
            this.contextUCGeometriedaten = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.zeichnungAktualisierenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lblHochwert = new System.Windows.Forms.Label();
            this.cPunktTypeBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.cRefListZuordnungListBindingSource_PunktattributAbwasser = new System.Windows.Forms.BindingSource(this.components);
            this.lblRechtswert = new System.Windows.Forms.Label();
            this.treeGeometriedaten = new System.Windows.Forms.TreeView();
            this.comboPolygonart = new System.Windows.Forms.ComboBox();
            this.comboPunktattributAbwasser = new System.Windows.Forms.ComboBox();
            this.comboLagegenauigkeitsstufe = new System.Windows.Forms.ComboBox();
            this.comboHoehengenauigkeitsstufe = new System.Windows.Forms.ComboBox();
            this.textLaenge = new System.Windows.Forms.TextBox();
            this.textRechtswert = new System.Windows.Forms.TextBox();
            this.textHochwert = new System.Windows.Forms.TextBox();
            this.textPunkthoehe = new System.Windows.Forms.TextBox();
            this.buttonPunktSuchen = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.cPolygonTypeBindingSource)).BeginInit();
            this.contextLoeschen.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cRefListZuordnungListBindingSource_Polygonart)).BeginInit();
            this.contextPolyKantePunkt.SuspendLayout();
            this.contextPolygonePolygon.SuspendLayout();
            this.contextPolyKante.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cRefListZuordnungListBindingSource_Hoehengenauigkeitsstufe)).BeginInit();
            this.contextPolygone.SuspendLayout();
            this.contextPunkte.SuspendLayout();
            this.contextKantenKante.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cRefListZuordnungListBindingSource_Lagegenauigkeitsstufe)).BeginInit();
            this.contextKanten.SuspendLayout();
            this.contextUCGeometriedaten.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cPunktTypeBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cRefListZuordnungListBindingSource_PunktattributAbwasser)).BeginInit();
            this.SuspendLayout();
            // 
            // cPolygonTypeBindingSource
            // 
            this.cPolygonTypeBindingSource.DataSource = typeof(Evdania.Extran.Data.DataObjects.IsyGeomPolygonDO);
            // 
            // contextLoeschen
            // 
            this.contextLoeschen.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.löschenToolStripMenuItem});
            this.contextLoeschen.Name = "contextLoeschen";
            resources.ApplyResources(this.contextLoeschen, "contextLoeschen");
            this.contextLoeschen.Opening += new System.ComponentModel.CancelEventHandler(this.contextLoeschen_Opening);
            // 
            // löschenToolStripMenuItem
            // 
            this.löschenToolStripMenuItem.Name = "löschenToolStripMenuItem";
            resources.ApplyResources(this.löschenToolStripMenuItem, "löschenToolStripMenuItem");
            this.löschenToolStripMenuItem.Click += new System.EventHandler(this.löschenToolStripMenuItem_Click);
            // 
            // cRefListZuordnungListBindingSource_Polygonart
            // 
            this.cRefListZuordnungListBindingSource_Polygonart.DataSource = typeof(Evdania.Gui.Forms.IsyRefListZuordnungList);
            // 
            // contextPolyKantePunkt
            // 
            this.contextPolyKantePunkt.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.punktLöschenToolStripMenuItem});
            this.contextPolyKantePunkt.Name = "contextPolyKantePunkt";
            resources.ApplyResources(this.contextPolyKantePunkt, "contextPolyKantePunkt");
            this.contextPolyKantePunkt.Opening += new System.ComponentModel.CancelEventHandler(this.contextPolyKantePunkt_Opening);
            // 
            // punktLöschenToolStripMenuItem
            // 
            this.punktLöschenToolStripMenuItem.Name = "punktLöschenToolStripMenuItem";
            resources.ApplyResources(this.punktLöschenToolStripMenuItem, "punktLöschenToolStripMenuItem");
            this.punktLöschenToolStripMenuItem.Click += new System.EventHandler(this.punktLoeschenToolStripMenuItem_Click);
            // 
            // contextPolygonePolygon
            // 
            this.contextPolygonePolygon.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.löschenToolStripMenuItem4,
            this.kanteHinzufügenToolStripMenuItem1});
            this.contextPolygonePolygon.Name = "contextPolygonePolygon";
            resources.ApplyResources(this.contextPolygonePolygon, "contextPolygonePolygon");
            this.contextPolygonePolygon.Opening += new System.ComponentModel.CancelEventHandler(this.contextPolygonePolygon_Opening);
            // 
            // löschenToolStripMenuItem4
            // 
            this.löschenToolStripMenuItem4.Name = "löschenToolStripMenuItem4";
            resources.ApplyResources(this.löschenToolStripMenuItem4, "löschenToolStripMenuItem4");
            this.löschenToolStripMenuItem4.Click += new System.EventHandler(this.loeschenToolStripMenuItem_Polygon_Click);
            // 
            // kanteHinzufügenToolStripMenuItem1
            // 
            this.kanteHinzufügenToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.amAnfangToolStripMenuItem1,
            this.amEndeToolStripMenuItem1});
            this.kanteHinzufügenToolStripMenuItem1.Name = "kanteHinzufügenToolStripMenuItem1";
            resources.ApplyResources(this.kanteHinzufügenToolStripMenuItem1, "kanteHinzufügenToolStripMenuItem1");
            // 
            // amAnfangToolStripMenuItem1
            // 
            this.amAnfangToolStripMenuItem1.Name = "amAnfangToolStripMenuItem1";
            resources.ApplyResources(this.amAnfangToolStripMenuItem1, "amAnfangToolStripMenuItem1");
            this.amAnfangToolStripMenuItem1.Click += new System.EventHandler(this.amAnfangToolStripMenuItem_Click);
            // 
            // amEndeToolStripMenuItem1
            // 
            this.amEndeToolStripMenuItem1.Name = "amEndeToolStripMenuItem1";
            resources.ApplyResources(this.amEndeToolStripMenuItem1, "amEndeToolStripMenuItem1");
            this.amEndeToolStripMenuItem1.Click += new System.EventHandler(this.amEndeToolStripMenuItem_Click);
            // 
            // contextPolyKante
            // 
            this.contextPolyKante.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.suchenToolStripMenuItem,
            this.löschenToolStripMenuItem1,
            this.punktEinfügenToolStripMenuItem});
            this.contextPolyKante.Name = "contextPolyKante";
            resources.ApplyResources(this.contextPolyKante, "contextPolyKante");
            this.contextPolyKante.Opening += new System.ComponentModel.CancelEventHandler(this.contextPolyKante_Opening);
            // 
            // suchenToolStripMenuItem
            // 
            this.suchenToolStripMenuItem.Name = "suchenToolStripMenuItem";
            resources.ApplyResources(this.suchenToolStripMenuItem, "suchenToolStripMenuItem");
            this.suchenToolStripMenuItem.Click += new System.EventHandler(this.zeigenToolStripMenuItem_Click);
            // 
            // löschenToolStripMenuItem1
            // 
            this.löschenToolStripMenuItem1.Name = "löschenToolStripMenuItem1";
            resources.ApplyResources(this.löschenToolStripMenuItem1, "löschenToolStripMenuItem1");
            this.löschenToolStripMenuItem1.Click += new System.EventHandler(this.loeschenToolStripMenuItem1_Click);
            // 
            // punktEinfügenToolStripMenuItem
            // 
            this.punktEinfügenToolStripMenuItem.Name = "punktEinfügenToolStripMenuItem";
            resources.ApplyResources(this.punktEinfügenToolStripMenuItem, "punktEinfügenToolStripMenuItem");
            this.punktEinfügenToolStripMenuItem.Click += new System.EventHandler(this.punktEinfuegenToolStripMenuItem_Click);
            // 
            // cRefListZuordnungListBindingSource_Hoehengenauigkeitsstufe
            // 
            this.cRefListZuordnungListBindingSource_Hoehengenauigkeitsstufe.DataSource = typeof(Evdania.Gui.Forms.IsyRefListZuordnungList);
            // 
            // contextPolygone
            // 
            this.contextPolygone.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.polygonHinzufügenToolStripMenuItem});
            this.contextPolygone.Name = "contextPolygone";
            resources.ApplyResources(this.contextPolygone, "contextPolygone");
            this.contextPolygone.Opening += new System.ComponentModel.CancelEventHandler(this.contextPolygone_Opening);
            // 
            // polygonHinzufügenToolStripMenuItem
            // 
            this.polygonHinzufügenToolStripMenuItem.Name = "polygonHinzufügenToolStripMenuItem";
            resources.ApplyResources(this.polygonHinzufügenToolStripMenuItem, "polygonHinzufügenToolStripMenuItem");
            this.polygonHinzufügenToolStripMenuItem.Click += new System.EventHandler(this.polygonHinzufuegenToolStripMenuItem_Click);
            // 
            // contextPunkte
            // 
            this.contextPunkte.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextPunkteMenuItem1});
            this.contextPunkte.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextPunkte, "contextPunkte");
            this.contextPunkte.Opening += new System.ComponentModel.CancelEventHandler(this.contextPunkte_Opening);
            // 
            // contextPunkteMenuItem1
            // 
            this.contextPunkteMenuItem1.Name = "contextPunkteMenuItem1";
            resources.ApplyResources(this.contextPunkteMenuItem1, "contextPunkteMenuItem1");
            this.contextPunkteMenuItem1.Click += new System.EventHandler(this.contextPunkteMenuItem1_Click);
            // 
            // contextKantenKante
            // 
            this.contextKantenKante.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.löschenToolStripMenuItem3,
            this.punktEinfügenInKanteToolStripMenuItem1});
            this.contextKantenKante.Name = "contextKantenKante";
            resources.ApplyResources(this.contextKantenKante, "contextKantenKante");
            this.contextKantenKante.Opening += new System.ComponentModel.CancelEventHandler(this.contextKantenKante_Opening);
            // 
            // löschenToolStripMenuItem3
            // 
            this.löschenToolStripMenuItem3.Name = "löschenToolStripMenuItem3";
            resources.ApplyResources(this.löschenToolStripMenuItem3, "löschenToolStripMenuItem3");
            this.löschenToolStripMenuItem3.Click += new System.EventHandler(this.löschenToolStripMenuItem_Click);
            // 
            // punktEinfügenInKanteToolStripMenuItem1
            // 
            this.punktEinfügenInKanteToolStripMenuItem1.Name = "punktEinfügenInKanteToolStripMenuItem1";
            resources.ApplyResources(this.punktEinfügenInKanteToolStripMenuItem1, "punktEinfügenInKanteToolStripMenuItem1");
            this.punktEinfügenInKanteToolStripMenuItem1.Click += new System.EventHandler(this.punktEinfügenInKanteToolStripMenuItem1_Click);
            // 
            // lblLaenge
            // 
            resources.ApplyResources(this.lblLaenge, "lblLaenge");
            this.lblLaenge.Name = "lblLaenge";
            // 
            // lblPolygonart
            // 
            resources.ApplyResources(this.lblPolygonart, "lblPolygonart");
            this.lblPolygonart.Name = "lblPolygonart";
            // 
            // lblHoehengenauigkeitsstufe
            // 
            resources.ApplyResources(this.lblHoehengenauigkeitsstufe, "lblHoehengenauigkeitsstufe");
            this.lblHoehengenauigkeitsstufe.Name = "lblHoehengenauigkeitsstufe";
            // 
            // cRefListZuordnungListBindingSource_Lagegenauigkeitsstufe
            // 
            this.cRefListZuordnungListBindingSource_Lagegenauigkeitsstufe.DataSource = typeof(Evdania.Gui.Forms.IsyRefListZuordnungList);
            // 
            // lblLagegenauigkeitsstufe
            // 
            resources.ApplyResources(this.lblLagegenauigkeitsstufe, "lblLagegenauigkeitsstufe");
            this.lblLagegenauigkeitsstufe.Name = "lblLagegenauigkeitsstufe";
            // 
            // lblPunktattributAbwasser
            // 
            resources.ApplyResources(this.lblPunktattributAbwasser, "lblPunktattributAbwasser");
            this.lblPunktattributAbwasser.Name = "lblPunktattributAbwasser";
            // 
            // contextKanten
            // 
            this.contextKanten.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextKanteMenuItem1});
            this.contextKanten.Name = "contextKanten";
            resources.ApplyResources(this.contextKanten, "contextKanten");
            this.contextKanten.Opening += new System.ComponentModel.CancelEventHandler(this.contextKanten_Opening);
            // 
            // contextKanteMenuItem1
            // 
            this.contextKanteMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextKantenItem1,
            this.linieAusZeichnungToolStripMenuItem,
            this.punkteAusZeichnungToolStripMenuItem,
            this.kreisbogenToolStripMenuItem});
            this.contextKanteMenuItem1.Name = "contextKanteMenuItem1";
            resources.ApplyResources(this.contextKanteMenuItem1, "contextKanteMenuItem1");
            // 
            // contextKantenItem1
            // 
            this.contextKantenItem1.Name = "contextKantenItem1";
            resources.ApplyResources(this.contextKantenItem1, "contextKantenItem1");
            this.contextKantenItem1.Click += new System.EventHandler(this.contextKantenItem1_Click);
            // 
            // linieAusZeichnungToolStripMenuItem
            // 
            this.linieAusZeichnungToolStripMenuItem.Name = "linieAusZeichnungToolStripMenuItem";
            resources.ApplyResources(this.linieAusZeichnungToolStripMenuItem, "linieAusZeichnungToolStripMenuItem");
            this.linieAusZeichnungToolStripMenuItem.Click += new System.EventHandler(this.linieAusZeichnungToolStripMenuItem_Click);
            // 
            // punkteAusZeichnungToolStripMenuItem
            // 
            this.punkteAusZeichnungToolStripMenuItem.Name = "punkteAusZeichnungToolStripMenuItem";
            resources.ApplyResources(this.punkteAusZeichnungToolStripMenuItem, "punkteAusZeichnungToolStripMenuItem");
            this.punkteAusZeichnungToolStripMenuItem.Click += new System.EventHandler(this.punkteAusZeichnungToolStripMenuItem_Click);
            // 
            // kreisbogenToolStripMenuItem
            // 
            this.kreisbogenToolStripMenuItem.Name = "kreisbogenToolStripMenuItem";
            resources.ApplyResources(this.kreisbogenToolStripMenuItem, "kreisbogenToolStripMenuItem");
            this.kreisbogenToolStripMenuItem.Click += new System.EventHandler(this.kreisbogenToolStripMenuItem_Click);
            // 
            // lblPunkthoehe
            // 
            resources.ApplyResources(this.lblPunkthoehe, "lblPunkthoehe");
            this.lblPunkthoehe.Name = "lblPunkthoehe";
            // 
            // contextUCGeometriedaten
            // 
            this.contextUCGeometriedaten.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.zeichnungAktualisierenToolStripMenuItem});
            this.contextUCGeometriedaten.Name = "contextUCGeometriedaten";
            resources.ApplyResources(this.contextUCGeometriedaten, "contextUCGeometriedaten");
            this.contextUCGeometriedaten.MouseClick += new System.Windows.Forms.MouseEventHandler(this.contextUCGeometriedaten_MouseClick);
            // 
            // zeichnungAktualisierenToolStripMenuItem
            // 
            this.zeichnungAktualisierenToolStripMenuItem.Name = "zeichnungAktualisierenToolStripMenuItem";
            resources.ApplyResources(this.zeichnungAktualisierenToolStripMenuItem, "zeichnungAktualisierenToolStripMenuItem");
            // 
            // lblHochwert
            // 
            resources.ApplyResources(this.lblHochwert, "lblHochwert");
            this.lblHochwert.Name = "lblHochwert";
            // 
            // cPunktTypeBindingSource
            // 
            this.cPunktTypeBindingSource.DataSource = typeof(Evdania.Extran.Data.DataObjects.IsyGeomPunktDO);
            // 
            // cRefListZuordnungListBindingSource_PunktattributAbwasser
            // 
            this.cRefListZuordnungListBindingSource_PunktattributAbwasser.DataSource = typeof(Evdania.Gui.Forms.IsyRefListZuordnungList);
            // 
            // lblRechtswert
            // 
            resources.ApplyResources(this.lblRechtswert, "lblRechtswert");
            this.lblRechtswert.Name = "lblRechtswert";
            // 
            // treeGeometriedaten
            // 
            resources.ApplyResources(this.treeGeometriedaten, "treeGeometriedaten");
            this.treeGeometriedaten.Name = "treeGeometriedaten";
            this.treeGeometriedaten.NodeMouseHover += new System.Windows.Forms.TreeNodeMouseHoverEventHandler(this.treeGeometriedaten_NodeMouseHover);
            this.treeGeometriedaten.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeGeometriedaten_AfterSelect);
            // 
            // comboPolygonart
            // 
            this.comboPolygonart.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.cPolygonTypeBindingSource, "Polygonart", true));
            this.comboPolygonart.DataSource = this.cRefListZuordnungListBindingSource_Polygonart;
            this.comboPolygonart.DisplayMember = "WertBedeutung";
            this.comboPolygonart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboPolygonart.FormattingEnabled = true;
            resources.ApplyResources(this.comboPolygonart, "comboPolygonart");
            this.comboPolygonart.Name = "comboPolygonart";
            this.comboPolygonart.ValueMember = "ByteWert";
            this.comboPolygonart.DropDown += new System.EventHandler(this.comboDropDown);
            this.comboPolygonart.SelectedIndexChanged += new System.EventHandler(this.comboSelectedIndexChanged);
            // 
            // comboPunktattributAbwasser
            // 
            this.comboPunktattributAbwasser.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.cPunktTypeBindingSource, "PktattrAbw", true));
            this.comboPunktattributAbwasser.DataSource = this.cRefListZuordnungListBindingSource_PunktattributAbwasser;
            this.comboPunktattributAbwasser.DisplayMember = "WertBedeutung";
            this.comboPunktattributAbwasser.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboPunktattributAbwasser.FormattingEnabled = true;
            resources.ApplyResources(this.comboPunktattributAbwasser, "comboPunktattributAbwasser");
            this.comboPunktattributAbwasser.Name = "comboPunktattributAbwasser";
            this.comboPunktattributAbwasser.ValueMember = "Wert";
            this.comboPunktattributAbwasser.DropDown += new System.EventHandler(this.comboDropDown);
            this.comboPunktattributAbwasser.SelectedIndexChanged += new System.EventHandler(this.comboSelectedIndexChanged);
            this.comboPunktattributAbwasser.Leave += new System.EventHandler(this.comboPunktattributAbwasser_Leave);
            // 
            // comboLagegenauigkeitsstufe
            // 
            this.comboLagegenauigkeitsstufe.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.cPunktTypeBindingSource, "Lagegest", true));
            this.comboLagegenauigkeitsstufe.DataSource = this.cRefListZuordnungListBindingSource_Lagegenauigkeitsstufe;
            this.comboLagegenauigkeitsstufe.DisplayMember = "WertBedeutung";
            this.comboLagegenauigkeitsstufe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboLagegenauigkeitsstufe.FormattingEnabled = true;
            resources.ApplyResources(this.comboLagegenauigkeitsstufe, "comboLagegenauigkeitsstufe");
            this.comboLagegenauigkeitsstufe.Name = "comboLagegenauigkeitsstufe";
            this.comboLagegenauigkeitsstufe.ValueMember = "Int16Wert";
            this.comboLagegenauigkeitsstufe.DropDown += new System.EventHandler(this.comboDropDown);
            this.comboLagegenauigkeitsstufe.SelectedIndexChanged += new System.EventHandler(this.comboSelectedIndexChanged);
            // 
            // comboHoehengenauigkeitsstufe
            // 
            this.comboHoehengenauigkeitsstufe.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.cPunktTypeBindingSource, "Hoehengenst", true));
            this.comboHoehengenauigkeitsstufe.DataSource = this.cRefListZuordnungListBindingSource_Hoehengenauigkeitsstufe;
            this.comboHoehengenauigkeitsstufe.DisplayMember = "WertBedeutung";
            this.comboHoehengenauigkeitsstufe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboHoehengenauigkeitsstufe.FormattingEnabled = true;
            resources.ApplyResources(this.comboHoehengenauigkeitsstufe, "comboHoehengenauigkeitsstufe");
            this.comboHoehengenauigkeitsstufe.Name = "comboHoehengenauigkeitsstufe";
            this.comboHoehengenauigkeitsstufe.ValueMember = "Int16Wert";
            this.comboHoehengenauigkeitsstufe.DropDown += new System.EventHandler(this.comboDropDown);
            this.comboHoehengenauigkeitsstufe.SelectedIndexChanged += new System.EventHandler(this.comboSelectedIndexChanged);
            // 
            // textLaenge
            // 
            resources.ApplyResources(this.textLaenge, "textLaenge");
            this.textLaenge.Name = "textLaenge";
            this.textLaenge.ReadOnly = true;
            // 
            // textRechtswert
            // 
            this.textRechtswert.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.cPunktTypeBindingSource, "Rechtswert", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, null, "N3"));
            resources.ApplyResources(this.textRechtswert, "textRechtswert");
            this.textRechtswert.Name = "textRechtswert";
            this.textRechtswert.Leave += new System.EventHandler(this.textRechts_Leave);
            // 
            // textHochwert
            // 
            this.textHochwert.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.cPunktTypeBindingSource, "Hochwert", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, null, "N3"));
            resources.ApplyResources(this.textHochwert, "textHochwert");
            this.textHochwert.Name = "textHochwert";
            this.textHochwert.Leave += new System.EventHandler(this.textHoch_Leave);
            // 
            // textPunkthoehe
            // 
            this.textPunkthoehe.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.cPunktTypeBindingSource, "Punkthoehe", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, null, "N3"));
            resources.ApplyResources(this.textPunkthoehe, "textPunkthoehe");
            this.textPunkthoehe.Name = "textPunkthoehe";
            this.textPunkthoehe.Leave += new System.EventHandler(this.textHoehe_Leave);
            // 
            // buttonPunktSuchen
            // 
            resources.ApplyResources(this.buttonPunktSuchen, "buttonPunktSuchen");
            this.buttonPunktSuchen.Name = "buttonPunktSuchen";
            this.buttonPunktSuchen.Tag = "DoSetEnable";
            this.buttonPunktSuchen.UseVisualStyleBackColor = true;
            this.buttonPunktSuchen.Click += new System.EventHandler(this.buttonPunktSuchen_Click);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.buttonPunktSuchen);
            this.Controls.Add(this.textPunkthoehe);
            this.Controls.Add(this.textHochwert);
            this.Controls.Add(this.textRechtswert);
            this.Controls.Add(this.textLaenge);
            this.Controls.Add(this.comboHoehengenauigkeitsstufe);
            this.Controls.Add(this.comboLagegenauigkeitsstufe);
            this.Controls.Add(this.comboPunktattributAbwasser);
            this.Controls.Add(this.comboPolygonart);
            this.Controls.Add(this.lblLaenge);
            this.Controls.Add(this.lblPolygonart);
            this.Controls.Add(this.lblHoehengenauigkeitsstufe);
            this.Controls.Add(this.lblLagegenauigkeitsstufe);
            this.Controls.Add(this.lblPunktattributAbwasser);
            this.Controls.Add(this.lblPunkthoehe);
            this.Controls.Add(this.lblHochwert);
            this.Controls.Add(this.lblRechtswert);
            this.Controls.Add(this.treeGeometriedaten);
            this.Name = "UCGeometriedaten";
            this.Load += new System.EventHandler(this.UCGeometriedaten_Load);
            this.Enter += new System.EventHandler(this.UCGeometriedaten_Enter);
            this.Leave += new System.EventHandler(this.UCGeometriedaten_Leave);
            ((System.ComponentModel.ISupportInitialize)(this.cPolygonTypeBindingSource)).EndInit();
            this.contextLoeschen.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cRefListZuordnungListBindingSource_Polygonart)).EndInit();
            this.contextPolyKantePunkt.ResumeLayout(false);
            this.contextPolygonePolygon.ResumeLayout(false);
            this.contextPolyKante.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cRefListZuordnungListBindingSource_Hoehengenauigkeitsstufe)).EndInit();
            this.contextPolygone.ResumeLayout(false);
            this.contextPunkte.ResumeLayout(false);
            this.contextKantenKante.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cRefListZuordnungListBindingSource_Lagegenauigkeitsstufe)).EndInit();
            this.contextKanten.ResumeLayout(false);
            this.contextUCGeometriedaten.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cPunktTypeBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cRefListZuordnungListBindingSource_PunktattributAbwasser)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
