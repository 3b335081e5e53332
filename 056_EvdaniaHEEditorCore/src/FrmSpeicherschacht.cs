/*
 * Shows a dialog for editing SpeicherschachtDO entities, combining a name/comment control with a
 * UCSpeicherschacht control that shares the form's binding source. The base dialog drives the
 * lifecycle through Init, Load, EnableUserControls, position changes and property-change events.
 * Each of these hooks calls SpeicherschachtTypChanged, which enables the type-specific controls
 * only for the Schacht type and then ties the full-fill height to the ground elevation. Changes to
 * Exponent, Konstante or Koeffizient recompute the full-fill volume through
 * ExtranSimulationManager.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.ExtranIO;
using Evdania.Gui.Forms;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Editing dialog for storage shafts; the generic entity handling comes from
    /// ObjectSpeicherschachtDO.
    /// </summary>
    public class FrmSpeicherschacht : ObjectSpeicherschachtDO
    {
        #region Klassenlokale Variablen

        private System.ComponentModel.IContainer components;

        private UCNameKommentar ucNameKommentar1;
        private UCSpeicherschacht ucSpeicherschacht1;

        #endregion

        #region Konstruktor

        public FrmSpeicherschacht()
        {
            InitializeComponent();
        }

        #endregion

        #region Schablone dieses Forms

        protected override void Init()
        {
            // Fetched before base.Init runs; it is null when the dialog has no netzansichtOwner.
            _EntityPendingChangedEventHandling = netzansichtOwner?.GetEntityPendingChangedEventHandling<SpeicherschachtDO>();

            base.Init();
            // Runs after base.Init and passes bindingSource1, so the user control works on the
            // same current entity as the form.
            ucSpeicherschacht1.Init(base.ExtranSystem, this.bindingSource1, netzansichtOwner);
        }

        protected override void FrmObjektdialog_Load(object sender, EventArgs e)
        {
            base.FrmObjektdialog_Load(sender, e);

            // A modally opened dialog cannot use the control's set button.
            if (Modal)
            {
                ucSpeicherschacht1.DisableSetButton();
            }
        }

        /// <summary>
        /// Hier können Dialog-Elemente für Tastatur- und Mauseingabe je nach
        /// Dialog-Modus und/oder Objekt-Element (leer/vorhanden) aktiviert/deaktiviert
        /// werden
        /// </summary>
        protected override void EnableUserControls(bool bEnable)
        {
            base.EnableUserControls(bEnable);

            // Runs after the base call so that the type-dependent enable state overrides the
            // general enable state set by the base.
            SpeicherschachtTypChanged();
            this.ucSpeicherschacht1.UpdateControlsEnabledState();
        }

        /// <summary>
        /// Wird nach abgeschlossener Änderung der Datenquellenposition (aktuelles
        /// Objekt im Objektdialog hat gewechselt) aufgerufen
        /// </summary>
        protected override void OnDataSourcePositionChanged(ref bool bSetLastPosition)
        {
            base.OnDataSourcePositionChanged(ref bSetLastPosition);

            // The user control is notified first, then the type rules are applied to the new
            // entity.
            ucSpeicherschacht1.OnDataSourcePositionChanged();

            SpeicherschachtTypChanged();
        }

        #endregion

        protected override void OnEntityPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnEntityPropertyChanged(sender, e);

            if (e.PropertyName == nameof(SpeicherschachtDO.Typ))
            {
                SpeicherschachtTypChanged();
            }

            // For the Schacht type, HoeheVollfuellung follows Gelaendehoehe, so height changes
            // relabel the control and re-apply that rule.
            if (e.PropertyName == nameof(KnotenDO.Gelaendehoehe) ||
                e.PropertyName == nameof(KnotenDO.Sohlhoehe))
            {
                ucSpeicherschacht1.InitHoehenLable();
                SpeicherschachtTypChanged();
            }

            if (e.PropertyName is nameof(SpeicherschachtDO.Exponent) or nameof(SpeicherschachtDO.Konstante) or nameof(SpeicherschachtDO.Koeffizient))
            {
                // double.MaxValue marks an unset height, so the volume is only computed when both
                // heights are set. For example, HoeheVollfuellung 105.0 and Sohlhoehe 100.0 give a
                // depth of 5.0, which SpeicherschachtGetVolume turns into VolumenVollfuellung.
                if (sender is SpeicherbauwerkDO speicherbauwerkDO &&
                    speicherbauwerkDO.HoeheVollfuellung != double.MaxValue && speicherbauwerkDO.Sohlhoehe != double.MaxValue)
                {
                    ExtranSimulationManager extran = new();
                    speicherbauwerkDO.VolumenVollfuellung =
                        extran.SpeicherschachtGetVolume(speicherbauwerkDO, speicherbauwerkDO.HoeheVollfuellung - speicherbauwerkDO.Sohlhoehe);
                }
            }
        }

        protected override void ShowExtension(string name, bool OnOff)
        {
            // Only the "SchachtLangzeitExt" extension is forwarded to the user control; every name
            // still reaches the base.
            if (name == "SchachtLangzeitExt")
            {
                ucSpeicherschacht1.ShowExtension(OnOff);
            }

            base.ShowExtension(name, OnOff);
        }

        private void FrmSpeicherschacht_Load(object sender, EventArgs e)
        {
            SpeicherschachtTypChanged();
        }

        /// <summary>
        /// With no current entity, all type-specific controls are disabled. Otherwise they are
        /// enabled only when Typ is Schacht, and then HoeheVollfuellung is overwritten with
        /// Gelaendehoehe.
        /// </summary>
        public void SpeicherschachtTypChanged()
        {
            if (currentEntity == null)
            {
                ucSpeicherschacht1.EnableControls(false);
            }
            else
            {
                SpeicherschachtDO speicherschachtDO = currentEntity;
                bool IstSpeicherschacht = (speicherschachtDO.Typ == Evdania.Extran.Simulation.ESpeicherschacht.Schacht);
                ucSpeicherschacht1.EnableControls(IstSpeicherschacht);
                if (IstSpeicherschacht)
                {
                    currentEntity.HoeheVollfuellung = currentEntity.Gelaendehoehe;
                }
            }
        }

        protected override void btnUndo_Click(object sender, EventArgs e)
        {
            base.btnUndo_Click(sender, e);
            // After the base undo, the control's grid values are reset to match the restored
            // entity.
            ucSpeicherschacht1.ResetGridValues();
        }

        public override void ShowHelp()
        {
            Gui.Controls.EvdaniaHelp.ShowHelp(Gui.Controls.EvdaniaHelpTopicId_HystemExtran.SpeicherschaechteDefinieren);
        }

        #region Windows Form-Designer generated code


        /// Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSpeicherschacht));
            this.ucNameKommentar1 = new global::Evdania.HE_Editor.Core.UCNameKommentar();
            this.ucSpeicherschacht1 = new UCSpeicherschacht();
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigator1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // bindingNavigator1
            // 
            resources.ApplyResources(this.bindingNavigator1, "bindingNavigator1");
            // 
            // ErrorProviderLabel
            // 
            resources.ApplyResources(this.errorProviderLabel1, "errorProviderLabel1");
            // 
            // ucNameKommentar1
            // 
            resources.ApplyResources(this.ucNameKommentar1, "ucNameKommentar1");
            this.ucNameKommentar1.Name = "ucNameKommentar1";
            // 
            // ucSpeicherschacht1
            // 
            resources.ApplyResources(this.ucSpeicherschacht1, "ucSpeicherschacht1");
            // 
            // ucSpeicherschacht1
            // 
            ucSpeicherschacht1.MyTabControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ucSpeicherschacht1.MyTabControl.Dock")));
            ucSpeicherschacht1.MyTabControl.Location = ((System.Drawing.Point)(resources.GetObject("ucSpeicherschacht1.MyTabControl.Location")));
            ucSpeicherschacht1.MyTabControl.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("ucSpeicherschacht1.MyTabControl.Margin")));
            ucSpeicherschacht1.MyTabControl.Name = "tabControl1";
            this.ucSpeicherschacht1.MyTabControl.SelectedIndex = 0;
            ucSpeicherschacht1.MyTabControl.Size = ((System.Drawing.Size)(resources.GetObject("ucSpeicherschacht1.MyTabControl.Size")));
            ucSpeicherschacht1.MyTabControl.TabIndex = ((int)(resources.GetObject("ucSpeicherschacht1.MyTabControl.TabIndex")));
            this.ucSpeicherschacht1.Name = "ucSpeicherschacht1";
            // 
            // FrmSpeicherschacht
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(ucSpeicherschacht1);
            this.Controls.Add(ucNameKommentar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmSpeicherschacht";
            this.Load += new System.EventHandler(this.FrmSpeicherschacht_Load);
            this.Controls.SetChildIndex(this.bindingNavigator1, 0);
            this.Controls.SetChildIndex(ucNameKommentar1, 0);
            this.Controls.SetChildIndex(ucSpeicherschacht1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigator1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

    }

    /// <summary>
    /// Closes the generic dialog over SpeicherschachtDO so that FrmSpeicherschacht derives from a
    /// non-generic class.
    /// </summary>
    public class ObjectSpeicherschachtDO : FrmObjektdialog<SpeicherschachtDO>
    {
    }
}
