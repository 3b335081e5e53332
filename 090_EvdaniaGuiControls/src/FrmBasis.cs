/*
 * A base form that records the thread's UI culture when it is constructed and switches the thread
 * back to that culture whenever the form is activated, restoring the replaced culture on
 * deactivation. InitializeComponent wires the Activated, Deactivate and Load handlers; Load also
 * applies ProduktSettings.Instance.MainApplicationFont.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Evdania.Gui.Controls
{
    /// <summary>
    /// Zusammenfassung für FrmBasis.
    /// </summary>
    public class FrmBasis : System.Windows.Forms.Form
    {
        //for Auto-Culture-Change
        private readonly System.Globalization.CultureInfo _myCultureInfo;
        /// <summary>
        /// Set only when Activated actually switched cultures and not cleared afterwards, so it
        /// holds the culture replaced most recently.
        /// </summary>
        private System.Globalization.CultureInfo _prevCultureInfo;

        private System.ComponentModel.IContainer components = null;

        public FrmBasis()
        {
            //
            // Erforderlich für die Windows Form-Designerunterstützung
            //
            InitializeComponent();

            // Captured after InitializeComponent, from the thread that constructs the form.
            _myCultureInfo = System.Threading.Thread.CurrentThread.CurrentUICulture;
        }

        protected void FrmBasis_Activated(object sender, System.EventArgs e)
        {
            // Cultures are compared by Name. Example: a form built under "de-DE" is activated
            // while the thread runs "en-US"; "en-US" is stored and the thread switches to "de-DE",
            // and Deactivate later switches it back.
            if (System.Threading.Thread.CurrentThread.CurrentUICulture.Name != _myCultureInfo.Name)
            {
                _prevCultureInfo = System.Threading.Thread.CurrentThread.CurrentUICulture;
                System.Threading.Thread.CurrentThread.CurrentUICulture = _myCultureInfo;
            }
        }

        protected void FrmBasis_Deactivate(object sender, System.EventArgs e)
        {
            // Null until the first switch, so deactivation leaves the culture alone if it already
            // matched when the form was activated.
            if (_prevCultureInfo != null)
                if (System.Threading.Thread.CurrentThread.CurrentUICulture.Name != _prevCultureInfo?.Name)
                    System.Threading.Thread.CurrentThread.CurrentUICulture = _prevCultureInfo;
        }

        private void FrmBasis_Load(object sender, System.EventArgs e)
        {
            Activate();
            // The font comes from a shared settings instance at load time, replacing the font
            // applied from the resources.
            this.Font = ProduktSettings.Instance.MainApplicationFont;

        }

        /// <summary>
        /// Die verwendeten Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are released, and only on an explicit dispose; the base
            // class always runs.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code
        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmBasis));
            this.SuspendLayout();
            // 
            // FrmBasis
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "FrmBasis";
            this.Activated += new System.EventHandler(this.FrmBasis_Activated);
            this.Deactivate += new System.EventHandler(this.FrmBasis_Deactivate);
            this.Load += new System.EventHandler(this.FrmBasis_Load);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
