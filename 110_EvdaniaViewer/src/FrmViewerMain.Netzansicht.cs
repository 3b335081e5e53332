/*
 * Wires the main viewer window's network view to its menus, tool buttons and status bar: the
 * zero-coordinate and colouring switches, pan/zoom/select tools, zoom history, search and
 * go-to-object, the error status label, the reports menu and the dock panels. Almost every action
 * branches on IsKosimViewer. The KOSIM path drives the Go diagram view netzansicht, and the other
 * path drives the EvdaniaView behind ViewerView or the evdaniaMap1 map. Most handlers read
 * AktuelleDatenbank, which may be null when no database is loaded, and the go-to-next-selection
 * cycle keeps its position in lastSelected between calls. Settings changes go to the active
 * database directly and reach the other entries of DatenbankListe only through a changed flag.
 */
#nullable disable
using System;
using System.Drawing;
using System.Windows.Forms;

using System.Threading.Tasks;

using Northwoods.Go;
using C1.Win.Command;
using C1.Win.SuperTooltip;
using Evdania.Viewer.KosimViewer;

using Evdania.Gui.Controls;
using Evdania.Util.Core;
using Evdania.Basestructures;
using Evdania.Extran.Database;

using Evdania.Viewer.Properties;
using Evdania.Viewer.Core;

using Evdania.Gis.Base;
using Evdania.Gis.Interfaces;
using Evdania.Gis.WFSClient;
using Evdania.Gis.Viewer;
using Evdania.Gis.UI;

using Evdania.ProgramManagement;

using HEManagerInterface;

namespace Evdania.Viewer
{
    /// <summary>
    /// Mainview und Eintrittsklasse für den Viewer für KOSIM
    /// </summary>
    public partial class FrmViewerMain : Form, IEvdaniaSucheInNetzansicht , IFrmViewerMain, IDockPageContainer, IFrmMain
    {
        #region ToggleSubmenuAnsichtKoordinatenIgnorieren
        /// <summary>
        /// Umschalter Ein-/ausblenden Koordinaten=0
        /// </summary>
        /// <param name="isChecked"></param>
        private void ToggleGLmitKonstantenChecked(bool isChecked)
        {
            // Both menu copies (main menu and v2 menu) are kept in step, but only the first one
            // gets the on/off tooltip below.
            mnuGLmitKonstanten.Checked = isChecked;
            mnuGLmitKonstantenv2.Checked = isChecked;

            if (isChecked)
            { 
                mnuGLmitKonstanten.ToolTipText = Resources.GanglinienKonstantenAngeschaltet;
            }
            else
            { 
                mnuGLmitKonstanten.ToolTipText = Resources.GanglinienKonstantenAusgeschaltet;
            }
        }

        private void mnu0KoordsIgnore_Click(object sender, EventArgs e)
        {
            Toggle0KoordsIgnoreChecked(mnu0KoordsIgnore.Checked);
        }

        private void mnuAnsichtKoordinatenIgnorierenv2_Click(object sender, EventArgs e)
        {
            Toggle0KoordsIgnoreChecked(mnuAnsichtKoordinatenIgnorierenv2.Checked);
        }

        /// <summary>
        /// Umschalter Ein-/ausblenden Koordinaten=0
        /// muss public sein wegen satellite
        /// </summary>
        /// <param name="isChecked"></param>
        public void Toggle0KoordsIgnoreChecked(bool isChecked)
        {
            // Both menu copies are synced first, so they match isChecked even when netzansicht is
            // null or the value is unchanged and nothing else happens.
            mnu0KoordsIgnore.Checked = isChecked;
            mnuAnsichtKoordinatenIgnorierenv2.Checked = isChecked;

            // All the work below runs only when the view's value really differs, so calling this
            // again with the same state does no redraw.
            if (netzansicht != null && netzansicht.Ignoriere0Koordinaten != isChecked)
            {
                Cursor = Cursors.WaitCursor;

                netzansicht.Ignoriere0Koordinaten = isChecked;

                if (IsKosimViewer)
                {
                    // das bei kosim immer false
                    netzansicht.Ignoriere0Koordinaten = false;
                }

                // und in die itwhview übernehmen.....
                ((EvdaniaView)ViewerView).StoreVisibilities();  // die vektorlayer in den vorlagen cachen / restoren

                ((EvdaniaView)ViewerView).Ignoriere0Koordinaten = isChecked;

                //das persistieren nicht vergessen
                if (AktuelleDatenbank != null)
                {
                    // Stored on the database so the choice travels with it when the user switches
                    // between loaded databases.
                    AktuelleDatenbank.Koordinaten0Ignoriert = isChecked;
                }             

                // While the current database is being set, the redraw is skipped here. Only the
                // flag and the layer cache/restore are applied.
                if (!isSettingCurrentDatabase)
                {
                    AktualisiereNetzansicht(true, true, true);
                }

                // die vektoren resetten
                ((EvdaniaView)ViewerView).RestoreVisibilities();

                Cursor = Cursors.Default;
            }
        }
        #endregion

        #region Einfärbungen
        /// <summary>Status Einfärbungen einschalten</summary>
        private void mnuNetzEinfaerbungen_Click(object sender, EventArgs e)
        {
            // A menu item's Checked is taken as it already stands after the click. Any other
            // sender is treated as a ToolStripButton, whose Checked is flipped here before it is
            // read.
            bool isChecked = false;

            if (sender is ToolStripMenuItem)
                isChecked = (sender as ToolStripMenuItem).Checked;
            else
                isChecked = (sender as ToolStripButton).Checked = !(sender as ToolStripButton).Checked;

            ToggleShowEinfaerbungen(isChecked);
        }

        public bool IsBtnEinfaerbungenAnzeugenOn
        {
            get
            {
                // True if either UI variant shows colouring as on: the v2 toolbar is visible with
                // its button pressed, or the main menu is visible and its item is both enabled and
                // checked.
                return (toolStripNetzansichtV2.Visible && btnEinfaerbenAnzeigen.Checked)
                           || (mnuMain.Visible && mnuNetzShowEinfaerbungen.Enabled && mnuNetzShowEinfaerbungen.Checked); 
            }
        }

        public void ToggleShowEinfaerbungen()
        {
            ToggleShowEinfaerbungen(IsShowEinfaerbungenOn);
        }

        /// <summary>Einfärbungen ein-/ausschalten<br/>
        /// Achtung: mit force update ist die einfärbung schneller, es wird aber die alte (private) lösung ohne die layermanager evtl angefasst
        /// deshalb die standardeinstellung ohne FORCE ;-)
        /// </summary>
        /// <param name="isChecked">eingeschaltet?</param>
        /// <param name="force">auf alle fälle aktualisieren (hat Sinn beim Wechsel der Datenbank)</param>
        public void ToggleShowEinfaerbungen(bool isChecked, bool force = false)
        {
            // Three independent triggers are computed. The menu differs from the request. The
            // database's temporary-off flag equals the request, which means it is out of step,
            // since it must hold the inverse. Example: request true while IsEinfaerbungTempOff is
            // true gives tempOffChanged true, and the flag becomes false.
            bool tbEinfChanged = (mnuNetzShowEinfaerbungen.Checked != isChecked);
            bool tempOffChanged = AktuelleDatenbank != null && AktuelleDatenbank.IsEinfaerbungTempOff == isChecked;
            // Colouring can only be offered when a database is loaded and it has network objects
            // with a colour. Both controls are enabled or disabled together from this.
            bool canChecked = AktuelleDatenbank != null && AktuelleDatenbank.HatNetzObjekteMitColor; 

            // anzeige gegebenenfalls aktualisieren	
            btnEinfaerbenAnzeigen.Enabled = mnuNetzShowEinfaerbungen.Enabled = canChecked;

            // Switching on always redraws, even with nothing changed. Switching off redraws only
            // on force or a real change of menu or flag state.
            bool update = (force || tbEinfChanged || tempOffChanged || isChecked);

            if (update)
            {	
                if (tempOffChanged)
                    AktuelleDatenbank.IsEinfaerbungTempOff = !isChecked;

                // Menu and toolbar button are set to the new state with the click handler
                // detached, then the handler is attached again. The subscription is one handler
                // before and after.
                if (tbEinfChanged)
                {
                    // keine rekursion
                    mnuNetzShowEinfaerbungen.Click -= mnuNetzEinfaerbungen_Click;

                    if (mnuNetzShowEinfaerbungen.Checked != isChecked)
                        mnuNetzShowEinfaerbungen.Checked = isChecked;
                
                    btnEinfaerbenAnzeigen.Checked = isChecked;

                    mnuNetzShowEinfaerbungen.Click += mnuNetzEinfaerbungen_Click;
                }

                Cursor = Cursors.WaitCursor;
                
                // The Go view is coloured only when it exists. The EvdaniaView below is always
                // told, so for the non-KOSIM path the layer view carries the colouring.
                if (netzansicht != null)
                {   
                    // netz einfärben  
                    if (isChecked)
                    {
                        netzansicht.SwitchOn_Einfaerbungen();
                    }
                    else
                    {
                        netzansicht.SwitchOff_Einfaerbungen();
                    }
                }

                (ViewerView as EvdaniaView).SetEinfaerbungenVisible(isChecked);

                Cursor = Cursors.Default;
            }
        }
        #endregion

        /// <summary>
        /// Aufruf der Viewer für Massendatenauswertung
        /// </summary>
        private void mnuMassenauswertg_Click(object sender, EventArgs e)
        {
            m_ViewerManager.ShowMassDataAnalysis();
        }

        private void btnPanTool_Click(object sender, EventArgs e)
        {
            // The three tool buttons act as a radio group: each handler unchecks the other two
            // before switching the active view's tool.
            btnToolDefault.Checked = false;
            btnZoomTool.Checked = false;
            btnPanTool.Checked = true;
            if (IsKosimViewer)
            {
                netzansicht.SetToolPan();
            }
            else
            {
                (ViewerView as EvdaniaView).SetPanTool();
            }
        }

        private void btnZoomTool_Click(object sender, EventArgs e)
        {
            btnToolDefault.Checked = false;
            btnZoomTool.Checked = true;
            btnPanTool.Checked = false;
            if (IsKosimViewer)
            {
                netzansicht.SetToolZooming();
            }
            else
            {
                (ViewerView as EvdaniaView).SetZoomTool();
            }
        }

        private void btnToolDefault_Click(object sender, EventArgs e)
        {
            SetViewToolDefault();
        }

        private void SetViewToolDefault()
        {
            btnPanTool.Checked = false;
            btnToolDefault.Checked = true;
            btnZoomTool.Checked = false;
            if (IsKosimViewer)
            {
                netzansicht.SetToolDefault();
            }
            else
            { 
                (ViewerView as EvdaniaView).LayerManager.SetSelectFunction();
            }
        }

        private void btnVorherigeAnsicht_Click(object sender, EventArgs e)
        {
            if (IsKosimViewer)
            {
                // KOSIM keeps its own zoom/scale history in the Go view, while the map control has
                // its own previous/next stack.
                netzansicht.SetLastZoomScaleStatus();
            }
            else
            {
                evdaniaMap1.ZoomToPrevious();
            }
        }

        private void btnNaechsteAnsicht_Click(object sender, EventArgs e)
        {
            if (IsKosimViewer)
            {
                netzansicht.SetNextZoomScaleStatus();
            }
            else
            {
                evdaniaMap1.ZoomToNext();
            }
        }

        private void ZoomSkaleVerlaufListe_Changed(Object sender, EventArgs e)
        {
            // Keeps the back/forward buttons enabled only while the matching history direction has
            // entries. On the non-KOSIM path only the forward button is updated here.
            if (IsKosimViewer)
            {
                btnVorherigeAnsicht.Enabled = !(netzansicht.IsZoomSkaleVerlaufLeer);
                btnNaechsteAnsicht.Enabled = !(netzansicht.IsZoomSkaleVerlaufVorwaertsLeer);
            }
            else
            {
                btnNaechsteAnsicht.Enabled = (ViewerView as EvdaniaView).CanZoomToNext();
            }
        }

        private void btnSynchronisiereNetze_Click(object sender, EventArgs e)
        {
            // Without a Go view nothing is synchronised. Otherwise every loaded database stores
            // the current view of evdaniaMap1, so each one shows this extent when it is switched
            // to.
            if (netzansicht == null)
            {
                return;
            }

            foreach (DatenbankManager db in DatenbankListe)
            {
                db.SaveView(evdaniaMap1);  // das macht die umschalterei die zoomstatus merken lässt
            }
        
            MessageBox.Show(Resources.InfoNetzansichtenSynchronisiert, Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Kontextmenue > Fenster > Alle Fenster schließen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmnuCloseAllWindows_Click(object sender, EventArgs e)
        {
            if (AktuelleDatenbank != null)
            {
                AktuelleDatenbank.CloseAllWindows();
            }
        }

        #region LizenzManager

        private void mnuLizenzassistent_Click(object sender, EventArgs e)
        {
            // The demo state is captured before the assistant opens, so the exit callback can tell
            // whether licensing changed from demo to full.
            warDemo = LizenzManager.Instance.IsDemo;
            LizenzManager.Instance.StartAssistent(new LizenzAssistentImplementation(), ExitLizenzassistent);
        }

        private bool warDemo = false;

        public void ExitLizenzassistent(Object sender, EventArgs args)
        {
            //Neustarten
            if ((LizenzManager.ITWHPROGRAMM == EvdaniaProgram.Hydrax) && warDemo && !LizenzManager.Instance.IsDemo)
            {
                MessageBox.Show(Resources.BitteNeustarten);
            }
        }
        #endregion

        private void problemberichtToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form frmProblembericht = new FrmProblembericht(Evdania.IO.Logger.Log.Filename);
            frmProblembericht.Icon = Icon;
            frmProblembericht.ShowDialog();
        }

        /// <summary>
        /// Das LabelFehlerStatus getDaten info
        /// </summary>
        public void UpdateLabelFehlerStatus()
        {
            // With no database the label is hidden, its image cleared and its tooltip emptied, the
            // same as for the Unbekannt and Ohne states.
            if (AktuelleDatenbank == null)
            {
                lbFehlerStatus.Visible = false;
                lbFehlerStatus.Image = null;

                toolTip1.SetToolTip(lbFehlerStatus, "");

                return;
            }

            switch (AktuelleDatenbank.Fehlerstatus)
            {
                case DatenbankManager.EnumFehlerstatus.Unbekannt:
                    lbFehlerStatus.Visible = false;
                    lbFehlerStatus.Image = null;

                    toolTip1.SetToolTip(lbFehlerStatus, "");

                    break;
                case DatenbankManager.EnumFehlerstatus.Ohne:
                    lbFehlerStatus.Visible = false;
                    lbFehlerStatus.Image = null;

                    toolTip1.SetToolTip(lbFehlerStatus, "");

                    break;

                // The image list holds three images: index 2 is used for errors, 1 for warnings
                // and 0 for OK. Error and warning get a sunken border to look clickable, while OK
                // has none.
                case DatenbankManager.EnumFehlerstatus.Fehler:
                    lbFehlerStatus.Visible = true; 
                    lbFehlerStatus.Image = imageListFehler.Images[2];
                    lbFehlerStatus.BorderStyle = BorderStyle.Fixed3D;

                    toolTip1.SetToolTip(lbFehlerStatus, Resources.ImportErg_Meldungen);

                    break;
                case DatenbankManager.EnumFehlerstatus.Warnung:
                    lbFehlerStatus.Visible = true;
                    lbFehlerStatus.Image = imageListFehler.Images[1];
                    lbFehlerStatus.BorderStyle = BorderStyle.Fixed3D;

                    toolTip1.SetToolTip(lbFehlerStatus, Resources.ImportErg_Meldungen);

                    break;
                case DatenbankManager.EnumFehlerstatus.OK:
                    lbFehlerStatus.Visible = true;
                    lbFehlerStatus.Image = imageListFehler.Images[0];
                    lbFehlerStatus.BorderStyle = BorderStyle.None;

                    toolTip1.SetToolTip(lbFehlerStatus, Resources.ImportErg_KeineMeldungen);

                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Anzahl der Zeilen in der Tabelle MELDUNGEN, -1 wenn nicht ermittelbar
        /// </summary>
        /// <returns></returns>
        private int GetAnzahlDbMeldungen()
        {
            // -1 means "unknown": no database is loaded, or the row count threw. The exception is
            // swallowed so a missing or unreadable table never breaks the caller.
            int rowCount = -1;

            if (AktuelleDatenbank != null)
            {
                try
                {
                    rowCount = AktuelleDatenbank.DB.RowCountTable("MELDUNGEN");
                }
                catch
                {
                }
            }

            return rowCount;
        }       

        /// <summary>
        /// ausgabe der fehlermeldungen im grid
        /// </summary>
        private void lbFehlerStatus_Click(object sender, EventArgs e)
        {
            // The table opens only for a positive count. With no database the count is -1, so
            // AktuelleDatenbank is never dereferenced as null here.
            if (GetAnzahlDbMeldungen() > 0)
            {
                AktuelleDatenbank.ShowTable("MELDUNGEN", Resources.Fehlermeldungen, "Tabelle", null); 
            }
        }

        #region IEvdaniaSucheInNetzansicht

        public Task DoSearchAndSelectInNetzansicht(string suchString)
        {
            // An empty search string does nothing. On the KOSIM path the match is a
            // case-insensitive substring test against each object's tooltip, and only selectable
            // objects are added to the cleared selection.
            if (suchString.Length > 0)
            {
                if (IsKosimViewer)
                {
                    netzansicht.Selection.Clear();
                    string suchStringUpper = suchString.ToUpper();
                    foreach (GoObject goobj in netzansicht.Document)
                    {
                        string tooltip = goobj.GetToolTip(netzansicht);
                        if (!string.IsNullOrEmpty(tooltip) && tooltip.ToUpper().Contains(suchStringUpper) &&
                            NetzansichtView.GetIsSelectable(goobj))
                        {                            
                            netzansicht.Selection.Add(goobj);
                        }
                    }

                    // Resetting lastSelected before zooming makes the first hit the primary
                    // selection, not a position left over from a previous search.
                    if (netzansicht.Selection.Count > 0)
                    {
                        lastSelected = null;
                        DoZoomToNextSelectedObj();
                    }
                }
                else
                {
                    (ViewerView as EvdaniaView).DoSearchAndSelectInNetzansicht(suchString);
                }
            }
            // Work is done synchronously; the completed task only satisfies the interface
            // signature.
            return Task.CompletedTask;
        }

        public Task SelectObject(string objName, string objTyp, int id)
        {
            (ViewerView as EvdaniaView).SelectObject(id);
            return Task.CompletedTask;
        }

        public bool DoSelectDuringGoToElement
        {
            get
            {
                return true; // nicht SelectAndZoomToElement, wäre ein zweimal aus zoomstack pop
            }
        }

        public void DoZoomToNextSelectedObj()
        {
            // Cycles the zoom target through the current selection. Example with selection [A, B,
            // C]: the first call picks the primary, A. The next finds A in the loop and takes the
            // following object, B, then C. After C the loop ends with lastSelected unchanged, so
            // it wraps to the primary. If lastSelected is no longer selected at all, selfound
            // stays true and it also restarts at the primary.
            if (lastSelected == null)
            {
                lastSelected = netzansicht.Selection.Primary;
            }
            else
            {
                var selfound = true;
                var previous = lastSelected;
                foreach (GoObject goobj in netzansicht.Selection)
                {
                    if (!selfound)
                    {
                        lastSelected = goobj;
                        break;
                    }
                    if(goobj == lastSelected)
                    {
                        selfound = false;
                    }
                }
                if (selfound || lastSelected == previous)
                {
                    lastSelected = netzansicht.Selection.Primary;
                }
            }

            if (lastSelected != null)
            {
                // The current scale is kept; the view is only re-centred on the object.
                DoZoomToObj(lastSelected, netzansicht.DocScale);
            }
        }

        private void DoZoomToObj(GoObject goObj, float docScale)
        {
            // The new centre/scale is pushed into the KOSIM zoom history right after the rescale,
            // so the back button can return to the view before the jump.
            netzansicht.RescaleWithCenter(docScale, goObj.Center);
            netzansicht.RememberZoomScaleStatus(false);
        }

        private void netzansichtÜbersicht_MouseUp(object sender, MouseEventArgs e)
        {
            // A pan or zoom made in the overview window is recorded in the zoom history once the
            // mouse is released.
            netzansicht.RememberZoomScaleStatus(false);
        }

        public Task DoZoomToObj(string objName, string objTyp, int id)
        {
            // KOSIM lookup is by name plus type ("Art") over all document objects, and the first
            // match wins. A link whose name or type differs is skipped at once, so links are never
            // tested as IViewerNode. The numeric id is used only on the non-KOSIM path.
            if (IsKosimViewer)
            {
                GoObject goObj = null;
                foreach (GoObject current in netzansicht.Document)
                {
                    if (current is DiagramLink)
                    {
                        var link = current as DiagramLink;

                        if (!link.Name.Equals(objName) || !link.Art.Equals(objTyp))
                        {
                            continue;
                        }

                        goObj = link;
                        break;
                    }

                    if (current is IViewerNode)
                    {
                        var inode = current as IViewerNode;
                        if (inode.Name.Equals(objName) && inode.Art.Equals(objTyp))
                        {
                            goObj = current;
                            break;
                        }
                    }
                }

                if (goObj != null)
                {
                    // A go-to zooms to the configured GeheZuDocScale rather than the current
                    // scale, then selects the object.
                    DoZoomToObj(goObj, GeheZuDocScale);
                    netzansicht.Selection.Select(goObj);
                }
            }
            else
                (ViewerView as EvdaniaView).ZoomToObj(id);

            return Task.CompletedTask;
        }


        /// <summary>
        /// doc scale get/set
        /// </summary>
        public float GeheZuDocScale
        {
            get
            {
                return (float)Netzansicht.Einstellungen.GeheZuDocScale;
            }

            set
            {
                // Only values in (0, 20] are accepted, and others are ignored silently. The value
                // is rounded half-to-even before storing as int: 2.5 becomes 2, 3.5 becomes 4, and
                // 20 stays 20. The settings are saved on every accepted set.
                if (0 < value && 20 >= value)
                {
                    double valueR = Math.Round(value, 0, MidpointRounding.ToEven); 
                    Netzansicht.Einstellungen.GeheZuDocScale = (int)valueR;
                    Netzansicht.Einstellungen.Save();
                }
            }
        }

        public bool HasDocScale
        {
            get
            {
                return true;
            }
        }


        #endregion

        private void mnuExtrasEinstellungen_Click(object sender, EventArgs e)
        {
            Form frm = new FrmEinstellungen();
            frm.Icon = Icon;

            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                // The active database is drawn anew with the new settings; the others are only
                // flagged as changed.
                SetMenueVisibility();
                AktualisiereNetzansicht(true, true, true);

                // mach die änderungen auf den anderen db managern bekannt
                foreach (DatenbankManager db in DatenbankListe)
                {
                    if (db != AktuelleDatenbank)
                    {
                        db.SetSettingsChanged();
                    }
                }
            }
        }

        private void dockTabDiagramm_SizeChanged(object sender, EventArgs e)
        {
            // The diagram dock height is remembered only while docked and non-zero, so auto-hiding
            // or collapsing the tab does not overwrite the stored height.
            if (!dockTabDiagramm.AutoHiding)
            {
                if (dockTabDiagramm.Size.Height > 0)
                { 
                    ViewerManager.Settings.FrmViewerMain.DiagramDockHeight = dockTabDiagramm.Size.Height;
                }
            }
        }

        /// <summary>
        /// das aktuell im viewerim clipboard ablegen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuNetzansichtKopieren_Click(object sender, EventArgs e)
        {
            (ViewerView as EvdaniaView).SaveToClipboard();
        }

        private void netzansicht_ViewToolStarted(IGoTool sender, EventArgs e)
        {
        }

        private void netzansicht_ViewToolStopped(IGoTool sender, EventArgs e)
        {
        }

        #region interface impl

        #region IDockPageContainer
        public Form CurrentForm { set; get; }

        public C1CommandDock DockBottom
        {
            get
            {
                return dockBottom;
            }
        }

        public C1DockingTab DockTabVorlage
        {
            get { return dockTabVorlage; }
        }

        public int SettingsDiagramDockHeight
        {
            get
            {
                return ViewerManager.Settings.FrmViewerMain.DiagramDockHeight;
            }
        }

        public bool SettingsMultipleDockingDialogs
        {
            get
            {
                return ViewerManager.Settings.FrmViewerMain.MultipleDockingDialogs;
            }
        }

        public bool SettingsShowMenueAktion { get { return true; } }

        public object WindowIcon
        {
            get
            {
                return Icon;
            }
        }
        #endregion

        #region IFrmMain
        public void AddWindow(IUcManager ucManager)
        {
            ViewerManager.Manager.AddWindow(ucManager);
        }

        public void RemoveWindow(IUcManager ucManager)
        {
            ViewerManager.Manager.RemoveWindow(ucManager);
        }

        public string ActiveDatabase
        {
            get { return m_ViewerManager.ActiveDatabase; }
        }
        #endregion

        public bool IsZoomToolOn
        {
            get
            {
                return btnZoomTool.Checked;
            }
        }

        private void mnuMaximalauswrtg_Click(object sender, EventArgs e)
        {
            m_ViewerManager.ShowMaximumDataAnalysis();
        }

        /// <summary>
        /// Aufruf der Viewer für Ergebnisvergleich
        /// </summary>
        private void mnuErgebnisvergleich_Click(object sender, EventArgs e)
        {
            m_ViewerManager.ShowErgebnisvergleich();
        }
        #endregion

        /// <summary>
        /// Extra-Menü wird aufgeklappt.
        /// </summary>
        private void mnuExtras_DropDownOpening(object sender, EventArgs e)
        {
            // SQL and animation are enabled only for an open current database. The SQL click
            // handler relies on this and calls AktuelleDatenbank without a null check.
            if (AktuelleDatenbank == null || !AktuelleDatenbank.IsOpen)
            {
                mnuSQL.Enabled = false;
                mnuAnimation.Enabled = false;
            }
            else
            {
                mnuSQL.Enabled = true;
                mnuAnimation.Enabled = true;
            }
        }

        /// <summary>
        /// Relektüre über SQL-Eingabe.
        /// </summary>
        private void mnuSQL_Click(object sender, EventArgs e)
        {
            AktuelleDatenbank.ShowSqlDialog();
        }

        /// <summary>
        /// Anzeige Animationsdialog.
        /// </summary>
        private void mnuAnimation_Click(object sender, EventArgs e)
        {
            FrmAnimation.ShowInstance();
        }

        private void dockSide_ControlAdded(object sender, ControlEventArgs e)
        {
            // The side dock may float as soon as it holds anything other than the tree tab.
            if (e.Control != dockTabTree)
            {
                dockSide.AllowFloat = true;
            }
        }

        private void dockSide_ControlRemoved(object sender, ControlEventArgs e)
        {
            // Floating stays allowed while any control other than dockTabTree remains. It is
            // turned off only when the tree tab is the sole control or the dock is empty.
            foreach (Control control in dockSide.Controls)
            {
                if (control != dockTabTree)
                {
                    return;
                }
            }
            dockSide.AllowFloat = false;
        }

        /// <summary>
        /// Modellvergleich
        /// </summary>
        private void mnuModelvergleich_Click(object sender, EventArgs e)
        {
            m_ViewerManager.ShowModelvergleich();
        }

        /// <summary>
        /// Nach der Änderung eines Gruppenfilters ---> Filtern
        /// </summary>
        public void SetGruppenfilter()
        {
            if (netzansicht == null)
            {
                return;
            }

            using (new WaitCursorHelper())
            {
                string gruppe = _ucGruppenfilter.AusgewaehlteGruppe;

                // An empty selection clears the filter. The null group list passed on below then
                // tells both views to drop the group filtering.
                if (String.IsNullOrEmpty(gruppe))
                {
                    AktuellerGruppenfilter = null;
                }
                else
                {
                    AktuellerGruppenfilter = new Gruppenfilter { Gruppe = gruppe, Invers = _ucGruppenfilter.InversFiltern };
                }

                //Gruppenzuordungsliste holen
                GruppenzuordnungsListe gztmp = null;

                if (!String.IsNullOrEmpty(gruppe))
                {
                    gztmp = AktuelleDatenbank.DB.Gruppen.GetGruppe(gruppe);
                }
                //jetzt das filtern
                bool Inverse = _ucGruppenfilter.InversFiltern;

                // The Go view and the layer manager are filtered with the same group list and
                // inverse flag, so both renderings show the same subset.
                netzansicht.ShowGruppe(gztmp, Inverse);

                var mz = (ViewerView as EvdaniaView).LayerManager as ViewerLayerManager;
                mz.FilterByGroup(gztmp, Inverse);
            }
        }

        private void UpdateStatusbarInfos()
        {
            // A database counts as loaded only when the manager has a current database and a
            // non-empty active name. Otherwise every status label is cleared and hidden.
            if (ViewerManager.Manager.AktuelleDatenbank != null && !String.IsNullOrEmpty(ViewerManager.Manager.ActiveDatabase))
            {
                lblDateidatum.Text = AktuelleDatenbank.LblDateidatum;
                lblDateidatum.Visible = true;

                lblDateityp.Text = AktuelleDatenbank.LblDateityp;

                lblAnzahl.Text = "";

                // The coordinate-system picker is shown and usable. The flood-event picker is
                // shown but always disabled here.
                btnPickKBS.Visible = true;
                btnPickKBS.Enabled = true;                     
                btnPickHBS.Visible = true;          
                btnPickHBS.Enabled = false;     
            }
            else
            {
                lblDateidatum.Text = String.Empty;
                lblDateidatum.Visible = false;

                lblDateityp.Text = String.Empty;

                lblAnzahl.Text = String.Empty;

                btnPickKBS.Visible = false;
                btnPickKBS.Enabled = false;               
                btnPickHBS.Visible = false;
            }

            // These three updaters run in both branches, since each one handles the no-database
            // case itself.
            UdpateDocScaleInfo();
            UpdateAngezeigtesKBS();
            UpdateAngezeigtesHBS();
        }

        /// <summary>
        /// aus myApp neu
        /// </summary>
        protected void UpdateBerichteMenue()
        {
            // The reports menu is rebuilt from scratch on each call, with one entry per loaded
            // database and, under it, one entry per evaluation mode.
            mnuBerichtev2.DropDownItems.Clear();

            // jeder DatenbankManager/OderFenster bekommt ein Menü
            ViewerManager.Manager.DatenbankListe.ForEach((DatenbankManager ent) =>
            {
                ToolStripMenuItem mnuItem = new ToolStripMenuItem();
                mnuItem.Text = ent.Basename;
                mnuItem.ToolTipText = ent.Dateiname;
                // The database and mode objects are stored in Tag so the sub-item click handler
                // can recover both. The mode comes from the clicked item, the database from its
                // OwnerItem.
                mnuItem.Tag = ent;

                mnuBerichtev2.DropDownItems.Add(mnuItem);

                // alle auswertemodi hängen dran
                ent.ViewModi.ForEach((ViewModus modus) =>
                {
                    var mi = new ToolStripMenuItem();
                    mi.Text = modus.Programmname + "-" + Resources.BerichtAufrufenSuffix;
                    mi.Tag = modus;

                    mnuItem.DropDownItems.Add(mi);

                    mi.Click += new EventHandler(BerichteSubItem_Click);
                });
            });
        }

        private void BerichteSubItem_Click(object sender, EventArgs e)
        {
            var modus = (sender as ToolStripMenuItem).Tag as ViewModus;
            var db = (sender as ToolStripMenuItem).OwnerItem.Tag as DatenbankManager;

            m_ViewerManager.ShowReportAssistant(db, modus);
        }

        /// <summary>
        /// aus myApp neu, Zoommaßstab in der statusleiste aktualisieren
        /// </summary>
        public void UdpateDocScaleInfo()
        {
            if (ViewerManager.Manager.AktuelleDatenbank != null && !String.IsNullOrEmpty(ViewerManager.Manager.ActiveDatabase))
            {
                lblDocScale.Visible = true;

                if (IsKosimViewer)
                {
                    // "N" formats with group separators and two decimals in the current culture,
                    // for example a scale of 1234.5 shows as 1,234.50 in en-US.
                    txtboxDocScale.Text = netzansicht.GetCurrentDocScale().ToString("N");
                }
                else
                {
                    txtboxDocScale.Text = (ViewerView as EvdaniaView).DocScale.ToString("N");
                }
            }
            else
            {
                lblDocScale.Visible = false;
                txtboxDocScale.Text = String.Empty;
            }
        }

        /// <summary>
        /// aus myApp neu, kbs einblenden
        /// </summary>
        public void UpdateAngezeigtesKBS()
        {
            // The coordinate system is shown only for the non-KOSIM view with a loaded database,
            // using its authority code. Every other case shows the "not set" text.
            if (!IsKosimViewer && ViewerManager.Manager.AktuelleDatenbank != null && !String.IsNullOrEmpty(ViewerManager.Manager.ActiveDatabase))
            {
                if ((ViewerView as EvdaniaView).KBS != null)
                {
                    btnPickKBS.Text = string.Format(Resources.KBSStatusSet, (ViewerView as EvdaniaView).KBS.AuthorityCode);
                }
                else
                {
                    btnPickKBS.Text = Resources.KBSStatusNull;
                }
            }
            else
            {
                btnPickKBS.Text = Resources.KBSStatusNull;
            }
        }

        /// <summary>
        /// aus myApp neu, das aktuell angezeigte hochwasserereignis in der statusleiste aktualisieren
        /// </summary>
        public void UpdateAngezeigtesHBS()
        {
            if (!IsKosimViewer && ViewerManager.Manager.AktuelleDatenbank != null && !String.IsNullOrEmpty(ViewerManager.Manager.ActiveDatabase))
            {
                // An EHbs.undefiniert value is shown as "not set". Otherwise the event name comes
                // from the view manager cast to EvdaniaView.
                if (ViewerManager.Manager.ViewManager.HBS != EHbs.undefiniert)
                {
                    btnPickHBS.Text = string.Format(Resources.HBSStatusSet, ((EvdaniaView)ViewerManager.Manager.ViewManager).HBS.ToString());
                }
                else
                {
                    btnPickHBS.Text = Resources.HBSStatusNull;
                }
            }
            else
            {
                btnPickHBS.Text = Resources.HBSStatusNull;
            }
        }

        private void mnuHelpDokumentation_Click(object sender, EventArgs e)
        {
            HelperClassGeneral.ShowDokumentation(false);
        }

        private void mnuHelp_Click(object sender, EventArgs e)
        {
            // Under the KOSIM program the help menu's info entries get the KOSIM image each time
            // the Help menu is clicked.
            if (LizenzManager.ITWHPROGRAMM == EvdaniaProgram.Kosim) // kosim
            {
                mnuHelpInfo.Image = Resources.KosimVBMP;
                mnuHilfeInfoÜberHEv2.Image = Resources.KosimVBMP;
            }
        }

        /// <summary>
        /// im auf-zu-modus nur 90% des hauptfensters, wenn es breiter wird wieder zurücksetzen
        /// </summary>
        private void dockSide_Resize(object sender, EventArgs e)
        {
            // The side dock is capped at 90% of the form width. Example: with a 1000 px wide form,
            // a dock dragged to 950 px is set back to 900 px, and anything up to 900 px is left
            // alone.
            if (dockSide.Width > Convert.ToInt32((this.Width) * 0.9))
            {
                dockSide.Size = new Size(Convert.ToInt32((this.Width) * 0.9), dockSide.Size.Height);
            }
        }

        /// <summary>
        /// netzansicht drucken
        /// </summary>
        private void mnuNetzansichtDrucken_Click(object sender, EventArgs e)
        {
            (ViewerView as EvdaniaView).PrintMap();
        }
    }
}
