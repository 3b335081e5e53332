/*
 * Final wizard page. Init sets Program.retCode to 0, relabels Next as a close button, and hides
 * back, abort and status, so closing is the only way on. Next closes the owning form.
 */
using System.ComponentModel;
using System.Windows.Forms;
using FenbeFen.Properties;

namespace FenbeFen
{
    public class PageEnde : BasisSeite
    {
        private IContainer components;

        internal TextBox txtSummary;

        internal WebBrowser browser;

        public PageEnde()
        {
            InitializeComponent();
        }

        public override void Init()
        {
            // The return code is set before the base initialisation runs.
            Program.retCode = 0;
            base.Init();
            SetButtonNext(Resources.Schliessen, Resources.TooltipSchliessen);
            form.btnPrevious.Visible = false;
            form.btnAbort.Visible = false;
            form.lblStatus.Visible = false;
        }

        public override bool Next()
        {
            form.Close();
            return true;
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PageEnde));
            txtSummary = new TextBox();
            browser = new WebBrowser();
            SuspendLayout();
            txtSummary.AccessibleDescription = null;
            txtSummary.AccessibleName = null;
            resources.ApplyResources(txtSummary, "txtSummary");
            txtSummary.BackgroundImage = null;
            txtSummary.Name = "txtSummary";
            txtSummary.ReadOnly = true;
            browser.AccessibleDescription = null;
            browser.AccessibleName = null;
            resources.ApplyResources(browser, "browser");
            browser.MinimumSize = new System.Drawing.Size(20, 20);
            browser.Name = "browser";
            browser.ScriptErrorsSuppressed = true;
            AccessibleDescription = null;
            AccessibleName = null;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            BackgroundImage = null;
            Controls.Add(browser);
            Controls.Add(txtSummary);
            Font = null;
            HelpId = 1038;
            Name = nameof(PageEnde);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
