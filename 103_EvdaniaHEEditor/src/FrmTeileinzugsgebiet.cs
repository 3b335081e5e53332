/*
 * Lets the user edit a TeileinzugsgebietDO, the entity held in currentEntity by the base form,
 * across three tabs. Init and every change of record position refresh three views from that
 * entity. The first is the Haltungen table, filled by GetListeHaltungen. The second is the Stoff
 * grid, filled by InitStoffe. The third is the enabled state of the Stundenmittel and Zeitmuster
 * inputs, set by InitStundenmittel. The delete and double-click handlers read tableHaltungen back
 * row by row, using the Rohr name to find the entity. Load registers a RohrDO property handler and
 * FormClosing removes it, so those two must stay paired.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Evdania.Gui.Controls;
using C1.Win.C1TrueDBGrid;
using Evdania.Gui.Forms;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.HE_Editor.Properties;

namespace Evdania.HE_Editor
{
	public class FrmTeileinzugsgebiet : ObjectTeileinzugsgebietDO
	{
		/// <summary>
		/// Rebuilt in every Init; GetListeHaltungen writes the name to index 0 while the handlers
		/// read column "Name", so that index and column must be the same one.
		/// </summary>
		private DataTable tableHaltungen;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.BindingSource teileinzugsgebietDOBindingSource;
		private Evdania.Gui.Forms.EvdaniaUserControl ucFlaeche;
		private Evdania.Gui.Forms.EvdaniaUserControl ucFremdwasserabfluss;
		private Evdania.Gui.Forms.EvdaniaUserControl ucFremdwasseranteil;
		private Evdania.Gui.Forms.EvdaniaUserControl ucSchmutzwasserabfluss;
		private Evdania.Gui.Forms.EvdaniaUserControl ucZeitmuster;
		private System.Windows.Forms.GroupBox groupBox1;
		private Evdania.Gui.Forms.EvdaniaUserControl ucStundenmittel;
		private Evdania.Gui.Forms.EvdaniaUserControl ucWasserverbrauch;
		private C1.Win.C1TrueDBGrid.C1TrueDBGrid gridHaltungen;
		private System.Windows.Forms.Button btnZuordngLoeschen;
		private Evdania.HE_Editor.UCNameKommentar ucNameKommentar1;
		private Evdania.Gui.Forms.EvdaniaUserControl ucEinwohnerdichte;
		private System.Windows.Forms.GroupBox gbFremdwasserzuschlag;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabSiedlungstyp;
		private System.Windows.Forms.TabPage tabHaltung;
		private System.Windows.Forms.TabPage tabStoff;
		private Evdania.Gui.Forms.EvdaniaGrid gridStoffe;
		private System.Windows.Forms.ContextMenuStrip mnuStoffContext;
		private System.Windows.Forms.ToolStripMenuItem mnuReset;
		private System.Windows.Forms.ToolStripMenuItem mnuResetAll;
		private System.Windows.Forms.RadioButton optionZeitmuster;
		private System.Windows.Forms.RadioButton optionStundenmittel;
		private Evdania.Gui.Forms.EvdaniaUserControl ucMittlereSpende;

		public FrmTeileinzugsgebiet()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// The base call may enable every input; re-running InitStundenmittel afterwards disables
		/// the side of the Stundenmittel/Zeitmuster choice that is not selected.
		/// </summary>
		protected override void EnableUserControls(bool bEnable)
		{
			base.EnableUserControls(bEnable);
			if (bEnable)
				this.InitStundenmittel();
		}

		/// <summary>
		/// Without a current entity the Haltungen grid and the delete button stay disabled and
		/// neither list is loaded.
		/// </summary>
		protected override void Init()
		{
			base.Init();
			tableHaltungen = HelperClassDialog.InitTabelleReferenzierteHaltungen(false);

			this.gridStoffe.DefaultEntity = BaseEntity.CreateEntity<StoffSiedlungstypDO>();
			if (currentEntity != null)
			{
				this.gridHaltungen.Enabled = true;
				this.gridHaltungen.DataSource = tableHaltungen;
				this.GetListeHaltungen();
				this.InitStoffe();
				this.InitStundenmittel();
			}
			else
			{
				this.gridHaltungen.Enabled = false;
				this.btnZuordngLoeschen.Enabled = false;
			}
		}

		/// <summary>
		/// The Stoff grid is bound to a new list filtered to StoffSiedlungstypDO rows whose
		/// SiedlungstypRef is this entity, after ResetStoffgroesse(false) has run on it.
		/// </summary>
		private void InitStoffe()
		{
			if (currentEntity != null)
			{
				this.gridStoffe.EditActive = false;

				var teileinzugsgebiet = currentEntity as TeileinzugsgebietDO;
                teileinzugsgebiet.ResetStoffgroesse(false);

                // erst jetzt ist es möglich, die BindingSource zu erstellen!
                var bindingSource = new BindingSource();
                bindingSource.DataSource = ExtranSystem.GetBindingList<StoffSiedlungstypDO>(s => s.SiedlungstypRef == teileinzugsgebiet);
                this.gridStoffe.DataSource = bindingSource;
				
				var zeitmuster = ExtranSystem.GetList<ZeitmusterDO>();

				// The combo values are cleared first because this runs on every position change.
				// Example: three ZeitmusterDO objects give four entries, three names plus an empty
				// one that lets a row have no pattern.
				var valueItems = gridStoffe.Columns["Zeitmuster"].ValueItems;
				valueItems.Values.Clear();

				foreach (ZeitmusterDO z in zeitmuster)
				{
					valueItems.Values.Add(new ValueItem(z.Name, z.Name));
				}
				valueItems.Values.Add(new ValueItem("", ""));
				valueItems.Presentation = PresentationEnum.ComboBox;
			}
		}

		/// <summary>
		/// Only optionStundenmittel has a CheckedChanged handler. Radio buttons in groupBox1
		/// uncheck each other, though, so checking either option can run that handler. That handler
		/// also switches ucSchmutzwasserabfluss, which this method leaves alone.
		/// </summary>
		private void InitStundenmittel()
		{
			if (currentEntity != null)
			{
				var teileinzugsgebiet = currentEntity as TeileinzugsgebietDO;
				if (teileinzugsgebiet.ZeitmusterRef != null)
				{
					optionZeitmuster.Checked = true;
					ucStundenmittel.Enabled = false;
					ucMittlereSpende.Enabled = true;
					ucZeitmuster.Enabled = true;
				}
				else
				{
					// Reached only when ZeitmusterRef is already null, so the handler's reset of
					// ZeitmusterRef changes no data here.
					optionStundenmittel.Checked = true;
					ucStundenmittel.Enabled = true;
					ucMittlereSpende.Enabled = false;
					ucZeitmuster.Enabled = false;
				}
			}
		}

		/// <summary>
		/// The base form has moved to another record, so all three views are rebuilt for it.
		/// </summary>
		protected override void OnDataSourcePositionChanged(ref bool bSetLastPosition)
		{
			base.OnDataSourcePositionChanged(ref bSetLastPosition);

			GetListeHaltungen();
			InitStoffe();
			InitStundenmittel();
		}


        /// <summary>
        /// Both property names are watched so that a change to the pattern by either name keeps the
        /// option buttons in step.
        /// </summary>
        protected override void OnEntityPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnEntityPropertyChanged(sender, e);
            
            if (e.PropertyName == "Zeitmuster" || e.PropertyName == "ZeitmusterRef")
            {
                InitStundenmittel();
            }
        }

		/// <summary>
		/// Aktualisiert die im Grid angezeigte Liste referenzierender Haltungen.
		/// </summary>
		private void GetListeHaltungen()
		{
			// Grid nur updaten, d.h. alle Einträge einfügen
			this.gridHaltungen.SuspendBinding();
			this.tableHaltungen.Rows.Clear();

			if (currentEntity != null)
			{
				// gehe durch alle referenzierende Objekte.
				List<BusinessEntity> liste = currentEntity.ListRefs;
				// One row is added per EinzeleinleiterDO, so a Haltung referenced by two
				// Einzeleinleiter appears twice.
				foreach (BusinessEntity item in liste)
				{
					//wenn es eine einzeleinleiter-ref ist und die RohrRef nicht null ist, dann ist die Haltung referenzierend.
					if ((item is EinzeleinleiterDO))
					{
						EinzeleinleiterDO teileinzugsgebietRef = item as EinzeleinleiterDO;

						if (teileinzugsgebietRef.RohrRef != null)
						{
							DataRow row = this.tableHaltungen.NewRow();
							row[0] = teileinzugsgebietRef.RohrRef.Name;
							this.tableHaltungen.Rows.Add(row);
						}
					}
				}
			}
			this.gridHaltungen.ResumeBinding();
			
			// The tab caption shows the row count through a resource format string. The button
			// state is re-evaluated because the old rows, and with them any selection, are gone.
			this.tabHaltung.Text = String.Format(Resources.AnzReferenzierendeHaltungMehrere,
				this.tableHaltungen.Rows.Count.ToString());

			this.SetButtonZuordngLoeschenEnable();
		}

        /// <summary>
        /// Each selected row is resolved to a RohrDO by name. All of that Haltung's
        /// EinzeleinleiterDO refs with Herkunft von_Haltung are deleted, filtered on Herkunft
        /// alone.
        /// </summary>
        private void btnZuordngLoeschen_Click(object sender, EventArgs e)
        {
            CurrencyManager cmGridDatenquelle = (CurrencyManager)BindingContext[gridHaltungen.DataSource, gridHaltungen.DataMember];
            foreach (int rowIndex in this.gridHaltungen.SelectedRows)
            {
                DataRow row = ((DataRowView)cmGridDatenquelle.List[rowIndex]).Row;
                var haltung = ExtranSystem.GetByName<RohrDO>(row["Name"].ToString());
                if (haltung != null)
                {
                    var dellist = new List<EinzeleinleiterDO>();
                    IEnumerable<BusinessEntity> refs = haltung.ListRefs.Where(r => r is EinzeleinleiterDO && (r as EinzeleinleiterDO).Herkunft == EHerkunft.von_Haltung);
                    //EinzelEinleiter-Refs in einem separaten Array sammeln
                    foreach (EinzeleinleiterDO item in refs)
                    {
                        // The lazy Where query runs over haltung.ListRefs, so the matches are
                        // copied out before deleting instead of deleting while enumerating.
                        dellist.Add(item);
                    }
                    //Einträge im Array löschen
                    while (dellist.Count > 0)
                    {
                        ExtranSystem.Delete((IBusinessEntity)dellist[0]);
                        dellist.RemoveAt(0);
                    }
                }
            }
            // The selection is cleared before rebuilding because its row indices refer to the
            // table that is about to be refilled.
            this.gridHaltungen.SelectedRows.Clear();
            GetListeHaltungen();
        }

		/// <summary>
		/// Selection changes and mouse-up both re-run the check that the delete button needs at
		/// least one selected row.
		/// </summary>
		private void gridHaltungen_SelChange(object sender, CancelEventArgs e)
		{
			this.SetButtonZuordngLoeschenEnable();
		}

		/// <summary>
		/// Registered on RohrDO objects in Load; only a change to "Teileinzugsgebiet" can alter
		/// which Haltungen reference this entity, so other properties are ignored.
		/// </summary>
		private void haltungRef_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName.Equals("Teileinzugsgebiet"))
			{
				this.GetListeHaltungen();
			}
		}

		private void gridHaltungen_MouseUp(object sender, MouseEventArgs e)
		{
			this.SetButtonZuordngLoeschenEnable();
		}

		private void SetButtonZuordngLoeschenEnable()
		{
			bool enable = this.gridHaltungen.SelectedRows.Count > 0;
			this.btnZuordngLoeschen.Enabled = enable;
		}

		private void FrmTeileinzugsgebiet_Load(object sender, EventArgs e)
		{
			HelperClassDialog.AddPropertyChangedEventHandlerRohrDO(this.ExtranSystem, new PropertyChangedEventHandler(haltungRef_PropertyChanged));
		}

		/// <summary>
		/// Unregisters the handler added in Load, so rebuilds stop once the form is closing.
		/// </summary>
		private void FrmTeileinzugsgebiet_FormClosing(object sender, FormClosingEventArgs e)
		{
			HelperClassDialog.RemovePropertyChangedEventHandlerRohrDO(this.ExtranSystem, new PropertyChangedEventHandler(haltungRef_PropertyChanged));
		}

		/// <summary>
		/// The checks on Row &gt;= 0 and on a non-empty list keep an empty table from being
		/// indexed; the row's name is resolved to a RohrDO whose own dialog is opened.
		/// </summary>
		private void gridHaltungen_DoubleClick(object sender, EventArgs e)
		{
			if (this.gridHaltungen.Row >= 0)
			{
				CurrencyManager cmGridDatenquelle = (CurrencyManager)BindingContext[gridHaltungen.DataSource, gridHaltungen.DataMember];
				if (cmGridDatenquelle.List.Count > 0)
				{
					DataRow row = ((DataRowView)cmGridDatenquelle.List[gridHaltungen.Row]).Row;

					RohrDO haltung = this.ExtranSystem.GetByName<RohrDO>(row["Name"].ToString());

					if (haltung != null)
						haltung.ShowDialog();
				}
			}
		}

		/// <summary>
		/// Resets only the StoffSiedlungstypDO under the current grid row, with the same empty-list
		/// guard as the Haltungen double-click.
		/// </summary>
		private void mnuReset_Click(object sender, EventArgs e)
		{
			if (this.gridStoffe.Row >= 0)
			{
				CurrencyManager cmGridDatenquelle = (CurrencyManager)BindingContext[gridStoffe.DataSource, gridStoffe.DataMember];
				if (cmGridDatenquelle.List.Count > 0)
				{
					var stoff = cmGridDatenquelle.List[this.gridStoffe.Row] as StoffSiedlungstypDO;
					stoff.Reset();
				}
			}
		}

		/// <summary>
		/// Calls ResetStoffgroesse(true), unlike the false passed in InitStoffe.
		/// </summary>
		private void mnuResetAll_Click(object sender, EventArgs e)
		{
            if (currentEntity != null)
            {
                TeileinzugsgebietDO teileinzugsgebiet = currentEntity as TeileinzugsgebietDO;
                teileinzugsgebiet.ResetStoffgroesse(true);
            }
       }

		public override void ShowHelp()
		{
			Help.ShowHelp(EvdaniaHelp.SecretHelpParentWindow,
				Evdania.HE_Editor.Properties.Resources.HelpFile, HelpNavigator.TopicId, EvdaniaHelpTopicId_HystemExtran.SiedlungstypenDefinieren);
		}

		/// <summary>
		/// Stundenmittel enables ucSchmutzwasserabfluss and ucStundenmittel and disables the
		/// Zeitmuster pair, and the reverse for Zeitmuster. Choosing Stundenmittel also sets
		/// ZeitmusterRef to null.
		/// </summary>
		private void optionStundenmittel_CheckedChanged(object sender, EventArgs e)
		{
			ucSchmutzwasserabfluss.Enabled = ucStundenmittel.Enabled = optionStundenmittel.Checked;
			ucMittlereSpende.Enabled = ucZeitmuster.Enabled = !optionStundenmittel.Checked;

			if (optionStundenmittel.Checked == true)
				(this.currentEntity as TeileinzugsgebietDO).ZeitmusterRef = null;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// ucSchmutzwasserabfluss and ucMittlereSpende both bind to Schmutzwasserabfluss, so each
		/// option edits that same property under its own label. optionStundenmittel starts checked.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmTeileinzugsgebiet));
			this.teileinzugsgebietDOBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.ucFlaeche = new Evdania.Gui.Forms.EvdaniaUserControl();
			this.ucFremdwasserabfluss = new Evdania.Gui.Forms.EvdaniaUserControl();
			this.ucFremdwasseranteil = new Evdania.Gui.Forms.EvdaniaUserControl();
			this.ucSchmutzwasserabfluss = new Evdania.Gui.Forms.EvdaniaUserControl();
			this.ucZeitmuster = new Evdania.Gui.Forms.EvdaniaUserControl();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.ucMittlereSpende = new Evdania.Gui.Forms.EvdaniaUserControl();
			this.optionZeitmuster = new System.Windows.Forms.RadioButton();
			this.optionStundenmittel = new System.Windows.Forms.RadioButton();
			this.ucEinwohnerdichte = new Evdania.Gui.Forms.EvdaniaUserControl();
			this.ucWasserverbrauch = new Evdania.Gui.Forms.EvdaniaUserControl();
			this.ucStundenmittel = new Evdania.Gui.Forms.EvdaniaUserControl();
			this.gridHaltungen = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.btnZuordngLoeschen = new System.Windows.Forms.Button();
			this.ucNameKommentar1 = new Evdania.HE_Editor.UCNameKommentar();
			this.gbFremdwasserzuschlag = new System.Windows.Forms.GroupBox();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabSiedlungstyp = new System.Windows.Forms.TabPage();
			this.tabHaltung = new System.Windows.Forms.TabPage();
			this.tabStoff = new System.Windows.Forms.TabPage();
			this.gridStoffe = new Evdania.Gui.Forms.EvdaniaGrid();
			this.mnuStoffContext = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mnuReset = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuResetAll = new System.Windows.Forms.ToolStripMenuItem();
			((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.warningProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.teileinzugsgebietDOBindingSource)).BeginInit();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridHaltungen)).BeginInit();
			this.gbFremdwasserzuschlag.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabSiedlungstyp.SuspendLayout();
			this.tabHaltung.SuspendLayout();
			this.tabStoff.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridStoffe)).BeginInit();
			this.mnuStoffContext.SuspendLayout();
			this.SuspendLayout();
			// 
			// errorProviderLabel1
			// 
			resources.ApplyResources(this.errorProviderLabel1, "errorProviderLabel1");
			// 
			// teileinzugsgebietDOBindingSource
			// 
			this.teileinzugsgebietDOBindingSource.DataSource = typeof(Evdania.Extran.Data.DataObjects.TeileinzugsgebietDO);
			// 
			// ucFlaeche
			// 
			this.ucFlaeche.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.teileinzugsgebietDOBindingSource, "Flaeche", true));
			this.ucFlaeche.DataMember = "Flaeche";
			this.ucFlaeche.DisplayName = null;
			this.ucFlaeche.FillComboWithChild = false;
			this.ucFlaeche.GesamteBreite = false;
			this.ucFlaeche.IndexDataControl = 4;
			this.ucFlaeche.IstDateinameExport = false;
			this.ucFlaeche.IstDateinameImport = false;
			this.ucFlaeche.KeineEinheit = false;
			resources.ApplyResources(this.ucFlaeche, "ucFlaeche");
			this.ucFlaeche.Multiline = false;
			this.ucFlaeche.Name = "ucFlaeche";
			this.ucFlaeche.RefCombo_EntityInListCondition = null;
			this.ucFlaeche.ReferenzAlsCombobox = false;
			this.ucFlaeche.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			// 
			// ucFremdwasserabfluss
			// 
			this.ucFremdwasserabfluss.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.teileinzugsgebietDOBindingSource, "Fremdwasserabfluss", true));
			this.ucFremdwasserabfluss.DataMember = "Fremdwasserabfluss";
			this.ucFremdwasserabfluss.DisplayName = "Abflussspende";
			this.ucFremdwasserabfluss.FillComboWithChild = false;
			resources.ApplyResources(this.ucFremdwasserabfluss, "ucFremdwasserabfluss");
			this.ucFremdwasserabfluss.GesamteBreite = false;
			this.ucFremdwasserabfluss.IndexDataControl = 4;
			this.ucFremdwasserabfluss.IstDateinameExport = false;
			this.ucFremdwasserabfluss.IstDateinameImport = false;
			this.ucFremdwasserabfluss.KeineEinheit = false;
			this.ucFremdwasserabfluss.Multiline = false;
			this.ucFremdwasserabfluss.Name = "ucFremdwasserabfluss";
			this.ucFremdwasserabfluss.RefCombo_EntityInListCondition = null;
			this.ucFremdwasserabfluss.ReferenzAlsCombobox = false;
			this.ucFremdwasserabfluss.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			// 
			// ucFremdwasseranteil
			// 
			this.ucFremdwasseranteil.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.teileinzugsgebietDOBindingSource, "Fremdwasseranteil", true));
			this.ucFremdwasseranteil.DataMember = "Fremdwasseranteil";
			this.ucFremdwasseranteil.DisplayName = null;
			this.ucFremdwasseranteil.FillComboWithChild = false;
			resources.ApplyResources(this.ucFremdwasseranteil, "ucFremdwasseranteil");
			this.ucFremdwasseranteil.GesamteBreite = false;
			this.ucFremdwasseranteil.IndexDataControl = 4;
			this.ucFremdwasseranteil.IstDateinameExport = false;
			this.ucFremdwasseranteil.IstDateinameImport = false;
			this.ucFremdwasseranteil.KeineEinheit = false;
			this.ucFremdwasseranteil.Multiline = false;
			this.ucFremdwasseranteil.Name = "ucFremdwasseranteil";
			this.ucFremdwasseranteil.RefCombo_EntityInListCondition = null;
			this.ucFremdwasseranteil.ReferenzAlsCombobox = false;
			this.ucFremdwasseranteil.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			// 
			// ucSchmutzwasserabfluss
			// 
			this.ucSchmutzwasserabfluss.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.teileinzugsgebietDOBindingSource, "Schmutzwasserabfluss", true));
			this.ucSchmutzwasserabfluss.DataMember = "Schmutzwasserabfluss";
			this.ucSchmutzwasserabfluss.DisplayName = "Abflussspende";
			this.ucSchmutzwasserabfluss.FillComboWithChild = false;
			this.ucSchmutzwasserabfluss.GesamteBreite = false;
			this.ucSchmutzwasserabfluss.IndexDataControl = 4;
			this.ucSchmutzwasserabfluss.IstDateinameExport = false;
			this.ucSchmutzwasserabfluss.IstDateinameImport = false;
			this.ucSchmutzwasserabfluss.KeineEinheit = false;
			resources.ApplyResources(this.ucSchmutzwasserabfluss, "ucSchmutzwasserabfluss");
			this.ucSchmutzwasserabfluss.Multiline = false;
			this.ucSchmutzwasserabfluss.Name = "ucSchmutzwasserabfluss";
			this.ucSchmutzwasserabfluss.RefCombo_EntityInListCondition = null;
			this.ucSchmutzwasserabfluss.ReferenzAlsCombobox = false;
			this.ucSchmutzwasserabfluss.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			// 
			// ucZeitmuster
			// 
			this.ucZeitmuster.ControlPosition = 10;
			this.ucZeitmuster.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.teileinzugsgebietDOBindingSource, "Zeitmuster", true));
			this.ucZeitmuster.DataMember = "Zeitmuster";
			this.ucZeitmuster.DisplayName = " ";
			this.ucZeitmuster.FillComboWithChild = false;
			this.ucZeitmuster.GesamteBreite = false;
			this.ucZeitmuster.IndexDataControl = 1;
			this.ucZeitmuster.IstDateinameExport = false;
			this.ucZeitmuster.IstDateinameImport = false;
			this.ucZeitmuster.KeineEinheit = false;
			resources.ApplyResources(this.ucZeitmuster, "ucZeitmuster");
			this.ucZeitmuster.Multiline = false;
			this.ucZeitmuster.Name = "ucZeitmuster";
			this.ucZeitmuster.RefCombo_EntityInListCondition = null;
			this.ucZeitmuster.ReferenzAlsCombobox = true;
			this.ucZeitmuster.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.ucMittlereSpende);
			this.groupBox1.Controls.Add(this.optionZeitmuster);
			this.groupBox1.Controls.Add(this.optionStundenmittel);
			this.groupBox1.Controls.Add(this.ucEinwohnerdichte);
			this.groupBox1.Controls.Add(this.ucSchmutzwasserabfluss);
			this.groupBox1.Controls.Add(this.ucZeitmuster);
			this.groupBox1.Controls.Add(this.ucWasserverbrauch);
			this.groupBox1.Controls.Add(this.ucStundenmittel);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// ucMittlereSpende
			// 
			this.ucMittlereSpende.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.teileinzugsgebietDOBindingSource, "Schmutzwasserabfluss", true));
			this.ucMittlereSpende.DataMember = "Schmutzwasserabfluss";
			this.ucMittlereSpende.DisplayName = "Mittlere Spende";
			this.ucMittlereSpende.FillComboWithChild = false;
			this.ucMittlereSpende.GesamteBreite = false;
			this.ucMittlereSpende.IndexDataControl = 4;
			this.ucMittlereSpende.IstDateinameExport = false;
			this.ucMittlereSpende.IstDateinameImport = false;
			this.ucMittlereSpende.KeineEinheit = false;
			resources.ApplyResources(this.ucMittlereSpende, "ucMittlereSpende");
			this.ucMittlereSpende.Multiline = false;
			this.ucMittlereSpende.Name = "ucMittlereSpende";
			this.ucMittlereSpende.RefCombo_EntityInListCondition = null;
			this.ucMittlereSpende.ReferenzAlsCombobox = false;
			this.ucMittlereSpende.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			// 
			// optionZeitmuster
			// 
			resources.ApplyResources(this.optionZeitmuster, "optionZeitmuster");
			this.optionZeitmuster.Name = "optionZeitmuster";
			this.optionZeitmuster.TabStop = true;
			this.optionZeitmuster.UseVisualStyleBackColor = true;
			// 
			// optionStundenmittel
			// 
			resources.ApplyResources(this.optionStundenmittel, "optionStundenmittel");
			this.optionStundenmittel.Checked = true;
			this.optionStundenmittel.Name = "optionStundenmittel";
			this.optionStundenmittel.TabStop = true;
			this.optionStundenmittel.UseVisualStyleBackColor = true;
			this.optionStundenmittel.CheckedChanged += new System.EventHandler(this.optionStundenmittel_CheckedChanged);
			// 
			// ucEinwohnerdichte
			// 
			this.ucEinwohnerdichte.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.teileinzugsgebietDOBindingSource, "Einwohnerdichte", true));
			this.ucEinwohnerdichte.DataMember = "Einwohnerdichte";
			this.ucEinwohnerdichte.DisplayName = null;
			this.ucEinwohnerdichte.FillComboWithChild = false;
			this.ucEinwohnerdichte.GesamteBreite = false;
			this.ucEinwohnerdichte.IndexDataControl = 4;
			this.ucEinwohnerdichte.IstDateinameExport = false;
			this.ucEinwohnerdichte.IstDateinameImport = false;
			this.ucEinwohnerdichte.KeineEinheit = false;
			resources.ApplyResources(this.ucEinwohnerdichte, "ucEinwohnerdichte");
			this.ucEinwohnerdichte.Multiline = false;
			this.ucEinwohnerdichte.Name = "ucEinwohnerdichte";
			this.ucEinwohnerdichte.RefCombo_EntityInListCondition = null;
			this.ucEinwohnerdichte.ReferenzAlsCombobox = false;
			this.ucEinwohnerdichte.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			// 
			// ucWasserverbrauch
			// 
			this.ucWasserverbrauch.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.teileinzugsgebietDOBindingSource, "Wasserverbrauch", true));
			this.ucWasserverbrauch.DataMember = "Wasserverbrauch";
			this.ucWasserverbrauch.DisplayName = null;
			this.ucWasserverbrauch.FillComboWithChild = false;
			resources.ApplyResources(this.ucWasserverbrauch, "ucWasserverbrauch");
			this.ucWasserverbrauch.GesamteBreite = false;
			this.ucWasserverbrauch.IndexDataControl = 4;
			this.ucWasserverbrauch.IstDateinameExport = false;
			this.ucWasserverbrauch.IstDateinameImport = false;
			this.ucWasserverbrauch.KeineEinheit = false;
			this.ucWasserverbrauch.Multiline = false;
			this.ucWasserverbrauch.Name = "ucWasserverbrauch";
			this.ucWasserverbrauch.RefCombo_EntityInListCondition = null;
			this.ucWasserverbrauch.ReferenzAlsCombobox = false;
			this.ucWasserverbrauch.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			// 
			// ucStundenmittel
			// 
			this.ucStundenmittel.ControlPosition = 10;
			this.ucStundenmittel.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.teileinzugsgebietDOBindingSource, "Stundenmittel", true));
			this.ucStundenmittel.DataMember = "Stundenmittel";
			this.ucStundenmittel.DisplayName = " ";
			this.ucStundenmittel.FillComboWithChild = false;
			resources.ApplyResources(this.ucStundenmittel, "ucStundenmittel");
			this.ucStundenmittel.GesamteBreite = false;
			this.ucStundenmittel.IndexDataControl = 1;
			this.ucStundenmittel.IstDateinameExport = false;
			this.ucStundenmittel.IstDateinameImport = false;
			this.ucStundenmittel.KeineEinheit = false;
			this.ucStundenmittel.Multiline = false;
			this.ucStundenmittel.Name = "ucStundenmittel";
			this.ucStundenmittel.RefCombo_EntityInListCondition = null;
			this.ucStundenmittel.ReferenzAlsCombobox = false;
			this.ucStundenmittel.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			// 
			// gridHaltungen
			// 
			resources.ApplyResources(this.gridHaltungen, "gridHaltungen");
			this.gridHaltungen.Images.Add(((System.Drawing.Image)(resources.GetObject("gridHaltungen.Images"))));
			this.gridHaltungen.Name = "gridHaltungen";
			this.gridHaltungen.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			this.gridHaltungen.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			this.gridHaltungen.PreviewInfo.ZoomFactor = 75;
			this.gridHaltungen.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("gridHaltungen.PrintInfo.PageSettings")));
			this.gridHaltungen.DoubleClick += new System.EventHandler(this.gridHaltungen_DoubleClick);
			this.gridHaltungen.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridHaltungen_MouseUp);
			this.gridHaltungen.SelChange += new C1.Win.C1TrueDBGrid.CancelEventHandler(this.gridHaltungen_SelChange);
			this.gridHaltungen.PropBag = resources.GetString("gridHaltungen.PropBag");
			// 
			// btnZuordngLoeschen
			// 
			resources.ApplyResources(this.btnZuordngLoeschen, "btnZuordngLoeschen");
			this.btnZuordngLoeschen.Name = "btnZuordngLoeschen";
			this.btnZuordngLoeschen.UseVisualStyleBackColor = true;
			this.btnZuordngLoeschen.Click += new System.EventHandler(this.btnZuordngLoeschen_Click);
			// 
			// ucNameKommentar1
			// 
			resources.ApplyResources(this.ucNameKommentar1, "ucNameKommentar1");
			this.ucNameKommentar1.Name = "ucNameKommentar1";
			// 
			// gbFremdwasserzuschlag
			// 
			this.gbFremdwasserzuschlag.Controls.Add(this.ucFremdwasserabfluss);
			this.gbFremdwasserzuschlag.Controls.Add(this.ucFremdwasseranteil);
			resources.ApplyResources(this.gbFremdwasserzuschlag, "gbFremdwasserzuschlag");
			this.gbFremdwasserzuschlag.Name = "gbFremdwasserzuschlag";
			this.gbFremdwasserzuschlag.TabStop = false;
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabSiedlungstyp);
			this.tabControl1.Controls.Add(this.tabHaltung);
			this.tabControl1.Controls.Add(this.tabStoff);
			resources.ApplyResources(this.tabControl1, "tabControl1");
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			// 
			// tabSiedlungstyp
			// 
			this.tabSiedlungstyp.Controls.Add(this.groupBox1);
			this.tabSiedlungstyp.Controls.Add(this.gbFremdwasserzuschlag);
			this.tabSiedlungstyp.Controls.Add(this.ucFlaeche);
			resources.ApplyResources(this.tabSiedlungstyp, "tabSiedlungstyp");
			this.tabSiedlungstyp.Name = "tabSiedlungstyp";
			this.tabSiedlungstyp.UseVisualStyleBackColor = true;
			// 
			// tabHaltung
			// 
			this.tabHaltung.Controls.Add(this.gridHaltungen);
			this.tabHaltung.Controls.Add(this.btnZuordngLoeschen);
			resources.ApplyResources(this.tabHaltung, "tabHaltung");
			this.tabHaltung.Name = "tabHaltung";
			this.tabHaltung.UseVisualStyleBackColor = true;
			// 
			// tabStoff
			// 
			this.tabStoff.Controls.Add(this.gridStoffe);
			resources.ApplyResources(this.tabStoff, "tabStoff");
			this.tabStoff.Name = "tabStoff";
			this.tabStoff.UseVisualStyleBackColor = true;
			// 
			// gridStoffe
			// 
			resources.ApplyResources(this.gridStoffe, "gridStoffe");
			this.gridStoffe.CellTips = C1.Win.C1TrueDBGrid.CellTipEnum.Floating;
			this.gridStoffe.ContextMenuStrip = this.mnuStoffContext;
			this.gridStoffe.DefaultEntity = null;
			this.gridStoffe.Images.Add(((System.Drawing.Image)(resources.GetObject("gridStoffe.Images"))));
			this.gridStoffe.Name = "gridStoffe";
			this.gridStoffe.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			this.gridStoffe.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			this.gridStoffe.PreviewInfo.ZoomFactor = 75;
			this.gridStoffe.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("gridStoffe.PrintInfo.PageSettings")));
			this.gridStoffe.ShowObjectType = false;
			this.gridStoffe.ShowState = false;
			this.gridStoffe.PropBag = resources.GetString("gridStoffe.PropBag");
			// 
			// mnuStoffContext
			// 
			this.mnuStoffContext.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuReset,
            this.mnuResetAll});
			this.mnuStoffContext.Name = "mnuStoffContext";
			resources.ApplyResources(this.mnuStoffContext, "mnuStoffContext");
			// 
			// mnuReset
			// 
			this.mnuReset.Name = "mnuReset";
			resources.ApplyResources(this.mnuReset, "mnuReset");
			this.mnuReset.Click += new System.EventHandler(this.mnuReset_Click);
			// 
			// mnuResetAll
			// 
			this.mnuResetAll.Name = "mnuResetAll";
			resources.ApplyResources(this.mnuResetAll, "mnuResetAll");
			this.mnuResetAll.Click += new System.EventHandler(this.mnuResetAll_Click);
			// 
			// FrmTeileinzugsgebiet
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.ucNameKommentar1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "FrmTeileinzugsgebiet";
			this.Load += new System.EventHandler(this.FrmTeileinzugsgebiet_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmTeileinzugsgebiet_FormClosing);
			this.Controls.SetChildIndex(this.ucNameKommentar1, 0);
			this.Controls.SetChildIndex(this.tabControl1, 0);
			((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.warningProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.teileinzugsgebietDOBindingSource)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridHaltungen)).EndInit();
			this.gbFremdwasserzuschlag.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this.tabSiedlungstyp.ResumeLayout(false);
			this.tabHaltung.ResumeLayout(false);
			this.tabStoff.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridStoffe)).EndInit();
			this.mnuStoffContext.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
