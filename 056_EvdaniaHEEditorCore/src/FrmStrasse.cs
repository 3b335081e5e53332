/*
 * Shows a dialog for editing StrasseDO entities, with a short-name field bound to Kuerzel and a
 * read-only grid of the pipes that reference the street. GetListeHaltungen rebuilds the grid's
 * DataTable from the current entity's ListRefs and sets a count label. It runs on Init, on every
 * change of dataset position, and whenever any RohrDO in the ExtranSystem raises a change of its
 * "Strasse" property. That handler is registered on Load and removed on FormClosing.
 * Double-clicking a row looks up the pipe by name and opens its own dialog.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Collections.Generic;

using System.Drawing;
using System.Windows.Forms;
using C1.Win.TrueDBGrid;

using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.ExtranIO;
using Evdania.Gui.Forms;
using Evdania.Gui.Controls;
using Evdania.HE_Editor.Core.Properties;

namespace Evdania.HE_Editor.Core
{
    //
    // FrmStrasse
    //
    public class FrmStrasse : ObjectStrasseDO
    {
        #region Klassenlokale Variablen

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.BindingSource evdaniaObjektDOBindingSource;
        private System.Windows.Forms.BindingSource evdaniaObjektDOBindingSource1;
        /// <summary>
        /// Backing table for gridHaltungen, holding pipe name, upper shaft and lower shaft in that
        /// column order.
        /// </summary>
        private System.Data.DataTable tableHaltungen;

        #endregion

        /// <summary>
        /// Binding source typed to StrasseDO; ucKuerzel's Tag is bound to its Kuerzel property.
        /// </summary>
        private System.Windows.Forms.BindingSource strasseDOBindingSource;
        private Evdania.Gui.Forms.EvdaniaUserControl ucKuerzel;
        private System.Windows.Forms.Label lblHaltungen;
        private C1.Win.TrueDBGrid.C1TrueDBGrid gridHaltungen;
        private UCNameKommentar ucNameKommentar1;

        #region Konstruktor

        public FrmStrasse()
        {
            InitializeComponent();
        }

        #endregion

        #region Schabolne dieses Forms

        /// <summary>
        /// Basisklasse lädt die relevanten Daten und setzt das Form
        /// in den Standardzustand
        /// </summary>
        protected override void Init()
        {
            base.Init();

            // The table is recreated on each Init, but it is only attached to the grid when a
            // current entity exists.
            tableHaltungen = HelperClassDialog.InitTabelleReferenzierteHaltungen();

            if (currentEntity != null)
            {
                gridHaltungen.Enabled = true;
                gridHaltungen.DataSource = tableHaltungen;

                GetListeHaltungen();
            }
            else
            {
                gridHaltungen.Enabled = false;
            }
        }

        protected override void OnDataSourcePositionChanged(ref bool bSetLastPosition)
        {
            base.OnDataSourcePositionChanged(ref bSetLastPosition);
            GetListeHaltungen();

        }

        private void GetListeHaltungen()
        {
            // Binding is suspended while the rows are cleared and refilled, so the grid does not
            // react to each single row change.
            gridHaltungen.SuspendBinding();
            tableHaltungen.Rows.Clear();
            if (currentEntity != null)
            {
                foreach (var entity in currentEntity.ListRefs)
                {
                    // Only RohrDO references become rows; other referencing entity types are
                    // skipped.
                    if (entity is RohrDO)
                    {
                        RohrDO rohr = entity as RohrDO;
                        DataRow dr = tableHaltungen.NewRow();
                        // Column 0 must stay the pipe name, because the double-click handler reads
                        // it back through dr["Name"].
                        dr[0] = rohr.Name;
                        dr[1] = rohr.SchachtOben;
                        dr[2] = rohr.SchachtUnten;
                        tableHaltungen.Rows.Add(dr);
                    }
                }
            }
            gridHaltungen.ResumeBinding();

            // Picks the label text by count: 0 uses the "none" text, 1 uses the "one" text, and
            // any other count is formatted into the plural text, so 3 rows yield the plural text
            // with "3".
            if (tableHaltungen.Rows.Count == 0)
            {
                lblHaltungen.Text = Resources.StrasseAnzHaltungKeine;
            }
            else if (tableHaltungen.Rows.Count == 1)
            {
                lblHaltungen.Text = Resources.StrasseAnzHaltungEine;
            }
            else
            {
                lblHaltungen.Text = string.Format(Resources.StrasseAnzHaltungMehrere, tableHaltungen.Rows.Count.ToString());
            }
        }

        private void haltungRef_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change of a pipe's Strasse property can change which pipes belong to this
            // street, so other properties are ignored.
            if (e.PropertyName.Equals("Strasse"))
            {
                GetListeHaltungen();
            }
        }
        
        private void FrmStrasse_Load(object sender, EventArgs e)
        {
            // Registered for pipes in the ExtranSystem; the matching removal in FormClosing builds
            // a new delegate with the same target and method, which compares equal and so detaches
            // this handler.
            HelperClassDialog.AddPropertyChangedEventHandlerRohrDO(ExtranSystem, new PropertyChangedEventHandler(haltungRef_PropertyChanged));
        }

        private void FrmStrasse_FormClosing(object sender, FormClosingEventArgs e)
        {
            HelperClassDialog.RemovePropertyChangedEventHandlerRohrDO(ExtranSystem, new PropertyChangedEventHandler(haltungRef_PropertyChanged));
        }

        public override void ShowHelp()
        {
            Gui.Controls.EvdaniaHelp.ShowHelp(Gui.Controls.EvdaniaHelpTopicId_HystemExtran.StrassenDefinieren);
        }

        private void gridHaltungen_DoubleClick(object sender, EventArgs e)
        {
            // A negative Row means no grid row is selected, so nothing opens.
            if (gridHaltungen.Row >= 0)
            {
                // The row index is resolved through the form's currency manager for the grid's
                // data source, so it maps to the DataRowView that the grid displays.
                System.Windows.Forms.CurrencyManager cuMgr = (System.Windows.Forms.CurrencyManager)this.BindingContext[gridHaltungen.DataSource, gridHaltungen.DataMember];
                if (cuMgr.List.Count > 0)
                {
                    DataRow dr = ((DataRowView)cuMgr.List[gridHaltungen.Row]).Row;
                    // The pipe is found again by the name stored in the row, and its own editing
                    // dialog is opened.
                    RohrDO rohr = ExtranSystem.GetByName<RohrDO>(dr["Name"].ToString());

                    ((BusinessEntity)rohr).ShowDialog();
                }
            }
        }


        #endregion

        #region Windows Form-Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmStrasse));
            this.evdaniaObjektDOBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.evdaniaObjektDOBindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.strasseDOBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.lblHaltungen = new System.Windows.Forms.Label();
            this.gridHaltungen = new C1.Win.TrueDBGrid.C1TrueDBGrid();
            this.ucKuerzel = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucNameKommentar1 = new global::Evdania.HE_Editor.Core.UCNameKommentar();
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigator1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.evdaniaObjektDOBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.evdaniaObjektDOBindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.strasseDOBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridHaltungen)).BeginInit();
            this.SuspendLayout();
            // 
            // bindingNavigator1
            // 
            resources.ApplyResources(this.bindingNavigator1, "bindingNavigator1");
            // 
            // evdaniaObjektDOBindingSource
            // 
            this.evdaniaObjektDOBindingSource.DataSource = typeof(Evdania.Extran.Data.DataObjects.EvdaniaObjektDO);
            // 
            // evdaniaObjektDOBindingSource1
            // 
            this.evdaniaObjektDOBindingSource1.DataSource = typeof(Evdania.Extran.Data.DataObjects.EvdaniaObjektDO);
            // 
            // strasseDOBindingSource
            // 
            this.strasseDOBindingSource.DataSource = typeof(Evdania.Extran.Data.DataObjects.StrasseDO);
            // 
            // lblHaltungen
            // 
            resources.ApplyResources(this.lblHaltungen, "lblHaltungen");
            this.lblHaltungen.Name = "lblHaltungen";
            // 
            // gridHaltungen
            // 
            resources.ApplyResources(this.gridHaltungen, "gridHaltungen");
            this.gridHaltungen.Images.Add(((System.Drawing.Image)(resources.GetObject("gridHaltungen.Images"))));
            this.gridHaltungen.Name = "gridHaltungen";
            this.gridHaltungen.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.gridHaltungen.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.gridHaltungen.PreviewInfo.ZoomFactor = 75D;
            this.gridHaltungen.PrintInfo.MeasurementDevice = C1.Win.TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
            this.gridHaltungen.PrintInfo.MeasurementPrinterName = null;
            this.gridHaltungen.PropBag = resources.GetString("gridHaltungen.PropBag");
            this.gridHaltungen.DoubleClick += new System.EventHandler(this.gridHaltungen_DoubleClick);
            // 
            // ucKuerzel
            // 
            this.ucKuerzel.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.strasseDOBindingSource, "Kuerzel", true));
            this.ucKuerzel.DataMember = "Kuerzel";
            resources.ApplyResources(this.ucKuerzel, "ucKuerzel");
            this.ucKuerzel.DisplayNameLabel = "Kürzel";
            this.ucKuerzel.FillComboWithChild = false;
            this.ucKuerzel.GesamteBreite = false;
            this.ucKuerzel.IndexDataControl = 2;
            this.ucKuerzel.IstDateinameExport = false;
            this.ucKuerzel.IstDateinameImport = false;
            this.ucKuerzel.IstVerzeichnis = false;
            this.ucKuerzel.Isy_DisplayMember = "WertBedeutung";
            this.ucKuerzel.Isy_Nullable = true;
            this.ucKuerzel.Isy_TypeName = null;
            this.ucKuerzel.Isy_ValueMember = null;
            this.ucKuerzel.KeineEinheit = false;
            this.ucKuerzel.Multiline = false;
            this.ucKuerzel.Name = "ucKuerzel";
            this.ucKuerzel.RefCombo_EntityInListCondition = null;
            this.ucKuerzel.ReferenzAlsCombobox = false;
            this.ucKuerzel.ReferenzAlsComboboxNullable = false;
            this.ucKuerzel.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucKuerzel.StringAlsCombobox = false;
            this.ucKuerzel.UseCompatibleTextRendering = false;
            // 
            // ucNameKommentar1
            // 
            resources.ApplyResources(this.ucNameKommentar1, "ucNameKommentar1");
            this.ucNameKommentar1.Name = "ucNameKommentar1";
            // 
            // FrmStrasse
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.ucNameKommentar1);
            this.Controls.Add(this.gridHaltungen);
            this.Controls.Add(this.lblHaltungen);
            this.Controls.Add(this.ucKuerzel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmStrasse";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmStrasse_FormClosing);
            this.Load += new System.EventHandler(this.FrmStrasse_Load);
            this.Controls.SetChildIndex(this.bindingNavigator1, 0);
            this.Controls.SetChildIndex(this.ucKuerzel, 0);
            this.Controls.SetChildIndex(this.lblHaltungen, 0);
            this.Controls.SetChildIndex(this.gridHaltungen, 0);
            this.Controls.SetChildIndex(this.ucNameKommentar1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigator1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.evdaniaObjektDOBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.evdaniaObjektDOBindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.strasseDOBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridHaltungen)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }

    //
    // ObjectStrasseDO
    //
    public class ObjectStrasseDO : FrmObjektdialog<StrasseDO>
    {
    }

}
