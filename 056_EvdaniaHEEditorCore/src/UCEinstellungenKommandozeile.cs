/*
 * Shows one option, whether to wait on exit, backed by the shared Configuration. The Load handler
 * reads the value into the checkbox and sets m_bWasLoaded. Save writes the box back only after
 * that has happened, then saves the whole configuration.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Evdania.Business.Framework;
using Evdania.Gui.Controls;

namespace Evdania.HE_Editor.Core
{
    public class UCEinstellungenKommandozeile : UserControl, ISettingsUserControl
    {
        private IContainer components;
        private CheckBox chkWaitOnExit;
        /// <summary>
        /// Stays false until the Load event has run. This keeps a page that was never shown from
        /// overwriting the configured value with the box's default state.
        /// </summary>
        private bool m_bWasLoaded;

        public UCEinstellungenKommandozeile()
        {
            InitializeComponent();
        }

        public string GetProgName()
        {
            return String.Empty;
        }
        public bool Save()
        {
            bool bResult = true;
            if (m_bWasLoaded)
                Configuration.Cfg.Extran.WaitOnExit = chkWaitOnExit.Checked;
            // The configuration is saved even when the page was never loaded. A failure is shown
            // in a message box, and Save then returns false.
            try
            {
                Configuration.Save();
            }
            catch (Exception ex)
            {
                bResult = false;
                MessageBox.Show(ex.Message);
            }

            return bResult;
        }
        public bool Check()
        {
            return true;
        }

        private void UCEinstellungenKommandozeile_Load(object sender, EventArgs e)
        {
            chkWaitOnExit.Checked = Configuration.Cfg.Extran.WaitOnExit;
            m_bWasLoaded = true;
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UCEinstellungenKommandozeile));
            chkWaitOnExit = new CheckBox();
            SuspendLayout();
            // 
            // chkWaitOnExit
            // 
            resources.ApplyResources(chkWaitOnExit, "chkWaitOnExit");
            chkWaitOnExit.Name = "chkWaitOnExit";
            chkWaitOnExit.UseVisualStyleBackColor = true;
            // 
            // UCEinstellungenKommandozeile
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.None;
            Controls.Add(chkWaitOnExit);
            Name = "UCEinstellungenKommandozeile";
            Load += new EventHandler(UCEinstellungenKommandozeile_Load);
            ResumeLayout(false);
            PerformLayout();
        }

    }
}
