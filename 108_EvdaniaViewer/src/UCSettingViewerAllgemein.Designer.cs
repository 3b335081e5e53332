using System;

namespace Evdania.Viewer
{
	public class UCSettingViewerAllgemein : System.Windows.Forms.UserControl, Gui.Controls.ISettingsUserControl
	{
		private System.Windows.Forms.CheckBox chkShowAktionMenue;
		private System.Windows.Forms.CheckBox chkMultipleDockingDialogs;
		private bool m_bWasLoaded;
		private string m_strProgramName;
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public UCSettingViewerAllgemein(string strProg)
		{
			InitializeComponent();
			m_strProgramName = strProg;
		}

		/// <summary>
		/// Gibt an, für welches Programmmodul die Steuerelemente sind
		/// </summary>
		public string ProgramName
		{
			get { return m_strProgramName; }
		}

		public string GetProgName()
		{
			return m_strProgramName;
		}

		#region Definitionsinterface ISettingsUserControl

		public bool Save()
		{
			if (m_bWasLoaded)
				{
					Core.ViewerManager.Settings.FrmViewerMain.ShowMenueAktion= this.chkShowAktionMenue.Checked;
					Core.ViewerManager.Settings.FrmViewerMain.MultipleDockingDialogs = this.chkMultipleDockingDialogs.Checked;
					Core.ViewerManager.Settings.Save();
				}
			return true;
		}

		public bool Check()
		{
			return true;
		}
		#endregion

		private void UCEinstellungenAllgemein_Load(object sender, System.EventArgs e)
		{
			m_bWasLoaded = true;
			this.chkShowAktionMenue.Checked = Core.ViewerManager.Settings.FrmViewerMain.ShowMenueAktion;
			this.chkMultipleDockingDialogs.Checked = Core.ViewerManager.Settings.FrmViewerMain.MultipleDockingDialogs;
		}


		#region Vom Komponenten-Designer generierter Code
		/// <summary>
		/// Bereinigen, alle verwendeten Ressourcen freigeben.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Komponenten-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCSettingViewerAllgemein));
			this.chkShowAktionMenue = new System.Windows.Forms.CheckBox();
			this.chkMultipleDockingDialogs = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			resources.ApplyResources(this.chkShowAktionMenue, "chkShowAktionMenue");
			this.chkShowAktionMenue.Name = "chkShowAktionMenue";
			this.chkShowAktionMenue.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.chkMultipleDockingDialogs, "chkMultipleDockingDialogs");
			this.chkMultipleDockingDialogs.Name = "chkMultipleDockingDialogs";
			this.chkMultipleDockingDialogs.UseVisualStyleBackColor = true;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.chkMultipleDockingDialogs);
			this.Controls.Add(this.chkShowAktionMenue);
			this.Name = "UCSettingViewerAllgemein";
			this.Load += new System.EventHandler(this.UCEinstellungenAllgemein_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		#endregion
	}
}
