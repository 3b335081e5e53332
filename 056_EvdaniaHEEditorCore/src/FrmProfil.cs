/*
 * Edits one special profile, read from the binding source's current item. On init and whenever the
 * current item changes, the form stores it in m_Profil and passes it to the simulation-profile,
 * real-profile and profile-picture controls. The real-profile tab is shown only while the profile
 * has a Realprofil, and this is checked again when that property changes. FrmProfil reaches the
 * generic object dialog through ObjectProfilDO.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Basestructures;
using NetTopologySuite.Geometries;
using Evdania.Business.Framework;
using Evdania.Gui.Forms;
using Evdania.Gui.Controls;
using System.ComponentModel;

namespace Evdania.HE_Editor.Core
{
	public class FrmProfil : ObjectProfilDO
	{
		private SonderprofilDO m_Profil;

		private IContainer components;
		private ContextMenuStrip ContMenuDiagramm;
		private ToolStripMenuItem mnuNeuPunkt;
		private UCProfil UcProfil1;
		private TabControl tabControl1;
		private TabPage tabPageSimulationsprofil;
		private TabPage tabPageRealprofil;
		private TabPage tabPageProfilbild;
		private EvdaniaUserControl ctlLangbezeichnung;
		private EvdaniaUserControl ctlKurzbezeichnung;
		private EvdaniaUserControl ctlName;
		private Button btnCopyToClipboard;
		private UcProfilbild ucProfilbild1;
		private UcRealProfil ucRealProfil1;

		/// <summary>
		/// False both for a missing profile and for a profile without Realprofil.
		/// </summary>
		private bool HasRealProfil => !(m_Profil?.Realprofil == null);

		public FrmProfil()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();			
		}

		protected override void Init()
		{
			base.Init();

			// Null when the current item is not a SonderprofilDO; the controls then receive null.
			m_Profil = bindingSource1.Current as SonderprofilDO;

			UcProfil1.IsGips = ExtranSystem.IsGips;
			UcProfil1.SetProfil(m_Profil);
			ucProfilbild1.SetProfil(m_Profil);

			ShowTabpageRealProfil();
		}

		protected override void OnDataSourcePositionChanged(ref bool bSetLastPosition)
		{
			base.OnDataSourcePositionChanged(ref bSetLastPosition);
		}

		protected override void OnEntityPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.OnEntityPropertyChanged(sender, e);
			// Only a change to Realprofil can add or remove the tab; other property changes leave
			// it as it is.
			if(e.PropertyName == nameof(m_Profil.Realprofil))
				ShowTabpageRealProfil();
		}	
		
		private void bindingSource1_CurrentChanged(object sender, EventArgs e)
		{
			m_Profil = null;

			m_Profil = bindingSource1.Current as SonderprofilDO;

			// A profile without a table gets an empty collection before the controls receive it.
			if (m_Profil != null && m_Profil.Tabelle == null)
			{
				m_Profil.Tabelle = new FullyObservableCollection<EvdaniaKeyValuePair<double, double>>();
			}

			UcProfil1.SetProfil(m_Profil);
			ucProfilbild1.SetProfil(m_Profil);

			ShowTabpageRealProfil();
        }

		private void ShowTabpageRealProfil()
		{
			// Each branch also checks the tab's presence, so repeated calls never insert it twice;
			// index 1 places it right after the simulation-profile tab.
			if(HasRealProfil && !tabControl1.TabPages.Contains(tabPageRealprofil))
			{
				tabControl1.TabPages.Insert(1,tabPageRealprofil); //einfügen an 2. Stelle
            }
			else if(!HasRealProfil && tabControl1.TabPages.Contains(tabPageRealprofil))
			{
				tabControl1.TabPages.Remove(tabPageRealprofil);
            }
			// This runs in every case, so the real-profile control is updated even while its tab
			// is removed.
			ucRealProfil1.SetProfil(m_Profil);
        }

		public override void ShowHelp()
		{
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HystemExtran.SonderprofileDefinieren);
        }

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmProfil));
			this.ContMenuDiagramm = new ContextMenuStrip(this.components);
			this.mnuNeuPunkt = new ToolStripMenuItem();
			this.UcProfil1 = new UCProfil();
			this.tabControl1 = new TabControl();
			this.tabPageSimulationsprofil = new TabPage();
			this.tabPageRealprofil = new TabPage();
			this.ucRealProfil1 = new UcRealProfil();
			this.btnCopyToClipboard = new Button();
			this.tabPageProfilbild = new TabPage();
			this.ucProfilbild1 = new UcProfilbild();
			this.ctlLangbezeichnung = new EvdaniaUserControl();
			this.ctlKurzbezeichnung = new EvdaniaUserControl();
			this.ctlName = new EvdaniaUserControl();
			((ISupportInitialize)(this.bindingSource1)).BeginInit();
			((ISupportInitialize)(this.errorProvider1)).BeginInit();
			((ISupportInitialize)(this.warningProvider)).BeginInit();
			this.ContMenuDiagramm.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabPageSimulationsprofil.SuspendLayout();
			this.tabPageRealprofil.SuspendLayout();
			this.tabPageProfilbild.SuspendLayout();
			this.SuspendLayout();
			// 
			// bindingSource1
			// 
			this.bindingSource1.CurrentChanged += new EventHandler(this.bindingSource1_CurrentChanged);
			// 
			// ContMenuDiagramm
			// 
			this.ContMenuDiagramm.Items.AddRange(new ToolStripItem[] { this.mnuNeuPunkt });
			this.ContMenuDiagramm.Name = "ContMenuDiagramm";
			resources.ApplyResources(this.ContMenuDiagramm, "ContMenuDiagramm");
			// 
			// mnuNeuPunkt
			// 
			this.mnuNeuPunkt.Name = "mnuNeuPunkt";
			resources.ApplyResources(this.mnuNeuPunkt, "mnuNeuPunkt");
			// 
			// UcProfil1
			// 
			resources.ApplyResources(this.UcProfil1, "UcProfil1");
			this.UcProfil1.IsGerinne = false;
			this.UcProfil1.IsGips = false;
			this.UcProfil1.Name = "UcProfil1";
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPageSimulationsprofil);
			this.tabControl1.Controls.Add(this.tabPageRealprofil);
			this.tabControl1.Controls.Add(this.tabPageProfilbild);
			resources.ApplyResources(this.tabControl1, "tabControl1");
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			// 
			// tabPageSimulationsprofil
			// 
			this.tabPageSimulationsprofil.Controls.Add(this.UcProfil1);
			resources.ApplyResources(this.tabPageSimulationsprofil, "tabPageSimulationsprofil");
			this.tabPageSimulationsprofil.Name = "tabPageSimulationsprofil";
			this.tabPageSimulationsprofil.UseVisualStyleBackColor = true;
			// 
			// tabPageRealprofil
			// 
			this.tabPageRealprofil.Controls.Add(this.ucRealProfil1);
			this.tabPageRealprofil.Controls.Add(this.btnCopyToClipboard);
			resources.ApplyResources(this.tabPageRealprofil, "tabPageRealprofil");
			this.tabPageRealprofil.Name = "tabPageRealprofil";
			this.tabPageRealprofil.UseVisualStyleBackColor = true;
			// 
			// ucRealProfil1
			// 
			resources.ApplyResources(this.ucRealProfil1, "ucRealProfil1");
			this.ucRealProfil1.Name = "ucRealProfil1";
			// 
			// btnCopyToClipboard
			// 
			resources.ApplyResources(this.btnCopyToClipboard, "btnCopyToClipboard");
			this.btnCopyToClipboard.Image = Properties.Resources.Copy;
			this.btnCopyToClipboard.Name = "btnCopyToClipboard";
			this.toolTip1.SetToolTip(this.btnCopyToClipboard, resources.GetString("btnCopyToClipboard.ToolTip"));
			this.btnCopyToClipboard.UseVisualStyleBackColor = true;
			// 
			// tabPageProfilbild
			// 
			this.tabPageProfilbild.Controls.Add(this.ucProfilbild1);
			resources.ApplyResources(this.tabPageProfilbild, "tabPageProfilbild");
			this.tabPageProfilbild.Name = "tabPageProfilbild";
			this.tabPageProfilbild.UseVisualStyleBackColor = true;
			// 
			// ucProfilbild1
			// 
			resources.ApplyResources(this.ucProfilbild1, "ucProfilbild1");
			this.ucProfilbild1.Name = "ucProfilbild1";
			// 
			// ctlLangbezeichnung
			// 
			this.ctlLangbezeichnung.ControlPosition = 100;
			this.ctlLangbezeichnung.DataMember = "Langbezeichnung";
			resources.ApplyResources(this.ctlLangbezeichnung, "ctlLangbezeichnung");
			this.ctlLangbezeichnung.DisplayNameLabel = "Langbezeichnung";
			this.ctlLangbezeichnung.FillComboWithChild = false;
			this.ctlLangbezeichnung.GesamteBreite = false;
			this.ctlLangbezeichnung.IndexDataControl = 1;
			this.ctlLangbezeichnung.IstDateinameExport = false;
			this.ctlLangbezeichnung.IstDateinameImport = false;
			this.ctlLangbezeichnung.IstVerzeichnis = false;
			this.ctlLangbezeichnung.Isy_DisplayMember = "WertBedeutung";
			this.ctlLangbezeichnung.Isy_Nullable = true;
			this.ctlLangbezeichnung.Isy_TypeName = null;
			this.ctlLangbezeichnung.Isy_ValueMember = null;
			this.ctlLangbezeichnung.KeineEinheit = true;
			this.ctlLangbezeichnung.Multiline = false;
			this.ctlLangbezeichnung.Name = "ctlLangbezeichnung";
			this.ctlLangbezeichnung.RefCombo_EntityInListCondition = null;
			this.ctlLangbezeichnung.ReferenzAlsCombobox = false;
			this.ctlLangbezeichnung.ReferenzAlsComboboxNullable = false;
			this.ctlLangbezeichnung.ScrollbarsBeiTextfeld = ScrollBars.None;
			this.ctlLangbezeichnung.StringAlsCombobox = false;
			this.ctlLangbezeichnung.UseCompatibleTextRendering = false;
			// 
			// ctlKurzbezeichnung
			// 
			this.ctlKurzbezeichnung.ControlPosition = 100;
			this.ctlKurzbezeichnung.DataMember = "Kurzbezeichnung";
			resources.ApplyResources(this.ctlKurzbezeichnung, "ctlKurzbezeichnung");
			this.ctlKurzbezeichnung.DisplayNameLabel = "Kurzbezeichnung";
			this.ctlKurzbezeichnung.FillComboWithChild = false;
			this.ctlKurzbezeichnung.GesamteBreite = false;
			this.ctlKurzbezeichnung.IndexDataControl = 1;
			this.ctlKurzbezeichnung.IstDateinameExport = false;
			this.ctlKurzbezeichnung.IstDateinameImport = false;
			this.ctlKurzbezeichnung.IstVerzeichnis = false;
			this.ctlKurzbezeichnung.Isy_DisplayMember = "WertBedeutung";
			this.ctlKurzbezeichnung.Isy_Nullable = true;
			this.ctlKurzbezeichnung.Isy_TypeName = null;
			this.ctlKurzbezeichnung.Isy_ValueMember = null;
			this.ctlKurzbezeichnung.KeineEinheit = true;
			this.ctlKurzbezeichnung.Multiline = false;
			this.ctlKurzbezeichnung.Name = "ctlKurzbezeichnung";
			this.ctlKurzbezeichnung.RefCombo_EntityInListCondition = null;
			this.ctlKurzbezeichnung.ReferenzAlsCombobox = false;
			this.ctlKurzbezeichnung.ReferenzAlsComboboxNullable = false;
			this.ctlKurzbezeichnung.ScrollbarsBeiTextfeld = ScrollBars.None;
			this.ctlKurzbezeichnung.StringAlsCombobox = false;
			this.ctlKurzbezeichnung.UseCompatibleTextRendering = false;
			// 
			// ctlName
			// 
			this.ctlName.ControlPosition = 100;
			this.ctlName.Cursor = Cursors.Default;
			this.ctlName.DataMember = "Name";
			resources.ApplyResources(this.ctlName, "ctlName");
			this.ctlName.DisplayNameLabel = "Name";
			this.ctlName.FillComboWithChild = false;
			this.ctlName.GesamteBreite = false;
			this.ctlName.IndexDataControl = 1;
			this.ctlName.IstDateinameExport = false;
			this.ctlName.IstDateinameImport = false;
			this.ctlName.IstVerzeichnis = false;
			this.ctlName.Isy_DisplayMember = "WertBedeutung";
			this.ctlName.Isy_Nullable = true;
			this.ctlName.Isy_TypeName = null;
			this.ctlName.Isy_ValueMember = null;
			this.ctlName.KeineEinheit = false;
			this.ctlName.Multiline = false;
			this.ctlName.Name = "ctlName";
			this.ctlName.RefCombo_EntityInListCondition = null;
			this.ctlName.ReferenzAlsCombobox = false;
			this.ctlName.ReferenzAlsComboboxNullable = false;
			this.ctlName.ScrollbarsBeiTextfeld = ScrollBars.None;
			this.ctlName.StringAlsCombobox = false;
			this.ctlName.UseCompatibleTextRendering = false;
			// 
			// FrmProfil
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.None;
			this.Controls.Add(this.ctlLangbezeichnung);
			this.Controls.Add(this.ctlKurzbezeichnung);
			this.Controls.Add(this.ctlName);
			this.Controls.Add(this.tabControl1);
			this.MaximizeBox = true;
			this.Name = "FrmProfil";
			this.Controls.SetChildIndex(this.tabControl1, 0);
			this.Controls.SetChildIndex(this.ctlName, 0);
			this.Controls.SetChildIndex(this.ctlKurzbezeichnung, 0);
			this.Controls.SetChildIndex(this.ctlLangbezeichnung, 0);
			((ISupportInitialize)(this.bindingSource1)).EndInit();
			((ISupportInitialize)(this.errorProvider1)).EndInit();
			((ISupportInitialize)(this.warningProvider)).EndInit();
			this.ContMenuDiagramm.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this.tabPageSimulationsprofil.ResumeLayout(false);
			this.tabPageRealprofil.ResumeLayout(false);
			this.tabPageProfilbild.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
    }

	public class ObjectProfilDO : FrmObjektdialog<SonderprofilDO>
	{
		public ObjectProfilDO()
		{
		}
	}
}
