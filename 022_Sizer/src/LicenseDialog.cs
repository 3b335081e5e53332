/// <summary>
/// A license message form with a fixed dialog border. It has a header strip with an icon and a
/// title, a top-down body with text, link labels and an optional details box, and a footer with
/// About and OK buttons. Both constructors build a LicenseResource from their arguments, then call
/// InitializeComponent and then ConfigureDialog. The order matters because ConfigureDialog writes
/// into controls that InitializeComponent creates. The resource object supplies every displayed
/// string, the severity that picks the header style, and the flag that chooses between showing
/// details and offering About.
/// </summary>
internal class LicenseDialog : global::System.Windows.Forms.Form
{
	/// <summary>
	/// Created once in the constructor. ConfigureDialog reads every caption, body part, link and
	/// the severity from it.
	/// </summary>
	private global::SA3.LicenseResource resources;

	/// <summary>
	/// Optional About callback. ConfigureDialog hooks it up only when it is non-null and no details
	/// are shown.
	/// </summary>
	private global::System.Action aboutAction;

	protected global::System.Windows.Forms.Panel HeaderPanel;

	protected global::System.Windows.Forms.Panel FooterPanel;

	protected global::System.Windows.Forms.Button AboutButton;

	protected global::System.Windows.Forms.Button OkButton;

	protected global::System.Windows.Forms.Label HeaderText;

	protected global::System.Windows.Forms.PictureBox HeaderIcon;

	protected global::System.Windows.Forms.FlowLayoutPanel BodyPanel;

	protected global::System.Windows.Forms.Label BodyText;

	/// <summary>
	/// aboutButtonClickAction may stay null, and then the About button is hidden.
	/// </summary>
	internal LicenseDialog(LicenseSource builtInEdition, bd evaluationStatus, global::System.Action aboutButtonClickAction = null)
	{
		this.resources = new global::SA3.LicenseResource(builtInEdition, evaluationStatus);
		this.aboutAction = aboutButtonClickAction;
		this.InitializeComponent();
		this.ConfigureDialog();
	}

	/// <summary>
	/// Same flow as the other constructor, but every license field is passed straight through to
	/// the LicenseResource constructor.
	/// </summary>
	internal LicenseDialog(LicenseSource builtInEdition, string licenseKey, bool isEvaluation, string architecture, MessageSeverity platform, bool isExpired, int daysLeft, string licensedTo, string product, string version, global::System.DateTimeOffset buildDate, string licenseTypeText, global::System.Action aboutButtonClickAction = null)
	{
		this.resources = new global::SA3.LicenseResource(builtInEdition, licenseKey, isEvaluation, architecture, platform, isExpired, daysLeft, licensedTo, product, version, buildDate, licenseTypeText);
		this.aboutAction = aboutButtonClickAction;
		this.InitializeComponent();
		this.ConfigureDialog();
	}

	/// <summary>
	/// Builds all child controls while layout is suspended. The form scales by DPI from a 96 dpi
	/// design, starts at 600 by 400 client pixels, then auto-sizes with a 600 by 300 minimum. Body
	/// is added before Footer and Header because WinForms docks the last-added controls first, so
	/// the Fill panel gets only the space left between header and footer. OK is both the accept and
	/// the cancel button, so Enter and Esc both act as OK.
	/// </summary>
	private void InitializeComponent()
	{
		this.HeaderPanel = new global::System.Windows.Forms.Panel();
		this.HeaderText = new global::System.Windows.Forms.Label();
		this.HeaderIcon = new global::System.Windows.Forms.PictureBox();
		this.FooterPanel = new global::System.Windows.Forms.Panel();
		this.AboutButton = new global::System.Windows.Forms.Button();
		this.OkButton = new global::System.Windows.Forms.Button();
		this.BodyPanel = new global::System.Windows.Forms.FlowLayoutPanel();
		this.BodyText = new global::System.Windows.Forms.Label();
		((global::System.Windows.Forms.Control)this.HeaderPanel).SuspendLayout();
		((global::System.ComponentModel.ISupportInitialize)this.HeaderIcon).BeginInit();
		((global::System.Windows.Forms.Control)this.FooterPanel).SuspendLayout();
		((global::System.Windows.Forms.Control)this.BodyPanel).SuspendLayout();
		((global::System.Windows.Forms.Control)this).SuspendLayout();
		((global::System.Windows.Forms.Control)this.HeaderPanel).AutoSize = true;
		((global::System.Windows.Forms.Control)this.HeaderPanel).Controls.Add((global::System.Windows.Forms.Control)(object)this.HeaderText);
		((global::System.Windows.Forms.Control)this.HeaderPanel).Controls.Add((global::System.Windows.Forms.Control)(object)this.HeaderIcon);
		((global::System.Windows.Forms.Control)this.HeaderPanel).Dock = global::System.Windows.Forms.DockStyle.Top;
		((global::System.Windows.Forms.Control)this.HeaderPanel).Location = new global::System.Drawing.Point(0, 0);
		((global::System.Windows.Forms.Control)this.HeaderPanel).Name = "headerPanel";
		((global::System.Windows.Forms.Control)this.HeaderPanel).Size = new global::System.Drawing.Size(600, 52);
		((global::System.Windows.Forms.Control)this.HeaderPanel).TabIndex = 0;
		((global::System.Windows.Forms.Control)this.HeaderText).AutoSize = true;
		((global::System.Windows.Forms.Control)this.HeaderText).Location = new global::System.Drawing.Point(52, 8);
		((global::System.Windows.Forms.Control)this.HeaderText).Margin = new global::System.Windows.Forms.Padding(4, 8, 8, 8);
		((global::System.Windows.Forms.Control)this.HeaderText).MaximumSize = new global::System.Drawing.Size(540, 0);
		((global::System.Windows.Forms.Control)this.HeaderText).MinimumSize = new global::System.Drawing.Size(540, 0);
		((global::System.Windows.Forms.Control)this.HeaderText).Name = "headerText";
		((global::System.Windows.Forms.Control)this.HeaderText).Size = new global::System.Drawing.Size(345, 13);
		((global::System.Windows.Forms.Control)this.HeaderText).TabIndex = 0;
		((global::System.Windows.Forms.Control)this.HeaderIcon).Location = new global::System.Drawing.Point(8, 8);
		((global::System.Windows.Forms.Control)this.HeaderIcon).Margin = new global::System.Windows.Forms.Padding(8);
		((global::System.Windows.Forms.Control)this.HeaderIcon).Name = "headerIcon";
		((global::System.Windows.Forms.Control)this.HeaderIcon).Size = new global::System.Drawing.Size(36, 36);
		this.HeaderIcon.SizeMode = global::System.Windows.Forms.PictureBoxSizeMode.StretchImage;
		this.HeaderIcon.TabIndex = 0;
		this.HeaderIcon.TabStop = false;
		((global::System.Windows.Forms.Control)this.FooterPanel).AutoSize = true;
		((global::System.Windows.Forms.Control)this.FooterPanel).Controls.Add((global::System.Windows.Forms.Control)(object)this.AboutButton);
		((global::System.Windows.Forms.Control)this.FooterPanel).Controls.Add((global::System.Windows.Forms.Control)(object)this.OkButton);
		((global::System.Windows.Forms.Control)this.FooterPanel).Dock = global::System.Windows.Forms.DockStyle.Bottom;
		((global::System.Windows.Forms.Control)this.FooterPanel).Location = new global::System.Drawing.Point(0, 360);
		((global::System.Windows.Forms.Control)this.FooterPanel).Name = "footerPanel";
		((global::System.Windows.Forms.Control)this.FooterPanel).Size = new global::System.Drawing.Size(600, 40);
		((global::System.Windows.Forms.Control)this.FooterPanel).TabIndex = 100;
		((global::System.Windows.Forms.Control)this.AboutButton).Anchor = global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left;
		((global::System.Windows.Forms.Control)this.AboutButton).AutoSize = true;
		((global::System.Windows.Forms.Control)this.AboutButton).Location = new global::System.Drawing.Point(8, 8);
		((global::System.Windows.Forms.Control)this.AboutButton).Margin = new global::System.Windows.Forms.Padding(8);
		((global::System.Windows.Forms.Control)this.AboutButton).Name = "aboutButton";
		((global::System.Windows.Forms.Control)this.AboutButton).Size = new global::System.Drawing.Size(80, 24);
		((global::System.Windows.Forms.Control)this.AboutButton).TabIndex = 101;
		((global::System.Windows.Forms.ButtonBase)this.AboutButton).UseVisualStyleBackColor = true;
		((global::System.Windows.Forms.Control)this.OkButton).Anchor = global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right;
		((global::System.Windows.Forms.Control)this.OkButton).AutoSize = true;
		this.OkButton.DialogResult = global::System.Windows.Forms.DialogResult.OK;
		((global::System.Windows.Forms.Control)this.OkButton).Location = new global::System.Drawing.Point(512, 8);
		((global::System.Windows.Forms.Control)this.OkButton).Margin = new global::System.Windows.Forms.Padding(8);
		((global::System.Windows.Forms.Control)this.OkButton).Name = "okButton";
		((global::System.Windows.Forms.Control)this.OkButton).Size = new global::System.Drawing.Size(80, 24);
		((global::System.Windows.Forms.Control)this.OkButton).TabIndex = 102;
		((global::System.Windows.Forms.ButtonBase)this.OkButton).UseVisualStyleBackColor = true;
		((global::System.Windows.Forms.Control)this.BodyPanel).AutoSize = true;
		((global::System.Windows.Forms.Panel)this.BodyPanel).AutoSizeMode = global::System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		((global::System.Windows.Forms.Control)this.BodyPanel).Controls.Add((global::System.Windows.Forms.Control)(object)this.BodyText);
		((global::System.Windows.Forms.Control)this.BodyPanel).Dock = global::System.Windows.Forms.DockStyle.Fill;
		this.BodyPanel.FlowDirection = global::System.Windows.Forms.FlowDirection.TopDown;
		((global::System.Windows.Forms.Control)this.BodyPanel).Location = new global::System.Drawing.Point(0, 52);
		((global::System.Windows.Forms.Control)this.BodyPanel).Name = "flowLayoutPanel1";
		((global::System.Windows.Forms.Control)this.BodyPanel).Size = new global::System.Drawing.Size(600, 300);
		((global::System.Windows.Forms.Control)this.BodyPanel).Padding = new global::System.Windows.Forms.Padding(8);
		((global::System.Windows.Forms.Control)this.BodyPanel).TabIndex = 1;
		this.BodyPanel.WrapContents = false;
		((global::System.Windows.Forms.Control)this.BodyText).AutoSize = true;
		((global::System.Windows.Forms.Control)this.BodyText).Location = new global::System.Drawing.Point(8, 8);
		((global::System.Windows.Forms.Control)this.BodyText).Margin = new global::System.Windows.Forms.Padding(8);
		((global::System.Windows.Forms.Control)this.BodyText).MaximumSize = new global::System.Drawing.Size(584, 0);
		((global::System.Windows.Forms.Control)this.BodyText).MinimumSize = new global::System.Drawing.Size(584, 100);
		((global::System.Windows.Forms.Control)this.BodyText).Name = "bodyText";
		((global::System.Windows.Forms.Control)this.BodyText).Size = new global::System.Drawing.Size(584, 100);
		((global::System.Windows.Forms.Control)this.BodyText).TabIndex = 0;
		base.AcceptButton = (global::System.Windows.Forms.IButtonControl)(object)this.OkButton;
		base.CancelButton = (global::System.Windows.Forms.IButtonControl)(object)this.OkButton;
		this.AutoSize = true;
		this.AutoSizeMode = global::System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		this.BackColor = global::System.Drawing.SystemColors.Window;
		base.ClientSize = new global::System.Drawing.Size(600, 400);
		((global::System.Windows.Forms.Control)this).Controls.Add((global::System.Windows.Forms.Control)(object)this.BodyPanel);
		((global::System.Windows.Forms.Control)this).Controls.Add((global::System.Windows.Forms.Control)(object)this.FooterPanel);
		((global::System.Windows.Forms.Control)this).Controls.Add((global::System.Windows.Forms.Control)(object)this.HeaderPanel);
		base.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedDialog;
		base.MaximizeBox = false;
		base.MinimizeBox = false;
		this.MinimumSize = new global::System.Drawing.Size(600, 300);
		((global::System.Windows.Forms.Control)this).Name = "LicenseDialog";
		base.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterScreen;
		((global::System.Windows.Forms.Control)this.HeaderPanel).ResumeLayout(false);
		((global::System.Windows.Forms.Control)this.HeaderPanel).PerformLayout();
		((global::System.ComponentModel.ISupportInitialize)this.HeaderIcon).EndInit();
		((global::System.Windows.Forms.Control)this.FooterPanel).ResumeLayout(false);
		((global::System.Windows.Forms.Control)this.FooterPanel).PerformLayout();
		((global::System.Windows.Forms.Control)this.BodyPanel).ResumeLayout(false);
		((global::System.Windows.Forms.Control)this.BodyPanel).PerformLayout();
		((global::System.Windows.Forms.Control)this).ResumeLayout(false);
		this.AutoScaleDimensions = new global::System.Drawing.SizeF(96f, 96f);
		this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Dpi;
		((global::System.Windows.Forms.Control)this).PerformLayout();
	}

	/// <summary>
	/// Puts focus on OK each time the form activates, so keyboard input starts there.
	/// </summary>
	protected override void OnActivated(global::System.EventArgs e)
	{
		((global::System.Windows.Forms.Control)this.OkButton).Focus();
		base.OnActivated(e);
	}

	/// <summary>
	/// Appends one auto-sized LinkLabel per entry to the top-down body, below whatever is already
	/// there. Tab indexes count up from 20, so three links get 20, 21 and 22, after the body text
	/// at 0 and before the details at 80.
	/// </summary>
	protected void AddLinks(global::System.Collections.Generic.IEnumerable<bi> links)
	{
		int num = 20;
		using (global::System.Collections.Generic.IEnumerator<bi> enumerator = links.GetEnumerator())
		{
			while (((global::System.Collections.IEnumerator)enumerator).MoveNext())
			{
				// A fresh local on each pass lets every click handler capture its own entry
				// instead of one shared variable.
				bi link = enumerator.Current;
				global::System.Windows.Forms.LinkLabel linkLabel = new global::System.Windows.Forms.LinkLabel();
				((global::System.Windows.Forms.Control)linkLabel).AutoSize = true;
				((global::System.Windows.Forms.Control)linkLabel).Text = link.p_a;
				((global::System.Windows.Forms.Label)linkLabel).UseCompatibleTextRendering = true;
				((global::System.Windows.Forms.Control)linkLabel).Margin = new global::System.Windows.Forms.Padding(12, 2, 12, 0);
				((global::System.Windows.Forms.Label)linkLabel).Padding = new global::System.Windows.Forms.Padding(0);
				((global::System.Windows.Forms.Control)linkLabel).TabIndex = num++;
				((global::System.Windows.Forms.LinkLabel)linkLabel).LinkClicked += (global::System.Windows.Forms.LinkLabelLinkClickedEventHandler)delegate
				{
					// The label's text came from p_a. A click runs only that entry's p_b.
					link.p_b();
				};
				((global::System.Windows.Forms.Control)BodyPanel).Controls.Add((global::System.Windows.Forms.Control)(object)linkLabel);
			}
		}
	}

	/// <summary>
	/// Adds a caption label and a read-only multi-line box holding text. WordWrap is off, so long
	/// lines stay whole. The Locations set here have no effect, because the flow panel places
	/// controls in the order they are added.
	/// </summary>
	protected void AddDetails(string text)
	{
		global::System.Windows.Forms.Label label = new global::System.Windows.Forms.Label();
		((global::System.Windows.Forms.Control)label).AutoSize = true;
		((global::System.Windows.Forms.Control)label).Location = new global::System.Drawing.Point(8, 200);
		((global::System.Windows.Forms.Control)label).Margin = new global::System.Windows.Forms.Padding(8, 16, 8, 0);
		((global::System.Windows.Forms.Control)label).Size = new global::System.Drawing.Size(0, 13);
		((global::System.Windows.Forms.Control)label).TabIndex = 80;
		((global::System.Windows.Forms.Control)label).Text = this.resources.m_f();
		global::System.Windows.Forms.TextBox textBox = new global::System.Windows.Forms.TextBox();
		((global::System.Windows.Forms.Control)textBox).Location = new global::System.Drawing.Point(8, 220);
		((global::System.Windows.Forms.Control)textBox).Margin = new global::System.Windows.Forms.Padding(8);
		((global::System.Windows.Forms.TextBoxBase)textBox).Multiline = true;
		((global::System.Windows.Forms.TextBoxBase)textBox).ReadOnly = true;
		((global::System.Windows.Forms.Control)textBox).Size = new global::System.Drawing.Size(584, 100);
		((global::System.Windows.Forms.Control)textBox).TabIndex = 81;
		((global::System.Windows.Forms.TextBoxBase)textBox).WordWrap = false;
		((global::System.Windows.Forms.Control)textBox).Text = text;
		((global::System.Windows.Forms.Control)BodyPanel).Controls.Add((global::System.Windows.Forms.Control)(object)label);
		((global::System.Windows.Forms.Control)BodyPanel).Controls.Add((global::System.Windows.Forms.Control)(object)textBox);
	}

	/// <summary>
	/// Virtual, so a subclass that overrides it replaces all of the filling below.
	/// </summary>
	protected virtual void ConfigureDialog()
	{
		// Rounds the default font size up to a whole point, e.g. 8.25 becomes 9. The header font
		// uses the same rule on 1.25 times the size: 8.25 × 1.25 = 10.3125, which rounds to 11.
		Font = new global::System.Drawing.Font(global::System.Windows.Forms.Control.DefaultFont.FontFamily, (float)global::System.Math.Ceiling((double)global::System.Windows.Forms.Control.DefaultFont.Size));
		// Both error levels and both warning levels get an orange strip with black text, and
		// Information gets green with white text. Any other value leaves the icon empty and the
		// colours at their defaults.
		switch (this.resources.p_f)
		{
		case MessageSeverity.CriticalError:
		case MessageSeverity.Error:
			this.HeaderIcon.Image = (global::System.Drawing.Image)(object)global::System.Drawing.SystemIcons.Error.ToBitmap();
			((global::System.Windows.Forms.Control)this.HeaderPanel).BackColor = global::System.Drawing.Color.Orange;
			((global::System.Windows.Forms.Control)this.HeaderText).ForeColor = global::System.Drawing.Color.Black;
			break;
		case MessageSeverity.Warning:
		case MessageSeverity.Caution:
			this.HeaderIcon.Image = (global::System.Drawing.Image)(object)global::System.Drawing.SystemIcons.Warning.ToBitmap();
			((global::System.Windows.Forms.Control)this.HeaderPanel).BackColor = global::System.Drawing.Color.Orange;
			((global::System.Windows.Forms.Control)this.HeaderText).ForeColor = global::System.Drawing.Color.Black;
			break;
		case MessageSeverity.Information:
			this.HeaderIcon.Image = (global::System.Drawing.Image)(object)global::System.Drawing.SystemIcons.Information.ToBitmap();
			((global::System.Windows.Forms.Control)this.HeaderPanel).BackColor = global::System.Drawing.Color.Green;
			((global::System.Windows.Forms.Control)this.HeaderText).ForeColor = global::System.Drawing.Color.White;
			break;
		}
		base.Icon = new global::System.Drawing.Icon(bj.p_d);
		((global::System.Windows.Forms.Control)this).Text = this.resources.m_a();
		((global::System.Windows.Forms.Control)this.HeaderText).Text = this.resources.m_b();
		((global::System.Windows.Forms.Control)this.HeaderText).Font = new global::System.Drawing.Font(global::System.Windows.Forms.Control.DefaultFont.FontFamily, (float)global::System.Math.Ceiling((double)(global::System.Windows.Forms.Control.DefaultFont.Size * 1.25f)));
		((global::System.Windows.Forms.Control)this.BodyText).Text = string.Concat(global::System.Linq.Enumerable.Select<bh, string>((global::System.Collections.Generic.IEnumerable<bh>)this.resources.m_c(), (global::System.Func<bh, string>)delegate(bh textPart)
		{
			string result;
			if (!string.IsNullOrEmpty(textPart.p_c))
			{
				result = textPart.p_a + "(" + textPart.p_c + ")";
			}
			else
			{
				result = textPart.p_a;
			}

			return result;
		}));
		// Links are added before details so they sit above the details box in the top-down body.
		this.AddLinks(this.resources.m_d());
		// When p_d is set, the details box is added, and the check below then keeps About hidden.
		if (this.resources.p_d)
		{
			this.AddDetails(this.resources.m_g());
		}
		((global::System.Windows.Forms.Control)this.AboutButton).Text = this.resources.m_i();
		((global::System.Windows.Forms.Control)this.OkButton).Text = this.resources.m_h();
		// About is shown and hooked up only when there are no details and a callback exists, so a
		// null callback is never invoked.
		if (!this.resources.p_d && this.aboutAction != null)
		{
			((global::System.Windows.Forms.Control)AboutButton).Visible = true;
			((global::System.Windows.Forms.Control)AboutButton).Click += (global::System.EventHandler)delegate
			{
				this.aboutAction();
			};
		}
		else
		{
			((global::System.Windows.Forms.Control)AboutButton).Visible = false;
		}
	}
}
