/*
 * Shows a dropdown panel for choosing one group name from a searchable list and applying it as a
 * filter, optionally inverted, or removing the filter. Typing restarts a 150 ms timer, and when it
 * fires the list is rebuilt from the groups given to SetGruppen. Only names containing the search
 * text, ignoring case, are kept, and the control widens to fit the longest name. When the search
 * box is empty it shows a gray prompt text, and the prompt counts as no filter. Apply and remove
 * first close the owning dropdown, then raise GruppenfilterAngewendet or GruppenfilterEntfernt.
 * OnOpening refreshes the list while keeping the current selection.
 */
using System;
using System.Windows.Forms;
using Evdania.Gui.Controls.Properties;
using System.Linq;
using System.Drawing;

namespace Evdania.Gui.Controls
{
	public class UCGruppenfilter : UserControl
	{
		/// <summary>
		/// Created by the constructor that takes the dropdown; each keystroke restarts it, so the
		/// list is rebuilt 150 ms after the last change.
		/// </summary>
		private readonly System.Windows.Forms.Timer _filterInputDebounceTimer;
		public bool InversFiltern { get { return chkInvers.Checked; } set { chkInvers.Checked = value; } }
		public bool GruppeAusgewaehlt { get { return !string.IsNullOrEmpty(AusgewaehlteGruppe); } }
		public string AusgewaehlteGruppe { get { return lbFoundGroups.SelectedItem != null ? lbFoundGroups.SelectedItem as string : string.Empty; } }
		/// <summary>
		/// The prompt text counts as no filter, so it is never used as search text.
		/// </summary>
		public bool FilterVorhanden { get { return tbFilter.Text != Resources.SuchAufforderung && !string.IsNullOrEmpty(tbFilter.Text); } }

		/// <summary>
		/// Kept as given and enumerated again on every refilter.
		/// </summary>
		private System.Collections.Generic.IEnumerable<string> _gruppenImModell;
		private readonly ToolStripDropDown _parent;

		private System.ComponentModel.IContainer components;
		private CheckBox chkInvers;
		private Button btnRemoveGruppenfilter;
		private Button btnApplyGruppenfilter;
		private ListBox lbFoundGroups;
		private ClearableTextBox tbFilter;
		private ToolTip toolTip1;
		
		public event EventHandler<GruppenfilterAngewendetEventArgs> GruppenfilterAngewendet;
		public class GruppenfilterAngewendetEventArgs : EventArgs
		{
			public bool InversFiltern { get; }
			public string AusgewaehlteGruppe { get; }

			public GruppenfilterAngewendetEventArgs(bool inversFiltern, string ausgewaehlteGruppe)
			{
				InversFiltern = inversFiltern;
				AusgewaehlteGruppe = ausgewaehlteGruppe;
			}
		}
		public event EventHandler<GruppenfilterEntferntEventArgs> GruppenfilterEntfernt;
		public class GruppenfilterEntferntEventArgs : EventArgs { }
		
		public UCGruppenfilter()
		{
			InitializeComponent();
		}

		public UCGruppenfilter(ToolStripDropDown parent)
		{
			InitializeComponent();
			_filterInputDebounceTimer = new System.Windows.Forms.Timer { Interval = 150 };
			_filterInputDebounceTimer.Tick += _filterInputDebounceTimer_Tick;
			_parent = parent;
			// SetSuchenText detaches TextChanged while it writes the prompt, so showing the prompt
			// does not start the timer.
			SetSuchenText(true);
			this.tbFilter.ButtonClicked += btnClearSearch_Click;
		}

		public void SetGruppen(System.Collections.Generic.IEnumerable<string> gruppen)
		{
			_gruppenImModell = gruppen;
		}

		private void btnApplyGruppenfilter_Click(object sender, EventArgs e)
		{
			ApplyGruppenfilter();
		}
		
		private void ApplyGruppenfilter()
		{
			// The dropdown is closed before either event is raised, so handlers run with it
			// already closed.
			_parent.Close();

			// An empty selection is reported as removing the filter, not as applying one.
			if (GruppeAusgewaehlt)
			{
				if (GruppenfilterAngewendet != null)
				{
					GruppenfilterAngewendet(this, new GruppenfilterAngewendetEventArgs(InversFiltern, AusgewaehlteGruppe));
				}
			}
			else
			{
				if (GruppenfilterEntfernt != null)
				{
					GruppenfilterEntfernt(this, new GruppenfilterEntferntEventArgs());
				}
			}

		}		
		
		private void btnRemoveGruppenfilter_Click(object sender, EventArgs e)
		{
			_parent.Close();

			// Selection and invert flag are reset so the next opening starts without a filter.
			lbFoundGroups.SelectedItem = null;
			chkInvers.Checked = false;
			if (GruppenfilterEntfernt != null)
			{
				GruppenfilterEntfernt(this, new GruppenfilterEntferntEventArgs());
			}
		}

		private void _filterInputDebounceTimer_Tick(object sender, EventArgs e)
		{
			_filterInputDebounceTimer.Stop();
			lbFoundGroups.Items.Clear();
			SetFilteredGruppen();
		}

		private void SetFilteredGruppen()
		{
			lbFoundGroups.Items.Clear();

			// The lambda reads tbFilter.Text on every call and matches substrings regardless of
			// case, e.g. "bau" matches "Neubau".
			Func<string, bool> dynFilter = (str => str.ToLowerInvariant().Contains(tbFilter.Text.ToLowerInvariant()));

			// With an empty box or the prompt showing, every group is listed.
			if (!FilterVorhanden)
				dynFilter = (str => true);

			if (_gruppenImModell == null)
				return;

			// Width only grows: with a 200 px control and a name measuring 180 px, 180 + 50 = 230
			// > 200, so the control becomes 230 px wide.
			int paddingPix = 50;
			int width = Width;
			foreach (var gruppe in _gruppenImModell.Where(dynFilter))
			{
				lbFoundGroups.Items.Add(gruppe);
				int thisWidth = TextRenderer.MeasureText(gruppe, lbFoundGroups.Font).Width + paddingPix;
				width = width < thisWidth ? thisWidth : width;
			}

			// Expand width of dropdown if search results are too wide
			if (Width < width)
			{
				Width = width;
			}
		}

		private void btnClearSearch_Click(object sender, EventArgs e)
		{
			tbFilter.Text = string.Empty;
			SetSuchenText(true);
			SetFilteredGruppen();
		}

		private void SetSuchenText(bool enable)
		{
			// Detaching first and reattaching at the end keeps exactly one handler attached,
			// although InitializeComponent already adds it.
			tbFilter.TextChanged -= tbFilter_TextChanged;

			if (enable)
			{
				tbFilter.ForeColor = System.Drawing.Color.DarkGray;
				tbFilter.Text = Resources.SuchAufforderung;
			}
			else
			{
				tbFilter.ForeColor = System.Drawing.Color.Black;
				tbFilter.Text = string.Empty;
			}

			tbFilter.TextChanged += tbFilter_TextChanged;
		}		
		
		private void tbFilter_Leave(object sender, EventArgs e)
		{
			if (!FilterVorhanden)
				SetSuchenText(true);
		}

		private void tbFilter_TextChanged(object sender, EventArgs e)
		{
			_filterInputDebounceTimer.Stop();
			_filterInputDebounceTimer.Start();
		}

		private void tbFilter_Enter(object sender, EventArgs e)
		{
			// Entering always empties the box; TextChanged is detached meanwhile, so the list
			// keeps its entries until the next keystroke.
			SetSuchenText(false);
		}		
		
		private void tbFilter_MouseDown(object sender, MouseEventArgs e)
		{
			// Clears only when the prompt is showing, so clicking into a typed search keeps it.
			if (!FilterVorhanden)
				SetSuchenText(false);          	
		}
		
		public void OnOpening()
		{
			if (!FilterVorhanden)
				SetSuchenText(true);
			// Refiltering clears the items and with them the selection, so the selection is saved
			// and restored by value.
			string ausgewaehlteGruppe = AusgewaehlteGruppe; // Listbox Selection will be deleted via refilter -> store in field
			SetFilteredGruppen();
			lbFoundGroups.SelectedItem = ausgewaehlteGruppe; // restore selection

		}

		private void lbFoundGroups_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			// Only a double-click on an item applies; clicks on empty list area are ignored.
			if (lbFoundGroups.IndexFromPoint(e.Location) != ListBox.NoMatches)
			{
				ApplyGruppenfilter();
			}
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCGruppenfilter));
			this.chkInvers = new CheckBox();
			this.btnRemoveGruppenfilter = new Button();
			this.btnApplyGruppenfilter = new Button();
			this.lbFoundGroups = new ListBox();
			this.toolTip1 = new ToolTip();
			this.tbFilter = new ClearableTextBox();
			this.SuspendLayout();
			// 
			// chkInvers
			// 
			resources.ApplyResources(this.chkInvers, "chkInvers");
			this.chkInvers.Name = "chkInvers";
			this.chkInvers.UseVisualStyleBackColor = true;
			// 
			// btnRemoveGruppenfilter
			// 
			resources.ApplyResources(this.btnRemoveGruppenfilter, "btnRemoveGruppenfilter");
			this.btnRemoveGruppenfilter.Image = Resources.DeleteFilter_16x;
			this.btnRemoveGruppenfilter.Name = "btnRemoveGruppenfilter";
			this.toolTip1.SetToolTip(this.btnRemoveGruppenfilter, resources.GetString("btnRemoveGruppenfilter.ToolTip"));
			this.btnRemoveGruppenfilter.UseVisualStyleBackColor = true;
			this.btnRemoveGruppenfilter.Click += new EventHandler(this.btnRemoveGruppenfilter_Click);
			// 
			// btnApplyGruppenfilter
			// 
			resources.ApplyResources(this.btnApplyGruppenfilter, "btnApplyGruppenfilter");
			this.btnApplyGruppenfilter.Image = Resources.TestCoveredPassing_16x;
			this.btnApplyGruppenfilter.Name = "btnApplyGruppenfilter";
			this.toolTip1.SetToolTip(this.btnApplyGruppenfilter, resources.GetString("btnApplyGruppenfilter.ToolTip"));
			this.btnApplyGruppenfilter.UseVisualStyleBackColor = true;
			this.btnApplyGruppenfilter.Click += new EventHandler(this.btnApplyGruppenfilter_Click);
			// 
			// lbFoundGroups
			// 
			resources.ApplyResources(this.lbFoundGroups, "lbFoundGroups");
			this.lbFoundGroups.FormattingEnabled = true;
			this.lbFoundGroups.Items.AddRange(new object[] {
				resources.GetString("lbFoundGroups.Items"),
				resources.GetString("lbFoundGroups.Items1"),
				resources.GetString("lbFoundGroups.Items2"),
				resources.GetString("lbFoundGroups.Items3"),
				resources.GetString("lbFoundGroups.Items4"),
				resources.GetString("lbFoundGroups.Items5"),
				resources.GetString("lbFoundGroups.Items6"),
				resources.GetString("lbFoundGroups.Items7"),
				resources.GetString("lbFoundGroups.Items8"),
				resources.GetString("lbFoundGroups.Items9"),
				resources.GetString("lbFoundGroups.Items10"),
				resources.GetString("lbFoundGroups.Items11")});
			this.lbFoundGroups.Name = "lbFoundGroups";
			this.lbFoundGroups.Sorted = true;
			this.lbFoundGroups.MouseDoubleClick += new MouseEventHandler(this.lbFoundGroups_MouseDoubleClick);
			// 
			// tbFilter
			// 
			resources.ApplyResources(this.tbFilter, "tbFilter");
			this.tbFilter.Name = "tbFilter";
			this.tbFilter.TextChanged += new EventHandler(this.tbFilter_TextChanged);
			this.tbFilter.Enter += new EventHandler(this.tbFilter_Enter);
			this.tbFilter.Leave += new EventHandler(this.tbFilter_Leave);
			this.tbFilter.MouseDown += new MouseEventHandler(this.tbFilter_MouseDown);
			// 
			// UCGruppenfilter
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.None;
			this.BackColor = SystemColors.ControlLightLight;
			this.Controls.Add(this.tbFilter);
			this.Controls.Add(this.lbFoundGroups);
			this.Controls.Add(this.btnApplyGruppenfilter);
			this.Controls.Add(this.btnRemoveGruppenfilter);
			this.Controls.Add(this.chkInvers);
			this.Name = "UCGruppenfilter";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
