/*
 * Edits a Q-Regler object in a tabbed dialog whose pages hold controls for the pipe's location,
 * profile, connected areas, connected inflows and controller values. The designer code builds the
 * tabs. It binds three value controls to QReglerDO properties, while the area and inflow controls
 * name RohrDO members. Init, EnableUserControls and OnDataSourcePositionChanged each call the base
 * first and then hand currentEntity to the child controls, cast to RohrDO for the two lists. A
 * recalculation handler checks the current pipe and shows any error in a message box.
 */
namespace Evdania.HE_Editor
{
    #region Using directives

    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using Evdania.Extran.Data.DataObjects;
    using Evdania.Extran.Data.ExtranIO;
    using Evdania.Gui.Controls;
    using Evdania.Gui.Forms;
    

    #endregion


    /// <summary>
    /// Q-Regler. 
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage( "Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling" )]
    public class FrmQRegler : ObjectQReglerDO
    {
        #region fields

        /// <summary>
        /// Owns qReglerDOBindingSource, which is created with it, and is disposed in Dispose(bool).
        /// </summary>
        private IContainer components;
        private UCNameKommentar ucNameKommentar1;
        private TabControl tab;
        private TabPage tabPageLage;
        private TabPage tabProfil;
        private UCKanteProfil ucKanteProfil1;
        private TabPage tabPageFlaechen;
        private TabPage tabQReglerWerte;
        private EvdaniaUserControl ucMaximum;
        private EvdaniaUserControl ucAenderungsmass;
        private EvdaniaUserControl ucMaxRueckfluss;
        /// <summary>
        /// Typed to QReglerDO at design time. ucMaximum, ucAenderungsmass and ucMaxRueckfluss bind
        /// their Tag to its Maximum, Aenderungsmass and MaxRueckfluss properties.
        /// </summary>
        private BindingSource qReglerDOBindingSource;
        private UCRohr ucRohr1;
        private UCListeAngeschlFlaechen ucListeAngeschlFlaechen1;
        private TabPage tabEEinleiter;
        private EvdaniaUserControl ucGesamtflaeche;
        private EvdaniaUserControl ucKonstanterZuflussTezg;
        private ucListeAngeschlEEinleiter ucListeAngeschlEEinleiter;

        #endregion


        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="FrmQRegler"/> Klasse.
        /// </summary>
        public FrmQRegler()
        {
            InitializeComponent();
        }
       
        /// <summary>
        /// Initialisiert das Objekt.
        /// </summary>
        protected override void Init() 
        {
            base.Init() ;
            // Runs after base.Init, so the profile control reads currentEntity as it stands once
            // base initialization has finished.
            ucKanteProfil1.EntityChanged( currentEntity ) ;
            base.DropDownErweiterungen.Visible = false;

            // The as-cast yields null when currentEntity is not a RohrDO. Both lists share
            // bindingSource1 and the form's ExtranSystem.
            this.ucListeAngeschlFlaechen1.Init(this.currentEntity as RohrDO, ExtranSystem, bindingSource1);
            this.ucListeAngeschlEEinleiter.Init(this.currentEntity as RohrDO, ExtranSystem, bindingSource1);
            ucRohr1.Init( false, bindingSource1 );
        }

        private void btnReCalc_Click( object sender, EventArgs e )
        {
            ExtranSimulationManager simMngr = new ExtranSimulationManager() ;
            try
            {
                // Current is cast with as, so a non-RohrDO item passes null. Any exception from
                // the check is shown with its message and an empty caption rather than propagated.
                simMngr.CheckRohr( this.bindingSource1.Current as RohrDO ) ;
            }
            catch ( Exception ex )
            {
                MessageBox.Show( this, ex.Message, string.Empty );
            }
        }
        
        /// <summary>
        /// Aktiviert die UserControls.
        /// </summary>
        /// <param name="bEnable"> Enable-Flag. </param>
        protected override void EnableUserControls( bool bEnable )
        {
            base.EnableUserControls( bEnable );

            // Only the profile and pipe controls are refreshed here; the two connected lists are
            // not.
            ucKanteProfil1.EntityChanged( currentEntity ) ;
            ucRohr1.EntityChanged( currentEntity ) ;
        }


        /// <summary>
        /// Wird aufgerufen, wenn sich die Position geändert hat.
        /// </summary>
        /// <param name="bSetLastPosition"> SetLastPosition. </param>
        protected override void OnDataSourcePositionChanged( ref bool bSetLastPosition )
        {
            base.OnDataSourcePositionChanged( ref bSetLastPosition ) ;

            // Runs after the base handler, so the controls read currentEntity as it stands once
            // base processing is done.
            ucKanteProfil1.EntityChanged( currentEntity ) ;
            ucRohr1.EntityChanged( currentEntity ) ;
            // Both lists are refreshed here so they show the record at the new position.
            this.ucListeAngeschlFlaechen1.EntityChanged(this.currentEntity as RohrDO);
            this.ucListeAngeschlEEinleiter.EntityChanged(this.currentEntity as RohrDO);
        }
        
        /// <summary>
        /// Öffnet die Hilfe.
        /// </summary>
        public override void ShowHelp()
        {
            // Opens the Q-Regler topic by its id in the help file named in the project resources.
            Help.ShowHelp( EvdaniaHelp.SecretHelpParentWindow,
                Properties.Resources.                       
                HelpFile, HelpNavigator.TopicId,

                EvdaniaHelpTopicId_HystemExtran.QReglerDefinieren ) ;
        }

        #region "Windows Form Designer generated code"

        /// <summary>
        /// Disposes resources used by this form.
        /// </summary>
        /// <param name="disposing">
        /// <b>True</b> if managed resources should be disposed; otherwise, <b>False</b>.
        /// </param>
        protected override void Dispose( bool disposing )
        {
            // Components are released only on the disposing path; the base class is called in both
            // cases.
            if ( disposing )
            {
                if ( components != null )
                {
                    components.Dispose() ;
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager( typeof( FrmQRegler ) );
            this.ucNameKommentar1 = new Evdania.HE_Editor.UCNameKommentar() ;
            this.tab = new System.Windows.Forms.TabControl();
            this.tabPageLage = new System.Windows.Forms.TabPage();
            this.ucRohr1 = new Evdania.HE_Editor.UCRohr();
            this.tabProfil = new System.Windows.Forms.TabPage();
            this.ucKanteProfil1 = new Evdania.HE_Editor.UCKanteProfil();
            this.tabPageFlaechen = new System.Windows.Forms.TabPage();
            this.ucGesamtflaeche = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucListeAngeschlFlaechen1 = new Evdania.HE_Editor.UCListeAngeschlFlaechen();
            this.tabEEinleiter = new System.Windows.Forms.TabPage();
            this.ucListeAngeschlEEinleiter = new Evdania.HE_Editor.ucListeAngeschlEEinleiter();
            this.ucKonstanterZuflussTezg = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.tabQReglerWerte = new System.Windows.Forms.TabPage();
            this.ucMaxRueckfluss = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.qReglerDOBindingSource = new System.Windows.Forms.BindingSource( this.components );
            this.ucMaximum = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucAenderungsmass = new Evdania.Gui.Forms.EvdaniaUserControl();
            ( ( System.ComponentModel.ISupportInitialize )( this.bindingSource1 ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.errorProvider1 ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.warningProvider ) ).BeginInit();
            this.tab.SuspendLayout();
            this.tabPageLage.SuspendLayout();
            this.tabProfil.SuspendLayout();
            this.tabPageFlaechen.SuspendLayout();
            this.tabEEinleiter.SuspendLayout();
            this.tabQReglerWerte.SuspendLayout();
            ( ( System.ComponentModel.ISupportInitialize )( this.qReglerDOBindingSource ) ).BeginInit();
            this.SuspendLayout();
            // 
            // ucNameKommentar1
            // 
            resources.ApplyResources( this.ucNameKommentar1, "ucNameKommentar1" );
            this.ucNameKommentar1.Name = "ucNameKommentar1";
            // 
            // tab
            // 
            this.tab.Controls.Add( this.tabPageLage );
            this.tab.Controls.Add( this.tabProfil );
            this.tab.Controls.Add( this.tabPageFlaechen );
            this.tab.Controls.Add( this.tabEEinleiter );
            this.tab.Controls.Add( this.tabQReglerWerte );
            resources.ApplyResources( this.tab, "tab" );
            this.tab.Name = "tab";
            this.tab.SelectedIndex = 0;
            // 
            // tabPageLage
            // 
            this.tabPageLage.Controls.Add( this.ucRohr1 );
            resources.ApplyResources( this.tabPageLage, "tabPageLage" );
            this.tabPageLage.Name = "tabPageLage";
            this.tabPageLage.UseVisualStyleBackColor = true;
            // 
            // ucRohr1
            // 
            resources.ApplyResources( this.ucRohr1, "ucRohr1" );
            this.ucRohr1.Name = "ucRohr1";
            // 
            // tabProfil
            // 
            this.tabProfil.Controls.Add( this.ucKanteProfil1 );
            resources.ApplyResources( this.tabProfil, "tabProfil" );
            this.tabProfil.Name = "tabProfil";
            this.tabProfil.UseVisualStyleBackColor = true;
            // 
            // ucKanteProfil1
            // 
            resources.ApplyResources( this.ucKanteProfil1, "ucKanteProfil1" );
            this.ucKanteProfil1.Name = "ucKanteProfil1";
            // 
            // tabPageFlaechen
            // 
            this.tabPageFlaechen.Controls.Add( this.ucGesamtflaeche );
            this.tabPageFlaechen.Controls.Add( this.ucListeAngeschlFlaechen1 );
            resources.ApplyResources( this.tabPageFlaechen, "tabPageFlaechen" );
            this.tabPageFlaechen.Name = "tabPageFlaechen";
            this.tabPageFlaechen.UseVisualStyleBackColor = true;
            // 
            // ucGesamtflaeche
            // 
            this.ucGesamtflaeche.DataClass = "RohrDO";
            this.ucGesamtflaeche.DataMember = "Gesamtflaeche";
            this.ucGesamtflaeche.DisplayName = null;
            this.ucGesamtflaeche.FillComboWithChild = false;
            this.ucGesamtflaeche.GesamteBreite = false;
            this.ucGesamtflaeche.IndexDataControl = 4;
            this.ucGesamtflaeche.IstDateinameExport = false;
            this.ucGesamtflaeche.IstDateinameImport = false;
            this.ucGesamtflaeche.KeineEinheit = false;
            resources.ApplyResources( this.ucGesamtflaeche, "ucGesamtflaeche" );
            this.ucGesamtflaeche.Multiline = false;
            this.ucGesamtflaeche.Name = "ucGesamtflaeche";
            this.ucGesamtflaeche.RefCombo_EntityInListCondition = null;
            this.ucGesamtflaeche.ReferenzAlsCombobox = false;
            this.ucGesamtflaeche.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucListeAngeschlFlaechen1
            // 
            resources.ApplyResources( this.ucListeAngeschlFlaechen1, "ucListeAngeschlFlaechen1" );
            this.ucListeAngeschlFlaechen1.Name = "ucListeAngeschlFlaechen1";
            this.ucListeAngeschlFlaechen1.Tag = "DoSetEnable";
            // 
            // tabEEinleiter
            // 
            this.tabEEinleiter.Controls.Add( this.ucListeAngeschlEEinleiter );
            this.tabEEinleiter.Controls.Add( this.ucKonstanterZuflussTezg );
            resources.ApplyResources( this.tabEEinleiter, "tabEEinleiter" );
            this.tabEEinleiter.Name = "tabEEinleiter";
            this.tabEEinleiter.UseVisualStyleBackColor = true;
            // 
            // ucListeAngeschlEEinleiter
            // 
            resources.ApplyResources( this.ucListeAngeschlEEinleiter, "ucListeAngeschlEEinleiter" );
            this.ucListeAngeschlEEinleiter.Name = "ucListeAngeschlEEinleiter";
            // 
            // ucKonstanterZuflussTezg
            // 
            this.ucKonstanterZuflussTezg.DataClass = "RohrDO";
            this.ucKonstanterZuflussTezg.DataMember = "KonstanterZuflussTezg";
            this.ucKonstanterZuflussTezg.DisplayName = null;
            this.ucKonstanterZuflussTezg.FillComboWithChild = false;
            this.ucKonstanterZuflussTezg.GesamteBreite = false;
            this.ucKonstanterZuflussTezg.IndexDataControl = 4;
            this.ucKonstanterZuflussTezg.IstDateinameExport = false;
            this.ucKonstanterZuflussTezg.IstDateinameImport = false;
            this.ucKonstanterZuflussTezg.KeineEinheit = false;
            resources.ApplyResources( this.ucKonstanterZuflussTezg, "ucKonstanterZuflussTezg" );
            this.ucKonstanterZuflussTezg.Multiline = false;
            this.ucKonstanterZuflussTezg.Name = "ucKonstanterZuflussTezg";
            this.ucKonstanterZuflussTezg.RefCombo_EntityInListCondition = null;
            this.ucKonstanterZuflussTezg.ReferenzAlsCombobox = false;
            this.ucKonstanterZuflussTezg.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // tabQReglerWerte
            // 
            this.tabQReglerWerte.Controls.Add( this.ucMaxRueckfluss );
            this.tabQReglerWerte.Controls.Add( this.ucMaximum );
            this.tabQReglerWerte.Controls.Add( this.ucAenderungsmass );
            resources.ApplyResources( this.tabQReglerWerte, "tabQReglerWerte" );
            this.tabQReglerWerte.Name = "tabQReglerWerte";
            this.tabQReglerWerte.UseVisualStyleBackColor = true;
            // 
            // ucMaxRueckfluss
            // 
            this.ucMaxRueckfluss.DataBindings.Add( new System.Windows.Forms.Binding( "Tag", this.qReglerDOBindingSource, "MaxRueckfluss", true ) );
            this.ucMaxRueckfluss.DataMember = "MaxRueckfluss";
            this.ucMaxRueckfluss.DisplayName = "... bei Fließumkehr";
            this.ucMaxRueckfluss.FillComboWithChild = false;
            this.ucMaxRueckfluss.GesamteBreite = false;
            this.ucMaxRueckfluss.IndexDataControl = 5;
            this.ucMaxRueckfluss.IstDateinameExport = false;
            this.ucMaxRueckfluss.IstDateinameImport = false;
            this.ucMaxRueckfluss.KeineEinheit = false;
            resources.ApplyResources( this.ucMaxRueckfluss, "ucMaxRueckfluss" );
            this.ucMaxRueckfluss.Multiline = false;
            this.ucMaxRueckfluss.Name = "ucMaxRueckfluss";
            this.ucMaxRueckfluss.RefCombo_EntityInListCondition = null;
            this.ucMaxRueckfluss.ReferenzAlsCombobox = false;
            this.ucMaxRueckfluss.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // qReglerDOBindingSource
            // 
            this.qReglerDOBindingSource.DataSource = typeof( Evdania.Extran.Data.DataObjects.QReglerDO );
            // 
            // ucMaximum
            // 
            this.ucMaximum.DataBindings.Add( new System.Windows.Forms.Binding( "Tag", this.qReglerDOBindingSource, "Maximum", true ) );
            this.ucMaximum.DataMember = "Maximum";
            this.ucMaximum.DisplayName = null;
            this.ucMaximum.FillComboWithChild = false;
            this.ucMaximum.GesamteBreite = false;
            this.ucMaximum.IndexDataControl = 5;
            this.ucMaximum.IstDateinameExport = false;
            this.ucMaximum.IstDateinameImport = false;
            this.ucMaximum.KeineEinheit = false;
            resources.ApplyResources( this.ucMaximum, "ucMaximum" );
            this.ucMaximum.Multiline = false;
            this.ucMaximum.Name = "ucMaximum";
            this.ucMaximum.RefCombo_EntityInListCondition = null;
            this.ucMaximum.ReferenzAlsCombobox = false;
            this.ucMaximum.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucAenderungsmass
            // 
            this.ucAenderungsmass.DataBindings.Add( new System.Windows.Forms.Binding( "Tag", this.qReglerDOBindingSource, "Aenderungsmass", true ) );
            this.ucAenderungsmass.DataMember = "Aenderungsmass";
            this.ucAenderungsmass.DisplayName = null;
            this.ucAenderungsmass.FillComboWithChild = false;
            this.ucAenderungsmass.GesamteBreite = false;
            this.ucAenderungsmass.IndexDataControl = 5;
            this.ucAenderungsmass.IstDateinameExport = false;
            this.ucAenderungsmass.IstDateinameImport = false;
            this.ucAenderungsmass.KeineEinheit = false;
            resources.ApplyResources( this.ucAenderungsmass, "ucAenderungsmass" );
            this.ucAenderungsmass.Multiline = false;
            this.ucAenderungsmass.Name = "ucAenderungsmass";
            this.ucAenderungsmass.RefCombo_EntityInListCondition = null;
            this.ucAenderungsmass.ReferenzAlsCombobox = false;
            this.ucAenderungsmass.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // FrmQRegler
            // 
            resources.ApplyResources( this, "$this" );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.tab );
            this.Controls.Add( this.ucNameKommentar1 );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmQRegler";
            this.Controls.SetChildIndex( this.ucNameKommentar1, 0 );
            this.Controls.SetChildIndex( this.tab, 0 );
            ( ( System.ComponentModel.ISupportInitialize )( this.bindingSource1 ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.errorProvider1 ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.warningProvider ) ).EndInit();
            this.tab.ResumeLayout( false );
            this.tabPageLage.ResumeLayout( false );
            this.tabProfil.ResumeLayout( false );
            this.tabPageFlaechen.ResumeLayout( false );
            this.tabEEinleiter.ResumeLayout( false );
            this.tabQReglerWerte.ResumeLayout( false );
            ( ( System.ComponentModel.ISupportInitialize )( this.qReglerDOBindingSource ) ).EndInit();
            this.ResumeLayout( false );
            this.PerformLayout();
        }

        #endregion
    }
}
