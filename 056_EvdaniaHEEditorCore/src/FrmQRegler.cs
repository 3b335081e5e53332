/*
 * Provides a tabbed dialog for editing a QReglerDO record, with sub-controls for layout, profile,
 * construction, connected areas, connected single inflows, the regulator values, event balancing
 * and extra text. The shared bindingSource1 and currentEntity come from the base class. Init hands
 * them to the sub-controls once. After that, every record change, enable switch or entity property
 * change pushes currentEntity back into the affected controls or refreshes their bindings. The
 * "Maximaler Rückfluss" field is turned off whenever the entity's MaxRueckflussWieDurchfluss flag
 * is set.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.ExtranIO;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;

#endregion

namespace Evdania.HE_Editor.Core
{
	public class FrmQRegler : ObjectQReglerDO
	{
		#region Fields

		/// <summary>
		/// Owns the grids, the property panel and qReglerDOBindingSource that are created with it,
		/// so Dispose frees them together.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private UCNameKommentar ucNameKommentar1;
		private System.Windows.Forms.TabControl tab;
		private System.Windows.Forms.TabPage tabPageLage;
		private System.Windows.Forms.TabPage tabProfil;
		private UCKanteProfil ucKanteProfil1;
		private System.Windows.Forms.TabPage tabPageFlaechen;
		private System.Windows.Forms.TabPage tabQReglerWerte;
		private Evdania.Gui.Forms.EvdaniaUserControl ucMaximum;
		private Evdania.Gui.Forms.EvdaniaUserControl ucAenderungsmass;
		private Evdania.Gui.Forms.EvdaniaUserControl ucMaxRueckfluss;
		/// <summary>
		/// Typed to QReglerDO; the maximum, change-rate and max back-flow controls bind their Tag
		/// to it.
		/// </summary>
		private System.Windows.Forms.BindingSource qReglerDOBindingSource;
		private UCRohr ucRohr1;
		private UCListeAngeschlFlaechen ucListeAngeschlFlaechen1;
		private System.Windows.Forms.TabPage tabEEinleiter;
		private ucListeAngeschlEEinleiter ucListeAngeschlEEinleiter;
		private Evdania.Gui.Forms.EvdaniaRefGrid refGridAngeschlEEinleiter;
		private Evdania.Gui.Forms.EvdaniaRefGrid refGridEEinleiter;
		private Evdania.Gui.Forms.EvdaniaUserControl ucGesamtflaeche;
		private Evdania.Gui.Forms.EvdaniaUserControl ucKonstanterZuflussGesamt;
		private Evdania.Gui.Forms.EvdaniaUserControl ucSiedlungstyp;
		private Evdania.Gui.Forms.EvdaniaUserControl ucEinzugsgebiet;
		private Evdania.Gui.Forms.EvdaniaUserControl ucKonstanterZufluss;
		private Evdania.Gui.Forms.EvdaniaUserControl ucKonstanterZuflussTezg;
		private Evdania.Gui.Forms.EvdaniaUserControl ucUnbefestigteFlaeche;
		private Evdania.Gui.Forms.EvdaniaUserControl ucBefestigteFlaeche2;
		private System.Windows.Forms.TabPage tabZusatztext;
		private UCZusatztext ucZusatztext1;
		private System.Windows.Forms.TabPage tabEreignisbilanzierung;
		private UCEreignisbilanzierung ucEreignisbilanzierung1;
		private System.Windows.Forms.TabPage tabBautechnik;
		private UCBautechnik ucBautechnik1;
		private Evdania.Gui.Forms.EvdaniaPropertyPanel ppMaxRueckflussWieDurchfluss;
		private Evdania.Gui.Forms.EvdaniaLabel_Name evdaniaLabel_Name1;
		private Evdania.Gui.Forms.EvdaniaCheckBox evdaniaCheckBox1;

		#endregion Fields

		#region Konstruktor

		public FrmQRegler()
			: base()
		{
			// Must run before Init or any override below, since each of them touches the controls
			// created here.
			InitializeComponent();
		}

		#endregion Konstruktor

		#region Methods
		protected override void Init()
		{
			base.Init();

			// Pushes the entity into the profile control before the lists are set up, matching the
			// order used on later record changes.
			ucKanteProfil1.EntityChanged(currentEntity);

			DropDownErweiterungen.Visible = false;

			// The "as" cast gives null when the current entity is not a RohrDO. Both lists receive
			// bindingSource1 so they share the base form's record source.
			ucListeAngeschlFlaechen1.Init(currentEntity as RohrDO, ExtranSystem, bindingSource1, true);
			ucListeAngeschlEEinleiter.Init(currentEntity as RohrDO, ExtranSystem, bindingSource1);
			ucRohr1.Init(false, bindingSource1);
			ucBautechnik1.Init();
		}

		/// <summary>
		/// Initialisiert in Abhängigkeit von Parameter "Rückfluss wie Durchfluss" die Darstellung "Maximaler Rückfluss"
		/// </summary>
		private void InitMaxRueckflussWieDurchfluss()
		{
			if (currentEntity != null)
			{
				QReglerDO entity = currentEntity as QReglerDO;
				// Example: a flag of true disables the field, and a flag of false enables it for
				// input.
				ucMaxRueckfluss.Enabled = !entity.MaxRueckflussWieDurchfluss;
			}
		}

		protected override void FrmObjektdialog_Load(object sender, EventArgs e)
		{
			base.FrmObjektdialog_Load(sender, e);

			// The set button on the layout tab is disabled only when the dialog is shown modally
			// and the manager does not report IsFogPro.
			if (Modal && !EditorManager.Manager.IsFogPro)
			{
				ucRohr1.DisableSetButton();
			}
		}

		/// <summary>
		/// Runs the pipe check on the current record. Any exception is shown as a message box with
		/// an empty caption instead of propagating.
		/// </summary>
		private void btnReCalc_Click(object sender, EventArgs e)
		{
			ExtranSimulationManager manager = new ExtranSimulationManager();
			try
			{
				manager.CheckRohr(bindingSource1.Current as RohrDO);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, string.Empty);
			}
		}


		protected override void EnableUserControls(Boolean bEnable)
		{
			base.EnableUserControls(bEnable);

			// Re-syncs the sub-controls after the base enable logic, then reapplies the back-flow
			// rule, which the base call may have overridden.
			ucKanteProfil1.EntityChanged(currentEntity);

			ucRohr1.EntityChanged(currentEntity);

			ucEreignisbilanzierung1.Init();

			InitMaxRueckflussWieDurchfluss();
		}

		/// <summary>
		/// Called on each record change. It re-pushes the new entity to every entity-aware control,
		/// including the lists that Init only set up once.
		/// </summary>
		protected override void OnDataSourcePositionChanged(ref bool bSetLastPosition)
		{
			base.OnDataSourcePositionChanged(ref bSetLastPosition);

			InitMaxRueckflussWieDurchfluss();

			ucKanteProfil1.EntityChanged(currentEntity);

			ucRohr1.EntityChanged(currentEntity);

			ucListeAngeschlFlaechen1.EntityChanged(currentEntity as RohrDO);
			ucListeAngeschlEEinleiter.EntityChanged(currentEntity as RohrDO);

			ucEreignisbilanzierung1.Init();
		}

		protected override void OnEntityPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.OnEntityPropertyChanged(sender, e);

			// Each check refreshes only the control bound to the changed property, so unrelated
			// edits do not rebind the whole form.
			if (e.PropertyName == "Ereignisbilanzierung" || e.PropertyName == "EreignisIndividuell")
			{
				ucEreignisbilanzierung1.Init();
			}

			if (e.PropertyName.Equals("Wanddicke"))
			{
				ucBautechnik1.RefreshDatabinding();
			}

			if (e.PropertyName.Equals("Querschnitt"))
			{
				ucKanteProfil1.UcQuerschnitt.RefreshDataBinding();
			}

			if (e.PropertyName.Equals("DurchflussVollfuellung"))
			{
				ucKanteProfil1.UcDurchflussVollfuellung.RefreshDataBinding();
			}

			if (e.PropertyName.Equals("GeschwindigkeitVollfuellung"))
			{
				ucKanteProfil1.UcGeschwindigkeitVollfuellung.RefreshDataBinding();
			}

			if (e.PropertyName == "MaxRueckflussWieDurchfluss")
			{
				InitMaxRueckflussWieDurchfluss();
			}
			// Every change, including ones handled above, is also forwarded to the layout control.
			ucRohr1.OnEntityPropertyChanged(sender, e);
		}

		public override void ShowHelp()
		{
			// Opens the help topic for this dialog.
			EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HystemExtran.QReglerDefinieren);
		}
		#endregion Methods

		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Managed components are released only on explicit disposal; the base class handles
			// the rest.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#endregion Dispose

		#region Windows Form-Designer

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmQRegler));
			ucNameKommentar1 = new UCNameKommentar();
			tab = new System.Windows.Forms.TabControl();
			tabPageLage = new System.Windows.Forms.TabPage();
			ucRohr1 = new UCRohr();
			tabProfil = new System.Windows.Forms.TabPage();
			ucKanteProfil1 = new UCKanteProfil();
			tabBautechnik = new System.Windows.Forms.TabPage();
			ucBautechnik1 = new UCBautechnik();
			tabPageFlaechen = new System.Windows.Forms.TabPage();
			ucUnbefestigteFlaeche = new Evdania.Gui.Forms.EvdaniaUserControl();
			ucBefestigteFlaeche2 = new Evdania.Gui.Forms.EvdaniaUserControl();
			ucGesamtflaeche = new Evdania.Gui.Forms.EvdaniaUserControl();
			ucListeAngeschlFlaechen1 = new UCListeAngeschlFlaechen();
			tabEEinleiter = new System.Windows.Forms.TabPage();
			ucKonstanterZuflussGesamt = new Evdania.Gui.Forms.EvdaniaUserControl();
			ucSiedlungstyp = new Evdania.Gui.Forms.EvdaniaUserControl();
			ucEinzugsgebiet = new Evdania.Gui.Forms.EvdaniaUserControl();
			ucKonstanterZufluss = new Evdania.Gui.Forms.EvdaniaUserControl();
			ucKonstanterZuflussTezg = new Evdania.Gui.Forms.EvdaniaUserControl();
			ucListeAngeschlEEinleiter = new ucListeAngeschlEEinleiter();
			refGridAngeschlEEinleiter = new Evdania.Gui.Forms.EvdaniaRefGrid(components);
			refGridEEinleiter = new Evdania.Gui.Forms.EvdaniaRefGrid(components);
			tabQReglerWerte = new System.Windows.Forms.TabPage();
			ppMaxRueckflussWieDurchfluss = new Evdania.Gui.Forms.EvdaniaPropertyPanel(components);
			evdaniaLabel_Name1 = new Evdania.Gui.Forms.EvdaniaLabel_Name(components);
			evdaniaCheckBox1 = new Evdania.Gui.Forms.EvdaniaCheckBox();
			ucMaxRueckfluss = new Evdania.Gui.Forms.EvdaniaUserControl();
			qReglerDOBindingSource = new System.Windows.Forms.BindingSource(components);
			ucMaximum = new Evdania.Gui.Forms.EvdaniaUserControl();
			ucAenderungsmass = new Evdania.Gui.Forms.EvdaniaUserControl();
			tabEreignisbilanzierung = new System.Windows.Forms.TabPage();
			ucEreignisbilanzierung1 = new UCEreignisbilanzierung();
			tabZusatztext = new System.Windows.Forms.TabPage();
			ucZusatztext1 = new UCZusatztext();
			((System.ComponentModel.ISupportInitialize)(this.bindingNavigator1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.warningProvider)).BeginInit();
			tab.SuspendLayout();
			tabPageLage.SuspendLayout();
			tabProfil.SuspendLayout();
			tabBautechnik.SuspendLayout();
			tabPageFlaechen.SuspendLayout();
			tabEEinleiter.SuspendLayout();
			ucListeAngeschlEEinleiter.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.refGridAngeschlEEinleiter)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.refGridEEinleiter)).BeginInit();
			tabQReglerWerte.SuspendLayout();
			ppMaxRueckflussWieDurchfluss.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.qReglerDOBindingSource)).BeginInit();
			tabEreignisbilanzierung.SuspendLayout();
			tabZusatztext.SuspendLayout();
			this.SuspendLayout();
			// 
			// bindingNavigator1
			// 
			resources.ApplyResources(this.bindingNavigator1, "bindingNavigator1");
			// 
			// ucNameKommentar1
			// 
			resources.ApplyResources(this.ucNameKommentar1, "ucNameKommentar1");
			this.ucNameKommentar1.Name = "ucNameKommentar1";
			// 
			// tab
			// 
			this.tab.Controls.Add(this.tabPageLage);
			this.tab.Controls.Add(this.tabProfil);
			this.tab.Controls.Add(this.tabBautechnik);
			this.tab.Controls.Add(this.tabPageFlaechen);
			this.tab.Controls.Add(this.tabEEinleiter);
			this.tab.Controls.Add(this.tabQReglerWerte);
			this.tab.Controls.Add(this.tabEreignisbilanzierung);
			this.tab.Controls.Add(this.tabZusatztext);
			resources.ApplyResources(this.tab, "tab");
			this.tab.Name = "tab";
			this.tab.SelectedIndex = 0;
			// 
			// tabPageLage
			// 
			this.tabPageLage.Controls.Add(this.ucRohr1);
			resources.ApplyResources(this.tabPageLage, "tabPageLage");
			this.tabPageLage.Name = "tabPageLage";
			this.tabPageLage.UseVisualStyleBackColor = true;
			// 
			// ucRohr1
			// 
			this.ucRohr1.CustomActions = null;
			this.ucRohr1.DialogIsClosed = false;
			resources.ApplyResources(this.ucRohr1, "ucRohr1");
			this.ucRohr1.Name = "ucRohr1";
			// 
			// tabProfil
			// 
			this.tabProfil.Controls.Add(this.ucKanteProfil1);
			resources.ApplyResources(this.tabProfil, "tabProfil");
			this.tabProfil.Name = "tabProfil";
			this.tabProfil.UseVisualStyleBackColor = true;
			// 
			// ucKanteProfil1
			// 
			resources.ApplyResources(this.ucKanteProfil1, "ucKanteProfil1");
			this.ucKanteProfil1.Name = "ucKanteProfil1";
			// 
			// tabBautechnik
			// 
			this.tabBautechnik.Controls.Add(this.ucBautechnik1);
			resources.ApplyResources(this.tabBautechnik, "tabBautechnik");
			this.tabBautechnik.Name = "tabBautechnik";
			this.tabBautechnik.UseVisualStyleBackColor = true;
			// 
			// ucBautechnik1
			// 
			resources.ApplyResources(this.ucBautechnik1, "ucBautechnik1");
			this.ucBautechnik1.Name = "ucBautechnik1";
			// 
			// tabPageFlaechen
			// 
			this.tabPageFlaechen.Controls.Add(this.ucUnbefestigteFlaeche);
			this.tabPageFlaechen.Controls.Add(this.ucBefestigteFlaeche2);
			this.tabPageFlaechen.Controls.Add(this.ucGesamtflaeche);
			this.tabPageFlaechen.Controls.Add(this.ucListeAngeschlFlaechen1);
			resources.ApplyResources(this.tabPageFlaechen, "tabPageFlaechen");
			this.tabPageFlaechen.Name = "tabPageFlaechen";
			this.tabPageFlaechen.UseVisualStyleBackColor = true;
			// 
			// ucUnbefestigteFlaeche
			// 
			this.ucUnbefestigteFlaeche.DataClass = "RohrDO";
			this.ucUnbefestigteFlaeche.DataMember = "UnbefestigteFlaeche";
			resources.ApplyResources(this.ucUnbefestigteFlaeche, "ucUnbefestigteFlaeche");
			this.ucUnbefestigteFlaeche.DisplayNameLabel = "Unbefestigte Fläche";
			this.ucUnbefestigteFlaeche.FillComboWithChild = false;
			this.ucUnbefestigteFlaeche.GesamteBreite = false;
			this.ucUnbefestigteFlaeche.IndexDataControl = 4;
			this.ucUnbefestigteFlaeche.IstDateinameExport = false;
			this.ucUnbefestigteFlaeche.IstDateinameImport = false;
			this.ucUnbefestigteFlaeche.IstVerzeichnis = false;
			this.ucUnbefestigteFlaeche.Isy_DisplayMember = "WertBedeutung";
			this.ucUnbefestigteFlaeche.Isy_Nullable = true;
			this.ucUnbefestigteFlaeche.Isy_TypeName = null;
			this.ucUnbefestigteFlaeche.Isy_ValueMember = null;
			this.ucUnbefestigteFlaeche.KeineEinheit = false;
			this.ucUnbefestigteFlaeche.Multiline = false;
			this.ucUnbefestigteFlaeche.Name = "ucUnbefestigteFlaeche";
			this.ucUnbefestigteFlaeche.RefCombo_EntityInListCondition = null;
			this.ucUnbefestigteFlaeche.ReferenzAlsCombobox = false;
			this.ucUnbefestigteFlaeche.ReferenzAlsComboboxNullable = false;
			this.ucUnbefestigteFlaeche.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			this.ucUnbefestigteFlaeche.StringAlsCombobox = false;
			this.ucUnbefestigteFlaeche.UseCompatibleTextRendering = false;
			// 
			// ucBefestigteFlaeche2
			// 
			this.ucBefestigteFlaeche2.DataClass = "RohrDO";
			this.ucBefestigteFlaeche2.DataMember = "BefestigteFlaeche";
			resources.ApplyResources(this.ucBefestigteFlaeche2, "ucBefestigteFlaeche2");
			this.ucBefestigteFlaeche2.DisplayNameLabel = "Befestigte Fläche";
			this.ucBefestigteFlaeche2.FillComboWithChild = false;
			this.ucBefestigteFlaeche2.GesamteBreite = false;
			this.ucBefestigteFlaeche2.IndexDataControl = 4;
			this.ucBefestigteFlaeche2.IstDateinameExport = false;
			this.ucBefestigteFlaeche2.IstDateinameImport = false;
			this.ucBefestigteFlaeche2.IstVerzeichnis = false;
			this.ucBefestigteFlaeche2.Isy_DisplayMember = "WertBedeutung";
			this.ucBefestigteFlaeche2.Isy_Nullable = true;
			this.ucBefestigteFlaeche2.Isy_TypeName = null;
			this.ucBefestigteFlaeche2.Isy_ValueMember = null;
			this.ucBefestigteFlaeche2.KeineEinheit = false;
			this.ucBefestigteFlaeche2.Multiline = false;
			this.ucBefestigteFlaeche2.Name = "ucBefestigteFlaeche2";
			this.ucBefestigteFlaeche2.RefCombo_EntityInListCondition = null;
			this.ucBefestigteFlaeche2.ReferenzAlsCombobox = false;
			this.ucBefestigteFlaeche2.ReferenzAlsComboboxNullable = false;
			this.ucBefestigteFlaeche2.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			this.ucBefestigteFlaeche2.StringAlsCombobox = false;
			this.ucBefestigteFlaeche2.UseCompatibleTextRendering = false;
			// 
			// ucGesamtflaeche
			// 
			this.ucGesamtflaeche.DataClass = "RohrDO";
			this.ucGesamtflaeche.DataMember = "Gesamtflaeche";
			resources.ApplyResources(this.ucGesamtflaeche, "ucGesamtflaeche");
			this.ucGesamtflaeche.DisplayNameLabel = "Gesamtfläche";
			this.ucGesamtflaeche.FillComboWithChild = false;
			this.ucGesamtflaeche.GesamteBreite = false;
			this.ucGesamtflaeche.IndexDataControl = 4;
			this.ucGesamtflaeche.IstDateinameExport = false;
			this.ucGesamtflaeche.IstDateinameImport = false;
			this.ucGesamtflaeche.IstVerzeichnis = false;
			this.ucGesamtflaeche.Isy_DisplayMember = "WertBedeutung";
			this.ucGesamtflaeche.Isy_Nullable = true;
			this.ucGesamtflaeche.Isy_TypeName = null;
			this.ucGesamtflaeche.Isy_ValueMember = null;
			this.ucGesamtflaeche.KeineEinheit = false;
			this.ucGesamtflaeche.Multiline = false;
			this.ucGesamtflaeche.Name = "ucGesamtflaeche";
			this.ucGesamtflaeche.RefCombo_EntityInListCondition = null;
			this.ucGesamtflaeche.ReferenzAlsCombobox = false;
			this.ucGesamtflaeche.ReferenzAlsComboboxNullable = false;
			this.ucGesamtflaeche.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			this.ucGesamtflaeche.StringAlsCombobox = false;
			this.ucGesamtflaeche.UseCompatibleTextRendering = false;
			// 
			// ucListeAngeschlFlaechen1
			// 
			this.ucListeAngeschlFlaechen1.AllowAddFlaeche = true;
			this.ucListeAngeschlFlaechen1.AllowRemoveFlaeche = true;
			resources.ApplyResources(this.ucListeAngeschlFlaechen1, "ucListeAngeschlFlaechen1");
			this.ucListeAngeschlFlaechen1.Name = "ucListeAngeschlFlaechen1";
			this.ucListeAngeschlFlaechen1.Tag = "DoSetEnable";
			// 
			// tabEEinleiter
			// 
			this.tabEEinleiter.Controls.Add(this.ucKonstanterZuflussGesamt);
			this.tabEEinleiter.Controls.Add(this.ucSiedlungstyp);
			this.tabEEinleiter.Controls.Add(this.ucEinzugsgebiet);
			this.tabEEinleiter.Controls.Add(this.ucKonstanterZufluss);
			this.tabEEinleiter.Controls.Add(this.ucKonstanterZuflussTezg);
			this.tabEEinleiter.Controls.Add(this.ucListeAngeschlEEinleiter);
			resources.ApplyResources(this.tabEEinleiter, "tabEEinleiter");
			this.tabEEinleiter.Name = "tabEEinleiter";
			this.tabEEinleiter.UseVisualStyleBackColor = true;
			// 
			// ucKonstanterZuflussGesamt
			// 
			this.ucKonstanterZuflussGesamt.DataClass = "RohrDO";
			this.ucKonstanterZuflussGesamt.DataMember = "KonstanterZuflussGesamtLiter";
			resources.ApplyResources(this.ucKonstanterZuflussGesamt, "ucKonstanterZuflussGesamt");
			this.ucKonstanterZuflussGesamt.DisplayNameLabel = "Qt Gesamt";
			this.ucKonstanterZuflussGesamt.FillComboWithChild = false;
			this.ucKonstanterZuflussGesamt.GesamteBreite = false;
			this.ucKonstanterZuflussGesamt.IndexDataControl = 4;
			this.ucKonstanterZuflussGesamt.IstDateinameExport = false;
			this.ucKonstanterZuflussGesamt.IstDateinameImport = false;
			this.ucKonstanterZuflussGesamt.IstVerzeichnis = false;
			this.ucKonstanterZuflussGesamt.Isy_DisplayMember = "WertBedeutung";
			this.ucKonstanterZuflussGesamt.Isy_Nullable = true;
			this.ucKonstanterZuflussGesamt.Isy_TypeName = null;
			this.ucKonstanterZuflussGesamt.Isy_ValueMember = null;
			this.ucKonstanterZuflussGesamt.KeineEinheit = false;
			this.ucKonstanterZuflussGesamt.Multiline = false;
			this.ucKonstanterZuflussGesamt.Name = "ucKonstanterZuflussGesamt";
			this.ucKonstanterZuflussGesamt.RefCombo_EntityInListCondition = null;
			this.ucKonstanterZuflussGesamt.ReferenzAlsCombobox = false;
			this.ucKonstanterZuflussGesamt.ReferenzAlsComboboxNullable = false;
			this.ucKonstanterZuflussGesamt.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			this.ucKonstanterZuflussGesamt.StringAlsCombobox = false;
			this.ucKonstanterZuflussGesamt.UseCompatibleTextRendering = false;
			// 
			// ucSiedlungstyp
			// 
			this.ucSiedlungstyp.DataClass = "RohrDO";
			this.ucSiedlungstyp.DataMember = "Teileinzugsgebiet";
			resources.ApplyResources(this.ucSiedlungstyp, "ucSiedlungstyp");
			this.ucSiedlungstyp.DisplayNameLabel = "Siedlungstyp";
			this.ucSiedlungstyp.FillComboWithChild = false;
			this.ucSiedlungstyp.GesamteBreite = false;
			this.ucSiedlungstyp.IndexDataControl = 3;
			this.ucSiedlungstyp.IstDateinameExport = false;
			this.ucSiedlungstyp.IstDateinameImport = false;
			this.ucSiedlungstyp.IstVerzeichnis = false;
			this.ucSiedlungstyp.Isy_DisplayMember = "WertBedeutung";
			this.ucSiedlungstyp.Isy_Nullable = true;
			this.ucSiedlungstyp.Isy_TypeName = null;
			this.ucSiedlungstyp.Isy_ValueMember = null;
			this.ucSiedlungstyp.KeineEinheit = false;
			this.ucSiedlungstyp.Multiline = false;
			this.ucSiedlungstyp.Name = "ucSiedlungstyp";
			this.ucSiedlungstyp.RefCombo_EntityInListCondition = null;
			this.ucSiedlungstyp.ReferenzAlsCombobox = true;
			this.ucSiedlungstyp.ReferenzAlsComboboxNullable = false;
			this.ucSiedlungstyp.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			this.ucSiedlungstyp.StringAlsCombobox = false;
			this.ucSiedlungstyp.UseCompatibleTextRendering = false;
			// 
			// ucEinzugsgebiet
			// 
			this.ucEinzugsgebiet.DataClass = "RohrDO";
			this.ucEinzugsgebiet.DataMember = "Einzugsgebiet";
			resources.ApplyResources(this.ucEinzugsgebiet, "ucEinzugsgebiet");
			this.ucEinzugsgebiet.DisplayNameLabel = "TW Einzugsgebiet";
			this.ucEinzugsgebiet.FillComboWithChild = false;
			this.ucEinzugsgebiet.GesamteBreite = false;
			this.ucEinzugsgebiet.IndexDataControl = 3;
			this.ucEinzugsgebiet.IstDateinameExport = false;
			this.ucEinzugsgebiet.IstDateinameImport = false;
			this.ucEinzugsgebiet.IstVerzeichnis = false;
			this.ucEinzugsgebiet.Isy_DisplayMember = "WertBedeutung";
			this.ucEinzugsgebiet.Isy_Nullable = true;
			this.ucEinzugsgebiet.Isy_TypeName = null;
			this.ucEinzugsgebiet.Isy_ValueMember = null;
			this.ucEinzugsgebiet.KeineEinheit = false;
			this.ucEinzugsgebiet.Multiline = false;
			this.ucEinzugsgebiet.Name = "ucEinzugsgebiet";
			this.ucEinzugsgebiet.RefCombo_EntityInListCondition = null;
			this.ucEinzugsgebiet.ReferenzAlsCombobox = false;
			this.ucEinzugsgebiet.ReferenzAlsComboboxNullable = false;
			this.ucEinzugsgebiet.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			this.ucEinzugsgebiet.StringAlsCombobox = false;
			this.ucEinzugsgebiet.UseCompatibleTextRendering = false;
			// 
			// ucKonstanterZufluss
			// 
			this.ucKonstanterZufluss.DataClass = "RohrDO";
			this.ucKonstanterZufluss.DataMember = "KonstanterZuflussLiter";
			resources.ApplyResources(this.ucKonstanterZufluss, "ucKonstanterZufluss");
			this.ucKonstanterZufluss.DisplayNameLabel = "Qt Einzeleinleiter";
			this.ucKonstanterZufluss.FillComboWithChild = false;
			this.ucKonstanterZufluss.GesamteBreite = false;
			this.ucKonstanterZufluss.IndexDataControl = 4;
			this.ucKonstanterZufluss.IstDateinameExport = false;
			this.ucKonstanterZufluss.IstDateinameImport = false;
			this.ucKonstanterZufluss.IstVerzeichnis = false;
			this.ucKonstanterZufluss.Isy_DisplayMember = "WertBedeutung";
			this.ucKonstanterZufluss.Isy_Nullable = true;
			this.ucKonstanterZufluss.Isy_TypeName = null;
			this.ucKonstanterZufluss.Isy_ValueMember = null;
			this.ucKonstanterZufluss.KeineEinheit = false;
			this.ucKonstanterZufluss.Multiline = false;
			this.ucKonstanterZufluss.Name = "ucKonstanterZufluss";
			this.ucKonstanterZufluss.RefCombo_EntityInListCondition = null;
			this.ucKonstanterZufluss.ReferenzAlsCombobox = false;
			this.ucKonstanterZufluss.ReferenzAlsComboboxNullable = false;
			this.ucKonstanterZufluss.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			this.ucKonstanterZufluss.StringAlsCombobox = false;
			this.ucKonstanterZufluss.UseCompatibleTextRendering = false;
			// 
			// ucKonstanterZuflussTezg
			// 
			this.ucKonstanterZuflussTezg.DataClass = "RohrDO";
			this.ucKonstanterZuflussTezg.DataMember = "KonstanterZuflussTezgLiter";
			resources.ApplyResources(this.ucKonstanterZuflussTezg, "ucKonstanterZuflussTezg");
			this.ucKonstanterZuflussTezg.DisplayNameLabel = "Qt Siedlungstyp";
			this.ucKonstanterZuflussTezg.FillComboWithChild = false;
			this.ucKonstanterZuflussTezg.GesamteBreite = false;
			this.ucKonstanterZuflussTezg.IndexDataControl = 4;
			this.ucKonstanterZuflussTezg.IstDateinameExport = false;
			this.ucKonstanterZuflussTezg.IstDateinameImport = false;
			this.ucKonstanterZuflussTezg.IstVerzeichnis = false;
			this.ucKonstanterZuflussTezg.Isy_DisplayMember = "WertBedeutung";
			this.ucKonstanterZuflussTezg.Isy_Nullable = true;
			this.ucKonstanterZuflussTezg.Isy_TypeName = null;
			this.ucKonstanterZuflussTezg.Isy_ValueMember = null;
			this.ucKonstanterZuflussTezg.KeineEinheit = false;
			this.ucKonstanterZuflussTezg.Multiline = false;
			this.ucKonstanterZuflussTezg.Name = "ucKonstanterZuflussTezg";
			this.ucKonstanterZuflussTezg.RefCombo_EntityInListCondition = null;
			this.ucKonstanterZuflussTezg.ReferenzAlsCombobox = false;
			this.ucKonstanterZuflussTezg.ReferenzAlsComboboxNullable = false;
			this.ucKonstanterZuflussTezg.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			this.ucKonstanterZuflussTezg.StringAlsCombobox = false;
			this.ucKonstanterZuflussTezg.UseCompatibleTextRendering = false;
			// 
			// ucListeAngeschlEEinleiter
			// 
			this.ucListeAngeschlEEinleiter.Controls.Add(this.refGridAngeschlEEinleiter);
			this.ucListeAngeschlEEinleiter.Controls.Add(this.refGridEEinleiter);
			resources.ApplyResources(this.ucListeAngeschlEEinleiter, "ucListeAngeschlEEinleiter");
			this.ucListeAngeschlEEinleiter.Name = "ucListeAngeschlEEinleiter";
			// 
			// refGridAngeschlEEinleiter
			// 
			resources.ApplyResources(this.refGridAngeschlEEinleiter, "object_eea6af7d_7024_45aa_8b42_78974baba6ab");
			this.refGridAngeschlEEinleiter.CellTips = C1.Win.TrueDBGrid.CellTipEnum.Anchored;
			this.refGridAngeschlEEinleiter.CustomActions = null;
			this.refGridAngeschlEEinleiter.DialogIsClosed = false;
			this.refGridAngeschlEEinleiter.GridsDataSource = null;
			this.refGridAngeschlEEinleiter.Name = "object_eea6af7d_7024_45aa_8b42_78974baba6ab";
			this.refGridAngeschlEEinleiter.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			this.refGridAngeschlEEinleiter.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			this.refGridAngeschlEEinleiter.PreviewInfo.ZoomFactor = 75D;
			this.refGridAngeschlEEinleiter.PrintInfo.MeasurementDevice = C1.Win.TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Printer;
			this.refGridAngeschlEEinleiter.PrintInfo.MeasurementPrinterName = null;
			this.refGridAngeschlEEinleiter.PropBag = resources.GetString("object_eea6af7d_7024_45aa_8b42_78974baba6ab.PropBag");
			// 
			// refGridEEinleiter
			// 
			resources.ApplyResources(this.refGridEEinleiter, "refGridEEinleiter");
			this.refGridEEinleiter.CellTips = C1.Win.TrueDBGrid.CellTipEnum.Anchored;
			this.refGridEEinleiter.CustomActions = null;
			this.refGridEEinleiter.DialogIsClosed = false;
			this.refGridEEinleiter.GridsDataSource = null;
			this.refGridEEinleiter.Name = "refGridEEinleiter";
			this.refGridEEinleiter.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			this.refGridEEinleiter.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			this.refGridEEinleiter.PreviewInfo.ZoomFactor = 75D;
			this.refGridEEinleiter.PrintInfo.MeasurementDevice = C1.Win.TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Printer;
			this.refGridEEinleiter.PrintInfo.MeasurementPrinterName = null;
			this.refGridEEinleiter.PropBag = resources.GetString("refGridEEinleiter.PropBag");
			// 
			// tabQReglerWerte
			// 
			this.tabQReglerWerte.Controls.Add(this.ppMaxRueckflussWieDurchfluss);
			this.tabQReglerWerte.Controls.Add(this.ucMaxRueckfluss);
			this.tabQReglerWerte.Controls.Add(this.ucMaximum);
			this.tabQReglerWerte.Controls.Add(this.ucAenderungsmass);
			resources.ApplyResources(this.tabQReglerWerte, "tabQReglerWerte");
			this.tabQReglerWerte.Name = "tabQReglerWerte";
			this.tabQReglerWerte.UseVisualStyleBackColor = true;
			// 
			// ppMaxRueckflussWieDurchfluss
			// 
			this.ppMaxRueckflussWieDurchfluss.Controls.Add(this.evdaniaLabel_Name1);
			this.ppMaxRueckflussWieDurchfluss.Controls.Add(this.evdaniaCheckBox1);
			this.ppMaxRueckflussWieDurchfluss.DataMember = "MaxRueckflussWieDurchfluss";
			resources.ApplyResources(this.ppMaxRueckflussWieDurchfluss, "ppMaxRueckflussWieDurchfluss");
			this.ppMaxRueckflussWieDurchfluss.FillComboWithChild = false;
			this.ppMaxRueckflussWieDurchfluss.IstDateinameExport = false;
			this.ppMaxRueckflussWieDurchfluss.IstDateinameImport = false;
			this.ppMaxRueckflussWieDurchfluss.Isy_DisplayMember = "WertBedeutung";
			this.ppMaxRueckflussWieDurchfluss.Isy_Nullable = true;
			this.ppMaxRueckflussWieDurchfluss.Isy_TypeName = null;
			this.ppMaxRueckflussWieDurchfluss.Isy_ValueMember = null;
			this.ppMaxRueckflussWieDurchfluss.Name = "ppMaxRueckflussWieDurchfluss";
			this.ppMaxRueckflussWieDurchfluss.RefCombo_EntityInListCondition = null;
			this.ppMaxRueckflussWieDurchfluss.ReferenzAlsCombobox = false;
			this.ppMaxRueckflussWieDurchfluss.StringAlsCombobox = false;
			this.ppMaxRueckflussWieDurchfluss.UseCompatibleTextRendering = false;
			// 
			// evdaniaLabel_Name1
			// 
			this.evdaniaLabel_Name1.DataMember = null;
			resources.ApplyResources(this.evdaniaLabel_Name1, "evdaniaLabel_Name1");
			this.evdaniaLabel_Name1.Name = "evdaniaLabel_Name1";
			this.evdaniaLabel_Name1.NameEvdaniaComponent = null;
			// 
			// evdaniaCheckBox1
			// 
			resources.ApplyResources(this.evdaniaCheckBox1, "evdaniaCheckBox1");
			this.evdaniaCheckBox1.Name = "evdaniaCheckBox1";
			this.evdaniaCheckBox1.NameEvdaniaComponent = null;
			this.evdaniaCheckBox1.UseVisualStyleBackColor = true;
			// 
			// ucMaxRueckfluss
			// 
			this.ucMaxRueckfluss.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.qReglerDOBindingSource, "MaxRueckfluss", true));
			this.ucMaxRueckfluss.DataMember = "MaxRueckfluss";
			resources.ApplyResources(this.ucMaxRueckfluss, "ucMaxRueckfluss");
			this.ucMaxRueckfluss.DisplayNameLabel = "Maximaler Rückfluss";
			this.ucMaxRueckfluss.FillComboWithChild = false;
			this.ucMaxRueckfluss.GesamteBreite = false;
			this.ucMaxRueckfluss.IndexDataControl = 5;
			this.ucMaxRueckfluss.IstDateinameExport = false;
			this.ucMaxRueckfluss.IstDateinameImport = false;
			this.ucMaxRueckfluss.IstVerzeichnis = false;
			this.ucMaxRueckfluss.Isy_DisplayMember = "WertBedeutung";
			this.ucMaxRueckfluss.Isy_Nullable = true;
			this.ucMaxRueckfluss.Isy_TypeName = null;
			this.ucMaxRueckfluss.Isy_ValueMember = null;
			this.ucMaxRueckfluss.KeineEinheit = false;
			this.ucMaxRueckfluss.Multiline = false;
			this.ucMaxRueckfluss.Name = "ucMaxRueckfluss";
			this.ucMaxRueckfluss.RefCombo_EntityInListCondition = null;
			this.ucMaxRueckfluss.ReferenzAlsCombobox = false;
			this.ucMaxRueckfluss.ReferenzAlsComboboxNullable = false;
			this.ucMaxRueckfluss.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			this.ucMaxRueckfluss.StringAlsCombobox = false;
			this.ucMaxRueckfluss.UseCompatibleTextRendering = false;
			// 
			// qReglerDOBindingSource
			// 
			this.qReglerDOBindingSource.DataSource = typeof(Evdania.Extran.Data.DataObjects.QReglerDO);
			// 
			// ucMaximum
			// 
			this.ucMaximum.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.qReglerDOBindingSource, "Maximum", true));
			this.ucMaximum.DataMember = "Maximum";
			resources.ApplyResources(this.ucMaximum, "ucMaximum");
			this.ucMaximum.DisplayNameLabel = "Maximaler Durchfluss";
			this.ucMaximum.FillComboWithChild = false;
			this.ucMaximum.GesamteBreite = false;
			this.ucMaximum.IndexDataControl = 5;
			this.ucMaximum.IstDateinameExport = false;
			this.ucMaximum.IstDateinameImport = false;
			this.ucMaximum.IstVerzeichnis = false;
			this.ucMaximum.Isy_DisplayMember = "WertBedeutung";
			this.ucMaximum.Isy_Nullable = true;
			this.ucMaximum.Isy_TypeName = null;
			this.ucMaximum.Isy_ValueMember = null;
			this.ucMaximum.KeineEinheit = false;
			this.ucMaximum.Multiline = false;
			this.ucMaximum.Name = "ucMaximum";
			this.ucMaximum.RefCombo_EntityInListCondition = null;
			this.ucMaximum.ReferenzAlsCombobox = false;
			this.ucMaximum.ReferenzAlsComboboxNullable = false;
			this.ucMaximum.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			this.ucMaximum.StringAlsCombobox = false;
			this.ucMaximum.UseCompatibleTextRendering = false;
			// 
			// ucAenderungsmass
			// 
			this.ucAenderungsmass.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.qReglerDOBindingSource, "Aenderungsmass", true));
			this.ucAenderungsmass.DataMember = "Aenderungsmass";
			resources.ApplyResources(this.ucAenderungsmass, "ucAenderungsmass");
			this.ucAenderungsmass.DisplayNameLabel = "Änderungsmaß";
			this.ucAenderungsmass.FillComboWithChild = false;
			this.ucAenderungsmass.GesamteBreite = false;
			this.ucAenderungsmass.IndexDataControl = 5;
			this.ucAenderungsmass.IstDateinameExport = false;
			this.ucAenderungsmass.IstDateinameImport = false;
			this.ucAenderungsmass.IstVerzeichnis = false;
			this.ucAenderungsmass.Isy_DisplayMember = "WertBedeutung";
			this.ucAenderungsmass.Isy_Nullable = true;
			this.ucAenderungsmass.Isy_TypeName = null;
			this.ucAenderungsmass.Isy_ValueMember = null;
			this.ucAenderungsmass.KeineEinheit = false;
			this.ucAenderungsmass.Multiline = false;
			this.ucAenderungsmass.Name = "ucAenderungsmass";
			this.ucAenderungsmass.RefCombo_EntityInListCondition = null;
			this.ucAenderungsmass.ReferenzAlsCombobox = false;
			this.ucAenderungsmass.ReferenzAlsComboboxNullable = false;
			this.ucAenderungsmass.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			this.ucAenderungsmass.StringAlsCombobox = false;
			this.ucAenderungsmass.UseCompatibleTextRendering = false;
			// 
			// tabEreignisbilanzierung
			// 
			this.tabEreignisbilanzierung.Controls.Add(this.ucEreignisbilanzierung1);
			resources.ApplyResources(this.tabEreignisbilanzierung, "tabEreignisbilanzierung");
			this.tabEreignisbilanzierung.Name = "tabEreignisbilanzierung";
			this.tabEreignisbilanzierung.UseVisualStyleBackColor = true;
			// 
			// ucEreignisbilanzierung1
			// 
			resources.ApplyResources(this.ucEreignisbilanzierung1, "ucEreignisbilanzierung1");
			this.ucEreignisbilanzierung1.Name = "ucEreignisbilanzierung1";
			// 
			// tabZusatztext
			// 
			this.tabZusatztext.Controls.Add(this.ucZusatztext1);
			resources.ApplyResources(this.tabZusatztext, "tabZusatztext");
			this.tabZusatztext.Name = "tabZusatztext";
			this.tabZusatztext.UseVisualStyleBackColor = true;
			// 
			// ucZusatztext1
			// 
			resources.ApplyResources(this.ucZusatztext1, "ucZusatztext1");
			this.ucZusatztext1.Name = "ucZusatztext1";
			// 
			// FrmQRegler
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.tab);
			this.Controls.Add(this.ucNameKommentar1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "FrmQRegler";
			this.Controls.SetChildIndex(this.bindingNavigator1, 0);
			this.Controls.SetChildIndex(this.ucNameKommentar1, 0);
			this.Controls.SetChildIndex(this.tab, 0);
			((System.ComponentModel.ISupportInitialize)(this.bindingNavigator1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.warningProvider)).EndInit();
			this.tab.ResumeLayout(false);
			this.tabPageLage.ResumeLayout(false);
			this.tabProfil.ResumeLayout(false);
			this.tabBautechnik.ResumeLayout(false);
			this.tabPageFlaechen.ResumeLayout(false);
			this.tabEEinleiter.ResumeLayout(false);
			this.ucListeAngeschlEEinleiter.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.refGridAngeschlEEinleiter)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.refGridEEinleiter)).EndInit();
			this.tabQReglerWerte.ResumeLayout(false);
			this.ppMaxRueckflussWieDurchfluss.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.qReglerDOBindingSource)).EndInit();
			this.tabEreignisbilanzierung.ResumeLayout(false);
			this.tabZusatztext.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion Windows Form-Designer
	}
}
