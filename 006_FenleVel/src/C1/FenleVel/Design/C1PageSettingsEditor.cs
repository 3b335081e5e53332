/*
 * A design-time drop-down editor for C1PageSettings: the control shows paper kind, width and
 * height, orientation and margins, and the editor class names that control as the one to host.
 * Assigning PageSettings or Value loads the object into the controls through UpdateControls. Edits
 * stay in the controls until OK writes them back and calls OnModified. Cancel closes without
 * writing, and Use default sets the reference to null. Handlers return early when FInChange is
 * set, and wrap their own control writes in
 * IncrementIgnoreChangedCount/DecrementIgnoreChangedCount pairs that must stay balanced.
 */
using System;
using C1.FenleVel;
using System.Windows.Forms.Design;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Drawing;
using C1.Win.Localization;
using C1.FenleVel.Localization;
using System.ComponentModel;
namespace C1.FenleVel.Design
{
	/// <summary>
	/// Editing surface hosted in the drop-down; all edits go to its controls, not to the settings
	/// object, until OK is clicked.
	/// </summary>
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Naming", "CA1724:TypeNamesShouldNotMatchNamespaces", Justification = @"Must be identical to original code to preserve backwards compatibility.")]
	internal class C1PageSettingsEditorControl : EditorControlBase
	{
		/// <summary>
		/// The object being edited. When it is null, UpdateControls shows defaults and OK creates a
		/// new instance.
		/// </summary>
		private C1PageSettings _pageSettings = null;
		/// <summary>
		/// Orientation last applied to the boxes; rbPortrait_Click compares the radio state against
		/// it so a click that does not change orientation does not swap values again.
		/// </summary>
		private bool _landscape = false;

		private System.ComponentModel.IContainer components = null;
		private GroupBox grpPaperSize;
		private UnitTextBox tbHeight;
		private UnitTextBox tbWidth;
		private Label lblHeight;
		private Label lblWidth;
		private ComboBox cbPaperSize;
		private GroupBox grpMargins;
		private Label lblRight;
		private Label lblBottom;
		private Label lblLeft;
		private Label lblTop;
		private UnitTextBox tbTop;
		private UnitTextBox tbRight;
		private UnitTextBox tbBottom;
		private UnitTextBox tbLeft;
		private GroupBox grpOrientation;
		private RadioButton rbtnLandscape;
		private RadioButton rbtnPortrait;
		private PictureBox pbPortrait;
		private Button btnOk;
		private Button btnCancel;
		private PictureBox pbLandscape;
		private Button btnUseDefault;
		private CheckBox chkUsePrinterPaperSize;

		public C1PageSettingsEditorControl() : base()
		{
			this.InitializeComponent();
			StringsManager.LocalizeControl(typeof(DesignStrings), this, typeof(C1PageSettingsEditorControl));

			// Every PaperKind value is added. The combo is Sorted, so items appear in text order,
			// not enum order.
			var paperKinds = (PaperKind[])Enum.GetValues(typeof(PaperKind));
			for (int n = 0; n < paperKinds.Length; n++)
				this.cbPaperSize.Items.Add(paperKinds[n]);
		}

		/// <summary>
		/// Exchanges two boxes' Unit values; used to rotate dimensions and margins when orientation
		/// flips.
		/// </summary>
		private void Swap(UnitTextBox v1, UnitTextBox v2)
		{
			Unit v = v1.Value;
			v1.Value = v2.Value;
			v2.Value = v;
		}

		private void UpdateControls()
		{
			// A null reference falls back to a fresh default instance for display only;
			// _pageSettings stays null.
			C1PageSettings ps = _pageSettings;
			if (ps == null)
				ps = C1PageSettings.CreateDefaultPageSettings();

			this.IncrementIgnoreChangedCount();
			this.chkUsePrinterPaperSize.Checked = ps.UsePrinterPaperSize;
			_landscape = ps.Landscape;
			this.cbPaperSize.SelectedItem = ps.PaperKind;
			this.tbWidth.Value = ps.Width;
			this.tbHeight.Value = ps.Height;
			if (ps.Landscape)
			{
				this.rbtnLandscape.Checked = true;
				this.pbLandscape.Visible = true;
				this.pbPortrait.Visible = false;
			}
			else
			{
				this.rbtnPortrait.Checked = true;
				this.pbLandscape.Visible = false;
				this.pbPortrait.Visible = true;
			}
			this.tbLeft.Value = ps.LeftMargin;
			this.tbTop.Value = ps.TopMargin;
			this.tbRight.Value = ps.RightMargin;
			this.tbBottom.Value = ps.BottomMargin;

			// The Use default button is shown only when the settings' layout is not the document's
			// default layout; if any link in that chain is null, its visibility is left as it was.
			if (_pageSettings != null && _pageSettings.PageLayout != null && _pageSettings.PageLayout.Document != null)
				btnUseDefault.Visible = (_pageSettings.PageLayout != _pageSettings.PageLayout.Document.PageLayouts.Default);

			this.DecrementIgnoreChangedCount();
		}

		#region ** Properties
		public override object Value 
		{
			get { return PageSettings; }
			// A value that is not a C1PageSettings throws InvalidCastException here; null is
			// accepted and shows defaults.
			set { PageSettings = (C1PageSettings)value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public C1PageSettings PageSettings 
		{
			get { return _pageSettings; }
			set 
			{ 
				_pageSettings = value; 
				UpdateControls(); 
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Button OkButton
		{
			get { return btnOk; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Button CancelButton
		{
			get { return btnCancel; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Button UseDefaultButton
		{
			get { return btnUseDefault; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CheckBox UsePrinterPaperSize
		{
			get { return chkUsePrinterPaperSize; }
		}
		#endregion

		#region ** Event handlers
		private void cbPaperSize_SelectedIndexChanged(object sender, EventArgs e)
		{
			// SelectedItem is null while nothing is chosen.
			if (this.FInChange || cbPaperSize.SelectedItem == null)
				return;

			this.IncrementIgnoreChangedCount();
			C1PageSettings.Paper paper = C1PageSettings.PaperByKind((PaperKind)cbPaperSize.SelectedItem);
			// Landscape swaps the paper's dimensions, e.g. a 210mm x 297mm paper fills width 297mm
			// and height 210mm.
			if (rbtnLandscape.Checked)
			{
				this.tbWidth.Value = paper.Height;
				this.tbHeight.Value = paper.Width;
			}
			else
			{
				this.tbWidth.Value = paper.Width;
				this.tbHeight.Value = paper.Height;
			}
			this.DecrementIgnoreChangedCount();
		}

		/// <summary>
		/// Both the width and height boxes raise this handler. It reads _pageSettings.Document when
		/// PageSettings has been assigned.
		/// </summary>
		private void tbWidth_ValueChanged(object sender, EventArgs e)
		{
			if (this.FInChange)
				return;

			this.IncrementIgnoreChangedCount();
			Unit width = this.tbWidth.Value;
			Unit height = this.tbHeight.Value;

			PaperKind kind;
			bool landscape;
			// Derives kind and orientation from the typed dimensions; Document is passed only when
			// settings are assigned. _landscape is updated too so the next radio click compares
			// against the new orientation.
			C1.FenleVel.C1PageSettings.SelectPaperSize(_pageSettings == null ? null : _pageSettings.Document, width, height, out kind, out landscape);

			cbPaperSize.SelectedItem = kind;
			rbtnLandscape.Checked = landscape;
			_landscape = landscape;
			this.DecrementIgnoreChangedCount();
		}

		/// <summary>
		/// Both radio buttons' Click lands here. On a real change it swaps width/height, left/top
		/// and right/bottom: portrait 210x297 with left 10 and top 20 becomes width 297, height
		/// 210, left 20, top 10.
		/// </summary>
		private void rbPortrait_Click(object sender, EventArgs e)
		{
			if (this.FInChange || rbtnLandscape.Checked == _landscape)
				return;
			_landscape = rbtnLandscape.Checked;
			this.IncrementIgnoreChangedCount();
			if (rbtnLandscape.Checked)
			{
				this.pbLandscape.Visible = true;
				this.pbPortrait.Visible = false;
			}
			else
			{
				this.pbLandscape.Visible = false;
				this.pbPortrait.Visible = true;
			}
			Swap(this.tbWidth, this.tbHeight);
			Swap(this.tbLeft, this.tbTop);
			Swap(this.tbRight, this.tbBottom);
			this.DecrementIgnoreChangedCount();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.CloseDropDown();
		}
		
		/// <summary>
		/// For Custom paper the typed width and height are stored; for any other kind only the kind
		/// is stored, so the typed dimensions are not written. Margins are always copied.
		/// </summary>
		private void btnOk_Click(object sender, EventArgs e)
		{
			if (_pageSettings == null)
				_pageSettings = new C1PageSettings();

			_pageSettings.UsePrinterPaperSize = chkUsePrinterPaperSize.Checked;
			_pageSettings.Landscape = rbtnLandscape.Checked;
			if ((PaperKind)cbPaperSize.SelectedItem == PaperKind.Custom)
			{
				_pageSettings.Width = tbWidth.Value;
				_pageSettings.Height = tbHeight.Value;
				_pageSettings.PaperKind = PaperKind.Custom;
			}
			else
			{
				_pageSettings.PaperKind = (PaperKind)cbPaperSize.SelectedItem;
			}
			_pageSettings.LeftMargin = tbLeft.Value;
			_pageSettings.TopMargin = tbTop.Value;
			_pageSettings.RightMargin = tbRight.Value;
			_pageSettings.BottomMargin = tbBottom.Value;

			CloseDropDown();
			// Raised after the drop-down closes, and only on this path; Cancel and Use default do
			// not call it.
			this.OnModified();
		}

		private void btnReset_Click(object sender, EventArgs e)
		{
			// Clearing the reference means Value returns null afterwards.
			_pageSettings = null;
			CloseDropDown();
		}

		private void chkUsePrinterPaperSize_CheckedChanged(object sender, EventArgs e)
		{
			// Checking printer paper size disables paper size and orientation input; margins stay
			// editable.
			this.grpPaperSize.Enabled = !chkUsePrinterPaperSize.Checked;
			this.cbPaperSize.Enabled = !chkUsePrinterPaperSize.Checked;
			this.lblWidth.Enabled = !chkUsePrinterPaperSize.Checked;
			this.tbWidth.Enabled = !chkUsePrinterPaperSize.Checked;
			this.lblHeight.Enabled = !chkUsePrinterPaperSize.Checked;
			this.tbHeight.Enabled = !chkUsePrinterPaperSize.Checked;
			this.grpOrientation.Enabled = !chkUsePrinterPaperSize.Checked;
			this.rbtnLandscape.Enabled = !chkUsePrinterPaperSize.Checked;
			this.rbtnPortrait.Enabled = !chkUsePrinterPaperSize.Checked;
			this.pbLandscape.Enabled = !chkUsePrinterPaperSize.Checked;
		}
		#endregion

		/// <summary>
		/// Releases designer-created components before the base control disposes.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region ** Component Designer generated code
		/// <summary>
		/// Designer layout. Both size boxes share tbWidth_ValueChanged, and both radio buttons
		/// share rbPortrait_Click.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(C1PageSettingsEditorControl));
			this.grpPaperSize = new GroupBox();
			this.tbHeight = new UnitTextBox();
			this.tbWidth = new UnitTextBox();
			this.lblHeight = new Label();
			this.lblWidth = new Label();
			this.cbPaperSize = new ComboBox();
			this.grpMargins = new GroupBox();
			this.tbRight = new UnitTextBox();
			this.tbBottom = new UnitTextBox();
			this.tbLeft = new UnitTextBox();
			this.lblRight = new Label();
			this.lblBottom = new Label();
			this.lblLeft = new Label();
			this.lblTop = new Label();
			this.tbTop = new UnitTextBox();
			this.grpOrientation = new GroupBox();
			this.pbLandscape = new PictureBox();
			this.pbPortrait = new PictureBox();
			this.rbtnLandscape = new RadioButton();
			this.rbtnPortrait = new RadioButton();
			this.btnOk = new Button();
			this.btnCancel = new Button();
			this.btnUseDefault = new Button();
			this.chkUsePrinterPaperSize = new CheckBox();
			this.grpPaperSize.SuspendLayout();
			this.grpMargins.SuspendLayout();
			this.grpOrientation.SuspendLayout();
			((ISupportInitialize)this.pbLandscape).BeginInit();
			((ISupportInitialize)this.pbPortrait).BeginInit();
			this.SuspendLayout();
			// 
			// grpPaperSize
			// 
			this.grpPaperSize.Controls.Add(this.tbHeight);
			this.grpPaperSize.Controls.Add(this.tbWidth);
			this.grpPaperSize.Controls.Add(this.lblHeight);
			this.grpPaperSize.Controls.Add(this.lblWidth);
			this.grpPaperSize.Controls.Add(this.cbPaperSize);
			this.grpPaperSize.FlatStyle = FlatStyle.System;
			this.grpPaperSize.Location = new Point(3, 28);
			this.grpPaperSize.Name = "grpPaperSize";
			this.grpPaperSize.Size = new Size(260, 102);
			this.grpPaperSize.TabIndex = 0;
			this.grpPaperSize.TabStop = false;
			this.grpPaperSize.Text = " &Paper size ";
			// 
			// tbHeight
			// 
			this.tbHeight.Location = new Point(101, 72);
			this.tbHeight.Name = "tbHeight";
			this.tbHeight.Size = new Size(70, 20);
			this.tbHeight.TabIndex = 2;
			this.tbHeight.ValueText = "0mm";
			this.tbHeight.Value = new Unit("0mm");
			this.tbHeight.ValueChanged += new EventHandler(this.tbWidth_ValueChanged);
			// 
			// tbWidth
			// 
			this.tbWidth.Location = new Point(101, 46);
			this.tbWidth.Name = "tbWidth";
			this.tbWidth.Size = new Size(70, 20);
			this.tbWidth.TabIndex = 1;
			this.tbWidth.ValueText = "0mm";
			this.tbWidth.Value = new Unit("0mm");
			this.tbWidth.ValueChanged += new EventHandler(this.tbWidth_ValueChanged);
			// 
			// lblHeight
			// 
			this.lblHeight.AutoSize = true;
			this.lblHeight.FlatStyle = FlatStyle.System;
			this.lblHeight.Location = new Point(6, 75);
			this.lblHeight.Name = "lblHeight";
			this.lblHeight.Size = new Size(41, 13);
			this.lblHeight.TabIndex = 5;
			this.lblHeight.Text = "&Height:";
			// 
			// lblWidth
			// 
			this.lblWidth.AutoSize = true;
			this.lblWidth.FlatStyle = FlatStyle.System;
			this.lblWidth.Location = new Point(6, 49);
			this.lblWidth.Name = "lblWidth";
			this.lblWidth.Size = new Size(38, 13);
			this.lblWidth.TabIndex = 4;
			this.lblWidth.Text = "&Width:";
			// 
			// cbPaperSize
			// 
			this.cbPaperSize.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbPaperSize.FlatStyle = FlatStyle.System;
			this.cbPaperSize.FormattingEnabled = true;
			this.cbPaperSize.Location = new Point(6, 19);
			this.cbPaperSize.Name = "cbPaperSize";
			this.cbPaperSize.Size = new Size(165, 21);
			this.cbPaperSize.Sorted = true;
			this.cbPaperSize.TabIndex = 0;
			this.cbPaperSize.SelectedIndexChanged += new EventHandler(this.cbPaperSize_SelectedIndexChanged);
			// 
			// grpMargins
			// 
			this.grpMargins.Controls.Add(this.tbRight);
			this.grpMargins.Controls.Add(this.tbBottom);
			this.grpMargins.Controls.Add(this.tbLeft);
			this.grpMargins.Controls.Add(this.lblRight);
			this.grpMargins.Controls.Add(this.lblBottom);
			this.grpMargins.Controls.Add(this.lblLeft);
			this.grpMargins.Controls.Add(this.lblTop);
			this.grpMargins.Controls.Add(this.tbTop);
			this.grpMargins.FlatStyle = FlatStyle.System;
			this.grpMargins.Location = new Point(3, 216);
			this.grpMargins.Name = "grpMargins";
			this.grpMargins.Size = new Size(260, 75);
			this.grpMargins.TabIndex = 2;
			this.grpMargins.TabStop = false;
			this.grpMargins.Text = " Margins ";
			// 
			// tbRight
			// 
			this.tbRight.Location = new Point(177, 45);
			this.tbRight.Name = "tbRight";
			this.tbRight.Size = new Size(70, 20);
			this.tbRight.TabIndex = 7;
			this.tbRight.ValueText = "0mm";
			this.tbRight.Value = new Unit("0mm");
			// 
			// tbBottom
			// 
			this.tbBottom.Location = new Point(177, 19);
			this.tbBottom.Name = "tbBottom";
			this.tbBottom.Size = new Size(70, 20);
			this.tbBottom.TabIndex = 5;
			this.tbBottom.ValueText = "0mm";
			this.tbBottom.Value = new Unit("0mm");
			// 
			// tbLeft
			// 
			this.tbLeft.Location = new Point(50, 45);
			this.tbLeft.Name = "tbLeft";
			this.tbLeft.Size = new Size(70, 20);
			this.tbLeft.TabIndex = 3;
			this.tbLeft.ValueText = "0mm";
			this.tbLeft.Value = new Unit("0mm");
			// 
			// lblRight
			// 
			this.lblRight.AutoSize = true;
			this.lblRight.FlatStyle = FlatStyle.System;
			this.lblRight.Location = new Point(126, 48);
			this.lblRight.Name = "lblRight";
			this.lblRight.Size = new Size(35, 13);
			this.lblRight.TabIndex = 6;
			this.lblRight.Text = "Right:";
			// 
			// lblBottom
			// 
			this.lblBottom.AutoSize = true;
			this.lblBottom.FlatStyle = FlatStyle.System;
			this.lblBottom.Location = new Point(126, 22);
			this.lblBottom.Name = "lblBottom";
			this.lblBottom.Size = new Size(43, 13);
			this.lblBottom.TabIndex = 4;
			this.lblBottom.Text = "Bottom:";
			// 
			// lblLeft
			// 
			this.lblLeft.AutoSize = true;
			this.lblLeft.FlatStyle = FlatStyle.System;
			this.lblLeft.Location = new Point(6, 48);
			this.lblLeft.Name = "lblLeft";
			this.lblLeft.Size = new Size(28, 13);
			this.lblLeft.TabIndex = 2;
			this.lblLeft.Text = "Left:";
			// 
			// lblTop
			// 
			this.lblTop.AutoSize = true;
			this.lblTop.FlatStyle = FlatStyle.System;
			this.lblTop.Location = new Point(6, 22);
			this.lblTop.Name = "lblTop";
			this.lblTop.Size = new Size(29, 13);
			this.lblTop.TabIndex = 0;
			this.lblTop.Text = "Top:";
			// 
			// tbTop
			// 
			this.tbTop.Location = new Point(50, 19);
			this.tbTop.Name = "tbTop";
			this.tbTop.Size = new Size(70, 20);
			this.tbTop.TabIndex = 1;
			this.tbTop.ValueText = "0mm";
			this.tbTop.Value = new Unit("0mm");
			// 
			// grpOrientation
			// 
			this.grpOrientation.Controls.Add(this.pbLandscape);
			this.grpOrientation.Controls.Add(this.pbPortrait);
			this.grpOrientation.Controls.Add(this.rbtnLandscape);
			this.grpOrientation.Controls.Add(this.rbtnPortrait);
			this.grpOrientation.FlatStyle = FlatStyle.System;
			this.grpOrientation.Location = new Point(3, 136);
			this.grpOrientation.Name = "grpOrientation";
			this.grpOrientation.Size = new Size(260, 74);
			this.grpOrientation.TabIndex = 1;
			this.grpOrientation.TabStop = false;
			this.grpOrientation.Text = " Orientation ";
			// 
			// pbLandscape
			// 
			this.pbLandscape.BorderStyle = BorderStyle.FixedSingle;
			this.pbLandscape.Image = (Image)resources.GetObject("pbLandscape.Image");
			this.pbLandscape.Location = new Point(177, 21);
			this.pbLandscape.Name = "pbLandscape";
			this.pbLandscape.Size = new Size(49, 39);
			this.pbLandscape.SizeMode = PictureBoxSizeMode.AutoSize;
			this.pbLandscape.TabIndex = 3;
			this.pbLandscape.TabStop = false;
			// 
			// pbPortrait
			// 
			this.pbPortrait.BorderStyle = BorderStyle.FixedSingle;
			this.pbPortrait.Image = (Image)resources.GetObject("pbPortrait.Image");
			this.pbPortrait.Location = new Point(177, 21);
			this.pbPortrait.Name = "pbPortrait";
			this.pbPortrait.Size = new Size(49, 39);
			this.pbPortrait.SizeMode = PictureBoxSizeMode.AutoSize;
			this.pbPortrait.TabIndex = 2;
			this.pbPortrait.TabStop = false;
			// 
			// rbtnLandscape
			// 
			this.rbtnLandscape.AutoSize = true;
			this.rbtnLandscape.FlatStyle = FlatStyle.System;
			this.rbtnLandscape.Location = new Point(9, 44);
			this.rbtnLandscape.Name = "rbtnLandscape";
			this.rbtnLandscape.Size = new Size(84, 18);
			this.rbtnLandscape.TabIndex = 1;
			this.rbtnLandscape.TabStop = true;
			this.rbtnLandscape.Text = "Landscape";
			this.rbtnLandscape.UseVisualStyleBackColor = true;
			this.rbtnLandscape.Click += new EventHandler(this.rbPortrait_Click);
			// 
			// rbtnPortrait
			// 
			this.rbtnPortrait.AutoSize = true;
			this.rbtnPortrait.FlatStyle = FlatStyle.System;
			this.rbtnPortrait.Location = new Point(9, 21);
			this.rbtnPortrait.Name = "rbtnPortrait";
			this.rbtnPortrait.Size = new Size(64, 18);
			this.rbtnPortrait.TabIndex = 0;
			this.rbtnPortrait.TabStop = true;
			this.rbtnPortrait.Text = "Portrait";
			this.rbtnPortrait.UseVisualStyleBackColor = true;
			this.rbtnPortrait.Click += new EventHandler(this.rbPortrait_Click);
			// 
			// btnOk
			// 
			this.btnOk.FlatStyle = FlatStyle.System;
			this.btnOk.Location = new Point(107, 297);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new Size(75, 23);
			this.btnOk.TabIndex = 3;
			this.btnOk.Text = "OK";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new EventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.FlatStyle = FlatStyle.System;
			this.btnCancel.Location = new Point(188, 297);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(75, 23);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			// 
			// btnUseDefault
			// 
			this.btnUseDefault.FlatStyle = FlatStyle.System;
			this.btnUseDefault.Location = new Point(19, 297);
			this.btnUseDefault.Name = "btnUseDefault";
			this.btnUseDefault.Size = new Size(75, 23);
			this.btnUseDefault.TabIndex = 5;
			this.btnUseDefault.Text = "Use default";
			this.btnUseDefault.UseVisualStyleBackColor = true;
			this.btnUseDefault.Click += new EventHandler(this.btnReset_Click);
			// 
			// chkUsePrinterPaperSize
			// 
			this.chkUsePrinterPaperSize.AutoSize = true;
			this.chkUsePrinterPaperSize.Location = new Point(3, 5);
			this.chkUsePrinterPaperSize.Name = "chkUsePrinterPaperSize";
			this.chkUsePrinterPaperSize.Size = new Size(128, 17);
			this.chkUsePrinterPaperSize.TabIndex = 6;
			this.chkUsePrinterPaperSize.Text = "Use printer paper size";
			this.chkUsePrinterPaperSize.UseVisualStyleBackColor = true;
			this.chkUsePrinterPaperSize.CheckedChanged += new EventHandler(this.chkUsePrinterPaperSize_CheckedChanged);
			// 
			// C1PageSettingsEditorControl
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.chkUsePrinterPaperSize);
			this.Controls.Add(this.btnUseDefault);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.grpOrientation);
			this.Controls.Add(this.grpMargins);
			this.Controls.Add(this.grpPaperSize);
			this.Name = "C1PageSettingsEditorControl";
			this.Size = new Size(266, 323);
			this.grpPaperSize.ResumeLayout(false);
			this.grpPaperSize.PerformLayout();
			this.grpMargins.ResumeLayout(false);
			this.grpMargins.PerformLayout();
			this.grpOrientation.ResumeLayout(false);
			this.grpOrientation.PerformLayout();
			((ISupportInitialize)this.pbLandscape).EndInit();
			((ISupportInitialize)this.pbPortrait).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

	}

	/// <summary>
	/// Editor entry point; the drop-down base class hosts the control named below.
	/// </summary>
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Naming", "CA1724:TypeNamesShouldNotMatchNamespaces", Justification = @"Must be identical to original code to preserve backwards compatibility.")]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class C1PageSettingsEditor : DropDownEditorBase
	{
		/// <summary>
		/// Tells the drop-down base which control type to create.
		/// </summary>
		protected override Type GetControlType()
		{
			return typeof(C1PageSettingsEditorControl);
		}
	}
}
