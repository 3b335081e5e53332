/*
 * Offers a button that checks for program updates and shows the outcome as text in a label. The
 * page holds no settings of its own, so its check and save succeed without doing anything.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Evdania.Gui.Controls;

namespace Evdania.HE_Editor.Core
{
    public class UCEinstellungenEvdaniaHub : UserControl, ISettingsUserControl
    {
        private Label lblResult;
        private Button cmdSucheJetzt;
        private IContainer components;

        /// <summary>
        /// Programm and Version are handed to the hub on a click only when they are set. Otherwise
        /// the hub keeps its own values.
        /// </summary>
        public string Programm { get; set; }
        public Version Version { get; set; }

        public UCEinstellungenEvdaniaHub()
        {
            InitializeComponent();
        }

        private void cmdSucheJetzt_Click(object sender, EventArgs e)
        {
            // A new hub is created for every click, so no state carries over from one check to the
            // next.
            EvdaniaHub hub = new EvdaniaHub();
            if (Programm != null)
            {
                hub.Programm = Programm;
            }
            if (Version != null)
            {
                hub.Version = Version;
            }            
            var exitCode = hub.CheckForUpdates(true, true);
            // The exit code returned by the check is turned by the same hub into the message shown
            // in the label.
            lblResult.Text = hub.Message(exitCode);
        }

        public string GetProgName()
        {
            return String.Empty;
        }
        public bool Check()
        {
            return true;
        }
        public bool Save()
        {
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UCEinstellungenEvdaniaHub));
            cmdSucheJetzt = new Button();
            lblResult = new Label();
            SuspendLayout();
            // 
            // cmdSucheJetzt
            // 
            resources.ApplyResources(cmdSucheJetzt, "cmdSucheJetzt");
            cmdSucheJetzt.Name = "cmdSucheJetzt";
            cmdSucheJetzt.UseVisualStyleBackColor = true;
            cmdSucheJetzt.Click += new EventHandler(cmdSucheJetzt_Click);
            // 
            // lblResult
            // 
            resources.ApplyResources(lblResult, "lblResult");
            lblResult.Name = "lblResult";
            // 
            // UCEinstellungenEvdaniaHub
            // 
            Controls.Add(lblResult);
            Controls.Add(cmdSucheJetzt);
            Name = "UCEinstellungenEvdaniaHub";
            resources.ApplyResources(this, "$this");
            ResumeLayout(false);
            PerformLayout();
        }

    }
}
