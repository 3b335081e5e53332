/*
 * Shows a license message in a fixed dialog built from a LicenseResource. Each constructor first
 * creates the resource, then calls InitializeComponent to build the header, body and footer
 * controls. Only after that does it call SetupContent, which writes into those controls.
 * SetupContent picks the icon and header colors from the message severity and fills in the title
 * and text. It then appends link labels and, when the resource asks for it, taskbar information,
 * and decides whether the About button is visible. OK is both the accept and the cancel button, so
 * Enter and Escape both close the dialog with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using C1.Util.Win;

namespace SA3
{
	class LicenseDialog : Form
	{
		/// <summary>
		/// The resource is built from the identifier and loader info; a null aboutAction keeps the
		/// About button hidden.
		/// </summary>
		internal LicenseDialog(LicenseResourceIdentifier identifier, StackTraceLoaderInfo loaderInfo, Action aboutAction = null)
		{
			this.resource = new LicenseResource(identifier, loaderInfo);
			this.aboutAction = aboutAction;

			InitializeComponent();
			SetupContent();
		}

		/// <summary>
		/// Passes every message field straight to LicenseResource instead of taking them from
		/// loader info.
		/// </summary>
		internal LicenseDialog(LicenseResourceIdentifier identifier, string code, bool flag, string title, MessageSeverity severity, bool option, int count, string host, string version, string path, DateTimeOffset timestamp, string details, Action aboutAction = null)
		{
			this.resource = new LicenseResource(identifier, code, flag, title, severity, option, count, host, version, path, timestamp, details);
			this.aboutAction = aboutAction;

			InitializeComponent();
			SetupContent();
		}

		protected Panel headerPanel;
		protected Panel footerPanel;
		protected Button aboutButton;
		protected Button okButton;

		protected Label headerText;
		protected PictureBox headerIcon;
		protected FlowLayoutPanel flowLayoutPanel1;
		protected Label bodyText;

		private LicenseResource resource;
		private Action aboutAction;

		/// <summary>
		/// The header is added to Controls last, so it sits at the back of the z-order and docks to
		/// the top first. The footer then docks to the bottom, and the flow panel fills whatever
		/// space remains between them.
		/// </summary>
		private void InitializeComponent()
		{
			this.headerPanel = new System.Windows.Forms.Panel();
			this.headerText = new System.Windows.Forms.Label();
			this.headerIcon = new System.Windows.Forms.PictureBox();
			this.footerPanel = new System.Windows.Forms.Panel();
			this.aboutButton = new System.Windows.Forms.Button();
			this.okButton = new System.Windows.Forms.Button();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.bodyText = new System.Windows.Forms.Label();

			this.headerPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.headerIcon)).BeginInit();
			this.footerPanel.SuspendLayout();
			this.flowLayoutPanel1.SuspendLayout();
			this.SuspendLayout();

			// headerPanel

			this.headerPanel.AutoSize = true;
			this.headerPanel.Controls.Add(this.headerText);
			this.headerPanel.Controls.Add(this.headerIcon);
			this.headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.headerPanel.Location = new System.Drawing.Point(0, 0);
			this.headerPanel.Name = "headerPanel";
			this.headerPanel.Size = new System.Drawing.Size(600, 52);
			this.headerPanel.TabIndex = 0;

			// headerText

			this.headerText.AutoSize = true;
			this.headerText.Location = new System.Drawing.Point(52, 8);
			this.headerText.Margin = new System.Windows.Forms.Padding(4, 8, 8, 8);
			this.headerText.MaximumSize = new System.Drawing.Size(540, 0);
			this.headerText.MinimumSize = new System.Drawing.Size(540, 0);
			this.headerText.Name = "headerText";
			this.headerText.Size = new System.Drawing.Size(345, 13);
			this.headerText.TabIndex = 0;

			// headerIcon

			this.headerIcon.Location = new System.Drawing.Point(8, 8);
			this.headerIcon.Margin = new System.Windows.Forms.Padding(8);
			this.headerIcon.Name = "headerIcon";
			this.headerIcon.Size = new System.Drawing.Size(36, 36);
			this.headerIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.headerIcon.TabIndex = 0;
			this.headerIcon.TabStop = false;

			// footerPanel

			this.footerPanel.AutoSize = true;
			this.footerPanel.Controls.Add(this.aboutButton);
			this.footerPanel.Controls.Add(this.okButton);
			this.footerPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.footerPanel.Location = new System.Drawing.Point(0, 360);
			this.footerPanel.Name = "footerPanel";
			this.footerPanel.Size = new System.Drawing.Size(600, 40);
			this.footerPanel.TabIndex = 100;

			// aboutButton

			this.aboutButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.aboutButton.AutoSize = true;
			this.aboutButton.Location = new System.Drawing.Point(8, 8);
			this.aboutButton.Margin = new System.Windows.Forms.Padding(8);
			this.aboutButton.Name = "aboutButton";
			this.aboutButton.Size = new System.Drawing.Size(80, 24);
			this.aboutButton.TabIndex = 101;
			this.aboutButton.UseVisualStyleBackColor = true;

			// okButton

			this.okButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.okButton.AutoSize = true;
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(512, 8);
			this.okButton.Margin = new System.Windows.Forms.Padding(8);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(80, 24);
			this.okButton.TabIndex = 102;
			this.okButton.UseVisualStyleBackColor = true;

			// flowLayoutPanel1

			this.flowLayoutPanel1.AutoSize = true;
			this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.flowLayoutPanel1.Controls.Add(this.bodyText);
			this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 52);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			this.flowLayoutPanel1.Size = new System.Drawing.Size(600, 300);
			this.flowLayoutPanel1.Padding = new System.Windows.Forms.Padding(8);
			this.flowLayoutPanel1.TabIndex = 1;
			this.flowLayoutPanel1.WrapContents = false;

			// bodyText

			this.bodyText.AutoSize = true;
			this.bodyText.Location = new System.Drawing.Point(8, 8);
			this.bodyText.Margin = new System.Windows.Forms.Padding(8);
			this.bodyText.MaximumSize = new System.Drawing.Size(584, 0);
			this.bodyText.MinimumSize = new System.Drawing.Size(584, 100);
			this.bodyText.Name = "bodyText";
			this.bodyText.Size = new System.Drawing.Size(584, 100);
			this.bodyText.TabIndex = 0;

			this.AcceptButton = this.okButton;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.CancelButton = this.okButton;
			this.ClientSize = new System.Drawing.Size(600, 400);
			this.Controls.Add(this.flowLayoutPanel1);
			this.Controls.Add(this.footerPanel);
			this.Controls.Add(this.headerPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(600, 300);
			this.Name = "LicenseDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.headerPanel.ResumeLayout(false);
			this.headerPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.headerIcon)).EndInit();
			this.footerPanel.ResumeLayout(false);
			this.footerPanel.PerformLayout();
			this.flowLayoutPanel1.ResumeLayout(false);
			this.flowLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.PerformLayout();
		}

		/// <summary>
		/// Gives OK the focus every time the dialog becomes active, before the base class raises
		/// Activated.
		/// </summary>
		protected override void OnActivated(EventArgs a)
		{
			okButton.Focus();

			base.OnActivated(a);
		}

		/// <summary>
		/// Tab indices start at 20 and rise by one per link; for three links that gives 20, 21 and
		/// 22. This places the links after the body text and before the taskbar controls at 80 and
		/// 81.
		/// </summary>
		protected void AddLinks(IEnumerable<LicenseResource.Link> l)
		{
			var ti = 20;
			foreach (var link in l)
			{
				var linkLabel = new LinkLabel();
				linkLabel.AutoSize = true;
				linkLabel.Text = link.p_a;
				linkLabel.UseCompatibleTextRendering = true;
				linkLabel.Margin = new Padding(12, 2, 12, 0);
				linkLabel.Padding = new Padding(0);
				linkLabel.TabIndex = ti++;

				// The foreach variable is fresh on each pass, so every label's handler invokes its
				// own link's p_b.
				linkLabel.LinkClicked += (sender, e) => link.p_b();

				flowLayoutPanel1.Controls.Add(linkLabel);
			}
		}

		/// <summary>
		/// The flow panel arranges its children itself, so the Location values set below do not
		/// decide where these controls appear.
		/// </summary>
		protected void AddTaskbarInformation(string information)
		{
			var informationLabel = new Label();
			informationLabel.AutoSize = true;
			informationLabel.Location = new Point(8, 200);
			informationLabel.Margin = new Padding(8, 16, 8, 0);
			informationLabel.Size = new Size(0, 13);
			informationLabel.TabIndex = 80;
			informationLabel.Text = resource.m_f();

			var informationText = new TextBox();
			informationText.Location = new Point(8, 220);
			informationText.Margin = new Padding(8);
			informationText.Multiline = true;
			informationText.ReadOnly = true;
			informationText.Size = new Size(584, 100);
			informationText.TabIndex = 81;
			informationText.WordWrap = false;
			informationText.Text = information;

			flowLayoutPanel1.Controls.Add(informationLabel);
			flowLayoutPanel1.Controls.Add(informationText);
		}

		/// <summary>
		/// Must run after InitializeComponent, since every statement assigns to controls that
		/// method creates.
		/// </summary>
		protected virtual void SetupContent()
		{
			// Setup font
			Font = new Font(DefaultFont.FontFamily, (float)Math.Ceiling(DefaultFont.Size));

			// Color scheme
			switch (resource.p_f)
			{
				// Fatal and Error share the error icon; severities not listed fall to default and
				// leave the icon empty and the header in its original colors.
				case MessageSeverity.Fatal:
				case MessageSeverity.Error:
					headerIcon.Image = SystemIcons.Error.ToBitmap();
					headerPanel.BackColor = Color.Orange;
					headerText.ForeColor = Color.Black;
					break;
				case MessageSeverity.Warning:
				case MessageSeverity.Expiration:
					headerIcon.Image = SystemIcons.Warning.ToBitmap();
					headerPanel.BackColor = Color.Orange;
					headerText.ForeColor = Color.Black;
					break;
				case MessageSeverity.Info:
					headerIcon.Image = SystemIcons.Information.ToBitmap();
					headerPanel.BackColor = Color.Green;
					headerText.ForeColor = Color.White;
					break;
				default:
					break;
			}

			this.Icon = new Icon(Appearance.p_d);
			// Text
			Text = resource.m_a();
			headerText.Text = resource.m_b();
			headerText.Font = new Font(DefaultFont.FontFamily, (float)Math.Ceiling(DefaultFont.Size * 1.25f));
			// A part with a non-empty p_c gets it appended in parentheses; for example, parts
			// ("A", "") and ("B", "x") give "AB(x)".
			bodyText.Text = string.Concat(resource.m_c().Select(textPart => string.IsNullOrEmpty(textPart.p_c)
					? textPart.p_a
					: textPart.p_a + "(" + textPart.p_c + ")"));

			// Links are added after the body text, so they appear under it in the top-down flow.
			AddLinks(resource.m_d());

			// Taskbar information
			if (resource.p_d) AddTaskbarInformation(resource.m_g());

			// Buttons
			aboutButton.Text = resource.m_i();
			okButton.Text = resource.m_h();

			// About dialog / Show Errors
			if (!resource.p_d && aboutAction != null)
			{
				// The button shows only when no taskbar information is displayed and an action was
				// supplied.
				aboutButton.Visible = true;
				aboutButton.Click += (sender, e) => aboutAction();
			}
			else
			{
				aboutButton.Visible = false;
			}
		}
	}
}
