/*
 * Shows and edits a rain gauge entity in a tabbed dialog and lists what refers to it. Two string
 * tables are filled from the entity's ListRefs: FlaecheDO references with Name and Haltung go into
 * `grid`, and AussengebietDO references with Name and Schacht go into `gridAg`. Each table has a
 * count label. The tables are rebuilt in three cases: at Init, when the record position changes,
 * and when a rename finishes. A rename is signalled as "$StartRename$" followed by "Name", and the
 * `inRename` flag links the two. While the form is open it listens to PropertyChanged on every
 * FlaecheDO, so that unassigning areas or outside edits refresh the list. The assignment check
 * runs in Init when IsFogPro is set, otherwise when the form closes.
 */
namespace Evdania.HE_Editor.Core
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Windows.Forms;

    using Evdania.Business.Framework;
    using Evdania.Extran.Data.DataObjects;
    using Evdania.Gui.Controls;
    using Evdania.HE_Editor.Core.Properties;
    using Evdania.Gui.Forms;
    /// <summary>
    /// The members currentEntity, ExtranSystem and the overridden hooks are inherited from the base
    /// class chain.
    /// </summary>
    public class FrmRegenschreiber : ObjectRegenschreiberDO
    {
        /// <summary>
        /// Backing table for `grid`, with one string row per referencing FlaecheDO.
        /// </summary>
        private DataTable tableFlaechen;
        /// <summary>
        /// Backing table for `gridAg`, with one string row per referencing AussengebietDO.
        /// </summary>
        private DataTable tableFlaechenAg;

        /* Ein Rename wird in zwei Schritten (dierekt hintereinander) ausgelöst: 
         * einmal durch "StartRename" und dann durch das Ändern des Objektnamens
         */
        bool inRename = false;

        /// <summary>
        /// Owns the designer components and is disposed in Dispose.
        /// </summary>
        private IContainer components;
        private BindingSource regenschreiberDOBindingSource;
        private UCNameKommentar ucNameKommentar1;
        private EvdaniaUserControl ucZKoord;
        private Label lblFlaechen;
        private UCXYKoordinate ucxyKoordinate1;
        /// <summary>
        /// Despite its name, this field holds the TabControl with the three pages.
        /// </summary>
        private TabControl btnZuordngLoeschenAg;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private Button btnZuordngLoeschen;
        private C1.Win.TrueDBGrid.C1TrueDBGrid grid;
        private TabPage tabPage3;
        private C1.Win.TrueDBGrid.C1TrueDBGrid gridAg;
        private EvdaniaUserControl ucFlaecheGes;
        private EvdaniaUserControl ucFlaecheUndurchl;
        private EvdaniaUserControl ucFlaecheDurchl;
        private EvdaniaUserControl ucStation;
        private Label lblAussengebiete;
        private EvdaniaUserControl ucFlaecheAg;
        private EvdaniaRefLabel_Unit evdaniaRefLabel_Unit1;
        private EvdaniaRefLabel_Name evdaniaRefLabel_Name2;
        private EvdaniaRefLabel_Name evdaniaRefLabel_Name1;
        private EvdaniaRefLabel_Unit evdaniaRefLabel_Unit4;
        private EvdaniaRefLabel_Unit evdaniaRefLabel_Unit3;
        private EvdaniaRefLabel_Unit evdaniaRefLabel_Unit2;
        private EvdaniaRefLabel_Name evdaniaRefLabel_Name5;
        private EvdaniaRefLabel_Name evdaniaRefLabel_Name4;
        private EvdaniaRefLabel_Name evdaniaRefLabel_Name3;
        private EvdaniaRefLabel_Unit evdaniaRefLabel_Unit5;
        private EvdaniaRefLabel_Name evdaniaRefLabel_Name6;

        public FrmRegenschreiber() => this.InitializeComponent();

        #region Event-Handler

        protected override void Init()
        {
            base.Init();
            this.tableFlaechen = new DataTable();
            // The column names come from resources, and btnZuordngLoeschen_Click reads the area
            // name back by Resources.Flaechen, so both places must use the same key.
            this.tableFlaechen.Columns.Add(Resources.Flaechen).DataType = Type.GetType("System.String");
            this.tableFlaechen.Columns.Add(Resources.Haltungen).DataType = Type.GetType("System.String");

            this.tableFlaechenAg = new DataTable();
            this.tableFlaechenAg.Columns.Add(Resources.Aussengebiete).DataType = Type.GetType("System.String");
            this.tableFlaechenAg.Columns.Add(Resources.Schaechte).DataType = Type.GetType("System.String");

            // The grids are bound only when an entity exists; without one, the area grid and its
            // delete button are disabled.
            if(this.currentEntity != null)
            {
                this.grid.Enabled = true;
                this.grid.DataSource = this.tableFlaechen;
                // The DataSource is set before filling, so the rows added by GetListeFlaechen show
                // up in the bound grid.
                this.GetListeFlaechen();

                this.gridAg.Enabled = true;
                this.gridAg.DataSource = this.tableFlaechenAg;
                this.GetFlaechenAussengebiete();
            }
            else
            {
                this.grid.Enabled = false;
                this.btnZuordngLoeschen.Enabled = false;
            }
                        
            if(this.currentEntity is RegenschreiberDO regenschreiberDO)
            {
                // Refreshes the entity's statistics once the form has its entity.
                regenschreiberDO.InitStatistik();
            }

            if(EditorManager.Manager.IsFogPro)
            {
                // With IsFogPro the assignment check runs here at open; otherwise FormClosing runs
                // it.
                this.CheckRegenschreiberZuordnungen();
            }
        }

        protected override void FrmObjektdialog_Load(object sender, System.EventArgs e)
        {
            base.FrmObjektdialog_Load(sender, e);

            if(this.Modal)
            {
                // In a modal dialog the coordinate control's set button is turned off.
                this.ucxyKoordinate1.DisableSetButton();
            }
        }

        protected override void OnDataSourcePositionChanged(ref bool bSetLastPosition)
        {
            base.OnDataSourcePositionChanged(ref bSetLastPosition);

            // Clears a rename that was started but never completed, so the flag cannot carry over
            // to the next record.
            this.inRename = false;

            // Flächenliste
            this.GetListeFlaechen();
            // Both lists belong to the record now shown, so both are rebuilt after every position
            // change.
            this.GetFlaechenAussengebiete();

            if(this.currentEntity is RegenschreiberDO regenschreiberDO)
            {
                regenschreiberDO.InitStatistik();
            }
        }

        protected override void OnEntityPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnEntityPropertyChanged(sender, e);

            // A rename arrives as two notifications in a row: first "$StartRename$" sets the flag,
            // then "Name" clears it and rebuilds the lists once. A "Name" change without the flag
            // does nothing here.
            if(e.PropertyName == "$StartRename$")
            {
                this.inRename = true;
            }
            else if(e.PropertyName == "Name" && this.inRename)
            {
                this.inRename = false;

                // Flächenliste                
                this.GetListeFlaechen();
                this.GetFlaechenAussengebiete();
            }
        }

        #endregion

        private void GetFlaechenAussengebiete()
        {
            // Binding is suspended while the table is cleared and refilled, so the grid does not
            // react to each single row change.
            this.gridAg.SuspendBinding();

            // Flächen löschen
            this.tableFlaechenAg.Rows.Clear();

            if(this.currentEntity != null)
            {
                // Flächen hinzufügen
                foreach(BusinessEntity entity in this.currentEntity.ListRefs)
                {
                    // Other kinds of entries in ListRefs are skipped.
                    if(entity is AussengebietDO)
                    {
                        DataRow newRow = this.tableFlaechenAg.NewRow();
                        newRow[0] = (entity as AussengebietDO).Name;
                        newRow[1] = (entity as AussengebietDO).Schacht;
                        this.tableFlaechenAg.Rows.Add(newRow);
                    }
                }
            }

            this.gridAg.ResumeBinding();

            // Beschriftung anpassen
            if(this.tableFlaechenAg.Rows.Count == 0)
            {
                this.lblAussengebiete.Text = Resources.AnzReferenzierendeAgKeins;
            }
            else if(this.tableFlaechenAg.Rows.Count == 1)
            {
                this.lblAussengebiete.Text = Resources.AnzReferenzierendeAgEins;
            }
            else
            {
                this.lblAussengebiete.Text = string.Format(Resources.AnzReferenzierendeAgMehrere, this.tableFlaechenAg.Rows.Count.ToString());
            }
        }

        private void GetListeFlaechen()
        {
            this.grid.SuspendBinding();

            // Flächen löschen
            this.tableFlaechen.Rows.Clear();

            if(this.currentEntity != null)
            {
                // Flächen hinzufügen
                foreach(IBusinessEntity entity in this.currentEntity.ListRefs)
                {
                    if(entity is FlaecheDO)
                    {
                        DataRow newRow = this.tableFlaechen.NewRow();
                        newRow[0] = (entity as FlaecheDO).Name;
                        newRow[1] = (entity as FlaecheDO).Haltung;
                        this.tableFlaechen.Rows.Add(newRow);
                    }
                }
            }

            this.grid.ResumeBinding();

            // Beschriftung anpassen
            if(this.tableFlaechen.Rows.Count == 0)
            {
                this.lblFlaechen.Text = Resources.AnzReferenzierendeFlaecheKeine;
            }
            else if(this.tableFlaechen.Rows.Count == 1)
            {
                this.lblFlaechen.Text = Resources.AnzReferenzierendeFlaecheEine;
            }
            else
            {
                this.lblFlaechen.Text = string.Format(Resources.AnzReferenzierendeFlaecheMehrere, this.tableFlaechen.Rows.Count.ToString());
            }

            // The refill may drop the selected rows, so the delete button state is evaluated
            // again.
            this.SetButtonZuordngLoeschenEnable();
        }

        private void btnZuordngLoeschen_Click(object sender, EventArgs e)
        {
            // The currency manager maps the selected row indexes of the grid to DataRowViews of
            // tableFlaechen.
            CurrencyManager cm = (CurrencyManager)this.BindingContext[this.grid.DataSource, this.grid.DataMember];

            // Matches are collected before any change, because setting Regenschreiber raises
            // PropertyChanged. That calls GetListeFlaechen, which clears and rebuilds
            // tableFlaechen and would invalidate the row indexes still being read.
            var flaechenToChange = new System.Collections.Generic.List<FlaecheDO>();

            // alle markierten FLächen einsammeln, bei denen der text stimmt
            foreach(int row in this.grid.SelectedRows)
            {
                // die aktuelle Zeile aus der Listendarstellung holen
                var rowLine = ((DataRowView)cm.List[row]).Row;
                FlaecheDO fl = this.ExtranSystem.GetByName<FlaecheDO>(rowLine[Resources.Flaechen].ToString());
                // An area is unassigned only if it is found by name and its Regenschreiber string
                // equals this entity's name; other rows are ignored.
                if(fl != null && fl.Regenschreiber != null && fl.Regenschreiber.Equals(this.currentEntity.Name))
                {
                    flaechenToChange.Add(fl);
                }
            }

            foreach(var fl in flaechenToChange)
            {
                // An empty string removes the assignment. Each change refreshes the grid through
                // flaecheRef_PropertyChanged.
                fl.Regenschreiber = "";
            }

            // Auswahl löschen
            this.grid.SelectedRows.Clear();

            if(this.currentEntity is RegenschreiberDO regenschreiberDO)
            {
                // The statistics are recomputed after the assignments change.
                regenschreiberDO.InitStatistik();
            }
        }

        private void grid_SelChange(object sender, C1.Win.TrueDBGrid.CancelEventArgs e) => this.SetButtonZuordngLoeschenEnable();

        private void grid_MouseUp(object sender, MouseEventArgs e) => this.SetButtonZuordngLoeschenEnable();

        private void SetButtonZuordngLoeschenEnable()
        {
            // The button is enabled only while at least one row is selected. It is checked on
            // selection change, mouse-up and after each refill.
            this.btnZuordngLoeschen.Enabled = this.grid.SelectedRows.Count > 0;
        }

        private void flaecheRef_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Regenschreiber wurde verändert
            if(e.PropertyName.Equals("Regenschreiber") && !this.inRename)
            {
                this.GetListeFlaechen();
            }
        }

        private void FrmRegenschreiber_Load(object sender, EventArgs e)
        {
            // für alle Flächen das Property Changed Event abonnieren
            foreach(IBusinessEntity fl in this.ExtranSystem.GetList("FlaecheDO"))
            {
                ((FlaecheDO)fl).PropertyChanged += this.flaecheRef_PropertyChanged;
            }

        }

        private void FrmRegenschreiber_FormClosing(object sender, FormClosingEventArgs e)
        {
            // für alle Flächen das Property Changed Event wieder vom Abonnieren lösen
            foreach(IBusinessEntity fl in this.ExtranSystem.GetList("FlaecheDO"))
            {
                ((FlaecheDO)fl).PropertyChanged -= this.flaecheRef_PropertyChanged;
            }

            if(!EditorManager.Manager.IsFogPro)
            {
                this.CheckRegenschreiberZuordnungen();
            }
        }

        private void CheckRegenschreiberZuordnungen()
        {
            // UserInteractionStarted and UserInteractionEnded bracket the check, both with the
            // same resource text.
            this.UserInteractionStarted(Resources.FehlendeRegenschreiberZuordnungenAutomatischErstellen);

            // Regenschreiberzuordnungen prüfen
            HystemParametersatzDO.CheckRegenschreiberZuordnung(this.ExtranSystem);

            this.UserInteractionEnded(Resources.FehlendeRegenschreiberZuordnungenAutomatischErstellen);
        }

        public override void ShowHelp() => EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HystemExtran.RegenschreiberDefinieren);

        protected override void Dispose(bool disposing)
        {
            if(disposing && this.components != null)
            {
                // Releases the designer-owned components before the base class disposes the form.
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout. Each EvdaniaUserControl binds its Tag to a RegenschreiberDO
        /// property through regenschreiberDOBindingSource, and each ref label pairs a DataMember
        /// with the control named in ReferencedUserUncontol.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmRegenschreiber));
            this.regenschreiberDOBindingSource = new BindingSource(this.components);
            this.ucNameKommentar1 = new UCNameKommentar();
            this.ucZKoord = new EvdaniaUserControl();
            this.lblFlaechen = new Label();
            this.ucxyKoordinate1 = new UCXYKoordinate();
            this.btnZuordngLoeschenAg = new TabControl();
            this.tabPage1 = new TabPage();
            this.evdaniaRefLabel_Unit5 = new EvdaniaRefLabel_Unit(this.components);
            this.evdaniaRefLabel_Name6 = new EvdaniaRefLabel_Name(this.components);
            this.evdaniaRefLabel_Unit4 = new EvdaniaRefLabel_Unit(this.components);
            this.evdaniaRefLabel_Unit3 = new EvdaniaRefLabel_Unit(this.components);
            this.evdaniaRefLabel_Unit2 = new EvdaniaRefLabel_Unit(this.components);
            this.evdaniaRefLabel_Name5 = new EvdaniaRefLabel_Name(this.components);
            this.evdaniaRefLabel_Name4 = new EvdaniaRefLabel_Name(this.components);
            this.evdaniaRefLabel_Name3 = new EvdaniaRefLabel_Name(this.components);
            this.evdaniaRefLabel_Unit1 = new EvdaniaRefLabel_Unit(this.components);
            this.evdaniaRefLabel_Name2 = new EvdaniaRefLabel_Name(this.components);
            this.evdaniaRefLabel_Name1 = new EvdaniaRefLabel_Name(this.components);
            this.ucFlaecheAg = new EvdaniaUserControl();
            this.lblAussengebiete = new Label();
            this.ucFlaecheGes = new EvdaniaUserControl();
            this.ucFlaecheUndurchl = new EvdaniaUserControl();
            this.ucFlaecheDurchl = new EvdaniaUserControl();
            this.ucStation = new EvdaniaUserControl();
            this.tabPage2 = new TabPage();
            this.btnZuordngLoeschen = new Button();
            this.grid = new C1.Win.TrueDBGrid.C1TrueDBGrid();
            this.tabPage3 = new TabPage();
            this.gridAg = new C1.Win.TrueDBGrid.C1TrueDBGrid();
            ((ISupportInitialize)this.bindingNavigator1).BeginInit();
            ((ISupportInitialize)this.bindingSource1).BeginInit();
            ((ISupportInitialize)this.errorProvider1).BeginInit();
            ((ISupportInitialize)this.warningProvider).BeginInit();
            ((ISupportInitialize)this.regenschreiberDOBindingSource).BeginInit();
            this.btnZuordngLoeschenAg.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((ISupportInitialize)this.grid).BeginInit();
            this.tabPage3.SuspendLayout();
            ((ISupportInitialize)this.gridAg).BeginInit();
            this.SuspendLayout();
            // 
            // bindingNavigator1
            // 
            resources.ApplyResources(this.bindingNavigator1, "bindingNavigator1");
            // 
            // warningProvider
            // 
            resources.ApplyResources(this.warningProvider, "warningProvider");
            // 
            // regenschreiberDOBindingSource
            // 
            this.regenschreiberDOBindingSource.DataSource = typeof(RegenschreiberDO);
            // 
            // ucNameKommentar1
            // 
            resources.ApplyResources(this.ucNameKommentar1, "ucNameKommentar1");
            this.ucNameKommentar1.Name = "ucNameKommentar1";
            // 
            // ucZKoord
            // 
            this.ucZKoord.ControlPosition = 95;
            this.ucZKoord.DataBindings.Add(new Binding("Tag", this.regenschreiberDOBindingSource, "ZKoordinate", true));
            this.ucZKoord.DataMember = "ZKoordinate";
            resources.ApplyResources(this.ucZKoord, "ucZKoord");
            this.ucZKoord.DisplayNameLabel = "Geländehöhe";
            this.ucZKoord.FillComboWithChild = false;
            this.ucZKoord.GesamteBreite = true;
            this.ucZKoord.IndexDataControl = 1;
            this.ucZKoord.IstDateinameExport = false;
            this.ucZKoord.IstDateinameImport = false;
            this.ucZKoord.IstVerzeichnis = false;
            this.ucZKoord.Isy_DisplayMember = "WertBedeutung";
            this.ucZKoord.Isy_Nullable = true;
            this.ucZKoord.Isy_TypeName = null;
            this.ucZKoord.Isy_ValueMember = null;
            this.ucZKoord.KeineEinheit = false;
            this.ucZKoord.Multiline = false;
            this.ucZKoord.Name = "ucZKoord";
            this.ucZKoord.RefCombo_EntityInListCondition = null;
            this.ucZKoord.ReferenzAlsCombobox = false;
            this.ucZKoord.ReferenzAlsComboboxNullable = false;
            this.ucZKoord.ScrollbarsBeiTextfeld = ScrollBars.None;
            this.ucZKoord.StringAlsCombobox = false;
            this.ucZKoord.UseCompatibleTextRendering = false;
            // 
            // lblFlaechen
            // 
            resources.ApplyResources(this.lblFlaechen, "lblFlaechen");
            this.lblFlaechen.Name = "lblFlaechen";
            // 
            // ucxyKoordinate1
            // 
            resources.ApplyResources(this.ucxyKoordinate1, "ucxyKoordinate1");
            this.ucxyKoordinate1.Name = "ucxyKoordinate1";
            // 
            // btnZuordngLoeschenAg
            // 
            this.btnZuordngLoeschenAg.Controls.Add(this.tabPage1);
            this.btnZuordngLoeschenAg.Controls.Add(this.tabPage2);
            this.btnZuordngLoeschenAg.Controls.Add(this.tabPage3);
            resources.ApplyResources(this.btnZuordngLoeschenAg, "btnZuordngLoeschenAg");
            this.btnZuordngLoeschenAg.Name = "btnZuordngLoeschenAg";
            this.btnZuordngLoeschenAg.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.evdaniaRefLabel_Unit5);
            this.tabPage1.Controls.Add(this.evdaniaRefLabel_Name6);
            this.tabPage1.Controls.Add(this.evdaniaRefLabel_Unit4);
            this.tabPage1.Controls.Add(this.evdaniaRefLabel_Unit3);
            this.tabPage1.Controls.Add(this.evdaniaRefLabel_Unit2);
            this.tabPage1.Controls.Add(this.evdaniaRefLabel_Name5);
            this.tabPage1.Controls.Add(this.evdaniaRefLabel_Name4);
            this.tabPage1.Controls.Add(this.evdaniaRefLabel_Name3);
            this.tabPage1.Controls.Add(this.evdaniaRefLabel_Unit1);
            this.tabPage1.Controls.Add(this.evdaniaRefLabel_Name2);
            this.tabPage1.Controls.Add(this.evdaniaRefLabel_Name1);
            this.tabPage1.Controls.Add(this.ucFlaecheAg);
            this.tabPage1.Controls.Add(this.lblAussengebiete);
            this.tabPage1.Controls.Add(this.ucFlaecheGes);
            this.tabPage1.Controls.Add(this.ucFlaecheUndurchl);
            this.tabPage1.Controls.Add(this.ucFlaecheDurchl);
            this.tabPage1.Controls.Add(this.ucStation);
            this.tabPage1.Controls.Add(this.ucxyKoordinate1);
            this.tabPage1.Controls.Add(this.ucZKoord);
            this.tabPage1.Controls.Add(this.lblFlaechen);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // evdaniaRefLabel_Unit5
            // 
            resources.ApplyResources(this.evdaniaRefLabel_Unit5, "evdaniaRefLabel_Unit5");
            this.evdaniaRefLabel_Unit5.DataClass = "RegenschreiberDO";
            this.evdaniaRefLabel_Unit5.DataMember = "FlaecheAussengebiete";
            this.evdaniaRefLabel_Unit5.Name = "evdaniaRefLabel_Unit5";
            this.evdaniaRefLabel_Unit5.NameEvdaniaComponent = null;
            this.evdaniaRefLabel_Unit5.ReferencedUserUncontol = "ucFlaecheAg";
            // 
            // evdaniaRefLabel_Name6
            // 
            resources.ApplyResources(this.evdaniaRefLabel_Name6, "evdaniaRefLabel_Name6");
            this.evdaniaRefLabel_Name6.DataClass = "RegenschreiberDO";
            this.evdaniaRefLabel_Name6.DataMember = "FlaecheAussengebiete";
            this.evdaniaRefLabel_Name6.Name = "evdaniaRefLabel_Name6";
            this.evdaniaRefLabel_Name6.NameEvdaniaComponent = null;
            this.evdaniaRefLabel_Name6.ReferencedUserUncontol = "ucFlaecheAg";
            // 
            // evdaniaRefLabel_Unit4
            // 
            resources.ApplyResources(this.evdaniaRefLabel_Unit4, "evdaniaRefLabel_Unit4");
            this.evdaniaRefLabel_Unit4.DataClass = "RegenschreiberDO";
            this.evdaniaRefLabel_Unit4.DataMember = "FlaecheGesamt";
            this.evdaniaRefLabel_Unit4.Name = "evdaniaRefLabel_Unit4";
            this.evdaniaRefLabel_Unit4.NameEvdaniaComponent = null;
            this.evdaniaRefLabel_Unit4.ReferencedUserUncontol = "ucFlaecheGes";
            // 
            // evdaniaRefLabel_Unit3
            // 
            resources.ApplyResources(this.evdaniaRefLabel_Unit3, "evdaniaRefLabel_Unit3");
            this.evdaniaRefLabel_Unit3.DataClass = "RegenschreiberDO";
            this.evdaniaRefLabel_Unit3.DataMember = "FlaecheUndurchlaessig";
            this.evdaniaRefLabel_Unit3.Name = "evdaniaRefLabel_Unit3";
            this.evdaniaRefLabel_Unit3.NameEvdaniaComponent = null;
            this.evdaniaRefLabel_Unit3.ReferencedUserUncontol = "ucFlaecheUndurchl";
            // 
            // evdaniaRefLabel_Unit2
            // 
            resources.ApplyResources(this.evdaniaRefLabel_Unit2, "evdaniaRefLabel_Unit2");
            this.evdaniaRefLabel_Unit2.DataClass = "RegenschreiberDO";
            this.evdaniaRefLabel_Unit2.DataMember = "FlaecheDurchlaessig";
            this.evdaniaRefLabel_Unit2.Name = "evdaniaRefLabel_Unit2";
            this.evdaniaRefLabel_Unit2.NameEvdaniaComponent = null;
            this.evdaniaRefLabel_Unit2.ReferencedUserUncontol = "ucFlaecheDurchl";
            // 
            // evdaniaRefLabel_Name5
            // 
            resources.ApplyResources(this.evdaniaRefLabel_Name5, "evdaniaRefLabel_Name5");
            this.evdaniaRefLabel_Name5.DataClass = "RegenschreiberDO";
            this.evdaniaRefLabel_Name5.DataMember = "FlaecheGesamt";
            this.evdaniaRefLabel_Name5.Name = "evdaniaRefLabel_Name5";
            this.evdaniaRefLabel_Name5.NameEvdaniaComponent = null;
            this.evdaniaRefLabel_Name5.ReferencedUserUncontol = "ucFlaecheGes";
            // 
            // evdaniaRefLabel_Name4
            // 
            resources.ApplyResources(this.evdaniaRefLabel_Name4, "evdaniaRefLabel_Name4");
            this.evdaniaRefLabel_Name4.DataClass = "RegenschreiberDO";
            this.evdaniaRefLabel_Name4.DataMember = "FlaecheUndurchlaessig";
            this.evdaniaRefLabel_Name4.Name = "evdaniaRefLabel_Name4";
            this.evdaniaRefLabel_Name4.NameEvdaniaComponent = null;
            this.evdaniaRefLabel_Name4.ReferencedUserUncontol = "ucFlaecheUndurchl";
            // 
            // evdaniaRefLabel_Name3
            // 
            resources.ApplyResources(this.evdaniaRefLabel_Name3, "evdaniaRefLabel_Name3");
            this.evdaniaRefLabel_Name3.DataClass = "RegenschreiberDO";
            this.evdaniaRefLabel_Name3.DataMember = "FlaecheDurchlaessig";
            this.evdaniaRefLabel_Name3.Name = "evdaniaRefLabel_Name3";
            this.evdaniaRefLabel_Name3.NameEvdaniaComponent = null;
            this.evdaniaRefLabel_Name3.ReferencedUserUncontol = "ucFlaecheDurchl";
            // 
            // evdaniaRefLabel_Unit1
            // 
            resources.ApplyResources(this.evdaniaRefLabel_Unit1, "evdaniaRefLabel_Unit1");
            this.evdaniaRefLabel_Unit1.DataClass = "RegenschreiberDO";
            this.evdaniaRefLabel_Unit1.DataMember = "ZKoordinate";
            this.evdaniaRefLabel_Unit1.Name = "evdaniaRefLabel_Unit1";
            this.evdaniaRefLabel_Unit1.NameEvdaniaComponent = null;
            this.evdaniaRefLabel_Unit1.ReferencedUserUncontol = "ucZKoord";
            // 
            // evdaniaRefLabel_Name2
            // 
            resources.ApplyResources(this.evdaniaRefLabel_Name2, "evdaniaRefLabel_Name2");
            this.evdaniaRefLabel_Name2.DataClass = "RegenschreiberDO";
            this.evdaniaRefLabel_Name2.DataMember = "ZKoordinate";
            this.evdaniaRefLabel_Name2.Name = "evdaniaRefLabel_Name2";
            this.evdaniaRefLabel_Name2.NameEvdaniaComponent = null;
            this.evdaniaRefLabel_Name2.ReferencedUserUncontol = "ucZKoord";
            // 
            // evdaniaRefLabel_Name1
            // 
            resources.ApplyResources(this.evdaniaRefLabel_Name1, "evdaniaRefLabel_Name1");
            this.evdaniaRefLabel_Name1.DataClass = "RegenschreiberDO";
            this.evdaniaRefLabel_Name1.DataMember = "Station";
            this.evdaniaRefLabel_Name1.Name = "evdaniaRefLabel_Name1";
            this.evdaniaRefLabel_Name1.NameEvdaniaComponent = null;
            this.evdaniaRefLabel_Name1.ReferencedUserUncontol = "ucStation";
            // 
            // ucFlaecheAg
            // 
            this.ucFlaecheAg.DataMember = "FlaecheAussengebiete";
            resources.ApplyResources(this.ucFlaecheAg, "ucFlaecheAg");
            this.ucFlaecheAg.DisplayNameLabel = "FlaecheAussengebiete";
            this.ucFlaecheAg.FillComboWithChild = false;
            this.ucFlaecheAg.GesamteBreite = true;
            this.ucFlaecheAg.IndexDataControl = 2;
            this.ucFlaecheAg.IstDateinameExport = false;
            this.ucFlaecheAg.IstDateinameImport = false;
            this.ucFlaecheAg.IstVerzeichnis = false;
            this.ucFlaecheAg.Isy_DisplayMember = "WertBedeutung";
            this.ucFlaecheAg.Isy_Nullable = true;
            this.ucFlaecheAg.Isy_TypeName = null;
            this.ucFlaecheAg.Isy_ValueMember = null;
            this.ucFlaecheAg.KeineEinheit = false;
            this.ucFlaecheAg.Multiline = false;
            this.ucFlaecheAg.Name = "ucFlaecheAg";
            this.ucFlaecheAg.RefCombo_EntityInListCondition = null;
            this.ucFlaecheAg.ReferenzAlsCombobox = false;
            this.ucFlaecheAg.ReferenzAlsComboboxNullable = false;
            this.ucFlaecheAg.ScrollbarsBeiTextfeld = ScrollBars.None;
            this.ucFlaecheAg.StringAlsCombobox = false;
            this.ucFlaecheAg.UseCompatibleTextRendering = false;
            // 
            // lblAussengebiete
            // 
            resources.ApplyResources(this.lblAussengebiete, "lblAussengebiete");
            this.lblAussengebiete.Name = "lblAussengebiete";
            // 
            // ucFlaecheGes
            // 
            this.ucFlaecheGes.DataBindings.Add(new Binding("Tag", this.regenschreiberDOBindingSource, "FlaecheGesamt", true));
            this.ucFlaecheGes.DataClass = "RegenschreiberDO";
            this.ucFlaecheGes.DataMember = "FlaecheGesamt";
            resources.ApplyResources(this.ucFlaecheGes, "ucFlaecheGes");
            this.ucFlaecheGes.DisplayNameLabel = "Gesamtfläche";
            this.ucFlaecheGes.FillComboWithChild = false;
            this.ucFlaecheGes.GesamteBreite = true;
            this.ucFlaecheGes.IndexDataControl = 3;
            this.ucFlaecheGes.IstDateinameExport = false;
            this.ucFlaecheGes.IstDateinameImport = false;
            this.ucFlaecheGes.IstVerzeichnis = false;
            this.ucFlaecheGes.Isy_DisplayMember = "WertBedeutung";
            this.ucFlaecheGes.Isy_Nullable = true;
            this.ucFlaecheGes.Isy_TypeName = null;
            this.ucFlaecheGes.Isy_ValueMember = null;
            this.ucFlaecheGes.KeineEinheit = false;
            this.ucFlaecheGes.Multiline = false;
            this.ucFlaecheGes.Name = "ucFlaecheGes";
            this.ucFlaecheGes.RefCombo_EntityInListCondition = null;
            this.ucFlaecheGes.ReferenzAlsCombobox = false;
            this.ucFlaecheGes.ReferenzAlsComboboxNullable = false;
            this.ucFlaecheGes.ScrollbarsBeiTextfeld = ScrollBars.None;
            this.ucFlaecheGes.StringAlsCombobox = false;
            this.ucFlaecheGes.UseCompatibleTextRendering = false;
            // 
            // ucFlaecheUndurchl
            // 
            this.ucFlaecheUndurchl.DataBindings.Add(new Binding("Tag", this.regenschreiberDOBindingSource, "FlaecheUndurchlaessig", true));
            this.ucFlaecheUndurchl.DataClass = "RegenschreiberDO";
            this.ucFlaecheUndurchl.DataMember = "FlaecheUndurchlaessig";
            resources.ApplyResources(this.ucFlaecheUndurchl, "ucFlaecheUndurchl");
            this.ucFlaecheUndurchl.DisplayNameLabel = "Fläche (befestigt)";
            this.ucFlaecheUndurchl.FillComboWithChild = false;
            this.ucFlaecheUndurchl.GesamteBreite = true;
            this.ucFlaecheUndurchl.IndexDataControl = 0;
            this.ucFlaecheUndurchl.IstDateinameExport = false;
            this.ucFlaecheUndurchl.IstDateinameImport = false;
            this.ucFlaecheUndurchl.IstVerzeichnis = false;
            this.ucFlaecheUndurchl.Isy_DisplayMember = "WertBedeutung";
            this.ucFlaecheUndurchl.Isy_Nullable = true;
            this.ucFlaecheUndurchl.Isy_TypeName = null;
            this.ucFlaecheUndurchl.Isy_ValueMember = null;
            this.ucFlaecheUndurchl.KeineEinheit = false;
            this.ucFlaecheUndurchl.Multiline = false;
            this.ucFlaecheUndurchl.Name = "ucFlaecheUndurchl";
            this.ucFlaecheUndurchl.RefCombo_EntityInListCondition = null;
            this.ucFlaecheUndurchl.ReferenzAlsCombobox = false;
            this.ucFlaecheUndurchl.ReferenzAlsComboboxNullable = false;
            this.ucFlaecheUndurchl.ScrollbarsBeiTextfeld = ScrollBars.None;
            this.ucFlaecheUndurchl.StringAlsCombobox = false;
            this.ucFlaecheUndurchl.UseCompatibleTextRendering = false;
            // 
            // ucFlaecheDurchl
            // 
            this.ucFlaecheDurchl.DataBindings.Add(new Binding("Tag", this.regenschreiberDOBindingSource, "FlaecheDurchlaessig", true));
            this.ucFlaecheDurchl.DataClass = "RegenschreiberDO";
            this.ucFlaecheDurchl.DataMember = "FlaecheDurchlaessig";
            resources.ApplyResources(this.ucFlaecheDurchl, "ucFlaecheDurchl");
            this.ucFlaecheDurchl.DisplayNameLabel = "Fläche (unbefestigt)";
            this.ucFlaecheDurchl.FillComboWithChild = false;
            this.ucFlaecheDurchl.GesamteBreite = true;
            this.ucFlaecheDurchl.IndexDataControl = 4;
            this.ucFlaecheDurchl.IstDateinameExport = false;
            this.ucFlaecheDurchl.IstDateinameImport = false;
            this.ucFlaecheDurchl.IstVerzeichnis = false;
            this.ucFlaecheDurchl.Isy_DisplayMember = "WertBedeutung";
            this.ucFlaecheDurchl.Isy_Nullable = true;
            this.ucFlaecheDurchl.Isy_TypeName = null;
            this.ucFlaecheDurchl.Isy_ValueMember = null;
            this.ucFlaecheDurchl.KeineEinheit = false;
            this.ucFlaecheDurchl.Multiline = false;
            this.ucFlaecheDurchl.Name = "ucFlaecheDurchl";
            this.ucFlaecheDurchl.RefCombo_EntityInListCondition = null;
            this.ucFlaecheDurchl.ReferenzAlsCombobox = false;
            this.ucFlaecheDurchl.ReferenzAlsComboboxNullable = false;
            this.ucFlaecheDurchl.ScrollbarsBeiTextfeld = ScrollBars.None;
            this.ucFlaecheDurchl.StringAlsCombobox = false;
            this.ucFlaecheDurchl.UseCompatibleTextRendering = false;
            // 
            // ucStation
            // 
            this.ucStation.ControlPosition = 95;
            this.ucStation.DataBindings.Add(new Binding("Tag", this.regenschreiberDOBindingSource, "Station", true));
            this.ucStation.DataMember = "Station";
            resources.ApplyResources(this.ucStation, "ucStation");
            this.ucStation.DisplayNameLabel = "Station";
            this.ucStation.FillComboWithChild = false;
            this.ucStation.GesamteBreite = true;
            this.ucStation.IndexDataControl = 1;
            this.ucStation.IstDateinameExport = false;
            this.ucStation.IstDateinameImport = false;
            this.ucStation.IstVerzeichnis = false;
            this.ucStation.Isy_DisplayMember = "WertBedeutung";
            this.ucStation.Isy_Nullable = true;
            this.ucStation.Isy_TypeName = null;
            this.ucStation.Isy_ValueMember = null;
            this.ucStation.KeineEinheit = false;
            this.ucStation.Multiline = false;
            this.ucStation.Name = "ucStation";
            this.ucStation.RefCombo_EntityInListCondition = null;
            this.ucStation.ReferenzAlsCombobox = false;
            this.ucStation.ReferenzAlsComboboxNullable = false;
            this.ucStation.ScrollbarsBeiTextfeld = ScrollBars.None;
            this.ucStation.StringAlsCombobox = false;
            this.ucStation.UseCompatibleTextRendering = false;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.btnZuordngLoeschen);
            this.tabPage2.Controls.Add(this.grid);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // btnZuordngLoeschen
            // 
            resources.ApplyResources(this.btnZuordngLoeschen, "btnZuordngLoeschen");
            this.btnZuordngLoeschen.Name = "btnZuordngLoeschen";
            this.btnZuordngLoeschen.UseVisualStyleBackColor = true;
            this.btnZuordngLoeschen.Click += new EventHandler(this.btnZuordngLoeschen_Click);
            // 
            // grid
            // 
            resources.ApplyResources(this.grid, "grid");
            this.grid.Images.Add((System.Drawing.Image)resources.GetObject("grid.Images"));
            this.grid.Name = "grid";
            this.grid.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.grid.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.grid.PreviewInfo.ZoomFactor = 75D;
            this.grid.PrintInfo.MeasurementDevice = C1.Win.TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Printer;
            this.grid.PrintInfo.MeasurementPrinterName = null;
            this.grid.PropBag = resources.GetString("grid.PropBag");
            this.grid.SelChange += this.grid_SelChange;
            this.grid.MouseUp += this.grid_MouseUp;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.gridAg);
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // gridAg
            // 
            resources.ApplyResources(this.gridAg, "gridAg");
            this.gridAg.Images.Add((System.Drawing.Image)resources.GetObject("gridAg.Images"));
            this.gridAg.Name = "gridAg";
            this.gridAg.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.gridAg.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.gridAg.PreviewInfo.ZoomFactor = 75D;
            this.gridAg.PrintInfo.MeasurementDevice = C1.Win.TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Printer;
            this.gridAg.PrintInfo.MeasurementPrinterName = null;
            this.gridAg.PropBag = resources.GetString("gridAg.PropBag");
            // 
            // FrmRegenschreiber
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.btnZuordngLoeschenAg);
            this.Controls.Add(this.ucNameKommentar1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "FrmRegenschreiber";
            this.FormClosing += new FormClosingEventHandler(this.FrmRegenschreiber_FormClosing);
            this.Load += new EventHandler(this.FrmRegenschreiber_Load);
            this.Controls.SetChildIndex(this.bindingNavigator1, 0);
            this.Controls.SetChildIndex(this.ucNameKommentar1, 0);
            this.Controls.SetChildIndex(this.btnZuordngLoeschenAg, 0);
            ((ISupportInitialize)this.bindingNavigator1).EndInit();
            ((ISupportInitialize)this.bindingSource1).EndInit();
            ((ISupportInitialize)this.errorProvider1).EndInit();
            ((ISupportInitialize)this.warningProvider).EndInit();
            ((ISupportInitialize)this.regenschreiberDOBindingSource).EndInit();
            this.btnZuordngLoeschenAg.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            ((ISupportInitialize)this.grid).EndInit();
            this.tabPage3.ResumeLayout(false);
            ((ISupportInitialize)this.gridAg).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
