/*
 * Edits a DrosselDO record through data-bound controls. The form shows either the coefficient and
 * exponent fields or the value table, depending on the entity's Typ. It also relabels the table's
 * second column from TypWasserstand. Both layouts are reapplied when controls are enabled, when
 * the binding position moves and when Typ or TypWasserstand changes, so the layout always matches
 * the current entity.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Evdania.Gui.Controls;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using Evdania.Gui.Forms;

namespace Evdania.HE_Editor
{
	public class FrmDrossel : ObjectDrosselDO
	{
		private System.ComponentModel.IContainer components;
		private Evdania.Gui.Forms.EvdaniaUserControl ucOffset;
		private Evdania.Gui.Forms.EvdaniaUserControl ucKoeffizient;
		private Evdania.Gui.Forms.EvdaniaUserControl ucExponent;
		private Evdania.Gui.Forms.EvdaniaUserControl ucTyp;
		private Evdania.Gui.Forms.EvdaniaUserControl ucRueckschlagklappe;
		/// <summary>
		/// Key/value table bound to the entity's "Tabelle" member; its design-time caption at index
		/// 1 is replaced at runtime by InitGridSpalten.
		/// </summary>
		private Evdania.Gui.Forms.EvdaniaGridKeyValuePair gridTabelle;
		private UCSchachtObenUnten ucSchachtObenUnten;
		private UCNameKommentar ucNameKommentar1;
		private System.Windows.Forms.GroupBox groupBox1;
		private Evdania.Gui.Forms.EvdaniaUserControl ucTypWasserstandEnum;
		private Evdania.Gui.Forms.EvdaniaUserControl ucPlanungsstatus;
		private UcZugeordneteGruppen ucZugeordneteGruppen1;
		private System.Windows.Forms.Label label1;

		public FrmDrossel()
		{
			InitializeComponent();
		}

		protected override void Init()
		{
			base.Init();

			// Hands the shared binding source to the groups control; it is notified later on each
			// position change.
			ucZugeordneteGruppen1.Init(bindingSource1);
		}

		protected override void EnableUserControls(bool bEnable)
		{
			base.EnableUserControls(bEnable);

			InitTyp();
			InitGridSpalten();
		}

		protected override void OnEntityPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.OnEntityPropertyChanged(sender, e);

			// The two checks are independent, so each property refreshes only its own part of the
			// layout.
			if (e.PropertyName == "Typ") { InitTyp(); }
			if (e.PropertyName == "TypWasserstand") { InitGridSpalten(); }
		}

		protected override void OnDataSourcePositionChanged(ref bool bSetLastPosition)
		{
			base.OnDataSourcePositionChanged(ref bSetLastPosition);

			InitTyp();
			InitGridSpalten();

			ucZugeordneteGruppen1.DataSourcePositionChanged();
		}

		protected override void btnUndo_Click(object sender, EventArgs e)
		{
			base.btnUndo_Click(sender, e);

			// Runs after the base undo so the table's shown values are reset as well.
			gridTabelle.ResetGridValues();
		}

		private void InitGridSpalten()
		{
			DrosselDO entity = currentEntity as DrosselDO;
			// A null current entity or one of another type leaves the captions unchanged.
			if (entity == null) return;

			// Index 1 is the second column: true gives the Einstauhoehe caption, false the
			// Druckdifferenz one.
			gridTabelle.EvdaniaCaptions[1] = entity.TypWasserstand
				? Properties.Resources.DrosselTabelle_Einstauhoehe
				: Properties.Resources.DrosselTabelle_Druckdifferenz;

			// Assigning into EvdaniaCaptions alone does not relabel the grid; SetCaptions must
			// follow.
			gridTabelle.SetCaptions();

			gridTabelle.SetColHeaderHeight(ColumnCaptionHeightFaktor.ZweiZeilig);
		}

		private void InitTyp()
		{
			if (currentEntity != null)
			{
				DrosselDO entity = currentEntity as DrosselDO;

				// Only this type uses coefficient and exponent; every other type edits the table
				// instead, while ucOffset stays visible either way.
				if (entity.Typ == EDrossel.KoeffizientMalDruckdifferenzHoch)
				{
					ucExponent.Visible = true;
					ucKoeffizient.Visible = true;
					gridTabelle.Visible = false;
				}
				else
				{
					ucKoeffizient.Visible = false;
					ucExponent.Visible = false;
					gridTabelle.Visible = true;
				}
			}
		}

		public override void ShowHelp()
		{
			System.Windows.Forms.Help.ShowHelp(Evdania.Gui.Controls.EvdaniaHelp.SecretHelpParentWindow, Properties.Resources.HelpFile, HelpNavigator.TopicId, EvdaniaHelpTopicId_HystemExtran.DrosselnDefinieren);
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDrossel));
			this.ucOffset = new Evdania.Gui.Forms.EvdaniaUserControl();
			this.ucKoeffizient = new Evdania.Gui.Forms.EvdaniaUserControl();
			this.ucExponent = new Evdania.Gui.Forms.EvdaniaUserControl();
			this.ucTyp = new Evdania.Gui.Forms.EvdaniaUserControl();
			this.ucRueckschlagklappe = new Evdania.Gui.Forms.EvdaniaUserControl();
			this.gridTabelle = new Evdania.Gui.Forms.EvdaniaGridKeyValuePair(this.components);
			this.ucSchachtObenUnten = new UCSchachtObenUnten();
			this.ucNameKommentar1 = new UCNameKommentar();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.ucTypWasserstandEnum = new Evdania.Gui.Forms.EvdaniaUserControl();
			this.ucPlanungsstatus = new Evdania.Gui.Forms.EvdaniaUserControl();
			this.ucZugeordneteGruppen1 = new UcZugeordneteGruppen();
			this.label1 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.warningProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridTabelle)).BeginInit();
			this.SuspendLayout();
			// 
			// ucOffset
			// 
			this.ucOffset.DataMember = "Offset";
			this.ucOffset.DisplayName = null;
			this.ucOffset.FillComboWithChild = false;
			this.ucOffset.GesamteBreite = false;
			this.ucOffset.IndexDataControl = 3;
			this.ucOffset.IstDateinameExport = false;
			this.ucOffset.IstDateinameImport = false;
			this.ucOffset.KeineEinheit = false;
			resources.ApplyResources(this.ucOffset, "ucOffset");
			this.ucOffset.Multiline = false;
			this.ucOffset.Name = "ucOffset";
			this.ucOffset.RefCombo_EntityInListCondition = null;
			this.ucOffset.ReferenzAlsCombobox = false;
			this.ucOffset.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			// 
			// ucKoeffizient
			// 
			this.ucKoeffizient.DataMember = "Koeffizient";
			this.ucKoeffizient.DisplayName = null;
			this.ucKoeffizient.FillComboWithChild = false;
			this.ucKoeffizient.GesamteBreite = false;
			this.ucKoeffizient.IndexDataControl = 3;
			this.ucKoeffizient.IstDateinameExport = false;
			this.ucKoeffizient.IstDateinameImport = false;
			this.ucKoeffizient.KeineEinheit = false;
			resources.ApplyResources(this.ucKoeffizient, "ucKoeffizient");
			this.ucKoeffizient.Multiline = false;
			this.ucKoeffizient.Name = "ucKoeffizient";
			this.ucKoeffizient.RefCombo_EntityInListCondition = null;
			this.ucKoeffizient.ReferenzAlsCombobox = false;
			this.ucKoeffizient.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			// 
			// ucExponent
			// 
			this.ucExponent.DataMember = "Exponent";
			this.ucExponent.DisplayName = null;
			this.ucExponent.FillComboWithChild = false;
			this.ucExponent.GesamteBreite = false;
			this.ucExponent.IndexDataControl = 3;
			this.ucExponent.IstDateinameExport = false;
			this.ucExponent.IstDateinameImport = false;
			this.ucExponent.KeineEinheit = false;
			resources.ApplyResources(this.ucExponent, "ucExponent");
			this.ucExponent.Multiline = false;
			this.ucExponent.Name = "ucExponent";
			this.ucExponent.RefCombo_EntityInListCondition = null;
			this.ucExponent.ReferenzAlsCombobox = false;
			this.ucExponent.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			// 
			// ucTyp
			// 
			this.ucTyp.DataMember = "Typ";
			this.ucTyp.DisplayName = null;
			this.ucTyp.FillComboWithChild = false;
			this.ucTyp.GesamteBreite = false;
			this.ucTyp.IndexDataControl = 3;
			this.ucTyp.IstDateinameExport = false;
			this.ucTyp.IstDateinameImport = false;
			this.ucTyp.KeineEinheit = false;
			resources.ApplyResources(this.ucTyp, "ucTyp");
			this.ucTyp.Multiline = false;
			this.ucTyp.Name = "ucTyp";
			this.ucTyp.RefCombo_EntityInListCondition = null;
			this.ucTyp.ReferenzAlsCombobox = false;
			this.ucTyp.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			// 
			// ucRueckschlagklappe
			// 
			this.ucRueckschlagklappe.DataMember = "Rueckschlagklappe";
			this.ucRueckschlagklappe.DisplayName = null;
			this.ucRueckschlagklappe.FillComboWithChild = false;
			this.ucRueckschlagklappe.GesamteBreite = false;
			this.ucRueckschlagklappe.IndexDataControl = 3;
			this.ucRueckschlagklappe.IstDateinameExport = false;
			this.ucRueckschlagklappe.IstDateinameImport = false;
			this.ucRueckschlagklappe.KeineEinheit = false;
			resources.ApplyResources(this.ucRueckschlagklappe, "ucRueckschlagklappe");
			this.ucRueckschlagklappe.Multiline = false;
			this.ucRueckschlagklappe.Name = "ucRueckschlagklappe";
			this.ucRueckschlagklappe.RefCombo_EntityInListCondition = null;
			this.ucRueckschlagklappe.ReferenzAlsCombobox = false;
			this.ucRueckschlagklappe.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			// 
			// gridTabelle
			// 
			resources.ApplyResources(this.gridTabelle, "gridTabelle");
			this.gridTabelle.CellTips = C1.Win.C1TrueDBGrid.CellTipEnum.Anchored;
			this.gridTabelle.Images.Add(((System.Drawing.Image)(resources.GetObject("gridTabelle.Images"))));
			this.gridTabelle.EvdaniaCaptions = new string[] {
				"Nr",
				"Einstauhöhe Drossel [m]",
				"Durchfluss [cbm/s]"};
			this.gridTabelle.EvdaniaDataMember = "Tabelle";
			this.gridTabelle.Name = "gridTabelle";
			this.gridTabelle.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			this.gridTabelle.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			this.gridTabelle.PreviewInfo.ZoomFactor = 75D;
			this.gridTabelle.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("gridTabelle.PrintInfo.PageSettings")));
			this.gridTabelle.PropBag = resources.GetString("gridTabelle.PropBag");
			// 
			// ucSchachtObenUnten
			// 
			resources.ApplyResources(this.ucSchachtObenUnten, "ucSchachtObenUnten");
			this.ucSchachtObenUnten.Name = "ucSchachtObenUnten";
			// 
			// ucNameKommentar1
			// 
			resources.ApplyResources(this.ucNameKommentar1, "ucNameKommentar1");
			this.ucNameKommentar1.Name = "ucNameKommentar1";
			// 
			// groupBox1
			// 
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// ucTypWasserstandEnum
			// 
			this.ucTypWasserstandEnum.ControlPosition = 94;
			this.ucTypWasserstandEnum.DataMember = "TypWasserstandEnum";
			this.ucTypWasserstandEnum.DisplayName = null;
			this.ucTypWasserstandEnum.FillComboWithChild = false;
			this.ucTypWasserstandEnum.GesamteBreite = false;
			this.ucTypWasserstandEnum.IndexDataControl = 1;
			this.ucTypWasserstandEnum.IstDateinameExport = false;
			this.ucTypWasserstandEnum.IstDateinameImport = false;
			this.ucTypWasserstandEnum.KeineEinheit = false;
			resources.ApplyResources(this.ucTypWasserstandEnum, "ucTypWasserstandEnum");
			this.ucTypWasserstandEnum.Multiline = false;
			this.ucTypWasserstandEnum.Name = "ucTypWasserstandEnum";
			this.ucTypWasserstandEnum.RefCombo_EntityInListCondition = null;
			this.ucTypWasserstandEnum.ReferenzAlsCombobox = false;
			this.ucTypWasserstandEnum.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			// 
			// ucPlanungsstatus
			// 
			this.ucPlanungsstatus.DataMember = "Planungsstatus";
			this.ucPlanungsstatus.DisplayName = null;
			this.ucPlanungsstatus.FillComboWithChild = false;
			this.ucPlanungsstatus.GesamteBreite = false;
			this.ucPlanungsstatus.IndexDataControl = 3;
			this.ucPlanungsstatus.IstDateinameExport = false;
			this.ucPlanungsstatus.IstDateinameImport = false;
			this.ucPlanungsstatus.KeineEinheit = false;
			resources.ApplyResources(this.ucPlanungsstatus, "ucPlanungsstatus");
			this.ucPlanungsstatus.Multiline = false;
			this.ucPlanungsstatus.Name = "ucPlanungsstatus";
			this.ucPlanungsstatus.RefCombo_EntityInListCondition = null;
			this.ucPlanungsstatus.ReferenzAlsCombobox = false;
			this.ucPlanungsstatus.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			// 
			// ucZugeordneteGruppen1
			// 
			resources.ApplyResources(this.ucZugeordneteGruppen1, "ucZugeordneteGruppen1");
			this.ucZugeordneteGruppen1.Name = "ucZugeordneteGruppen1";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// FrmDrossel
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.label1);
			this.Controls.Add(this.ucZugeordneteGruppen1);
			this.Controls.Add(this.ucPlanungsstatus);
			this.Controls.Add(this.ucTypWasserstandEnum);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.ucNameKommentar1);
			this.Controls.Add(this.ucSchachtObenUnten);
			this.Controls.Add(this.gridTabelle);
			this.Controls.Add(this.ucTyp);
			this.Controls.Add(this.ucRueckschlagklappe);
			this.Controls.Add(this.ucOffset);
			this.Controls.Add(this.ucExponent);
			this.Controls.Add(this.ucKoeffizient);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "FrmDrossel";
			this.Controls.SetChildIndex(this.ucKoeffizient, 0);
			this.Controls.SetChildIndex(this.ucExponent, 0);
			this.Controls.SetChildIndex(this.ucOffset, 0);
			this.Controls.SetChildIndex(this.ucRueckschlagklappe, 0);
			this.Controls.SetChildIndex(this.ucTyp, 0);
			this.Controls.SetChildIndex(this.gridTabelle, 0);
			this.Controls.SetChildIndex(this.ucSchachtObenUnten, 0);
			this.Controls.SetChildIndex(this.ucNameKommentar1, 0);
			this.Controls.SetChildIndex(this.groupBox1, 0);
			this.Controls.SetChildIndex(this.ucTypWasserstandEnum, 0);
			this.Controls.SetChildIndex(this.ucPlanungsstatus, 0);
			this.Controls.SetChildIndex(this.ucZugeordneteGruppen1, 0);
			this.Controls.SetChildIndex(this.label1, 0);
			((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.warningProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridTabelle)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
