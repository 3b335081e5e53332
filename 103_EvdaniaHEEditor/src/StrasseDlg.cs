/*
 * Shows a dialog for one StrasseDO and lists in a grid the RohrDO objects among the current
 * entity's references. Init creates the table behind the grid. GetListeHaltungen refills that
 * table whenever the record position changes or a RohrDO reports a changed Strasse property. Load
 * registers that property listener on the ExtranSystem and FormClosing unregisters it.
 * Double-clicking a row opens the dialog of the pipe with that name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;

namespace Evdania.HE_Editor
{
	/// <summary>
	/// adapter class allowing IDE to edit frmStrasse form
	/// </summary>
	public class ObjectStrasseDO : Evdania.Gui.Forms.FrmObjektdialog<StrasseDO> { }

	/// <summary>
	/// data input dialog for a street
	/// </summary>
	public class FrmStrasse : ObjectStrasseDO
	{ 
		/// <summary>
		/// Table
		/// </summary>
		System.Data.DataTable tableHaltungen;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.BindingSource evdaniaObjektDOBindingSource;
		private System.Windows.Forms.BindingSource evdaniaObjektDOBindingSource1;
		private System.Windows.Forms.BindingSource strasseDOBindingSource;
		private Evdania.Gui.Forms.EvdaniaUserControl ucKuerzel;
		private System.Windows.Forms.Label lblHaltungen;
		private C1.Win.C1TrueDBGrid.C1TrueDBGrid gridHaltungen;
		private UCNameKommentar ucNameKommentar1;

		/// <summary>
		/// Constructor
		/// </summary>
		public FrmStrasse()
			: base()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Fills in all data for one street.
		/// </summary>
		protected override void Init()
		{
			base.Init();

			// A fresh table is created on every Init, and GetListeHaltungen writes Name,
			// SchachtOben and SchachtUnten into its first three columns by index.
			this.tableHaltungen = HelperClassDialog.InitTabelleReferenzierteHaltungen();

			if (this.currentEntity != null)
			{
				this.gridHaltungen.Enabled = true;

				// bind to data source
				this.gridHaltungen.DataSource = this.tableHaltungen;
				GetListeHaltungen();
			}
			else
			{
				// With no current entity there is nothing to list, so the grid stays disabled.
				this.gridHaltungen.Enabled = false;
			}
		}

		protected override void OnDataSourcePositionChanged(ref bool bSetLastPosition)
		{
			base.OnDataSourcePositionChanged(ref bSetLastPosition);

			GetListeHaltungen();
		}

		private void GetListeHaltungen()
		{
			// Binding is suspended while the rows are cleared and re-added; Clear drops the rows
			// left over from the previously shown entity.
			gridHaltungen.SuspendBinding();
			tableHaltungen.Rows.Clear();
			if (this.currentEntity != null)
			{
				List<BusinessEntity> listRefs = currentEntity.ListRefs;
				foreach (BusinessEntity reference in listRefs)
				{
					// Only RohrDO references are listed; any other kind of entity in ListRefs is
					// skipped.
					if (reference is RohrDO)
					{
						DataRow newRow = tableHaltungen.NewRow();
						newRow[0] = ((RohrDO)reference).Name;
						newRow[1] = ((RohrDO)reference).SchachtOben;
						newRow[2] = ((RohrDO)reference).SchachtUnten;
						tableHaltungen.Rows.Add(newRow);
					}
				}
			}
			gridHaltungen.ResumeBinding();

			// The label text depends on the row count: 0 and 1 rows use fixed resource texts,
			// while for 3 rows the count "3" is formatted into StrasseAnzHaltungMehrere.
			if (tableHaltungen.Rows.Count == 0)
			{
                this.lblHaltungen.Text = HE_Editor.Properties.Resources.StrasseAnzHaltungKeine;
			}
			else if (tableHaltungen.Rows.Count == 1)
			{
                this.lblHaltungen.Text = HE_Editor.Properties.Resources.StrasseAnzHaltungEine;
			}
			else
			{
				this.lblHaltungen.Text = String.Format(HE_Editor.Properties.Resources.StrasseAnzHaltungMehrere, tableHaltungen.Rows.Count.ToString());
			}
		}

		/// <summary>
		/// Update screen if user added a new haltung
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void haltungRef_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Other property changes leave the list untouched; a Strasse change rebuilds the whole
			// table rather than patching one row.
			if (e.PropertyName.Equals("Strasse"))
			{ // update the references
				GetListeHaltungen();
			}
		}

		private void FrmStrasse_Load(object sender, EventArgs e)
		{
			// eventhandler for change in reference haltung
			HelperClassDialog.AddPropertyChangedEventHandlerRohrDO(
				this.ExtranSystem,
				new PropertyChangedEventHandler(haltungRef_PropertyChanged));
		}

		private void FrmStrasse_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// remove eventhandler for change in referenze haltung
			HelperClassDialog.RemovePropertyChangedEventHandlerRohrDO(
				this.ExtranSystem,
				new PropertyChangedEventHandler(haltungRef_PropertyChanged));
		}

		/// <summary>
		/// Show context sensitive help
		/// </summary>
		public override void ShowHelp()
		{
            System.Windows.Forms.Help.ShowHelp(Evdania.Gui.Controls.EvdaniaHelp.SecretHelpParentWindow, Evdania.HE_Editor.Properties.Resources.HelpFile, System.Windows.Forms.HelpNavigator.TopicId, Evdania.Gui.Controls.EvdaniaHelpTopicId_HystemExtran.StrassenDefinieren);
		}

		private void gridHaltungen_DoubleClick(object sender, EventArgs e)
		{
			if (this.gridHaltungen.Row >= 0) {
				// The currency manager returns the list the grid is bound to, so gridHaltungen.Row
				// indexes into that same list.
				System.Windows.Forms.CurrencyManager manager = (System.Windows.Forms.CurrencyManager)this.BindingContext[ this.gridHaltungen.DataSource,  this.gridHaltungen.DataMember];
				if (manager.List.Count > 0) {
					DataRow row = ((DataRowView)manager.List[ this.gridHaltungen.Row]).Row;
					// The pipe is looked up again by the text in the Name column, so that column
					// must hold RohrDO.Name, as written at index 0 in GetListeHaltungen.
					RohrDO haltung = this.ExtranSystem.GetByName<RohrDO>(row["Name"].ToString());
					haltung.ShowDialog();
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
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
			this.gridHaltungen = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.ucKuerzel = new Evdania.Gui.Forms.EvdaniaUserControl();
			this.ucNameKommentar1 = new UCNameKommentar();
			((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.warningProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.evdaniaObjektDOBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.evdaniaObjektDOBindingSource1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.strasseDOBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridHaltungen)).BeginInit();
			this.SuspendLayout();
			// 
			// evdaniaObjektDOBindingSource
			// 
			this.evdaniaObjektDOBindingSource.DataSource = typeof(EvdaniaObjektDO);
			// 
			// evdaniaObjektDOBindingSource1
			// 
			this.evdaniaObjektDOBindingSource1.DataSource = typeof(EvdaniaObjektDO);
			// 
			// strasseDOBindingSource
			// 
			this.strasseDOBindingSource.DataSource = typeof(StrasseDO);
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
			this.gridHaltungen.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("gridHaltungen.PrintInfo.PageSettings")));
			this.gridHaltungen.DoubleClick += new System.EventHandler(this.gridHaltungen_DoubleClick);
			this.gridHaltungen.PropBag = resources.GetString("gridHaltungen.PropBag");
			// 
			// ucKuerzel
			// 
			this.ucKuerzel.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.strasseDOBindingSource, "Kuerzel", true));
			this.ucKuerzel.DataMember = "Kuerzel";
			this.ucKuerzel.DisplayName = null;
			this.ucKuerzel.FillComboWithChild = false;
			this.ucKuerzel.GesamteBreite = false;
			this.ucKuerzel.IndexDataControl = 2;
			this.ucKuerzel.IstDateinameExport = false;
			this.ucKuerzel.IstDateinameImport = false;
			this.ucKuerzel.KeineEinheit = false;
			resources.ApplyResources(this.ucKuerzel, "ucKuerzel");
			this.ucKuerzel.Multiline = false;
			this.ucKuerzel.Name = "ucKuerzel";
			this.ucKuerzel.RefCombo_EntityInListCondition = null;
			this.ucKuerzel.ReferenzAlsCombobox = false;
			this.ucKuerzel.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			// 
			// ucNameKommentar1
			// 
			resources.ApplyResources(this.ucNameKommentar1, "ucNameKommentar1");
			this.ucNameKommentar1.Name = "ucNameKommentar1";
			// 
			// FrmStrasse
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.ucNameKommentar1);
			this.Controls.Add(this.gridHaltungen);
			this.Controls.Add(this.lblHaltungen);
			this.Controls.Add(this.ucKuerzel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "FrmStrasse";
			this.Load += new System.EventHandler(this.FrmStrasse_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmStrasse_FormClosing);
			this.Controls.SetChildIndex(this.ucKuerzel, 0);
			this.Controls.SetChildIndex(this.lblHaltungen, 0);
			this.Controls.SetChildIndex(this.gridHaltungen, 0);
			this.Controls.SetChildIndex(this.ucNameKommentar1, 0);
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
	}
}
