/*
 * Dialog for a KOSTRA-DWD data object that reuses the generic object dialog base typed to KostraDO
 * and hosts a single UCKostra control filling its editing area. It overrides ShowHelp to open the
 * matching help topic and disposes its component container with the form.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;

namespace Evdania.HE_Editor
{
	/// <summary>
    /// Frmklasse für den Datentyp KOSTRA-DWD mit den öffentlichen properties.
	/// </summary>
    public class ObjectKostraDO : FrmObjektdialog<KostraDO> { }

    /// <summary>
    /// Fenster des Datentyps KostraDO
    /// </summary>
    public class FrmKostra : ObjectKostraDO
    {
        /// <summary>
        /// ctor
        /// </summary>
        public FrmKostra()
        {
            InitializeComponent();
        }

        /// <summary>
        /// öffnet die Online Hilfe im HTML Format
        /// </summary>
        public override void ShowHelp()
        {
            // Opens the application help file at the topic for defining KOSTRA-DWD data.
            Help.ShowHelp(Evdania.Gui.Controls.EvdaniaHelp.SecretHelpParentWindow, Evdania.HE_Editor.Properties.Resources.HelpFile, HelpNavigator.TopicId,
                          Evdania.Gui.Controls.EvdaniaHelpTopicId_HystemExtran.KOSTRA_DWDDefinieren);
        }

        /// <summary>
        /// Cleans up all used resources
        /// </summary>
        /// <param name="disposing">
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer generated code
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmKostra));
            this.ucKostra1 = new PelraRo.UCKostra();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // ucKostra1
            // 
            resources.ApplyResources(this.ucKostra1, "ucKostra1");
            this.ucKostra1.Name = "ucKostra1";
            // 
            // FrmKostra
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ucKostra1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmKostra";
            this.Controls.SetChildIndex(this.ucKostra1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #region member
        private IContainer components;
        /// <summary>
        /// This is the embedded control; its layout and texts come from the form's resources.
        /// </summary>
        private PelraRo.UCKostra ucKostra1;
        #endregion
    }
}
