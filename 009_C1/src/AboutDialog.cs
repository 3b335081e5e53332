/*
 * Shows a fixed-border license notice: each constructor wraps its arguments in a LicenseResource,
 * InitializeComponent builds a header, a top-down content panel and a button footer, and
 * ApplyLicenseState then fills them from that resource. Severity sets the header icon and colours,
 * description parts become the body text, each additional-information item becomes a link, and an
 * expiration block is added when the resource's NeedExpiration is set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SA3;

internal class AboutDialog : Form
{
    private readonly LicenseResource _licenseResource;
    /// <summary>
    /// Callback for the About button; when null the button stays hidden.
    /// </summary>
    private readonly Action _showAboutBox;

#pragma warning disable 1591
    protected Panel headerPanel;
    protected Panel footerPanel;
    protected Button aboutButton;
    protected Button okButton;
    protected Label headerText;
    protected PictureBox headerIcon;
    protected FlowLayoutPanel contentPanel;
    protected Label bodyText;
#pragma warning restore 1591

    internal AboutDialog(LicenseState licenseState, LicenseType licenseType, Action showAboutBox = null)
    {
        _licenseResource = new LicenseResource(licenseState, licenseType);
        _showAboutBox = showAboutBox;
        // ApplyLicenseState writes to the controls InitializeComponent creates, so the two must
        // run in this order.
        InitializeComponent();
        ApplyLicenseState();
    }

    internal AboutDialog(LicenseState licenseState,
        string productName,
        bool isSupportedByConstruction,
        string htmlCodeString,
        LicenseSeverity severity,
        bool isLicensedRuntime,
        int productionDaysLeft,
        string contactInformation,
        string additionalInformation,
        string internalInformation,
        DateTimeOffset expirationDate,
        string supportCode,
        Action showAboutBox = null)
    {
        _licenseResource = new LicenseResource(licenseState,
            productName,
            isSupportedByConstruction,
            htmlCodeString,
            severity,
            isLicensedRuntime,
            productionDaysLeft,
            contactInformation,
            additionalInformation,
            internalInformation,
            expirationDate,
            supportCode);
        _showAboutBox = showAboutBox;
        InitializeComponent();
        ApplyLicenseState();
    }

    /// <summary>
    /// contentPanel is added to the form first and headerPanel last; WinForms docks the last-added
    /// control first, so header and footer take their strips and the Fill panel gets the rest.
    /// bodyText's maximum height of 0 means no height limit, so its text wraps at 584 pixels and
    /// grows downward. Enter and Esc both trigger okButton, which returns DialogResult.OK.
    /// </summary>
    private void InitializeComponent()
    {
        headerPanel = new Panel();
        headerText = new Label();
        headerIcon = new PictureBox();
        footerPanel = new Panel();
        aboutButton = new Button();
        okButton = new Button();
        contentPanel = new FlowLayoutPanel();
        bodyText = new Label();
        headerPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)headerIcon).BeginInit();
        footerPanel.SuspendLayout();
        contentPanel.SuspendLayout();
        SuspendLayout();
        headerPanel.AutoSize = true;
        headerPanel.Controls.Add(headerText);
        headerPanel.Controls.Add(headerIcon);
        headerPanel.Dock = DockStyle.Top;
        headerPanel.Location = new Point(0, 0);
        headerPanel.Name = "headerPanel";
        headerPanel.Size = new Size(600, 52);
        headerPanel.TabIndex = 0;
        headerText.AutoSize = true;
        headerText.Location = new Point(52, 8);
        headerText.Margin = new Padding(4, 8, 8, 8);
        headerText.MaximumSize = new Size(540, 0);
        headerText.MinimumSize = new Size(540, 0);
        headerText.Name = "headerText";
        headerText.Size = new Size(345, 13);
        headerText.TabIndex = 0;
        headerIcon.Location = new Point(8, 8);
        headerIcon.Margin = new Padding(8);
        headerIcon.Name = "headerIcon";
        headerIcon.Size = new Size(36, 36);
        headerIcon.SizeMode = PictureBoxSizeMode.StretchImage;
        headerIcon.TabIndex = 0;
        headerIcon.TabStop = false;
        footerPanel.AutoSize = true;
        footerPanel.Controls.Add(aboutButton);
        footerPanel.Controls.Add(okButton);
        footerPanel.Dock = DockStyle.Bottom;
        footerPanel.Location = new Point(0, 360);
        footerPanel.Name = "footerPanel";
        footerPanel.Size = new Size(600, 40);
        footerPanel.TabIndex = 100;
        aboutButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        aboutButton.AutoSize = true;
        aboutButton.Location = new Point(8, 8);
        aboutButton.Margin = new Padding(8);
        aboutButton.Name = "aboutButton";
        aboutButton.Size = new Size(80, 24);
        aboutButton.TabIndex = 101;
        aboutButton.UseVisualStyleBackColor = true;
        okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        okButton.AutoSize = true;
        okButton.DialogResult = DialogResult.OK;
        okButton.Location = new Point(512, 8);
        okButton.Margin = new Padding(8);
        okButton.Name = "okButton";
        okButton.Size = new Size(80, 24);
        okButton.TabIndex = 102;
        okButton.UseVisualStyleBackColor = true;
        contentPanel.AutoSize = true;
        contentPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        contentPanel.Controls.Add(bodyText);
        contentPanel.Dock = DockStyle.Fill;
        contentPanel.FlowDirection = FlowDirection.TopDown;
        contentPanel.Location = new Point(0, 52);
        contentPanel.Name = "flowLayoutPanel1";
        contentPanel.Size = new Size(600, 300);
        contentPanel.Padding = new Padding(8);
        contentPanel.TabIndex = 1;
        contentPanel.WrapContents = false;
        bodyText.AutoSize = true;
        bodyText.Location = new Point(8, 8);
        bodyText.Margin = new Padding(8);
        bodyText.MaximumSize = new Size(584, 0);
        bodyText.MinimumSize = new Size(584, 100);
        bodyText.Name = "bodyText";
        bodyText.Size = new Size(584, 100);
        bodyText.TabIndex = 0;
        AcceptButton = okButton;
        CancelButton = okButton;
        AutoSize = true;
        AutoSizeMode = AutoSizeMode.GrowAndShrink;
        BackColor = SystemColors.Window;
        ClientSize = new Size(600, 400);
        Controls.Add(contentPanel);
        Controls.Add(footerPanel);
        Controls.Add(headerPanel);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        MinimumSize = new Size(600, 300);
        Name = "LicenseDialog";
        StartPosition = FormStartPosition.CenterScreen;
        headerPanel.ResumeLayout(false);
        headerPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)headerIcon).EndInit();
        footerPanel.ResumeLayout(false);
        footerPanel.PerformLayout();
        contentPanel.ResumeLayout(false);
        contentPanel.PerformLayout();
        ResumeLayout(false);
        AutoScaleDimensions = new SizeF(96F, 96F);
        AutoScaleMode = AutoScaleMode.Dpi;
        PerformLayout();
    }

    protected override void OnActivated(EventArgs e)
    {
        okButton.Focus();
        base.OnActivated(e);
    }

    protected void AddLinks(IEnumerable<LicenseAdditionalInformation> additionalInformation)
    {
        // Links get tab indexes 20, 21, 22 and so on in input order, between bodyText at 0 and the
        // expiration box at 80.
        var tabIndex = 20;
        foreach (var item in additionalInformation)
        {
            var linkLabel = new LinkLabel
            {
                AutoSize = true,
                Text = item.Title,
                UseCompatibleTextRendering = true,
                Margin = new Padding(12, 2, 12, 0),
                Padding = new Padding(0),
                TabIndex = tabIndex++
            };
            // Each link's handler runs the Link action of its own item.
            linkLabel.LinkClicked += (sender, e) => item.Link();
            contentPanel.Controls.Add(linkLabel);
        }
    }

    /// <summary>
    /// The argument fills the read-only box, while the label above it shows the resource's
    /// expiration title.
    /// </summary>
    protected void AddLicenseText(string title)
    {
        Label expireTitleLabel = new Label();
        expireTitleLabel.AutoSize = true;
        expireTitleLabel.Location = new Point(8, 200);
        expireTitleLabel.Margin = new Padding(8, 16, 8, 0);
        expireTitleLabel.Size = new Size(0, 13);
        expireTitleLabel.TabIndex = 80;
        expireTitleLabel.Text = _licenseResource.GetExpirationTitle();
        TextBox expireDateTextBox = new TextBox();
        expireDateTextBox.Location = new Point(8, 220);
        expireDateTextBox.Margin = new Padding(8);
        expireDateTextBox.Multiline = true;
        expireDateTextBox.ReadOnly = true;
        expireDateTextBox.Size = new Size(584, 100);
        expireDateTextBox.TabIndex = 81;
        expireDateTextBox.WordWrap = false;
        expireDateTextBox.Text = title;
        contentPanel.Controls.Add(expireTitleLabel);
        contentPanel.Controls.Add(expireDateTextBox);
    }

    protected virtual void ApplyLicenseState()
    {
        // Rounds the default size up, e.g. 8.25 to 9; the header below uses 8.25 × 1.25 = 10.3125,
        // rounded to 11.
        Font = new Font(DefaultFont.FontFamily, (float)Math.Ceiling(DefaultFont.Size));
        switch (_licenseResource.Severity)
        {
            case LicenseSeverity.ErrorCritical:
            case LicenseSeverity.Error:
                headerIcon.Image = SystemIcons.Error.ToBitmap();
                headerPanel.BackColor = Color.Orange;
                headerText.ForeColor = Color.Black;
                break;
            case LicenseSeverity.WarningMinor:
            case LicenseSeverity.Warning:
                headerIcon.Image = SystemIcons.Warning.ToBitmap();
                headerPanel.BackColor = Color.Orange;
                headerText.ForeColor = Color.Black;
                break;
            case LicenseSeverity.Information:
                headerIcon.Image = SystemIcons.Information.ToBitmap();
                headerPanel.BackColor = Color.Green;
                headerText.ForeColor = Color.White;
                break;
        }

        Icon = new Icon(LicenseImages.ProductIcon);

        Text = _licenseResource.GetTitle();
        headerText.Text = _licenseResource.GetHeaderTitle();
        headerText.Font = new Font(DefaultFont.FontFamily, (float)Math.Ceiling(DefaultFont.Size * 1.25f));
        // A part with a non-empty IsMonospace gets that value appended in parentheses, so Text
        // "Code " with "X" gives "Code (X)"; the parts are joined with no separator.
        bodyText.Text = String.Join(String.Empty, _licenseResource.GetDescription().Select(textPart => String.IsNullOrEmpty(textPart.IsMonospace) ? textPart.Text : textPart.Text + "(" +
                textPart.IsMonospace + ")"));
        AddLinks(_licenseResource.GetAdditionalInformation());
        if (_licenseResource.NeedExpiration)
        {
            AddLicenseText(_licenseResource.GetExpirationDate());
        }

        aboutButton.Text = _licenseResource.GetAboutButtonText();
        okButton.Text = _licenseResource.GetOkButtonText();

        // The About button is hidden whenever the expiration block is present, even if a callback
        // was given.
        if (!_licenseResource.NeedExpiration && (_showAboutBox != null))
        {
            aboutButton.Visible = true;
            aboutButton.Click += (sender, e) => _showAboutBox();
        }
        else
        {
            aboutButton.Visible = false;
        }
    }
}
