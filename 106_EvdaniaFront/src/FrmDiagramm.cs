/*
 * Shows the time series of one network object in a chart and keeps it current while a simulation
 * runs. The constructor registers the form as an observer with the reporter. It draws the chart
 * once and starts a thread-pool timer. The reporter's callbacks only set a flag or disable the
 * refresh button. Each timer tick redraws through AktChart, which marshals onto the UI thread, and
 * only when that flag is set and auto-update is checked. Menu clicks switch the curve type, store
 * it in m_GanglArt, then redraw and retitle. Closing unregisters the form from the reporter and
 * from the parent window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;

using Evdania.Front.Properties;

using Evdania.Gui.Controls;
using Evdania.Gui.Controls.C1Extensions;

namespace Evdania.Front
{
    internal partial class FrmDiagramm : Form, IGangLinienObserver
    {
        #region ctor
        /// <summary>
        /// Order matters here. InitializeComponent must create the chart and menus before they are
        /// styled or read. The curve type and auto-update check must be stored before ShowGanglinie
        /// and the timer read them. The timer is started last so no tick can run against a
        /// half-built form.
        /// </summary>
        public FrmDiagramm(FrmFront frmParent, GanglinienReporter glreporter,
            string strObjectName, ObjektTyp typ, GanglinienArt art, bool bAutoUpdate)
        {
            InitializeComponent();
            c1Chart1.SetEvdaniaStandardChartOptions(true, true);

            m_frmParent = frmParent;
            m_GangLinReporter = glreporter;


            m_strObjectName = strObjectName;
            m_ObjektTyp = typ;
            m_GanglArt = art;

            ddcmdAutoAktualis.Checked = bAutoUpdate;

            // From here on the reporter may call ObservedObjectGanglinieUpdated and
            // SimulationFinished, possibly from another thread.
            m_GangLinReporter.AddObserver(this);

            ShowGanglinie();
            SetWindowTitel();

            InitTimer(bAutoUpdate);
        }

        /// <summary>
        /// With auto-update on, the first tick comes after 500 ms and then every AKTINTERVALL ms
        /// (2000). With it off, the due time is Infinite, so the timer exists but stays idle until
        /// ddcmdAutoAktualis_Click calls Change.
        /// </summary>
        private void InitTimer(bool bAutoUpdate)
        {
            TimerCallback tcb = this.TimerProc;
            if (bAutoUpdate)
                m_Timer = new System.Threading.Timer(tcb, null, 500, AKTINTERVALL);
            else
                m_Timer = new System.Threading.Timer(tcb, null, Timeout.Infinite, AKTINTERVALL);
        }

        /// <summary>
        /// Runs on a thread-pool thread, not the UI thread. That is why it goes through AktChart,
        /// which invokes ShowGanglinie on the chart's thread.
        /// </summary>
        private void TimerProc(object state)
        {
            if (m_bGlIsUpdated && ddcmdAutoAktualis.Checked)
                AktChart();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Setting this only changes the menu check and does not reschedule the timer. While it is
        /// unchecked, TimerProc still fires but does nothing.
        /// </summary>
        public bool AutoUpdate
        {
            set { ddcmdAutoAktualis.Checked = value; }
            get { return ddcmdAutoAktualis.Checked; }
        }

        public string ObjectName
        {
            get { return m_strObjectName; }
        }

        internal ObjektTyp ObjTyp
        {
            get { return m_ObjektTyp; }
        }

        internal GanglinienArt GanglArt
        {
            get { return m_GanglArt; }
        }
        #endregion

        #region private helper methods        
        /// <summary>
        /// Builds a title such as "&lt;node text&gt; S12  - &lt;water level text&gt;", with two
        /// spaces before the dash. An ObjektTyp other than Knoten or Element leaves both parts
        /// empty, giving " S12  - ".
        /// </summary>
        private void SetWindowTitel()
        {
            string strObject = string.Empty;
            string strGlArt = string.Empty;

            switch(m_ObjektTyp)
            {
                case ObjektTyp.Knoten:
                    strObject = Resources.Knoten;
                    strGlArt = GetActSchachtMenuText();
                    break;
                case ObjektTyp.Element:
                    strObject = Resources.Element;
                    strGlArt = GetActHaltungMenuText();
                    break;
            }

            this.Text = strObject + " " + m_strObjectName + "  - " + strGlArt;
        }

        /// <summary>
        /// Returns an empty string for curve types that belong to elements. The same holds the
        /// other way round in GetActHaltungMenuText.
        /// </summary>
        private string GetActSchachtMenuText()
        {
            switch(m_GanglArt)
            {
                case GanglinienArt.Wasserstand:
                    return Resources.Wasserstand;

                case GanglinienArt.Ueberstau:
                    return Resources.Ueberstau;

                case GanglinienArt.Zufluss:
                    return Resources.Zufluss;

                default:
                    return "";
            }
        }

        private string GetActHaltungMenuText()
        {
            switch(m_GanglArt)
            {
                case GanglinienArt.Durchfluss:
                    return Resources.Durchfluss;

                case GanglinienArt.Geschwindigkeit:
                    return Resources.Geschwindigkeit;

                case GanglinienArt.WasserstandOben:
                    return Resources.WasserstandOben;

                case GanglinienArt.WasserstandUnten:
                    return Resources.WasserstandUnten;

                default:
                    return "";
            }
        }
        #endregion


        #region private methods for Menu-/ToolBar-Events

        #region MenuAnsicht
        /// <summary>
        /// Flips the check by hand, because the designer does not set CheckOnClick on this item.
        /// Turning it on restarts the ticks 500 ms later. Turning it off parks the timer with an
        /// Infinite due time.
        /// </summary>
        private void ddcmdAutoAktualis_Click(object sender, EventArgs e)
        {
            ddcmdAutoAktualis.Checked = !ddcmdAutoAktualis.Checked;

            if (ddcmdAutoAktualis.Checked)
                m_Timer.Change(500, AKTINTERVALL);
            else
                m_Timer.Change(Timeout.Infinite, AKTINTERVALL);
        }

        private void mnuAnsichtAktualisieren_Click(object sender, EventArgs e)
        {
            ShowGanglinie();
        }

        /// <summary>
        /// Fetches the current list of (timestamp, nullable value) pairs for this object and curve
        /// type and rebinds the chart to it. Series[0] is the one line series the designer creates.
        /// Any exception, for example from the reporter lookup, is shown in a message box instead
        /// of being thrown. So the constructor, the menu handlers and timer-driven redraws do not
        /// fail with it.
        /// </summary>
        private void ShowGanglinie()
        {
            try
            {
                List<KeyValuePair<DateTime, double?>> glValues =
                    m_GangLinReporter.GetGangLinienStore(m_ObjektTyp, m_strObjectName).GetGanglinie(m_GanglArt);

                FormatDiagram(GanglinieStore.GetUnit(m_GanglArt));
                
                // The binding names refer to the KeyValuePair properties: Key holds the timestamp
                // for the X axis and Value holds the measured value.
                c1Chart1.BindingX = "Key";
                c1Chart1.Series[0].Binding = "Value";             
                c1Chart1.DataSource = glValues;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "");
            }
        }

        private void FormatDiagram(string unit)
        {
            c1Chart1.AxisX.Title = Resources.XAchse;
            // The Y title comes from the checked menu item plus the unit, e.g. "<menu text>
            // [<unit>]". So it depends on the menu checks, not on m_GanglArt itself.
            c1Chart1.AxisY.Title = GetActiveEntry(m_ObjektTyp).Text + " [" + unit + "]";

            c1Chart1.Refresh();
        }

        /// <summary>
        /// Checks the items in a fixed order and falls back to Durchfluss or Wasserstand when
        /// nothing else is checked. Any ObjektTyp other than Element is treated as a node.
        /// </summary>
        private ToolStripMenuItem GetActiveEntry(ObjektTyp ot)
        {
            if (ot == ObjektTyp.Element)
            {
                if (ddcmdHaltungenHunten.Checked)
                    return ddcmdHaltungenHunten;

                if (ddcmdHaltungenHoben.Checked)
                    return ddcmdHaltungenHoben;

                if (ddcmdHaltungenGeschwgk.Checked)
                    return ddcmdHaltungenGeschwgk;

                return ddcmdHaltungenDurchfluss;
            }
            else
            {
                if (ddcmdSchaechteUeberstau.Checked)
                    return ddcmdSchaechteUeberstau;

                if (ddcmdSchaechteZufluss.Checked)
                    return ddcmdSchaechteZufluss;

                return ddcmdSchaechteWasserstand;
            }
        }
        #endregion



        #region ToolBar
        private void cmdToolbarRefresh_Click(object sender, EventArgs e)
        {
            AktChart();
        }
        #endregion

        #region Schaechte
        /// <summary>
        /// Each curve handler keeps exactly one item of its group checked. It stores the new type
        /// before ShowGanglinie, which reads m_GanglArt and the checks, and retitles the window
        /// afterwards.
        /// </summary>
        private void ddcmdSchaechteWasserstand_Click(object sender, EventArgs e)
        {
            ddcmdSchaechteWasserstand.Checked = true;
            ddcmdSchaechteUeberstau.Checked = ddcmdSchaechteZufluss.Checked = false;

            m_GanglArt = GanglinienArt.Wasserstand;
            ShowGanglinie();

            SetWindowTitel();
        }

        private void ddcmdSchaechteZufluss_Click(object sender, EventArgs e)
        {
            ddcmdSchaechteZufluss.Checked = true;
            ddcmdSchaechteUeberstau.Checked = ddcmdSchaechteWasserstand.Checked = false;

            m_GanglArt = GanglinienArt.Zufluss;
            ShowGanglinie();

            SetWindowTitel();
        }

        private void ddcmdSchaechteUeberstau_Click(object sender, EventArgs e)
        {
            ddcmdSchaechteUeberstau.Checked = true;
            ddcmdSchaechteZufluss.Checked = ddcmdSchaechteWasserstand.Checked = false;

            m_GanglArt = GanglinienArt.Ueberstau;
            ShowGanglinie();

            SetWindowTitel();
        }
        #endregion

        #region Haltungen
        private void ddcmdHaltungenDurchfluss_Click(object sender, EventArgs e)
        {
            ddcmdHaltungenDurchfluss.Checked = true;
            ddcmdHaltungenGeschwgk.Checked = ddcmdHaltungenHoben.Checked = ddcmdHaltungenHunten.Checked = false;

            m_GanglArt = GanglinienArt.Durchfluss;
            ShowGanglinie();

            SetWindowTitel();
        }

        private void ddcmdHaltungenGeschwgk_Click(object sender, EventArgs e)
        {
            ddcmdHaltungenGeschwgk.Checked = true;
            ddcmdHaltungenDurchfluss.Checked = ddcmdHaltungenHoben.Checked = ddcmdHaltungenHunten.Checked = false;

            m_GanglArt = GanglinienArt.Geschwindigkeit;
            ShowGanglinie();

            SetWindowTitel();
        }

        private void ddcmdHaltungenHoben_Click(object sender, EventArgs e)
        {
            ddcmdHaltungenHoben.Checked = true;
            ddcmdHaltungenGeschwgk.Checked = ddcmdHaltungenDurchfluss.Checked = ddcmdHaltungenHunten.Checked = false;

            m_GanglArt = GanglinienArt.WasserstandOben;
            ShowGanglinie();

            SetWindowTitel();
        }

        private void ddcmdHaltungenHunten_Click(object sender, EventArgs e)
        {
            ddcmdHaltungenHunten.Checked = true;
            ddcmdHaltungenGeschwgk.Checked = ddcmdHaltungenHoben.Checked = ddcmdHaltungenDurchfluss.Checked = false;

            m_GanglArt = GanglinienArt.WasserstandUnten;
            ShowGanglinie();

            SetWindowTitel();
        }
        #endregion

        #region IGanglinienObserver Members

        /// <summary>
        /// Only raises a flag, so the reporter's thread does no UI work here. The next timer tick
        /// picks the flag up.
        /// </summary>
        public void ObservedObjectGanglinieUpdated(DateTime dtCurrent)
        {
            m_bGlIsUpdated = true;
        }

        public void SimulationFinished()
        {
            SimulationFinishedIntern();
        }
        #endregion

        #region thread-safe helper methods

        /// <summary>
        /// Invoke blocks the calling thread until the UI thread has disabled the refresh button.
        /// </summary>
        private void SimulationFinishedIntern()
        {
            if (tbMain.InvokeRequired)
                tbMain.Invoke(new SimFinishddelegate(this.SimulationFinishedInvoker));
            else
                this.SimulationFinishedInvoker();
        }

        private delegate void SimFinishddelegate();
        
        private void SimulationFinishedInvoker()
        {
            cmdToolbarRefresh.Enabled = false;
        }
        #endregion
        #endregion


        #region public helper methods for Thread handling

        /// <summary>
        /// Lets code on other threads check whether the form can still be used before calling into
        /// it.
        /// </summary>
        public bool DisposedOrDisposing()
        {
            return (IsDisposed || Disposing);
        }

        public void CloseForm()
        {
            Close();
        }
        #endregion

        /// <summary>
        /// Safe to call from the timer thread or the UI thread. Invoke runs ShowGanglinie
        /// synchronously on the chart's thread and waits for it.
        /// </summary>
        public void AktChart()
        {
            if (c1Chart1.InvokeRequired)
            {
                c1Chart1.Invoke(new UpdateChartDelegate(this.ShowGanglinie));
            }
            else
            {
                this.ShowGanglinie();
            }
        }

        private delegate void UpdateChartDelegate();

        #region Fenster - Funktionen
        /// <summary>
        /// Unchecking auto-update makes any later tick skip its redraw, although the timer itself
        /// keeps its schedule. The form then unregisters from the reporter so it gets no more
        /// callbacks. The parent is notified only when one was given.
        /// </summary>
        private void FrmDiagramm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // AutoUpdate ausschalten
            if (ddcmdAutoAktualis.Checked)
                ddcmdAutoAktualis.Checked = false;

            System.Threading.Thread.Sleep(100);
            
            // glreporter informieren
            m_GangLinReporter.RemoveObserver(this);

            // parent informieren
            if (m_frmParent is not null) m_frmParent.RemoveDiagrammWindow(this);
        }

        /// <summary>
        /// Hides the dropdown of the other object group and syncs the checks to the curve type
        /// passed to the constructor. A type outside the group keeps the designer defaults:
        /// Wasserstand or Durchfluss checked.
        /// </summary>
        private void FrmDiagramm_Load(object sender, EventArgs e)
        {
            //Submenus vorbelegen
            if (m_ObjektTyp == ObjektTyp.Knoten)
            {
                ddcmdHaltungen.Visible = false; // nicht permanent, da sonst dauerhaft im Designer versteckt

                switch (m_GanglArt)
                {
                    case GanglinienArt.Zufluss:
                        ddcmdSchaechteZufluss.Checked = true;
                        ddcmdSchaechteUeberstau.Checked = ddcmdSchaechteWasserstand.Checked = false;
                        break;

                    case GanglinienArt.Ueberstau:
                        ddcmdSchaechteUeberstau.Checked = true;
                        ddcmdSchaechteZufluss.Checked = ddcmdSchaechteWasserstand.Checked = false;
                        break;

                    case GanglinienArt.Wasserstand:
                        ddcmdSchaechteWasserstand.Checked = true;
                        ddcmdSchaechteUeberstau.Checked = ddcmdSchaechteZufluss.Checked = false;
                        break;
                }
            }
            else
            {
                ddcmdSchaechte.Visible = false; // nicht permanent, da sonst dauerhaft im Designer versteckt

                switch (m_GanglArt)
                {
                    case GanglinienArt.Durchfluss:
                        ddcmdHaltungenDurchfluss.Checked = true;
                        ddcmdHaltungenGeschwgk.Checked = ddcmdHaltungenHoben.Checked = ddcmdHaltungenHunten.Checked = false;
                        break;

                    case GanglinienArt.Geschwindigkeit:
                        ddcmdHaltungenGeschwgk.Checked = true;
                        ddcmdHaltungenDurchfluss.Checked = ddcmdHaltungenHoben.Checked = ddcmdHaltungenHunten.Checked = false;
                        break;

                    case GanglinienArt.WasserstandOben:
                        ddcmdHaltungenHoben.Checked = true;
                        ddcmdHaltungenGeschwgk.Checked = ddcmdHaltungenDurchfluss.Checked = ddcmdHaltungenHunten.Checked = false;
                        break;

                    case GanglinienArt.WasserstandUnten:
                        ddcmdHaltungenHunten.Checked = true;
                        ddcmdHaltungenGeschwgk.Checked = ddcmdHaltungenHoben.Checked = ddcmdHaltungenDurchfluss.Checked = false;
                        break;
                }
            }
        }

        private void ddcmdHelp_Click(object sender, EventArgs e)
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HystemExtran.GanglinienverlaufUeberwachen);
        }
        #endregion

        #region private data

        /// <summary>
        /// Timer period in milliseconds, used both at creation and on every Change.
        /// </summary>
        private static int AKTINTERVALL = 2000;

        private GanglinienReporter m_GangLinReporter;

        private string m_strObjectName;
        
        private ObjektTyp m_ObjektTyp;
        
        private GanglinienArt m_GanglArt;

        private FrmFront m_frmParent;

        /// <summary>
        /// Set by the observer callback and read by each timer tick.
        /// </summary>
        private bool m_bGlIsUpdated;
        
        /// <summary>
        /// Created once in the constructor. It is later only paused and resumed through Change.
        /// </summary>
        private System.Threading.Timer m_Timer;
        #endregion
    }
}
