/*
 * Hosts the coloring pages of the running program as tabs: the constructor picks the pages by
 * program, Init wires them to the shared read/write object and the two button controls, and each
 * tab change saves the page being left. Pages are kept in a dictionary by PageName, which is also
 * the tab key, so the selected tab's name finds its page. The read/write object and button
 * handlers set through the properties are read by Init, so they are set before it runs. Assistant
 * and statistics requests go to GetEinfaerbenAssistentManager, which returns null here, so both do
 * nothing unless a subclass overrides it.
 */
using System;
using System.Collections.Generic;
using Evdania.Extran.Database.Coloring;
using Evdania.Coloring.Properties;
using Evdania.Gui.Controls;



namespace Evdania.Coloring
{
#pragma warning disable 1591

    public partial class FrmColoring : FrmBasis, IColoringUI, IStatistik
    {
        protected UCBestand _bestand;
        protected UCNetzverfolgung _netzverfolgung;
        protected UCErgebnisse _ergebnisse;
        protected UCFlaechen _einzelflaechen;
        protected UCFlaechen _einzugsflaechen;
        protected UCFlaechen _flurstuecke;
        /// <summary>
        /// Pages by PageName; the same names key the tab pages, which Init and the tab handler rely
        /// on.
        /// </summary>
        private Dictionary<string, IEinfaerbenPage> _einfaerbenPages;
        private IEinfaerbungenSetzen _einfaerbungenSetzen;
        private IEinfaerbungReadWrite _einfaerbungReadWrite;


        private EinfaerbenLoeschenSpeichernImport _einfaerbenLoeschenSpeichernImport;

        private EinfaerbenZuruecksAnzeigenSchliessenHilfe _einfaerbenZuruecksAnzeigenSchliessenHilfe;

        /// <summary>
        /// Name of the tab shown before the current one; its page is saved on the next tab change.
        /// </summary>
        protected string _lastPage;

        /// <summary>
        /// Static, so each constructor call with a program changes it for all instances; the
        /// parameterless constructor leaves it as it was.
        /// </summary>
        public static EExecutingProgram _ExecutingProgram = EExecutingProgram.Schmutzfracht;

        /// <summary>
        /// Creates only the designer controls; the page dictionary stays null.
        /// </summary>
        public FrmColoring()
        {
          InitializeComponent();
        }

        public FrmColoring(EExecutingProgram program)
        {
            _ExecutingProgram = program;
            InitializeComponent();

            _einfaerbenPages = new Dictionary<string, IEinfaerbenPage>();

            // Each program builds its own page set; a program not listed here gets no pages, and
            // the tab control ends up empty.
            switch (_ExecutingProgram)
            {
                case EExecutingProgram.Editor:
                    UseEditor = true;

                    _bestand = new UCBestand();
                    _netzverfolgung = new UCNetzverfolgung();
                    _einzelflaechen = new UCFlaechen(EKategorie.Flaechen);
                    _einzugsflaechen = new UCFlaechen(EKategorie.Einzugsflaechen);
                    _einfaerbenPages.Add(_bestand.PageName, _bestand);
                    _einfaerbenPages.Add(_einzelflaechen.PageName, _einzelflaechen);
                    _einfaerbenPages.Add(_einzugsflaechen.PageName, _einzugsflaechen);
                    _einfaerbenPages.Add(_netzverfolgung.PageName, _netzverfolgung);
                    break;
                case EExecutingProgram.SchmutzfrachtProfil:
                    UseEditor = true;
                    _ergebnisse = new UCErgebnisse(true);
                    _einfaerbenPages.Add(_ergebnisse.PageName, _ergebnisse);
                    break;
                case EExecutingProgram.Schmutzfracht:
                    UseEditor = false;

                    _bestand = new UCBestand();
                    _netzverfolgung = new UCNetzverfolgung();
                    _ergebnisse = new UCErgebnisse(false);
                    _einzelflaechen = new UCFlaechen(EKategorie.Flaechen);
                    _einzugsflaechen = new UCFlaechen(EKategorie.Einzugsflaechen);
                    _flurstuecke = new UCFlaechen(EKategorie.Flurstuecke);
                    _einfaerbenPages.Add(_bestand.PageName, _bestand);
                    _einfaerbenPages.Add(_ergebnisse.PageName, _ergebnisse);
                    _einfaerbenPages.Add(_einzelflaechen.PageName, _einzelflaechen);
                    _einfaerbenPages.Add(_einzugsflaechen.PageName, _einzugsflaechen);
                    _einfaerbenPages.Add(_flurstuecke.PageName, _flurstuecke);
                    _einfaerbenPages.Add(_netzverfolgung.PageName, _netzverfolgung);
                    // For Schmutzfracht the lower button control is widened to 388 and moved to x
                    // 252, keeping its height and vertical position.
                    ucEinfaerbenBtnZuruecksAnzeigenSchliessenHilfe.Size = 
                        new System.Drawing.Size(388, ucEinfaerbenBtnZuruecksAnzeigenSchliessenHilfe.Size.Height);
                    ucEinfaerbenBtnZuruecksAnzeigenSchliessenHilfe.Location = 
                        new System.Drawing.Point(252, ucEinfaerbenBtnZuruecksAnzeigenSchliessenHilfe.Location.Y);
                    break;
                case EExecutingProgram.HydVal:
                    UseEditor = true;
                    _ergebnisse = new UCErgebnisse(false);
                    _einfaerbenPages.Add(_ergebnisse.PageName, _ergebnisse);
                    break;

                case EExecutingProgram.SchmutzfrachtVergleichJahr:
                    UseEditor = true;
                    _ergebnisse = new UCErgebnisse(false);
                    ((IEinfaerbenPage)_ergebnisse).DisplayName = Resources.MittlereJahresergebnisse;
                    _einfaerbenPages.Add(_ergebnisse.PageName, _ergebnisse);
                    break;
                case EExecutingProgram.SchmutzfrachtVergleichErgehnis:
                    UseEditor = true;
                    _ergebnisse = new UCErgebnisse(false);
                    // For comparison results the page's controls are disabled, and so is the
                    // ucEinfaerbenBtnLoeschenSpeichernImport control.
                    _ergebnisse.DisableControls();
                    _einfaerbenPages.Add(_ergebnisse.PageName, _ergebnisse);
                    ucEinfaerbenBtnLoeschenSpeichernImport.Enabled = false;
                    break;
            }
            // Designer tabs are removed, then one tab per page is added, keyed by PageName and
            // titled by DisplayName; a page that is not a UserControl gets no tab.
            tabSelection.TabPages.Clear();
            foreach (KeyValuePair<string, IEinfaerbenPage> keyValue in _einfaerbenPages)
            {
                System.Windows.Forms.UserControl userControl = keyValue.Value as System.Windows.Forms.UserControl;
                if (userControl != null)
                {
                    tabSelection.TabPages.Add(keyValue.Value.PageName, keyValue.Value.DisplayName);
                    tabSelection.TabPages[keyValue.Value.PageName].Controls.Add(userControl);
                }
            }
        }

        public void Init()
        {
            // If the results page was taken out of the dictionary through EinfaerbenPages after
            // construction, its tab is removed here as well.
            if (_ergebnisse !=  null && !_einfaerbenPages.ContainsKey(_ergebnisse.PageName))
            {
                tabSelection.TabPages.RemoveByKey(_ergebnisse.PageName);
            }
            
            foreach (IEinfaerbenPage einfaerbenPage in _einfaerbenPages.Values)
            {
                // A page keeps a read/write object it already has; only pages without one get the
                // form's.
                if (einfaerbenPage.EinfaerbungReadWrite == null)
                {
                    einfaerbenPage.EinfaerbungReadWrite = _einfaerbungReadWrite;
                }
                if (einfaerbenPage.StatistikUI != null)
                {
                    // Handlers are added on each call, so calling Init twice makes each request
                    // run the handler twice.
                    einfaerbenPage.StatistikUI.AssistentRequested += ShowAssistent;
                    einfaerbenPage.StatistikUI.StatistikRequested += ShowStatistik;
                }
            }
            ucEinfaerbenBtnLoeschenSpeichernImport.Init(_einfaerbenLoeschenSpeichernImport);
            ucEinfaerbenBtnZuruecksAnzeigenSchliessenHilfe.Init(_einfaerbenZuruecksAnzeigenSchliessenHilfe);
            // Shows the statistics of the page whose tab is selected at start.
            if (_einfaerbenPages.ContainsKey(GetActivePage()))
            {
                _einfaerbenPages[GetActivePage()].StatistikUI.ShowStatistik();
            }

            // The create-group option is offered only while the netzverfolgung page is active;
            // without that page the null-conditional gives null and the flag is false.
            ucEinfaerbenBtnLoeschenSpeichernImport.ShowCreateGroup = GetActivePage() == _netzverfolgung?.PageName;

            if (_ExecutingProgram == EExecutingProgram.SchmutzfrachtProfil)
            {
                //Der StatistikMarkierer wird gebraucht, der extra eingeblendet werden muss, weil er sonst leer ist
                ucEinfaerbenBtnLoeschenSpeichernImport.ShowButtons();
                ucEinfaerbenBtnZuruecksAnzeigenSchliessenHilfe.ShowButtons();
            }
        }


        public Dictionary<string, IEinfaerbenPage> EinfaerbenPages
        {
            get { return _einfaerbenPages; }
            set { _einfaerbenPages = value; }
        }

        private string GetActivePage()
        {
            // Relies on the tab Name, which was set to the page's PageName when the tab was added.
            return tabSelection.SelectedTab.Name;
        }

        private void SetActivePage(string name)
        {
            tabSelection.SelectTab(name);
        }

        public string ActivePage { get { return GetActivePage(); } set {  SetActivePage(value);} }

        public IEinfaerbungenSetzen EinfaerbungenSetzen
        {
            get { return _einfaerbungenSetzen; }
            set { _einfaerbungenSetzen = value; }
        }
        public IEinfaerbungReadWrite EinfaerbungReadWrite
        {
            get { return _einfaerbungReadWrite; }
            set { _einfaerbungReadWrite = value; }
        }
        protected bool UseEditor{ get; set; }

        EinfaerbenLoeschenSpeichernImport IColoringUI.EinfaerbenLoeschenSpeichernImport
        {
            get
            {
                return this._einfaerbenLoeschenSpeichernImport;
            }
            set
            {
                _einfaerbenLoeschenSpeichernImport = value;
            }
        }

        EinfaerbenZuruecksAnzeigenSchliessenHilfe IColoringUI.EinfaerbenZuruecksAnzeigenSchliessenHilfe
        {
            get
            {
                return _einfaerbenZuruecksAnzeigenSchliessenHilfe;
            }
            set
            {
                _einfaerbenZuruecksAnzeigenSchliessenHilfe = value;
            }
        }

        /// <summary>
        /// The page being left is saved first, then the new page's statistics refresh. On the first
        /// change _lastPage is empty, so the first tab is taken as the one left, since SelectedTab
        /// already points to the new tab here.
        /// </summary>
        private void tabSelection_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(_lastPage))
            {
                _lastPage = tabSelection.TabPages[0].Name;
            }
            if (_einfaerbenPages.ContainsKey(_lastPage))
            {
                _einfaerbenPages[_lastPage].Save();
            }
            // Recorded before the lookup, so the next change saves the page shown now.
            _lastPage = tabSelection.SelectedTab.Name;

            IEinfaerbenPage page = null;
            if (_einfaerbenPages.ContainsKey(GetActivePage()))
            {
                page = _einfaerbenPages[GetActivePage()];
            }
            if (page != null)
            {
                if (page != _netzverfolgung)
                {
                    // Statistik nur updaten, wenn es einen Unterschied gibt.
                    // Bei Netzverfolgung interresiert der wechsel der Registerseiten nicht
                    page.StatistikUI.ShowStatistik();
                }
            }
            // Same create-group rule as in Init, applied to the newly selected tab.
            ucEinfaerbenBtnLoeschenSpeichernImport.ShowCreateGroup = GetActivePage() ==_netzverfolgung?.PageName;
        }

        /// <summary>
        /// Returns null in this class, which makes ShowAssistent and ShowStatistik do nothing;
        /// subclasses supply the manager for a given statistics UI.
        /// </summary>
        public virtual IEinfaerbenAssistentManager GetEinfaerbenAssistentManager(IStatistikUI statistikui)
        {
            return null;
        }

        /// <summary>
        /// öffnet den Einfärbenassistenten
        /// </summary>
        /// <param name="iStatistiUi"></param>
        /// <param name="args"></param>
        public virtual void ShowAssistent(Object iStatistiUi, EventArgs args)
        {
            // The sender must be the IStatistikUI that raised the event; any other sender is
            // ignored.
            IStatistikUI istatisti = iStatistiUi as IStatistikUI;
            if (istatisti == null)
            {
                return;
            }

            IEinfaerbenAssistentManager assistent = GetEinfaerbenAssistentManager(istatisti);

            if(assistent != null)
            { 
                // The assistant opens modally with the form's icon.
                assistent.Icon = this.Icon;
                assistent.ShowDialog();
            }
        }

        /// <summary>
        /// öffnet die Statistik
        /// </summary>
        /// <param name="iStatistiUi"></param>
        /// <param name="args"></param>
        public virtual void ShowStatistik(Object iStatistiUi, EventArgs args)
        {
            // As in ShowAssistent, a sender that is not an IStatistikUI or a null manager means
            // nothing is shown.
            IStatistikUI istatisti = iStatistiUi as IStatistikUI;
            if (istatisti == null)
            {
                return;
            }
            IEinfaerbenAssistentManager assistent = GetEinfaerbenAssistentManager(istatisti);

            if (assistent != null)
            {
                assistent.ShowStatistik();
            }
        }

        /// <summary>
        /// Wired by the designer to the control's Load event; it does nothing.
        /// </summary>
        private void ucEinfaerbenBtnZuruecksAnzeigenSchliessenHilfe_Load(object sender, EventArgs e)
        {

        }
    }
}
#pragma warning restore 1591
