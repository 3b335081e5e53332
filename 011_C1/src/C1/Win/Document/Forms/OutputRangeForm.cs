/*
 * Lets the user pick which pages to output: all pages, a from-to range or a typed page list, each
 * of which can be inverted. A caller loads a current OutputRange and an optional page limit with
 * SetOutputRange, shows the form modally, and after OK reads the choice back with
 * BuildOutputRange. Editing either numeric box or the list text box selects its own radio option.
 * The OK handler checks the input before closing, and the Allow properties enable or disable each
 * option's controls.
 */
using System;
using System.Windows.Forms;
using C1.Document;

namespace C1.Win.Document.Forms
{
	/// <summary>
	/// Represents a dialog box that is used for output range selection.
	/// </summary>
	[C1.Win.Localization.EndUserLocalizeOptions]
	public class OutputRangeForm : BaseForm
	{
		#region Fields

		/// <summary>
		/// Page limit from SetOutputRange, where null means no upper bound. It becomes the numeric
		/// boxes' Maximum and is used by the OK handler to bound page lists.
		/// </summary>
		private int? _maxPageNumber;
		private System.ComponentModel.IContainer components;

		#endregion

		#region Controls

		/// <summary>
		/// Represents the "All" range option control.
		/// </summary>
		protected RadioButton m_rbtnAll;
		/// <summary>
		/// Represents the "Pages" range option control.
		/// </summary>
		protected RadioButton m_rbtnPageRange;
		/// <summary>
		/// Represents the "Pages list" range option control.
		/// </summary>
		protected RadioButton m_rbtnPageList;
		/// <summary>
		/// Represents the label text from.
		/// </summary>
		protected Label m_lblFrom;
		/// <summary>
		/// Represents the numeric control for first page number settings.
		/// </summary>
		protected NumericUpDown m_numFromPageNumber;
		/// <summary>
		/// Represents the label text to.
		/// </summary>
		protected Label m_lblTo;
		/// <summary>
		/// Represents the numeric control for last page number settings.
		/// </summary>
		protected NumericUpDown m_numToPageNumber;
		/// <summary>
		/// Represents the text box for pages list settings.
		/// </summary>
		protected TextBox m_txtPageList;
		/// <summary>
		/// Represents the check box control to control page invertion.
		/// </summary>
		protected CheckBox m_chkInverted;
		/// <summary>
		/// Represents the button control for accepting dialog changes.
		/// </summary>
		protected Button m_btnOk;
		/// <summary>
		/// Represents the button control to cancel dialog changes.
		/// </summary>
		protected Button m_btnCancel;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="OutputRangeForm"/> class.
		/// </summary>
		public OutputRangeForm()
		{
			InitializeComponent();
			// Runs after InitializeComponent because the controls must exist before their texts
			// can be localized.
			C1.Win.Localization.StringsManager.LocalizeControl(typeof(C1.Document.Strings), this, typeof(OutputRangeForm));
		}

		#endregion

		#region Methods

		/// <summary>
		/// Use this method to set output range.
		/// </summary>
		/// <param name="range">Output range to set.</param>
		/// <param name="maxPageNumber">Maximum number of pages to select.</param>
		public virtual void SetOutputRange(OutputRange range, int? maxPageNumber)
		{
			_maxPageNumber = maxPageNumber;

			// The maxima are set before the switch. Lowering Maximum can clamp a box's Value and
			// raise ValueChanged, which checks the page-range option, and the switch then restores
			// the intended option. Without a limit the boxes go up to int.MaxValue, so the int
			// casts in BuildOutputRange stay in range.
			m_numFromPageNumber.Maximum = (maxPageNumber.HasValue)
				? maxPageNumber.Value
				: int.MaxValue;
			m_numToPageNumber.Maximum = m_numFromPageNumber.Maximum;

			switch (range.Type)
			{
				case OutputRangeType.All:
					m_rbtnAll.Checked = true;
					break;

				case OutputRangeType.List:
					m_rbtnPageList.Checked = true;

					// Writing the text raises TextChanged, which checks the list option again. A
					// Type matching no case leaves the radio buttons as they were.
					m_txtPageList.Text = range.ToString();
					break;

				case OutputRangeType.Range:
					m_rbtnPageRange.Checked = true;

					// A FromPage or ToPage outside 1..Maximum makes the NumericUpDown Value setter
					// throw.
					m_numFromPageNumber.Value = range.FromPage;
					m_numToPageNumber.Value = range.ToPage;
					break;
			}

			m_chkInverted.Checked = range.Inverted;
		}

		/// <summary>
		/// Builds output range based on dialog settings.
		/// </summary>
		/// <returns>Output range based on dialog settings.</returns>
		public virtual OutputRange BuildOutputRange()
		{
			// Options are tested in the order All, Range, List, and null is returned only when
			// none is checked. List text is not checked here. Only the OK handler runs TryParse on
			// it.
			if (m_rbtnAll.Checked)
			{
				return (m_chkInverted.Checked)
					? OutputRange.AllInverted
					: OutputRange.All;
			}

			if (m_rbtnPageRange.Checked)
				return new OutputRange((int)m_numFromPageNumber.Value, (int)m_numToPageNumber.Value, m_chkInverted.Checked);
			
			if (m_rbtnPageList.Checked)
				return new OutputRange(m_txtPageList.Text, m_chkInverted.Checked);

			return null;
		}

		/// <summary>
		/// Create an instance of <see cref="OutputRangeForm"/>.
		/// </summary>
		/// <param name="customType">Custom <see cref="Type"/> of <see cref="OutputRangeForm"/>.</param>
		/// <param name="defaultType">Default <see cref="Type"/> of <see cref="OutputRangeForm"/>.</param>
		/// <returns></returns>
		public static OutputRangeForm CreateForm(Type customType, Type defaultType)
		{
			// A custom type must derive from OutputRangeForm and have a public parameterless
			// constructor, or the creation or the cast throws.
			if (customType != null)
				return (OutputRangeForm)Activator.CreateInstance(customType);

			return (OutputRangeForm)Activator.CreateInstance(defaultType);
		}

		#endregion

		#region Properties

		/// <summary>
		/// Use this property to enable/disable All option control.
		/// </summary>
		public bool AllowAll
		{
			get { return m_rbtnAll.Enabled; }
			set { m_rbtnAll.Enabled = value; }
		}

		/// <summary>
		/// Use this property to enable/disable Pages option control.
		/// </summary>
		public bool AllowPageRange
		{
			get { return m_rbtnPageRange.Enabled; }
			// The getter reports only the radio button, but the setter greys out the whole row,
			// including the labels and numeric boxes.
			set
			{
				m_rbtnPageRange.Enabled = value;
				m_lblFrom.Enabled = value;
				m_numFromPageNumber.Enabled = value;
				m_lblTo.Enabled = value;
				m_numToPageNumber.Enabled = value;
			}
		}

		/// <summary>
		/// Use this property to enable/disable Pages list option control.
		/// </summary>
		public bool AllowPageList
		{
			get { return m_rbtnPageList.Enabled; }
			set
			{
				m_rbtnPageList.Enabled = value;
				m_txtPageList.Enabled = value;
			}
		}

		/// <summary>
		/// Use this property to enable/disable Inverted option control.
		/// </summary>
		public bool AllowInverted
		{
			get { return m_chkInverted.Enabled; }
			set { m_chkInverted.Enabled = value; }
		}

		#endregion

		#region Implementation

		/// <summary>
		/// Wired to both numeric boxes, so changing either one selects the page-range option.
		/// </summary>
		private void m_numFromPageNumber_ValueChanged(object sender, EventArgs e)
		{
			m_rbtnPageRange.Checked = true;
		}

		private void m_txtPagesList_TextChanged(object sender, EventArgs e)
		{
			m_rbtnPageList.Checked = true;
		}

		/// <summary>
		/// A range with from greater than to is rejected, while equal values give a single page. A
		/// list must parse and, when a limit is known, lie within 1..limit. For example, a list
		/// naming page 12 with a limit of 10 is rejected. Returning early leaves DialogResult
		/// unset, so the dialog stays open, and the All option needs no checks.
		/// </summary>
		private void m_btnOk_Click(object sender, EventArgs e)
		{
			if (m_rbtnPageRange.Checked)
			{
				if (m_numFromPageNumber.Value > m_numToPageNumber.Value)
				{
					ActiveControl = m_numFromPageNumber;

					MessageBox.Show(this, Strings.PageRangeInvalidRange,
						Strings.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);

					return; // Keep form visible
				}
			}
			else if (m_rbtnPageList.Checked)
			{
				OutputRange range;

				if (!OutputRange.TryParse(m_txtPageList.Text, out range))
				{
					ActiveControl = m_txtPageList;

					MessageBox.Show(this, Strings.PageRangeSyntaxError,
						Strings.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);

					return; // Keep form visible
				}

				if (_maxPageNumber.HasValue && !range.InRange(1, _maxPageNumber.Value))
				{
					ActiveControl = m_txtPageList;

					MessageBox.Show(this, string.Format(Strings.PageRangeOutOfRange, range, _maxPageNumber.Value),
						Strings.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);

					return; // Keep form visible
				}
			}

			// The OK button has no DialogResult of its own, so only this line closes the modal
			// form with OK.
			DialogResult = DialogResult.OK;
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
		/// Both numeric Values are set to 1 before their handlers are attached, so startup does not
		/// take the selection away from the default All option.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_rbtnAll = new System.Windows.Forms.RadioButton();
			this.m_rbtnPageRange = new System.Windows.Forms.RadioButton();
			this.m_rbtnPageList = new System.Windows.Forms.RadioButton();
			this.m_lblFrom = new System.Windows.Forms.Label();
			this.m_numFromPageNumber = new System.Windows.Forms.NumericUpDown();
			this.m_lblTo = new System.Windows.Forms.Label();
			this.m_numToPageNumber = new System.Windows.Forms.NumericUpDown();
			this.m_txtPageList = new System.Windows.Forms.TextBox();
			this.m_chkInverted = new System.Windows.Forms.CheckBox();
			this.m_btnOk = new System.Windows.Forms.Button();
			this.m_btnCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.m_numFromPageNumber)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_numToPageNumber)).BeginInit();
			this.SuspendLayout();
			// 
			// m_rbtnAll
			// 
			this.m_rbtnAll.AutoSize = true;
			this.m_rbtnAll.Checked = true;
			this.m_rbtnAll.Location = new System.Drawing.Point(18, 18);
			this.m_rbtnAll.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.m_rbtnAll.Name = "m_rbtnAll";
			this.m_rbtnAll.Size = new System.Drawing.Size(51, 24);
			this.m_rbtnAll.TabIndex = 0;
			this.m_rbtnAll.TabStop = true;
			this.m_rbtnAll.Text = "All";
			// 
			// m_rbtnPageRange
			// 
			this.m_rbtnPageRange.AutoSize = true;
			this.m_rbtnPageRange.Location = new System.Drawing.Point(18, 60);
			this.m_rbtnPageRange.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.m_rbtnPageRange.Name = "m_rbtnPageRange";
			this.m_rbtnPageRange.Size = new System.Drawing.Size(79, 24);
			this.m_rbtnPageRange.TabIndex = 1;
			this.m_rbtnPageRange.Text = "Pages";
			// 
			// m_rbtnPageList
			// 
			this.m_rbtnPageList.AutoSize = true;
			this.m_rbtnPageList.Location = new System.Drawing.Point(18, 102);
			this.m_rbtnPageList.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.m_rbtnPageList.Name = "m_rbtnPageList";
			this.m_rbtnPageList.Size = new System.Drawing.Size(102, 24);
			this.m_rbtnPageList.TabIndex = 2;
			this.m_rbtnPageList.Text = "Pages list";
			// 
			// m_lblFrom
			// 
			this.m_lblFrom.AutoSize = true;
			this.m_lblFrom.Location = new System.Drawing.Point(157, 64);
			this.m_lblFrom.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.m_lblFrom.Name = "m_lblFrom";
			this.m_lblFrom.Size = new System.Drawing.Size(41, 20);
			this.m_lblFrom.TabIndex = 3;
			this.m_lblFrom.Text = "from";
			// 
			// m_numFromPageNumber
			// 
			this.m_numFromPageNumber.Location = new System.Drawing.Point(202, 58);
			this.m_numFromPageNumber.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.m_numFromPageNumber.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.m_numFromPageNumber.Name = "m_numFromPageNumber";
			this.m_numFromPageNumber.Size = new System.Drawing.Size(102, 26);
			this.m_numFromPageNumber.TabIndex = 4;
			this.m_numFromPageNumber.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.m_numFromPageNumber.ValueChanged += new System.EventHandler(this.m_numFromPageNumber_ValueChanged);
			// 
			// m_lblTo
			// 
			this.m_lblTo.AutoSize = true;
			this.m_lblTo.Location = new System.Drawing.Point(313, 64);
			this.m_lblTo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.m_lblTo.Name = "m_lblTo";
			this.m_lblTo.Size = new System.Drawing.Size(23, 20);
			this.m_lblTo.TabIndex = 5;
			this.m_lblTo.Text = "to";
			// 
			// m_numToPageNumber
			// 
			this.m_numToPageNumber.Location = new System.Drawing.Point(340, 58);
			this.m_numToPageNumber.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.m_numToPageNumber.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.m_numToPageNumber.Name = "m_numToPageNumber";
			this.m_numToPageNumber.Size = new System.Drawing.Size(102, 26);
			this.m_numToPageNumber.TabIndex = 6;
			this.m_numToPageNumber.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.m_numToPageNumber.ValueChanged += new System.EventHandler(this.m_numFromPageNumber_ValueChanged);
			// 
			// m_txtPageList
			// 
			this.m_txtPageList.Location = new System.Drawing.Point(160, 102);
			this.m_txtPageList.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.m_txtPageList.Name = "m_txtPageList";
			this.m_txtPageList.Size = new System.Drawing.Size(282, 26);
			this.m_txtPageList.TabIndex = 7;
			this.m_txtPageList.TextChanged += new System.EventHandler(this.m_txtPagesList_TextChanged);
			// 
			// m_chkInverted
			// 
			this.m_chkInverted.AutoSize = true;
			this.m_chkInverted.Location = new System.Drawing.Point(18, 169);
			this.m_chkInverted.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.m_chkInverted.Name = "m_chkInverted";
			this.m_chkInverted.Size = new System.Drawing.Size(134, 24);
			this.m_chkInverted.TabIndex = 8;
			this.m_chkInverted.Text = "Inverted order";
			// 
			// m_btnOk
			// 
			this.m_btnOk.Location = new System.Drawing.Point(208, 216);
			this.m_btnOk.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.m_btnOk.Name = "m_btnOk";
			this.m_btnOk.Size = new System.Drawing.Size(112, 35);
			this.m_btnOk.TabIndex = 9;
			this.m_btnOk.Text = "&OK";
			this.m_btnOk.Click += new System.EventHandler(this.m_btnOk_Click);
			// 
			// m_btnCancel
			// 
			this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_btnCancel.Location = new System.Drawing.Point(330, 216);
			this.m_btnCancel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.m_btnCancel.Name = "m_btnCancel";
			this.m_btnCancel.Size = new System.Drawing.Size(112, 35);
			this.m_btnCancel.TabIndex = 10;
			this.m_btnCancel.Text = "&Cancel";
			// 
			// OutputRangeForm
			// 
			this.AcceptButton = this.m_btnOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.m_btnCancel;
			this.ClientSize = new System.Drawing.Size(455, 265);
			this.Controls.Add(this.m_btnCancel);
			this.Controls.Add(this.m_btnOk);
			this.Controls.Add(this.m_chkInverted);
			this.Controls.Add(this.m_txtPageList);
			this.Controls.Add(this.m_numToPageNumber);
			this.Controls.Add(this.m_lblTo);
			this.Controls.Add(this.m_numFromPageNumber);
			this.Controls.Add(this.m_lblFrom);
			this.Controls.Add(this.m_rbtnPageList);
			this.Controls.Add(this.m_rbtnPageRange);
			this.Controls.Add(this.m_rbtnAll);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OutputRangeForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Pages";
			((System.ComponentModel.ISupportInitialize)(this.m_numFromPageNumber)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_numToPageNumber)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		} 
		#endregion
	}
}
