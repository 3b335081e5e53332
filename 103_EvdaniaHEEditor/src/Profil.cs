/*
 * Provides the edit dialog for special profiles: ObjectProfilDO binds the generic object dialog to
 * SonderprofilDO, and FrmProfil adds a UCProfil control and a context menu. Whenever
 * bindingSource1 reports a new current item, the handler wired in InitializeComponent rereads that
 * item into m_Profil. It gives a profile without a table an empty one, then passes the profile, or
 * null, to UcProfil1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database;
using Evdania.Gui;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;

namespace Evdania.HE_Editor
{
    /// <summary>
    /// Dialog für ein Objekt "Sonderprofil". 
    /// </summary>
    public class ObjectProfilDO : FrmObjektdialog<SonderprofilDO>
    {
        public ObjectProfilDO()
        {
        }
    }

    /// <summary>
    /// Dialog für ein Objekt "Sonderprofil". 
    /// </summary>
    public class FrmProfil : ObjectProfilDO
    {
        /// <summary>
        /// Holds the profile last read from bindingSource1.Current; it is set in Init and again on
        /// each CurrentChanged event.
        /// </summary>
        private SonderprofilDO m_Profil;
        private System.ComponentModel.IContainer components = null;
        private ContextMenuStrip ContMenuDiagramm;
        private ToolStripMenuItem mnuNeuPunkt;
        private UCProfil UcProfil1;

        public FrmProfil()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Konkrete Initialisierung der Inhalte
        /// </summary>
        protected override void Init()
        {
            // The current item is read only after base initialization, which sets up
            // bindingSource1.
            base.Init();

            // Aktuelles Profil holen
            m_Profil = bindingSource1.Current as SonderprofilDO;
        }

        /// <summary> 
        /// Von der Basisklasse überschriebene Methode.
        /// </summary>
        /// <param name="bSetLastPosition"></param>
        protected override void OnDataSourcePositionChanged(ref bool bSetLastPosition)
        {
            // Adds nothing to the base handling; profile updates come through
            // bindingSource1_CurrentChanged instead.
            base.OnDataSourcePositionChanged(ref bSetLastPosition);
        }

        /// <summary>
        /// Die Benutzeroberfläche ist zum aktuellen Profil zu aktualisieren.
        /// </summary>
        private void bindingSource1_CurrentChanged(object sender, System.EventArgs e)
        {
            m_Profil = null;
            m_Profil = bindingSource1.Current as SonderprofilDO;

            if (m_Profil != null)
            {
                // A profile whose Tabelle is null, for example a new one, gets an empty list of
                // double pairs, so UcProfil1 never receives a profile without a table.
                if (m_Profil.Tabelle == null)
                {
                    m_Profil.Tabelle = new List<EvdaniaKeyValuePair<double, double>>();
                }

                UcProfil1.SetProfil(m_Profil);
            }
            else
            {
                // When the source has no current item or it is not a SonderprofilDO, the control
                // is cleared with null.
                UcProfil1.SetProfil(null);
            }
        }

        public override void ShowHelp()
        {
            // Opens the help file at the special-profile topic, with
            // EvdaniaHelp.SecretHelpParentWindow as the owner.
            Help.ShowHelp((Control)EvdaniaHelp.SecretHelpParentWindow,
                          Properties.Resources.HelpFile, 
                          HelpNavigator.TopicId,
                          (EvdaniaHelpTopicId_HystemExtran.SonderprofileDefinieren));
        }

        private void dataGridView1_MouseDown(object sender, MouseEventArgs e)
        {
        }

        #region Windows Form-Designer Unterstützung

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            // The container, which owns ContMenuDiagramm, is released only on explicit disposal;
            // base.Dispose runs in both cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmProfil));
            this.ContMenuDiagramm = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuNeuPunkt = new System.Windows.Forms.ToolStripMenuItem();
            this.UcProfil1 = new Evdania.HE_Editor.UCProfil();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).BeginInit();
            this.ContMenuDiagramm.SuspendLayout();
            this.SuspendLayout();
            // 
            // bindingSource1
            // 
            this.bindingSource1.CurrentChanged += new System.EventHandler(this.bindingSource1_CurrentChanged);
            // 
            // ContMenuDiagramm
            // 
            this.ContMenuDiagramm.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuNeuPunkt});
            this.ContMenuDiagramm.Name = "ContMenuDiagramm";
            resources.ApplyResources(this.ContMenuDiagramm, "ContMenuDiagramm");
            // 
            // mnuNeuPunkt
            // 
            this.mnuNeuPunkt.Name = "mnuNeuPunkt";
            resources.ApplyResources(this.mnuNeuPunkt, "mnuNeuPunkt");
            // 
            // UcProfil1
            // 
            resources.ApplyResources(this.UcProfil1, "UcProfil1");
            this.UcProfil1.IsGerinne = false;
            this.UcProfil1.Name = "UcProfil1";
            // 
            // FrmProfil
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.UcProfil1);
            this.MaximizeBox = true;
            this.Name = "FrmProfil";
            this.Controls.SetChildIndex(this.UcProfil1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).EndInit();
            this.ContMenuDiagramm.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }
}
