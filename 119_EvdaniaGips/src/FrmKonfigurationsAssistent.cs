/*
 * Runs a two-step wizard that creates a new map-object configuration for a project. Setting the
 * page index swaps the user control in the content panel and relabels the navigation buttons, and
 * Next or Previous first ask the shown page for approval through its interface. Page 2 is built
 * from the suggested name and element class held by the current Page1, so page 1 must be shown
 * first, which the Load handler does. Finishing creates a point or line configuration from the
 * standard, creates its main layer, applies standard settings and label text styles, then closes
 * the form.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Gips.Interface;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.Gips.Properties;

namespace Evdania.Gips
{
    public class FrmKonfigurationsAssistent : Form
    {
        private const int _minAssistantPageIdx = 0;
        private const int _maxAssistantPageIdx = 1;

        /// <summary>
        /// Index of the shown page, 0 or 1; change it through AssistantPageIdx so the panel
        /// follows.
        /// </summary>
        private int _assistantPageIdx;

        private UcKonfigurationsAssistantPage1 Page1;
        private UcKonfigurationsAssistantPage2 Page2;
        /// <summary>
        /// Page asked for navigation approval by both button handlers; it stays null until
        /// ChangePage has run once.
        /// </summary>
        private IKonfigurationsAssistentPage CurrentPage;

        private System.ComponentModel.IContainer components;
        private Button btnPrev;
        private Button btnNext;
        private Panel contentPanel;
        private Button btnCancel;
        private Button btnHelp;

        private int AssistantPageIdx
        {
            get => _assistantPageIdx;
            // ChangePage runs here only when the value really differs, so assigning the current
            // index leaves the panel untouched.
            set
            {
                var oldPageIdx = _assistantPageIdx;
                _assistantPageIdx = value;
                if (oldPageIdx != value)
                {
                    ChangePage();
                }
            }
        }

        private bool IsFirstPage()
        {
            return AssistantPageIdx == 0;
        }

        private bool IsLastPage()
        {
            return AssistantPageIdx == 1;
        }

        private int _pageIdx;

        private readonly GipsProject _projekt;
        private readonly ExtranSystem _extranSystem;
        private readonly MapObjectConfigManager _configManager;

        public FrmKonfigurationsAssistent(GipsProject projekt)
        {
            _projekt = projekt;
            _extranSystem = projekt.Daten;
            _configManager = new MapObjectConfigManager(projekt);
            InitializeComponent();
        }

        /// <summary>
        /// Each call clears the panel and creates a new page instance, so going back to page 1
        /// replaces the Page1 object that page 2 and FinishAssistant later read from.
        /// </summary>
        private void ChangePage()
        {
            // Aufraumen
            if (contentPanel.HasChildren)
            {
                contentPanel.Controls.Clear();
            }

            UserControl uc = null;

            switch (AssistantPageIdx)
            {
                case 0:
                    Page1 = new UcKonfigurationsAssistantPage1(_projekt);
                    uc = Page1;
                    break;
                case 1:
                    // Needs Page1 to exist already; it supplies the proposed configuration name
                    // and the chosen element class.
                    Page2 = new UcKonfigurationsAssistantPage2(_projekt, Page1.GetSuggestedNewKonfigName(), Page1.ElementClass);
                    uc = Page2;
                    break;
            }

            // Any index other than 0 or 1 leaves uc null, so CurrentPage becomes null and the
            // panel stays empty.
            CurrentPage = uc as IKonfigurationsAssistentPage;
            
            

            if (uc != null)
            {
                contentPanel.Controls.Add(uc);
            }

            // On the last page Next is relabelled as finish, because btnNext_Click then calls
            // FinishAssistant instead of advancing.
            if (IsFirstPage())
            {
                btnPrev.Enabled = false;
                btnPrev.Text = Resources.Zurueck;
                btnNext.Enabled = true;
                btnNext.Text = Resources.Weiter;
            }
            else if (IsLastPage())
            {
                btnPrev.Enabled = true;
                btnPrev.Text = Resources.Zurueck;
                btnNext.Enabled = true;
                btnNext.Text = Resources.Fertig;
            }
            else // Innere Bereiche
            {
                btnPrev.Enabled = true;
                btnNext.Enabled = true;

                btnPrev.Enabled = true;
                btnPrev.Text = Resources.Zurueck;
                btnNext.Enabled = true;
                btnNext.Text = Resources.Weiter;
            }
        }

        private void FrmKonfigurationsAssistent_Load(object sender, EventArgs e)
        {
            ChangePage();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // The shown page can veto the step; in that case index and panel stay unchanged.
            if (!CurrentPage.RequestNextPageFreigabe())
                return;

            if (IsLastPage())
            {
                FinishAssistant();
            }
            else
            {
                AssistantPageIdx++;
                ChangePage();
            }
        }

        private void btnPrev_Click(object sender, EventArgs e)
        {
            if (!CurrentPage.RequestPreviousPageFreigabe())
                return;

            // A granted Back request on the first page does nothing more.
            if (IsFirstPage())
                return;

            AssistantPageIdx--;
            ChangePage();
        }

        private void FinishAssistant()
        {
            var gips7Classes = Page1.ElementClass;
            var newConfigName = Page2.NewKonfigName();
            // Node classes get a point configuration and all others a line configuration; the same
            // flag later picks the matching wrapper.
            var isNode = GipsObjekttyp.IsNode(gips7Classes);

            if (isNode)
            {
                _configManager.CreateKonfigBasedOnStandard<GipsPointConfigurationDO>(gips7Classes, newConfigName);
            }
            else
            {
                _configManager.CreateKonfigBasedOnStandard<GipsLineConfigurationDO>(gips7Classes, newConfigName);
            }

            // Example: a configuration name "abc:d*e" loses ":" and "*" and becomes the layer
            // suggestion "ABCDE".
            var suggestedMainLayerName = Config2LayerName(newConfigName);
            // MainLayer may return a different name than the suggestion; the returned one is used
            // to create the layer and for the standard settings.
            suggestedMainLayerName = _configManager.MainLayer(gips7Classes, suggestedMainLayerName);

            _configManager.CreateLayerKanalartAgnostic(gips7Classes, suggestedMainLayerName); 

            // Additional Configuration: Text Style for MTP and TP-Labels
            var konfig = _projekt.Daten.GetByName<GipsObjectConfigurationDO>(newConfigName);

            // The configuration created above is fetched by name and wrapped so SetStandard can
            // write standard values using the same main layer name; Validate follows only after
            // that.
            MapObjectConfig configInterface;
            if (isNode)
            {
                configInterface = new MapPointConfig(konfig as IGipsPointConfiguration);
                configInterface.SetStandard(_configManager, gips7Classes, suggestedMainLayerName);
            }
            else
            {
                configInterface = new MapLineConfig(konfig as IGipsLineConfiguration);
                configInterface.SetStandard(_configManager, gips7Classes, suggestedMainLayerName);
            }
            konfig.Validate();
            

            // Only entries that are GipsLabelConfigurationDO are visited; a layer given by name
            // but not yet resolved gets its reference looked up in the project data.
            foreach (GipsLabelConfigurationDO link in configInterface.ListLabelConfiguration.Where(llc => llc is GipsLabelConfigurationDO))
            {
                if (!string.IsNullOrEmpty(link.Layer) && link.LayerRef == null)
                {
                    link.LayerRef = _projekt.Daten.GetByName<GipsLayerDO>(link.Layer);
                }

                // Pipe and Ditch use the main layer name plus the MW postfix as text style, other
                // classes the bare name; in both cases the GIPS prefix is removed and MTP and TP
                // labels get the same style.
                if (gips7Classes == Gips7Classes.Pipe || gips7Classes == Gips7Classes.Ditch)
                {
                    var textStyle = (_configManager.MainLayer(gips7Classes, null) + GipsLayer.Postfix_MW).Replace(GipsLayer.Praefix_GIPS, "");
                    link.MTPTextStyle = textStyle;
                    link.TPTextStyle = textStyle;
                }
                else
                {
                    var textStyle = _configManager.MainLayer(gips7Classes, null).Replace(GipsLayer.Praefix_GIPS, "");
                    link.MTPTextStyle = textStyle;
                    link.TPTextStyle = textStyle;
                }
                            
            }

            MessageBox.Show(newConfigName + @": " + Resources.FrmKonfigurationsAssistentKonfigNeuErstellt);

            Close();
        }

        /// <summary>
        /// Removes each listed sequence in turn, then upper-cases the rest. "//" is matched only as
        /// a pair, so a single slash stays in the name.
        /// </summary>
        private string Config2LayerName(string suggestedMainLayerName)
        {
            return new[] { "<", ">", "\\", "//", ":", ";", ",", "?", "*", "|", "=", "´", "`" }
                .Aggregate(suggestedMainLayerName, (current, forbiddenChar) => current.Replace(forbiddenChar, "")).ToUpperInvariant();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_Gesamt.GipsAssistentKonfiguration);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AcceptButton is Next, so Enter advances or finishes just like a click, including the
        /// page's approval check.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmKonfigurationsAssistent));
            btnPrev = new Button();
            btnNext = new Button();
            contentPanel = new Panel();
            btnCancel = new Button();
            btnHelp = new Button();
            SuspendLayout();
            // 
            // btnPrev
            // 
            resources.ApplyResources(btnPrev, "btnPrev");
            btnPrev.Name = "btnPrev";
            btnPrev.UseVisualStyleBackColor = true;
            btnPrev.Click += btnPrev_Click;
            // 
            // btnNext
            // 
            resources.ApplyResources(btnNext, "btnNext");
            btnNext.Name = "btnNext";
            btnNext.UseVisualStyleBackColor = true;
            btnNext.Click += btnNext_Click;
            // 
            // contentPanel
            // 
            contentPanel.CausesValidation = false;
            resources.ApplyResources(contentPanel, "contentPanel");
            contentPanel.Name = "contentPanel";
            // 
            // btnCancel
            // 
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.Name = "btnCancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += btnCancel_Click;
            // 
            // btnHelp
            // 
            resources.ApplyResources(btnHelp, "btnHelp");
            btnHelp.Name = "btnHelp";
            btnHelp.UseVisualStyleBackColor = true;
            btnHelp.Click += btnHelp_Click;
            // 
            // FrmKonfigurationsAssistent
            // 
            AcceptButton = btnNext;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(btnHelp);
            Controls.Add(contentPanel);
            Controls.Add(btnPrev);
            Controls.Add(btnCancel);
            Controls.Add(btnNext);
            MaximizeBox = false;
            Name = "FrmKonfigurationsAssistent";
            Load += FrmKonfigurationsAssistent_Load;
            ResumeLayout(false);
        }
    }
}
