/*
 * Defines a dialog that edits StoffgroesseDO objects through the generic FrmObjektdialog base
 * class. It adds a name/comment control and one data control for the Absetzwirkung member. Init,
 * position changes and enabling of controls are all handled by the base class.
 */
using System;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;

namespace Evdania.HE_Editor
{
	/// <summary>
	/// adapter class allowing IDE to edit frmStoffgroesse form
	/// </summary>
	public class ObjectStoffgroesseDO : Evdania.Gui.Forms.FrmObjektdialog<StoffgroesseDO> { }

	/// <summary>
	/// data input dialog for a substance group
	/// </summary>
	public class FrmStoffgroesse : ObjectStoffgroesseDO
	{
		/// <summary>
		/// Container that owns the components created with it in InitializeComponent, such as
		/// stoffgroesseDOBindingSource; Dispose releases it.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private UCNameKommentar ucNameKommentar1;
		private System.Windows.Forms.BindingSource stoffgroesseDOBindingSource;
		private Evdania.Gui.Forms.EvdaniaUserControl ucAbsetzwirkung;

		/// <summary>
		/// Constructor
		/// </summary>
		public FrmStoffgroesse()
			: base()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Fills in all data for one to be dislayed object model data object.
		/// </summary>
		protected override void Init()
		{
			base.Init();
		}

		protected override void OnDataSourcePositionChanged(ref bool bSetLastPosition)
		{
			base.OnDataSourcePositionChanged(ref bSetLastPosition);
		}

		protected override void EnableUserControls(bool bEnable)
		{
			base.EnableUserControls(bEnable);
		}

		/// <summary>
		/// Show context sensitive help
		/// </summary>
		public override void ShowHelp()
		{
			// Opens the help file named in the resources at the StoffgroessenDefinieren topic ID,
			// with EvdaniaHelp.SecretHelpParentWindow as parent.
			System.Windows.Forms.Help.ShowHelp(Evdania.Gui.Controls.EvdaniaHelp.SecretHelpParentWindow, Evdania.HE_Editor.Properties.Resources.HelpFile, System.Windows.Forms.HelpNavigator.TopicId, Evdania.Gui.Controls.EvdaniaHelpTopicId_HystemExtran.StoffgroessenDefinieren);
		}

		private void chboxMitAkkAbtrag_CheckedChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// not in use, Groups not visible on dialog
		/// </summary>
		private void SetAkkAbtragControlsEnable()
		{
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
		/// ucAbsetzwirkung names StoffgroesseDO and its Absetzwirkung member only as strings, which
		/// the compiler does not check against the type. The inherited bindingSource1,
		/// errorProvider1 and warningProvider are wrapped in BeginInit/EndInit here as well.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmStoffgroesse));
			this.ucNameKommentar1 = new UCNameKommentar();
			this.stoffgroesseDOBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.ucAbsetzwirkung = new Evdania.Gui.Forms.EvdaniaUserControl();
			((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.warningProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.stoffgroesseDOBindingSource)).BeginInit();
			this.SuspendLayout();
			// 
			// ucNameKommentar1
			// 
			resources.ApplyResources(this.ucNameKommentar1, "ucNameKommentar1");
			this.ucNameKommentar1.Name = "ucNameKommentar1";
			// 
			// stoffgroesseDOBindingSource
			// 
			this.stoffgroesseDOBindingSource.DataSource = typeof(StoffgroesseDO);
			// 
			// ucAbsetzwirkung
			// 
			this.ucAbsetzwirkung.ControlPosition = 140;
			this.ucAbsetzwirkung.DataClass = "StoffgroesseDO";
			this.ucAbsetzwirkung.DataMember = "Absetzwirkung";
			this.ucAbsetzwirkung.DisplayName = null;
			this.ucAbsetzwirkung.FillComboWithChild = false;
			this.ucAbsetzwirkung.GesamteBreite = false;
			this.ucAbsetzwirkung.IndexDataControl = 1;
			this.ucAbsetzwirkung.IstDateinameExport = false;
			this.ucAbsetzwirkung.IstDateinameImport = false;
			this.ucAbsetzwirkung.KeineEinheit = true;
			resources.ApplyResources(this.ucAbsetzwirkung, "ucAbsetzwirkung");
			this.ucAbsetzwirkung.Multiline = false;
			this.ucAbsetzwirkung.Name = "ucAbsetzwirkung";
			this.ucAbsetzwirkung.RefCombo_EntityInListCondition = null;
			this.ucAbsetzwirkung.ReferenzAlsCombobox = false;
			this.ucAbsetzwirkung.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			// 
			// FrmStoffgroesse
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.ucAbsetzwirkung);
			this.Controls.Add(this.ucNameKommentar1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "FrmStoffgroesse";
			this.Controls.SetChildIndex(this.ucNameKommentar1, 0);
			this.Controls.SetChildIndex(this.ucAbsetzwirkung, 0);
			((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.warningProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.stoffgroesseDOBindingSource)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
