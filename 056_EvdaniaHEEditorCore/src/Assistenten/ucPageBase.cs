using System.Collections.Generic;
using System.Windows.Forms;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.HE_Editor.Core.Properties;

namespace Evdania.HE_Editor.Core.Assistenten
{
	/// <summary>
	/// Summary description for ucPageBase.
	/// </summary>
	public class ucPageBase : System.Windows.Forms.UserControl
	{
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Every page shares this one form. Setting Formular on any page sets it for all of them,
        /// and it must be set before Init, ShowPage or the button-state methods run.
        /// </summary>
        protected static FrmEinleiterAssistent s_form; //static, um Serialisierung im Disk_Cleanup Mode zu unterdrücken
		ButtonState m_bsNext = new ButtonState();
		ButtonState m_bsPrev = new ButtonState();
		
		public ucPageBase()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

		}
      /// <summary>
      /// Overrides should call this. It makes this page the current page and takes a snapshot of
      /// the Next/Previous states that RestoreButtonStates writes back.
      /// </summary>
      virtual public void Init()
		{
			s_form.currentPage = this;
			SaveButtonStates();
		}
		protected void SaveButtonStates()
		{	
			m_bsNext.Save(s_form.NextButton);
			m_bsPrev.Save(s_form.PrevButton);
		}

		protected void RestoreButtonStates()
		{
			m_bsNext.Restore(s_form.NextButton);
			m_bsPrev.Restore(s_form.PrevButton);
		}
        
        /// <summary>
        /// The base page never passes its check; real pages override this, Next and Previous.
        /// </summary>
        virtual protected bool Check()
		{
			return false;
		}
		public FrmEinleiterAssistent Formular
		{
			set {s_form = value;}
		}
		public virtual bool Next()
		{
			return false;
		}
		public virtual bool Previous()
		{
			return false;
		}
		/// <summary>
		/// The given page is added to the panel before its Init runs. Layout is suspended so the
		/// page swap is laid out once.
		/// </summary>
		protected void ShowPage(ucPageBase page)
		{			
			s_form.SuspendLayout();
			ucPageBase cur=this;
			s_form.panelInhalt.Controls.Remove(this);
			s_form.panelInhalt.Controls.Add(page);
			page.Init();
			// This runs after page.Init, so it overrides whatever Init set on PanelVerteilung1.
			// The panel is enabled unless the origin is Einwohner, and in that case only when
			// IsEinwohner is true.
			if (page is UCEinleiterAisstent2 && cur is UCEinleiterAisstent1)
				(page as UCEinleiterAisstent2).PanelVerteilung1.Enabled = ((cur as UCEinleiterAisstent1).Herkunft!=EHerkunft.Einwohner)||(cur as UCEinleiterAisstent1).IsEinwohner;
			s_form.ResumeLayout();
		}

		#region Vom Komponenten-Designer generierter Code
		/// <summary> 
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
		/// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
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

		/// <summary> 
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof (ucPageBase));
            this.SuspendLayout();

        // 
        // ucPageBase
        // 
        resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "ucPageBase";
            this.ResumeLayout(false);
        }
		#endregion
	}
}
