/*
 * Extends the WinForms TreeView with two boolean switches that the Windows Forms designer shows
 * and serializes under the "Evdania" category. Each switch is exposed both as a property and as a
 * matching Is...Control method that returns the same backing field, so both read false until set.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Evdania.HE_Editor.Core
{
	public class EvdaniaTreeView : TreeView, IConfigurableTreeView
    {
		#region Fields

		private bool m_bGips;
		private bool m_bMehrfachzuweisung;

		#endregion Fields
		#region Public Properties

		[Category("Evdania")]
        [Description("Gipsspezifische Tabellen anzeigen")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[DefaultValue(false)]
		public bool Gipscontrol { get => m_bGips; set => m_bGips = value; }

        [Category("Evdania")]
        [Description("Tabellen der Mehrfachzuweisung anzeigen")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[DefaultValue(false)]
		public bool Mehrfachzuweisung { get => m_bMehrfachzuweisung; set => m_bMehrfachzuweisung = value; }

		#endregion Public Properties

		#region Public Methods

		/// <summary>
		/// Returns the same field that the Gipscontrol property sets.
		/// </summary>
		public bool IsGipsControl()
		{
			return m_bGips;
		}

		public bool IsMehrfachzuweisungControl()
		{
			return m_bMehrfachzuweisung;
		}

		#endregion Public Methods

		#region Private Methods

		/// <summary>
		/// Only suspends and resumes layout and creates no child controls.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.ResumeLayout(false);
        
		}

		#endregion Private Methods
	}
}
