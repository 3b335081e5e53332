/*
 * Colours the network view by the active result database: Init enables the inputs only when a
 * result database is active and its result type is EXTRAN, and DoWork runs two SQL queries from
 * that result's configuration XML. Each node and pipe name is sorted into one of three colours
 * (HQ, HP or free surface), and every model object is matched to it by name. The combined
 * object-to-colour map goes to the network view in one call. Picker colours are loaded from
 * GipsEinstellungen in the constructor and written back whenever the form closes.
 */
using Evdania.Basestructures;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database;
using Evdania.Gips.Properties;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using Evdania.HE_Editor.Core.Coloring;
using Evdania.Viewer.ManagerInterface;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Evdania.Gips.LangzeitThemenplan.controls;

namespace Evdania.Gips
{
    /// <summary>
    /// Assistent, der es erlaubt die Haltungspläne automatisch mit den Farben 
    /// Einstau, Freispiegel und Überstau je nach Profilauslastung einzufärben.
    /// </summary>
    public class FrmDreifarbplanAssistent : FrmBasis
    {
        #region Felder

        /// <summary>
        /// Network model, used for the view, the node and pipe lists and pipe lookups by name.
        /// </summary>
        private ExtranSystem m_system;
        private readonly IViewerManagerEx m_viewerManager;
        /// <summary>
        /// Set only in Init once an active database is found; it stays null otherwise, and DoWork
        /// then returns at once.
        /// </summary>
        private ResultDatabase m_activeResult;
        
        /// <summary>
        /// Ansicht zum einfärben
        /// </summary>
        protected INetzansichtEinfaerben m_netzansicht;

        #endregion

        #region Konstruktor

        /// <summary>
        /// Instanziiert den Assistenten.
        /// </summary>
        /// <param name="system">Referenz auf das ExtranSystem</param>
        /// <param name="vInterface">Die InterviewerSchnittstelle</param>
        public FrmDreifarbplanAssistent(ExtranSystem system, IViewerManagerEx vInterface)
        {
            // Must run first, because InitColors and Init set the pickers, labels and buttons it
            // creates.
            InitializeComponent();
            m_system = system;
            m_viewerManager = vInterface;
            m_netzansicht = m_system.GetView() as INetzansichtEinfaerben;
            // Colours are loaded before Init, so the pickers show the saved values even when Init
            // disables the controls.
            InitColors();
            Init();
        }

        #endregion

        #region Hilfsmethoden

        /// <summary>
        /// Initalisieren
        /// </summary>
        private void Init()
        {
            // With no viewer manager or no active database there is nothing to colour, so the
            // inputs are disabled and lblHinweis is shown.
            if (m_viewerManager == null)
            {
                EnableControls(false);
                return;
            }
            if (string.IsNullOrEmpty(m_viewerManager.ActiveDatabase))
            {
                EnableControls(false);
                return;
            }
            // First throws InvalidOperationException when no list entry has the active file name;
            // the cast requires that entry to be a ResultDatabase.
            m_activeResult = (ResultDatabase)m_viewerManager.ResultDatabaseList.First(rdb => rdb.Dateiname == m_viewerManager.ActiveDatabase);
            lblModeErgebnis.Text = m_activeResult.ActiveResultType;
            lblDateiErgebnis.Text = Path.GetFileName(m_activeResult.Dateiname);
            // The labels are filled before this check, so the user sees which type caused the
            // disabling; ToUpper makes "Extran" or "extran" pass as well.
            if (m_activeResult.ActiveResultType.ToUpper() != "EXTRAN")
            {
                EnableControls(false);
                return;
            }
            EnableControls(true);
        }

        /// <summary>
        /// Toggles all inputs together and shows lblHinweis exactly when they are disabled.
        /// </summary>
        void EnableControls(bool bEnable)
        {
            groupBoxFarben.Enabled = bEnable;
            groupBoxHaltungenEinfaerben.Enabled = bEnable;
            chkSchaechteEinfaerben.Enabled = bEnable;
            lblHinweis.Visible = !bEnable;
            btnOk.Enabled = bEnable;
        }

        /// <summary>
        /// Runs on every close, including after OK, so picker changes persist however the form is
        /// left.
        /// </summary>
        private void FrmDreifarbplanAssistent_FormClosing(object sender, FormClosingEventArgs e)
        {
            SaveColors();
        }

        /// <summary>
        /// Initalisieren der Farben
        /// </summary>
        private void InitColors()
        {
            colpickerEinstau.ColorIndex = GipsEinstellungen.Settings.DreifarbPlan.FarbIndexEinstau;
            colpickerFreispiegel.ColorIndex = GipsEinstellungen.Settings.DreifarbPlan.FarbIndexFreispiegel;
            colpickerUeberstau.ColorIndex = GipsEinstellungen.Settings.DreifarbPlan.FarbIndexUeberstau;
            colpickerOhneErgebnis.ColorIndex = GipsEinstellungen.Settings.DreifarbPlan.FarbIndexOhneErgebnis;
        }

        /// <summary>
        /// Speichern der Farben
        /// </summary>
        private void SaveColors()
        {
            // The settings object is updated first; GipsEinstellungen.Save then stores it.
            GipsEinstellungen.Settings.DreifarbPlan.FarbIndexEinstau = colpickerEinstau.ColorIndex;
            GipsEinstellungen.Settings.DreifarbPlan.FarbIndexFreispiegel = colpickerFreispiegel.ColorIndex;
            GipsEinstellungen.Settings.DreifarbPlan.FarbIndexUeberstau = colpickerUeberstau.ColorIndex;
            GipsEinstellungen.Settings.DreifarbPlan.FarbIndexOhneErgebnis = colpickerOhneErgebnis.ColorIndex;
            GipsEinstellungen.Save();
        }

        /// <summary>
        /// DoWork uses the current picker values; Close then raises FormClosing, which saves them.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            DoWork();
            this.Close();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, which calls SaveColors a second time.
            SaveColors();
            this.Close();
        }

        /// <summary>
        /// Builds a name-to-colour map from the result SQL, then maps the network objects, giving
        /// objects with no result row the "without result" colour if that box is checked.
        /// </summary>
        private void DoWork()
        {
            // Null when Init returned early; btnOk is disabled in that case as well.
            if (m_activeResult == null)
                return;

            // sollte im Assistent nicht passieren, aber falls der Benutzer die Ergebnisdatenbank geschlossen hat
            if (!m_activeResult.DataBase.IsOpen)
            {
                MessageBox.Show("Die Ergebnisdatenbank ist nicht (mehr) offen.");
                return;
            }

            // Einfärben
            var colorHQ = new EvdaniaColorEx(colpickerUeberstau);
            var colorHP = new EvdaniaColorEx(colpickerEinstau);
            var colorFreispiegel = new EvdaniaColorEx(colpickerFreispiegel);
            var colorOhneErgebnis = new EvdaniaColorEx(colpickerOhneErgebnis);
            // Two XPath lookups into the active result configuration: one SQL text for nodes, one
            // for pipes; the columns below are read by position.
            XmlNode sqlNodeHe = m_activeResult.ActiveResultconfig.Config.SelectSingleNode(@"/Viewdefinition/DreiFarben/Knoten/SQL");
            XmlNode sqlNodeHg = m_activeResult.ActiveResultconfig.Config.SelectSingleNode(@"/Viewdefinition/DreiFarben/Kanten/SQL");

            // Keyed by object name; Dictionary.Add throws ArgumentException if a query returns the
            // same name twice.
            var jscDictSchaecht = new Dictionary<string, EvdaniaColor>();
            var jscDictHaltung = new Dictionary<string, EvdaniaColor>();

            // Names of nodes classed as HQ; the pipe pass reads it to decide between HQ and HP.
            var ListHQ = new List<string>();
            // Schächte
            var hmEinfaerben = new Dictionary<ModellObjektDO, EvdaniaColor>();
            // Node rows: column 0 is the name, columns 2 and 3 are the values tested below.
            DbCommand cmdKnoten = m_activeResult.DataBase.NewCommand(sqlNodeHe.InnerText);
            using (DbDataReader rdr = m_activeResult.DataBase.ReadSelect(cmdKnoten))
            {
                while (rdr.Read())
                {
                    string name = rdr.GetString(0);
                    // die für Einfärbung erforderlichen Werte
                    EvdaniaColor color;
                    // Column 3 has priority over column 2: a row (col2 0.4, col3 0.1) gives
                    // colorHQ and enters ListHQ, (0.4, 0) gives colorHP, and (0, 0) or negative
                    // values give colorFreispiegel.
                    if (rdr.GetDouble(3) > 0)
                    {
                        ListHQ.Add(name);
                        color = colorHQ;
                    }
                    else if (rdr.GetDouble(2) > 0)    // HP
                    {
                        color = colorHP;
                    }
                    else
                    {
                        color = colorFreispiegel;
                    }
                    jscDictSchaecht.Add(name, color);
                }
                rdr.Close();
            }

            // The node query above runs even when this box is unchecked, because ListHQ is still
            // needed for pipes.
            if (chkSchaechteEinfaerben.Checked)
            {
                // Iterates the model nodes, not the result rows, so rows without a matching node
                // are ignored.
                foreach (KnotenDO knoten in m_system.GetList<KnotenDO>())
                {
                    if (!jscDictSchaecht.TryGetValue(knoten.Name, out EvdaniaColor color))
                    {
                        // The checkbox gates objects without a result; those with one are always added.
                        if (chkOhneErgebnis.Checked)
                            hmEinfaerben.Add(knoten, colorOhneErgebnis);
                        continue;
                    }
                    hmEinfaerben.Add(knoten, color);
                }
            }

            // Haltungen
            if (chkHaltungenEinfaerben.Checked)
            {
                // Pipe rows: column 0 is the name, columns 1 and 2 are the values tested per side,
                // and column 3 is read as Int16.
                DbCommand cmdHaltung = m_activeResult.DataBase.NewCommand(sqlNodeHg.InnerText);
                using (DbDataReader rdr = m_activeResult.DataBase.ReadSelect(cmdHaltung))
                {
                    while (rdr.Read())
                    {
                        // Rows with a column 3 value of 1 are skipped, and those pipes then fall
                        // through to colorOhneErgebnis below (if checked).
                        if (rdr.GetInt16(3) == 1)
                            continue;

                        // die für Einfärbung erforderlichen Werte
                        string name = rdr.GetString(0);
                        EvdaniaColor color;
                        // rbRohrsohleOben selects column 1 with SchachtOben, otherwise column 2
                        // with SchachtUnten. Example (upper side): column 1 = 0.2 and SchachtOben
                        // "S1" in ListHQ gives colorHQ; S1 not in ListHQ gives colorHP; column 1 =
                        // 0 gives colorFreispiegel.
                        if (rbRohrsohleOben.Checked)
                        {
                            if (rdr.GetDouble(1) > 0)
                            {
                                // One lookup per row; a pipe not found by name, or one without an
                                // upper node, falls back to colorHP.
                                RohrDO rohr = m_system.GetByName<RohrDO>(name);
                                if (rohr != null && !string.IsNullOrEmpty(rohr.SchachtOben))
                                {
                                    // List.Contains scans ListHQ linearly for every pipe with a
                                    // value above zero.
                                    if (ListHQ.Contains(rohr.SchachtOben))
                                        color = colorHQ;
                                    else
                                        color = colorHP;
                                }
                                else
                                    color = colorHP;
                            }
                            else
                                color = colorFreispiegel;
                        }
                        else
                        {
                            if (rdr.GetDouble(2) > 0)
                            {
                                // Mirror of the upper-side branch, using the lower node instead.
                                RohrDO rohr = m_system.GetByName<RohrDO>(name);
                                if (rohr != null && !string.IsNullOrEmpty(rohr.SchachtUnten))
                                {
                                    if (ListHQ.Contains(rohr.SchachtUnten))
                                        color = colorHQ;
                                    else
                                        color = colorHP;
                                }
                                else
                                    color = colorHP;
                            }
                            else
                                color = colorFreispiegel;
                        }
                        // Same duplicate-name rule as for nodes: a repeated name makes Add throw.
                        jscDictHaltung.Add(name, color);
                    }
                    rdr.Close();
                }
                // Pipes with no row, including those skipped by the column 3 flag, get
                // colorOhneErgebnis only while chkOhneErgebnis is checked.
                foreach (RohrDO rohr in m_system.GetList<RohrDO>())
                {
                    if (!jscDictHaltung.TryGetValue(rohr.Name, out EvdaniaColor color))
                    {
                        if (chkOhneErgebnis.Checked)
                            hmEinfaerben.Add(rohr, colorOhneErgebnis);
                        continue;
                    }
                    hmEinfaerben.Add(rohr, color);
                }
            }
            // Nodes and pipes go in one map; it is empty when neither object type is selected or
            // no object has a colour.
            m_netzansicht.Einfaerben(hmEinfaerben);
        }

        /// <summary>
        /// Sets the pickers only; the values are stored when the form closes.
        /// </summary>
        private void btnDefaultColor_Click(object sender, EventArgs e)
        {
            colpickerUeberstau.ColorIndex = 1;
            colpickerEinstau.ColorIndex = 2;
            colpickerFreispiegel.ColorIndex = 3;
            colpickerOhneErgebnis.ColorIndex = 8;
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            // Opens the help topic for this assistant.
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_Gesamt.GipsDreifarbplan);
        }
        #endregion

        #region Vom Windows-Formular-Designer generierter Code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds designer-created components and is released only when disposing is
            // true.
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private IContainer components;
        private GroupBox groupBoxFarben;
        private CheckBox chkOhneErgebnis;
        private Label lblUberstau;
        private Label lblFreispiegel;
        private Label lblEinstau;
        private Panel panel3;
        private CtrlColorPicker2 colpickerOhneErgebnis;
        private Panel panel2;
        private CtrlColorPicker2 colpickerEinstau;
        private Panel panel1;
        private CtrlColorPicker2 colpickerFreispiegel;
        private Panel panelColorPicker;
        private CtrlColorPicker2 colpickerUeberstau;
        /// <summary>
        /// Both object checkboxes, chkOhneErgebnis and rbRohrsohleOben start checked, as set in
        /// InitializeComponent.
        /// </summary>
        private CheckBox chkSchaechteEinfaerben;
        private GroupBox groupBoxHaltungenEinfaerben;
        private RadioButton rbRohrsohleUnten;
        private RadioButton rbRohrsohleOben;
        private CheckBox chkHaltungenEinfaerben;
        private Button btnHelp;
        private Button btnClose;
        private Button btnOk;
        private Label lblDatei;
        private Label lblArt;
        private Label lblDateiErgebnis;
        private Label lblModeErgebnis;
        private Label lblBezugspunkt;
        private Label lblHinweis;
        private Button btnDefaultColor;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDreifarbplanAssistent));
            this.groupBoxFarben = new System.Windows.Forms.GroupBox();
            this.chkOhneErgebnis = new System.Windows.Forms.CheckBox();
            this.lblUberstau = new System.Windows.Forms.Label();
            this.lblFreispiegel = new System.Windows.Forms.Label();
            this.lblEinstau = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.colpickerOhneErgebnis = new Evdania.Gips.LangzeitThemenplan.controls.CtrlColorPicker2();
            this.panel2 = new System.Windows.Forms.Panel();
            this.colpickerEinstau = new Evdania.Gips.LangzeitThemenplan.controls.CtrlColorPicker2();
            this.panel1 = new System.Windows.Forms.Panel();
            this.colpickerFreispiegel = new Evdania.Gips.LangzeitThemenplan.controls.CtrlColorPicker2();
            this.panelColorPicker = new System.Windows.Forms.Panel();
            this.colpickerUeberstau = new Evdania.Gips.LangzeitThemenplan.controls.CtrlColorPicker2();
            this.chkSchaechteEinfaerben = new System.Windows.Forms.CheckBox();
            this.groupBoxHaltungenEinfaerben = new System.Windows.Forms.GroupBox();
            this.lblBezugspunkt = new System.Windows.Forms.Label();
            this.rbRohrsohleUnten = new System.Windows.Forms.RadioButton();
            this.rbRohrsohleOben = new System.Windows.Forms.RadioButton();
            this.chkHaltungenEinfaerben = new System.Windows.Forms.CheckBox();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.lblDatei = new System.Windows.Forms.Label();
            this.lblArt = new System.Windows.Forms.Label();
            this.lblDateiErgebnis = new System.Windows.Forms.Label();
            this.lblModeErgebnis = new System.Windows.Forms.Label();
            this.lblHinweis = new System.Windows.Forms.Label();
            this.btnDefaultColor = new System.Windows.Forms.Button();
            this.groupBoxFarben.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelColorPicker.SuspendLayout();
            this.groupBoxHaltungenEinfaerben.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxFarben
            // 
            resources.ApplyResources(this.groupBoxFarben, "groupBoxFarben");
            this.groupBoxFarben.Controls.Add(this.chkOhneErgebnis);
            this.groupBoxFarben.Controls.Add(this.lblUberstau);
            this.groupBoxFarben.Controls.Add(this.lblFreispiegel);
            this.groupBoxFarben.Controls.Add(this.lblEinstau);
            this.groupBoxFarben.Controls.Add(this.panel3);
            this.groupBoxFarben.Controls.Add(this.panel2);
            this.groupBoxFarben.Controls.Add(this.panel1);
            this.groupBoxFarben.Controls.Add(this.panelColorPicker);
            this.groupBoxFarben.Name = "groupBoxFarben";
            this.groupBoxFarben.TabStop = false;
            // 
            // chkOhneErgebnis
            // 
            resources.ApplyResources(this.chkOhneErgebnis, "chkOhneErgebnis");
            this.chkOhneErgebnis.Checked = true;
            this.chkOhneErgebnis.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkOhneErgebnis.Name = "chkOhneErgebnis";
            this.chkOhneErgebnis.UseVisualStyleBackColor = true;
            // 
            // lblUberstau
            // 
            resources.ApplyResources(this.lblUberstau, "lblUberstau");
            this.lblUberstau.Name = "lblUberstau";
            // 
            // lblFreispiegel
            // 
            resources.ApplyResources(this.lblFreispiegel, "lblFreispiegel");
            this.lblFreispiegel.Name = "lblFreispiegel";
            // 
            // lblEinstau
            // 
            resources.ApplyResources(this.lblEinstau, "lblEinstau");
            this.lblEinstau.Name = "lblEinstau";
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Controls.Add(this.colpickerOhneErgebnis);
            this.panel3.Name = "panel3";
            // 
            // colpickerOhneErgebnis
            // 
            this.colpickerOhneErgebnis.ButtonLocation = new System.Drawing.Point(0, 0);
            this.colpickerOhneErgebnis.ButtonSize = new System.Drawing.Size(46, 21);
            this.colpickerOhneErgebnis.ByLayer = false;
            this.colpickerOhneErgebnis.EvdaniaColor = null;
            resources.ApplyResources(this.colpickerOhneErgebnis, "colpickerOhneErgebnis");
            this.colpickerOhneErgebnis.Name = "colpickerOhneErgebnis";
            this.colpickerOhneErgebnis.ShowACITab = true;
            this.colpickerOhneErgebnis.ShowTrueColorTab = false;
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.colpickerEinstau);
            this.panel2.Name = "panel2";
            // 
            // colpickerEinstau
            // 
            this.colpickerEinstau.ButtonLocation = new System.Drawing.Point(0, 0);
            this.colpickerEinstau.ButtonSize = new System.Drawing.Size(46, 21);
            this.colpickerEinstau.ByLayer = false;
            this.colpickerEinstau.EvdaniaColor = null;
            resources.ApplyResources(this.colpickerEinstau, "colpickerEinstau");
            this.colpickerEinstau.Name = "colpickerEinstau";
            this.colpickerEinstau.ShowACITab = true;
            this.colpickerEinstau.ShowTrueColorTab = false;
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.colpickerFreispiegel);
            this.panel1.Name = "panel1";
            // 
            // colpickerFreispiegel
            // 
            this.colpickerFreispiegel.ButtonLocation = new System.Drawing.Point(0, 0);
            this.colpickerFreispiegel.ButtonSize = new System.Drawing.Size(46, 21);
            this.colpickerFreispiegel.ByLayer = false;
            this.colpickerFreispiegel.EvdaniaColor = null;
            resources.ApplyResources(this.colpickerFreispiegel, "colpickerFreispiegel");
            this.colpickerFreispiegel.Name = "colpickerFreispiegel";
            this.colpickerFreispiegel.ShowACITab = true;
            this.colpickerFreispiegel.ShowTrueColorTab = false;
            // 
            // panelColorPicker
            // 
            resources.ApplyResources(this.panelColorPicker, "panelColorPicker");
            this.panelColorPicker.Controls.Add(this.colpickerUeberstau);
            this.panelColorPicker.Name = "panelColorPicker";
            // 
            // colpickerUeberstau
            // 
            this.colpickerUeberstau.ButtonLocation = new System.Drawing.Point(0, 0);
            this.colpickerUeberstau.ButtonSize = new System.Drawing.Size(46, 21);
            this.colpickerUeberstau.ByLayer = false;
            this.colpickerUeberstau.EvdaniaColor = null;
            resources.ApplyResources(this.colpickerUeberstau, "colpickerUeberstau");
            this.colpickerUeberstau.Name = "colpickerUeberstau";
            this.colpickerUeberstau.ShowACITab = true;
            this.colpickerUeberstau.ShowTrueColorTab = false;
            // 
            // chkSchaechteEinfaerben
            // 
            resources.ApplyResources(this.chkSchaechteEinfaerben, "chkSchaechteEinfaerben");
            this.chkSchaechteEinfaerben.Checked = true;
            this.chkSchaechteEinfaerben.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSchaechteEinfaerben.Name = "chkSchaechteEinfaerben";
            this.chkSchaechteEinfaerben.UseVisualStyleBackColor = true;
            // 
            // groupBoxHaltungenEinfaerben
            // 
            resources.ApplyResources(this.groupBoxHaltungenEinfaerben, "groupBoxHaltungenEinfaerben");
            this.groupBoxHaltungenEinfaerben.Controls.Add(this.lblBezugspunkt);
            this.groupBoxHaltungenEinfaerben.Controls.Add(this.rbRohrsohleUnten);
            this.groupBoxHaltungenEinfaerben.Controls.Add(this.rbRohrsohleOben);
            this.groupBoxHaltungenEinfaerben.Controls.Add(this.chkHaltungenEinfaerben);
            this.groupBoxHaltungenEinfaerben.Name = "groupBoxHaltungenEinfaerben";
            this.groupBoxHaltungenEinfaerben.TabStop = false;
            // 
            // lblBezugspunkt
            // 
            resources.ApplyResources(this.lblBezugspunkt, "lblBezugspunkt");
            this.lblBezugspunkt.Name = "lblBezugspunkt";
            // 
            // rbRohrsohleUnten
            // 
            resources.ApplyResources(this.rbRohrsohleUnten, "rbRohrsohleUnten");
            this.rbRohrsohleUnten.Name = "rbRohrsohleUnten";
            this.rbRohrsohleUnten.UseVisualStyleBackColor = true;
            // 
            // rbRohrsohleOben
            // 
            resources.ApplyResources(this.rbRohrsohleOben, "rbRohrsohleOben");
            this.rbRohrsohleOben.Checked = true;
            this.rbRohrsohleOben.Name = "rbRohrsohleOben";
            this.rbRohrsohleOben.TabStop = true;
            this.rbRohrsohleOben.UseVisualStyleBackColor = true;
            // 
            // chkHaltungenEinfaerben
            // 
            resources.ApplyResources(this.chkHaltungenEinfaerben, "chkHaltungenEinfaerben");
            this.chkHaltungenEinfaerben.Checked = true;
            this.chkHaltungenEinfaerben.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkHaltungenEinfaerben.Name = "chkHaltungenEinfaerben";
            this.chkHaltungenEinfaerben.UseVisualStyleBackColor = true;
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // lblDatei
            // 
            resources.ApplyResources(this.lblDatei, "lblDatei");
            this.lblDatei.Name = "lblDatei";
            // 
            // lblArt
            // 
            resources.ApplyResources(this.lblArt, "lblArt");
            this.lblArt.Name = "lblArt";
            // 
            // lblDateiErgebnis
            // 
            resources.ApplyResources(this.lblDateiErgebnis, "lblDateiErgebnis");
            this.lblDateiErgebnis.Name = "lblDateiErgebnis";
            // 
            // lblModeErgebnis
            // 
            resources.ApplyResources(this.lblModeErgebnis, "lblModeErgebnis");
            this.lblModeErgebnis.Name = "lblModeErgebnis";
            // 
            // lblHinweis
            // 
            resources.ApplyResources(this.lblHinweis, "lblHinweis");
            this.lblHinweis.ForeColor = System.Drawing.Color.FromArgb(((byte)(192)), ((byte)(0)), ((byte)(0)));
            this.lblHinweis.Name = "lblHinweis";
            // 
            // btnDefaultColor
            // 
            resources.ApplyResources(this.btnDefaultColor, "btnDefaultColor");
            this.btnDefaultColor.Name = "btnDefaultColor";
            this.btnDefaultColor.UseVisualStyleBackColor = true;
            this.btnDefaultColor.Click += new System.EventHandler(this.btnDefaultColor_Click);
            // 
            // FrmDreifarbplanAssistent
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnDefaultColor);
            this.Controls.Add(this.lblHinweis);
            this.Controls.Add(this.lblDatei);
            this.Controls.Add(this.lblArt);
            this.Controls.Add(this.lblDateiErgebnis);
            this.Controls.Add(this.lblModeErgebnis);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.groupBoxHaltungenEinfaerben);
            this.Controls.Add(this.chkSchaechteEinfaerben);
            this.Controls.Add(this.groupBoxFarben);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FrmDreifarbplanAssistent";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmDreifarbplanAssistent_FormClosing);
            this.groupBoxFarben.ResumeLayout(false);
            this.groupBoxFarben.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panelColorPicker.ResumeLayout(false);
            this.groupBoxHaltungenEinfaerben.ResumeLayout(false);
            this.groupBoxHaltungenEinfaerben.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
