/*
 * Guides the user through two pages to create a new map object configuration for a chosen element
 * class, then builds it from the standard configuration. The page index lives in AssistantPageIdx,
 * and changing it through the setter rebuilds the page shown in contentPanel and relabels the
 * buttons. Page 2 is built from what page 1 reports, so page 1 must exist first. Pressing Next on
 * the last page runs FinishAssistant, which creates the point or line configuration, its main
 * layer and its label text styles through the shared MapObjectConfigManager, then closes the form.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips.Properties;
using Evdania.Gui.Controls;
using System;
using System.Linq;
using System.Windows.Forms;
using Gips.Interface;

namespace Evdania.Gips
{
    public class FrmKonfigurationsAssistent : Form
    {
        private const int _minAssistantPageIdx = 0;

        private const int _maxAssistantPageIdx = 1;

        /// <summary>
        /// Index of the current page: 0 is page 1 and 1 is page 2. It is read and written only
        /// through AssistantPageIdx.
        /// </summary>
        private int _assistantPageIdx;

        private UcKonfigurationsAssistantPage1 Page1;

        private UcKonfigurationsAssistantPage2 Page2;

        /// <summary>
        /// The page now shown; it is asked for permission before Next or Prev moves on.
        /// </summary>
        private IKonfigurationsAssistentPage CurrentPage;

        private int _pageIdx;

        private readonly GipsProject _projekt;

        private readonly ExtranSystem _extranSystem;

        /// <summary>
        /// Built once per form from the project; FinishAssistant uses it to create the
        /// configuration and its layers, and to get the main layer name used for text styles.
        /// </summary>
        private readonly MapObjectConfigManager _configManager;

        private System.ComponentModel.IContainer components = null;

        private Button btnPrev;

        private Button btnNext;

        private Panel contentPanel;

        private Button btnCancel;

        private Button btnHelp;

        private int AssistantPageIdx
        {
            get
            {
                return _assistantPageIdx;
            }
            set
            {
                var oldValue = _assistantPageIdx;
                _assistantPageIdx = value;
                if (oldValue != value)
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

        public FrmKonfigurationsAssistent(GipsProject projekt)
        {
            _projekt = projekt;
            _extranSystem = projekt.Daten;
            _configManager = new MapObjectConfigManager(projekt);
            InitializeComponent();
        }


        #region -- Private Methoden --

        /// <summary>
        /// Discards the current page control and builds a fresh one for the index, so going back to
        /// page 1 shows a new instance rather than the earlier one. It then enables and labels the
        /// buttons: Prev is off on the first page, and Next carries the finish text on the last.
        /// </summary>
        private void ChangePage()
        {
            if (contentPanel.HasChildren)
            {
                contentPanel.Controls.Clear();
            }

            UserControl pageUC = null;

            switch (AssistantPageIdx)
            {
                case 0:
                    Page1 = new UcKonfigurationsAssistantPage1(_projekt);
                    pageUC = Page1;
                    break;
                case 1:
                    // Page 2 takes the suggested name and the element class from page 1, so Page1
                    // must already be set when index 1 is shown.
                    Page2 = new UcKonfigurationsAssistantPage2(_projekt, Page1.GetSuggestedNewKonfigName(), Page1.ElementClass);
                    pageUC = Page2;
                    break;
            }

            // An index outside the switch leaves pageUC null, so CurrentPage becomes null and
            // nothing is added to the panel.
            CurrentPage = (IKonfigurationsAssistentPage)pageUC;
            if (pageUC != null)
            {
                contentPanel.Controls.Add(pageUC);
            }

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
            else
            {
                btnPrev.Enabled = true;
                btnNext.Enabled = true;
                btnPrev.Enabled = true;
                btnPrev.Text = Resources.Zurueck;
                btnNext.Enabled = true;
                btnNext.Text = Resources.Weiter;
            }

        }

        /// <summary>
        /// The index starts at 0, so the setter would not fire for the first page; it is built here
        /// instead.
        /// </summary>
        private void FrmKonfigurationsAssistent_Load(object sender, EventArgs e)
        {
            ChangePage();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // The page can veto the move; if it refuses, nothing changes.
            if (!CurrentPage.RequestNextPageFreigabe())
            {
                return;
            }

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
            // The page is asked before the first-page check, so it can still veto on page 1.
            if (!CurrentPage.RequestPreviousPageFreigabe())
            {
                return;
            }

            if (IsFirstPage())
            {
                return;
            }

            AssistantPageIdx--;

            ChangePage();
        }

        /// <summary>
        /// Reads the choices from both pages and creates the new configuration. Page1 and Page2
        /// must both exist, which holds because this runs only from the last page.
        /// </summary>
        private void FinishAssistant()
        {
            var elementClass = Page1.ElementClass;

            var suggestedMainLayerName = Page2.NewKonfigName();
            // Node classes get a point configuration and all others a line configuration; the same
            // flag picks the wrapper type below.
            var isPoint = GipsObjekttyp.IsNode(elementClass);
            if (isPoint)
            {
                _configManager.CreateKonfigBasedOnStandard<GipsPointConfigurationDO>(elementClass, suggestedMainLayerName);
            }
            else
            {
                _configManager.CreateKonfigBasedOnStandard<GipsLineConfigurationDO>(elementClass, suggestedMainLayerName);
            }

            // The layer name is the configuration name cleaned by Config2LayerName, then passed
            // through MainLayer with the element class before the layer is created.
            var layer = Config2LayerName(suggestedMainLayerName);
            
            // KnAr-agnostic
            layer = _configManager.MainLayer(elementClass, layer);
            _configManager.CreateLayerKanalartAgnostic(elementClass, layer);


            // The configuration just created is looked up again by its name, so the name used here
            // must match the one passed to CreateKonfigBasedOnStandard.
            var dlgNewItem = _projekt.Daten.GetByName<GipsObjectConfigurationDO>(suggestedMainLayerName);
            MapObjectConfig config;
            if (isPoint)
            {
                config = new MapPointConfig(dlgNewItem as IGipsPointConfiguration);
                config.SetStandard(_configManager, elementClass, layer);
            }
            else
            {
                config = new MapLineConfig(dlgNewItem as IGipsLineConfiguration);
                config.SetStandard(_configManager, elementClass, layer);
            }

            dlgNewItem.Validate();


            // Only entries of type GipsLabelConfigurationDO are adjusted; any other entries in the
            // list are skipped.
            foreach (GipsLabelConfigurationDO dlgLabelConfig in config.ListLabelConfiguration.Where(llc => llc is GipsLabelConfigurationDO))
            {
                // ItemDialogs für Label-Konfigurationen haben den Layer nur als String, das muß umgesetzt werden
                if (!string.IsNullOrEmpty(dlgLabelConfig.Layer) && dlgLabelConfig.LayerRef == null)
                {
                    dlgLabelConfig.LayerRef = _projekt.Daten.GetByName<GipsLayerDO>(dlgLabelConfig.Layer);
                }

                // Discharge points and manholes take the main layer name plus Postfix_MW as their
                // text style, and other classes take the main layer name alone. In both cases
                // Praefix_GIPS is removed, and both text style fields get the same value.
                if (elementClass == Gips7Classes.DISCHARGE_POINT || elementClass == Gips7Classes.MANHOLE)
                {
                    var textStyleMtEt = _configManager.MainLayer(elementClass) + GipsLayer.Postfix_MW;
                    textStyleMtEt = textStyleMtEt.Replace(GipsLayer.Praefix_GIPS, "");
                    dlgLabelConfig.MTPTextStyle = textStyleMtEt;
                    dlgLabelConfig.TPTextStyle = textStyleMtEt;
                }
                else
                {
                    var textStyle = _configManager.MainLayer(elementClass);
                    textStyle = textStyle.Replace(GipsLayer.Praefix_GIPS, "");
                    dlgLabelConfig.MTPTextStyle = textStyle;
                    dlgLabelConfig.TPTextStyle = textStyle;
                }
            }

            MessageBox.Show(suggestedMainLayerName + ": " + Resources.FrmKonfigurationsAssistentKonfigNeuErstellt);

            Close();
        }

        /// <summary>
        /// Turns a configuration name into a layer name by deleting each listed sequence in turn
        /// and upper-casing the rest invariantly. Example: "Haltung&lt;1&gt;:neu" loses "&lt;",
        /// "&gt;" and ":" and becomes "HALTUNG1NEU". "//" is removed only as a pair, so a single
        /// slash stays.
        /// </summary>
        private string Config2LayerName(string suggestedMainLayerName)
        {
            string[] forbiddenChars = new string[]
                                  {
                                      "<",
                                      ">",
                                      @"\",
                                      @"//",
                                      ":",
                                      ";",
                                      ",",
                                      "?",
                                      "*",
                                      "|",
                                      @"=",
                                      @"´",
                                      @"`"
                                  };
            string text
                = forbiddenChars.Aggregate(suggestedMainLayerName, (string current, string forbiddenChar) => current.Replace(forbiddenChar, ""));
            var newLayerName = text.ToUpperInvariant();
            return newLayerName;
        }

        #endregion -- Methoden --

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
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmKonfigurationsAssistent));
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
            btnPrev.Click += new EventHandler(btnPrev_Click);
            // 
            // btnNext
            // 
            resources.ApplyResources(btnNext, "btnNext");
            btnNext.Name = "btnNext";
            btnNext.UseVisualStyleBackColor = true;
            btnNext.Click += new EventHandler(btnNext_Click);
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
            btnCancel.Click += new EventHandler(btnCancel_Click);
            // 
            // btnHelp
            // 
            resources.ApplyResources(btnHelp, "btnHelp");
            btnHelp.Name = "btnHelp";
            btnHelp.UseVisualStyleBackColor = true;
            btnHelp.Click += new EventHandler(btnHelp_Click);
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
            Load += new EventHandler(FrmKonfigurationsAssistent_Load);
            ResumeLayout(false);
        }
    }
}
