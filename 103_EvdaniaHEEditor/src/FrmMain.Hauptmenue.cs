/*
 * Main window menu and toolbar handlers for the editor. Most click handlers hand the event
 * straight to the shared `starter` object. Others act on the loaded model (`ExtranSystem`) and the
 * network view (`Netzansicht`/`editorView`): they add WMS basemaps, import WFS features as map
 * layers, or refit the view. The form shows one of two parallel main menus, the classic
 * `menuStripMain` or `menuStripMainV2`, chosen by an editor setting. Handlers with twin menu items
 * check `menuStripMain.Visible` to decide which set of check states to read. While a model is
 * loaded, the form listens for deleted entities so the display profile list and the group filter
 * stay consistent with the model.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DotSpatial.Controls;
using DotSpatial.Data;
using NetTopologySuite.Geometries;
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gis.Base;
using Evdania.Gis.Editor;
using Evdania.Gis.UI;
using Evdania.Gis.WFSClient;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using Evdania.HE_Editor.Core;
using Evdania.ProgramManagement;
using Point = System.Drawing.Point;
using HelperClass = Evdania.HE_Editor.Core.HelperClass;

namespace Evdania.HE_Editor
{
    public partial class FrmMain : FrmBasis, INetzansichtOwner, IEvdaniaSucheInNetzansicht, INetzansichtGruppe, INetzansichtULF, INetzansichtOwnerEditor,
                                INetzansichtOwnerEditorEinstellungen, IFrmEditorMain_Ext, IFrmEditorMain, IAcad_GetCoords, IGoDia_GetCoords, IGetClickCoords, IDockPageContainer,
                                HEManagerInterface.IFrmMain, IMainFormUpdateInfo, IEvdaniaShowObjDialog
    {
        /// <summary>
        /// Adds a new basemap entry of the given provider type to the model. It does nothing when
        /// the model is not an `ExtranSystem`, and it shows an error and stops when the model has
        /// no coordinate reference system. Each call creates a new basemap with a fresh GUID string
        /// as `Tag`, so adding the same provider twice gives two entries with distinct tags.
        /// </summary>
        private void CreateAddWMS(EEvdaniaBasemapType wmsType)
        {
            var extranSystem = ExtranSystem as ExtranSystem;
            if (extranSystem == null)
                return;

            if (extranSystem.Koordinatenbezugssystem == null)
            {
                MessageBox.Show(Gis.WFSClient.Properties.Resources.FehlerBasemapHinzuKBSFehlt);
                return;
            }

            BasemapDO basemap = new BasemapDO() {  ProviderType = wmsType, Tag = Guid.NewGuid().ToString() };
            // The closure captures this model and this basemap, so the basemap can later remove
            // itself from the same model it was added to.
            basemap.DeleteSelf = () => extranSystem.Delete(basemap);
            ExtranSystem.AddNew(basemap);
        }
        /// <summary>
        /// Scans the status strip for hosted controls of type
        /// `WMSAttributionAndStatusToolStripItem` and keeps the last one found. If there is none,
        /// the call has no effect.
        /// </summary>
        private void ShowProgression(bool inProgress, string attribText1, string attribText2)
        {
            WMSAttributionAndStatusToolStripItem wmsAttributionAndStatusControl = null;
            foreach (var o in toolStripStatusView.Items)
            {
                var tshc = o as ToolStripControlHost;
                if (tshc != null && tshc.Control is WMSAttributionAndStatusToolStripItem)
                {
                    wmsAttributionAndStatusControl = (WMSAttributionAndStatusToolStripItem)tshc.Control;
                }
            }
            if (wmsAttributionAndStatusControl == null)
                return;
            // The call may arrive from a non-UI thread, and Windows Forms controls may only be
            // changed on the thread that created them, so the setter is marshalled with `Invoke`
            // when needed.
            if (InvokeRequired)
                Invoke(new MethodInvoker(() => { wmsAttributionAndStatusControl.HasProgressbar = inProgress; }));
            else
                wmsAttributionAndStatusControl.HasProgressbar = inProgress;
        }

        /// <summary>
        ///   Klickevent zum Hinzufügen eines WFS-Plugins.
        /// </summary>
        /// <param name = "sender">Auslöser des Klicks</param>
        /// <param name = "e">Eventparameter</param>
        private void wFSFeatureabrufToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same precondition as `CreateAddWMS`: the model must be an `ExtranSystem` that has a
            // coordinate reference system before a WFS query is offered.
            ExtranSystem extranSystem = ExtranSystem as ExtranSystem;
            if (extranSystem == null)
                return;

            if (extranSystem.Koordinatenbezugssystem == null)
            {
                MessageBox.Show(Gis.WFSClient.Properties.Resources.FehlerBasemapHinzuKBSFehlt);
                return;
            }

            // The request area is the model extent widened by 500 map units on every side, so
            // features just outside the outermost model objects are included. For example, X
            // 1000..2000 and Y 300..900 become X 500..2500 and Y -200..1400.
            var projection = map.Projection;
            var modelExtent = Netzansicht.ModelExtents;

            modelExtent.MaxX += 500;
            modelExtent.MaxY += 500;
            modelExtent.MinX -= 500;
            modelExtent.MinY -= 500;
            WfsPlugin plugin = new WfsPlugin(projection, modelExtent);
            // The handler is attached before the dialog is shown, so data delivered once the user
            // confirms the server parameters reaches `WfsPluginOnWfsDataAvailable`.
            plugin.WfsDataAvailable += WfsPluginOnWfsDataAvailable;
            plugin.ShowWFSServerParametersDialog();
        }
        /// <summary>
        /// Wraps a received WFS feature set in a DotSpatial layer matching its geometry type:
        /// polygon, line or point. Any other feature type leaves `shapeLayer` null, and the data is
        /// dropped without a message.
        /// </summary>
        private void WfsPluginOnWfsDataAvailable(object sender, WfsFeatureSetReceivedEventArgs e)
        {
            EvdaniaShapeLayer shapeLayer = null;

            switch (e.FeatureSet.FeatureType)
            {
                case FeatureType.Polygon:
                    shapeLayer = new EvdaniaShapeLayer(new MapPolygonLayer(e.FeatureSet), -1, e.QuellKennung);
                    break;
                case FeatureType.Line:
                    shapeLayer = new EvdaniaShapeLayer(new MapLineLayer(e.FeatureSet), -1, e.QuellKennung);
                    break;
                case FeatureType.Point:
                    shapeLayer = new EvdaniaShapeLayer(new MapPointLayer(e.FeatureSet), -1, e.QuellKennung);
                    break;
            }

            if (shapeLayer == null)
                return;

            // The legend shows the WFS type name of the data. The layer is registered with the
            // layer manager before the delegate is set on it, and the map is redrawn last so the
            // new layer appears at once.
            shapeLayer.Layer.LegendText = e.TypeName;
            var lm = Netzansicht?.LayerManager;
            lm.AddShapeLayer(shapeLayer);
            lm.SetDatenuebernahmeDelegate(shapeLayer);
            map.Refresh();
        }

        /// <summary>
        /// Forwards the menu click unchanged to the starter.
        /// </summary>
        private void aufzählungenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            starter.mnuHelpShowEnumerations_Click(sender, e);
        }

        /// <summary>
        /// Returns true for every type derived from `ElementDO` and for exactly five further types.
        /// `ElementDO` itself is excluded, because `IsSubclassOf` is false for the type itself.
        /// Subclasses of the five listed types are also excluded, because those are compared with
        /// `==`.
        /// </summary>
        public bool IsNetzansichtObjekt(Type type)
        {
            return (type.IsSubclassOf(typeof(ElementDO)) || type == typeof(AussengebietDO)
                    || type == typeof(FlaecheDO) || type == typeof(GipsEinzugsflaecheDO) || type == typeof(RegenschreiberDO) || type == typeof(NotizDO));
        }

        /// <summary>
        /// Each read refreshes the provider's model reference to the currently loaded
        /// `ExtranSystem` before returning it, so after opening another file the provider works on
        /// the new model without being set again.
        /// </summary>
        public Evdania.Gui.Forms.IAuswahlAktionProvider AuswahlAktionenTabelle
        {
            set
            {
                auswahlAktionProvider = value;
            }
            get
            {
                ((HE_Editor.Core.AuswahlAktionTabelleProvider)auswahlAktionProvider).ExtranSystem = (ExtranSystem)this.ExtranSystem;
                return auswahlAktionProvider;
            }
        }

        /// <summary>
        /// Thin pass-throughs to the network view, so callers outside the form can set the visible
        /// area or highlight a polygon.
        /// </summary>
        public void SetViewExtent(DotSpatial.Data.Extent extent)
        {
            Netzansicht.ViewExtents = extent;
        }

        public void HighlightArea(Polygon polygon)
        {
            Netzansicht.HighlightArea(polygon);
        }

        /// <summary>
        /// Runs on the background worker's thread, not the UI thread, so the copy does not block
        /// the window.
        /// </summary>
        private void bgWorkerCopyUnzipBeispieldaten_DoWork(object sender, DoWorkEventArgs e)
        {
            HelperClass.CopyExampleFilesOnce(false);
        }

        /// <summary>
        /// Shift+F6 zooms out. F6 with no modifier, or with any modifier set that lacks Shift
        /// (Ctrl+F6 for example), fits the view to the map groups. It uses the same arguments as
        /// the middle-button double click, so both gestures give the same view.
        /// </summary>
        private void FrmMain_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F6 && map != null)
            {
                if ((e.Modifiers & Keys.Shift) != 0)
                {
                    map.ZoomOut();
                }
                else
                {
                    editorView.LayerManager.ZoomFitMapGroups(true, true, true, true, false, 30);
                }
            }
        }

        private void mnuNetzansichtDarstellungsprofile_Click(object sender, EventArgs e)
        {
            starter.mnuObjektDialog_Click(sender, e);
        }

        /// <summary>
        /// Moves keyboard focus to the classic main menu whenever a menu is activated.
        /// </summary>
        private void menuStrip1_MenuActivate(object sender, EventArgs e)
        {
            this.menuStripMain.Focus();
        }

        #region -- Event Handler  --

        /// <summary>
        /// Subscribes to deletions in the current model. Call it once per loaded model: a second
        /// call adds the handler again, and each deletion would then be processed twice.
        /// </summary>
        private void RegisterExtranSystemEventHandlers()
        {
            if (this.ExtranSystem == null)
                return;

            this.ExtranSystem.DeletedEntity += ExtranSystemOnDeletedEntity;
        }

        /// <summary>
        /// Counterpart to the registration. Removing a handler that was never added is a no-op in
        /// C#, so this may run even if registration did not happen.
        /// </summary>
        private void UnregisterExtranSystemEventHandler()
        {
            if (this.ExtranSystem == null)
                return;

            this.ExtranSystem.DeletedEntity -= ExtranSystemOnDeletedEntity;
        }

        /// <summary>
        /// Runs for every deleted entity id. Every combo box item is expected to be a
        /// `DarstellungsprofilComboboxItem` wrapping a `DarstellungsprofilDoWrapper`, since the
        /// chain dereferences both casts. If the id belongs to a listed display profile, the
        /// current profile is reinitialised and the list is rebuilt. Independently of that, if the
        /// id is the group behind the active group filter, the filter is removed, so one id can
        /// trigger both.
        /// </summary>
        private void ExtranSystemOnDeletedEntity(object sender, int id)
        {
            if (_cbWrapperDarstellungsProfile.Items.Cast<object>()
                .Select(item => item as DarstellungsprofilComboboxItem)
                .Select(item => item.Value as DarstellungsprofilDoWrapper)
                .Any(d => d.InternesDarstellungsprofil.Id == id))
            {
                InitAktuellesDarstellungsprofil();
                UpdateDarstellungsprofile();
            }

            if (AktuellerGruppenfilter != null && id == AktuellerGruppenfilter.Gruppe.Id)
            {
                RemoveGruppenfilter();
            }
        }

        /// <summary>
        /// Unsubscribes from the model before disposing anything, so later deletions in the model
        /// no longer call into this form. This runs whether `disposing` is true or false.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            UnregisterExtranSystemEventHandler();

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// Passes a null sender and fresh `EventArgs` rather than the menu's own arguments.
        /// </summary>
        private void eZGToolStripMenuItem_Click(object sender, EventArgs e)
        {
            starter.mnuAssistentSubGraph(null, new EventArgs());
        }

        private void mnuFileExportIsy2017_Click(object sender, EventArgs e)
        {
            starter.mnuFileExportIsy2017_Click(sender, e);
        }

        private void mnuAssistentGrobnetz_Click(object sender, EventArgs e)
        {
            starter.mnuAssistentGrobnetz(sender, e);
        }

        private void mnuHilfeYoutube_Click(object sender, EventArgs e)
        {
            starter.mnuHilfeYoutube_Click(sender, e);
        }

        private void mnuHilfeFAQ_Click(object sender, EventArgs e)
        {
            starter.mnuHilfeFAQ_Click(sender, e);
        }

        /// <summary>
        /// Circles and rectangles are mutually exclusive: checking one clears the other. The second
        /// argument follows this item's check state. The third is the inverse of the "with
        /// geometry" option, and the fourth passes the "without outflow" highlight option directly.
        /// The classic and V2 menus hold separate items, and the visible menu decides which set of
        /// check states is read.
        /// </summary>
        private void alsKreiseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (menuStripMain.Visible)
            {
                if (alsKreiseToolStripMenuItem.Checked)
                {
                    alsRechteckeToolStripMenuItem.Checked = false;
                    this.ShowFlaechenplan(EFlaechenplanTyp.Tortendiagramme, true, !flaechenMitGeometrieToolStripMenuItem.Checked, flaechenOhneAbflussHervorhebenToolStripMenuItem.Checked);
                }
                else
                {
                    this.ShowFlaechenplan(EFlaechenplanTyp.Tortendiagramme, false, !flaechenMitGeometrieToolStripMenuItem.Checked, flaechenOhneAbflussHervorhebenToolStripMenuItem.Checked);
                }
            }
            else
            {
                if (mnuFlaechenzuordnungalsKreisev2.Checked)
                {
                    mnuFlaechenzuordnungalsRechteckev2.Checked = false;
                    this.ShowFlaechenplan(EFlaechenplanTyp.Tortendiagramme, true, !mnuFlaechenzuordnungFlaechenmitGeometriev2.Checked, mnuFlaechenzuordnungFlaechenohneAbflussv2.Checked);
                }
                else
                {
                    this.ShowFlaechenplan(EFlaechenplanTyp.Tortendiagramme, false, !mnuFlaechenzuordnungFlaechenmitGeometriev2.Checked, mnuFlaechenzuordnungFlaechenohneAbflussv2.Checked);
                }
            }
        }

        /// <summary>
        /// Mirror of the circle handler for the rectangle display. Checking it clears the circle
        /// item in the same menu set.
        /// </summary>
        private void alsRechteckeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (menuStripMain.Visible)
            {
                if (alsRechteckeToolStripMenuItem.Checked)
                {
                    alsKreiseToolStripMenuItem.Checked = false;
                    this.ShowFlaechenplan(EFlaechenplanTyp.Rechtecke, true, !flaechenMitGeometrieToolStripMenuItem.Checked, flaechenOhneAbflussHervorhebenToolStripMenuItem.Checked);
                }
                else
                {
                    this.ShowFlaechenplan(EFlaechenplanTyp.Rechtecke, false, !flaechenMitGeometrieToolStripMenuItem.Checked, flaechenOhneAbflussHervorhebenToolStripMenuItem.Checked);
                }
            }
            else
            {
                if (mnuFlaechenzuordnungalsRechteckev2.Checked)
                {
                    mnuFlaechenzuordnungalsKreisev2.Checked = false;
                    this.ShowFlaechenplan(EFlaechenplanTyp.Rechtecke, true, !mnuFlaechenzuordnungFlaechenmitGeometriev2.Checked, mnuFlaechenzuordnungFlaechenohneAbflussv2.Checked);
                }
                else
                {
                    this.ShowFlaechenplan(EFlaechenplanTyp.Rechtecke, false, !mnuFlaechenzuordnungFlaechenmitGeometriev2.Checked, mnuFlaechenzuordnungFlaechenohneAbflussv2.Checked);
                }
            }
        }
        /// <summary>
        /// Reapplies the plan after an option changed, using the display type currently checked.
        /// Rectangles win if both are checked; if neither is checked, nothing is shown or hidden.
        /// </summary>
        private void flaechenplanSettings_Click(object sender, EventArgs e)
        {
            if (menuStripMain.Visible)
            {
                if (alsRechteckeToolStripMenuItem.Checked)
                {
                    this.ShowFlaechenplan(EFlaechenplanTyp.Rechtecke, true, !flaechenMitGeometrieToolStripMenuItem.Checked, flaechenOhneAbflussHervorhebenToolStripMenuItem.Checked);
                }
                else if (alsKreiseToolStripMenuItem.Checked)
                {
                    this.ShowFlaechenplan(EFlaechenplanTyp.Tortendiagramme, true, !flaechenMitGeometrieToolStripMenuItem.Checked, flaechenOhneAbflussHervorhebenToolStripMenuItem.Checked);
                }
            }
            else
            {
                if (mnuFlaechenzuordnungalsRechteckev2.Checked)
                {
                    this.ShowFlaechenplan(EFlaechenplanTyp.Rechtecke, true, !mnuFlaechenzuordnungFlaechenmitGeometriev2.Checked, mnuFlaechenzuordnungFlaechenohneAbflussv2.Checked);
                }
                else if (mnuFlaechenzuordnungalsKreisev2.Checked)
                {
                    this.ShowFlaechenplan(EFlaechenplanTyp.Tortendiagramme, true, !mnuFlaechenzuordnungFlaechenmitGeometriev2.Checked, mnuFlaechenzuordnungFlaechenohneAbflussv2.Checked);
                }
            }
        }

        private void mnuFileExportKosim_Click(object sender, EventArgs e)
        {
            starter.mnuFileExportKosim_Click(sender, e);
        }

        /// <summary>
        /// Empty click handler, so clicking the top-level item itself has no effect.
        /// </summary>
        private void mnuNetzansicht_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Before the items are seen, line breaks in this menu's texts are replaced, so entries
        /// that carry wrapped captions display on one line.
        /// </summary>
        private void mnuNetzansicht_DropDownOpened(object sender, EventArgs e)
        {
            if (sender is ToolStripMenuItem)
            {
                RemoveNewLineFromMenutext(sender as ToolStripMenuItem);
            }
        }
        /// <summary>
        /// Recursively replaces every `Environment.NewLine` with a space in the item and all nested
        /// menu items. Separators and other non-menu items are skipped. For example,
        /// "Flächen\r\nanzeigen" becomes "Flächen anzeigen". Once a text is converted, `Contains`
        /// is false, so opening the menu again changes nothing.
        /// </summary>
        private void RemoveNewLineFromMenutext(ToolStripMenuItem tsi)
        {
            if (tsi.Text.Contains(Environment.NewLine))
            {
                tsi.Text = tsi.Text.Replace(Environment.NewLine, " ");
            }

            foreach (var si in tsi.DropDownItems)
            {
                if (si is ToolStripMenuItem) { RemoveNewLineFromMenutext(si as ToolStripMenuItem); }
            }
        }

        private void mnuAssistenten_DropDownOpening(object sender, EventArgs e)
        {
            if (sender is ToolStripMenuItem)
            {
                RemoveNewLineFromMenutext(sender as ToolStripMenuItem);
            }
        }

        /// <summary>
        /// Exactly one of the two main menus is shown, chosen by the `HE7Menue` setting, and
        /// `Enabled` mirrors `Visible` so the hidden menu is also disabled. The zoom/pan toolbar is
        /// always visible. Layout is suspended so the container recomputes positions once, at
        /// `ResumeLayout`, instead of after every change.
        /// </summary>
        public void SetMainMenuStrip()
        {
            toolStripContainer1.SuspendLayout();
            menuStripMain.Visible = editorEinstellungen.Eingaben.HE7Menue;
            menuStripMain.Enabled = menuStripMain.Visible;

            menuStripMainV2.Visible = !editorEinstellungen.Eingaben.HE7Menue;
            menuStripMainV2.Enabled = menuStripMainV2.Visible;

            toolStripZoomPanV2.Visible = true;

            menuStripObjekte.Visible = EditorEinstellungen.ShowMenueFuerObjekte;

            // Called after visibility is set, so the flag reflects the menu that is actually
            // shown.
            SetMenuAndToolbarPosition(menuStripMain.Visible);


            toolStripContainer1.ResumeLayout();
        }

        /// <summary>
        /// Stacks the strips from the top (y = 0): the chosen main menu first, then the object menu
        /// when it is visible. In V2 mode the zoom/pan toolbar follows. Example: with a V2 strip 24
        /// pixels high and the object menu visible, the object menu sits at y 24 and the toolbar at
        /// y 48. In classic mode the toolbar is not repositioned.
        /// </summary>
        private void SetMenuAndToolbarPosition(bool bAlt)
        {
            if (bAlt)
            {
                this.menuStripMain.Location = new Point(0, 0);
                int iPosPosY = this.menuStripMain.Height;
                if (this.menuStripObjekte.Visible)
                {
                    this.menuStripObjekte.Location = new Point(0, iPosPosY);
                    iPosPosY = iPosPosY + menuStripMainV2.Height;
                }
            }
            else
            {
                this.menuStripMainV2.Location = new Point(0, 0);
                int iPosPosY = this.menuStripMainV2.Height;
                if (this.menuStripObjekte.Visible)
                {
                    this.menuStripObjekte.Location = new Point(0, iPosPosY);
                    iPosPosY = iPosPosY + menuStripMainV2.Height;
                }
                this.toolStripZoomPanV2.Location = new Point(0, iPosPosY);
            }
        }

        private void mnuFileImportNotizen(object sender, EventArgs e)
        {
            starter.mnuFileImportNotes_Click(sender, e);
        }

        private void mnuFileExportNotizen_Click(object sender, EventArgs e)
        {
            starter.mnuFileExportNotes_Click(sender, e);
        }

        /// <summary>
        /// The "further notes" export uses the same starter routine as the ordinary notes export.
        /// </summary>
        private void mnuExportWeitereNotizen_Click(object sender, EventArgs e)
        {
            starter.mnuFileExportNotes_Click(sender, e);
        }

        /// <summary>
        /// Clears the current selection in the network view.
        /// </summary>
        private void btnUnselectV2_Click(object sender, EventArgs e)
        {
            this.editorView.NetzansichtClearSelection();
        }

        /// <summary>
        /// Builds the group filter control, bound to the button's dropdown, and forwards its
        /// "apply" and "remove" events to the form's filter methods. Call it before the dropdown
        /// first opens, because `UpdateGroupFilterCombo` uses `_ucGruppenfilter`.
        /// </summary>
        private void InitGruppenfilter()
        {
            _ucGruppenfilter = new UCGruppenfilter(btnGruppenfilter.DropDown);
            _ucGruppenfilter.GruppenfilterAngewendet += UcGruppenfilter_GruppenfilterAngewendet;
            _ucGruppenfilter.GruppenfilterEntfernt += UcGruppenfilter_GruppenfilterEntfernt;
            // To avoid redraws for every modiified group, remove all items except the visible dropdown
            this.btnGruppenfilter.DropDownItems.Clear();
            this.btnGruppenfilter.DropDownItems.Add(new ToolStripControlHost(_ucGruppenfilter));
        }

        private void UcGruppenfilter_GruppenfilterEntfernt(object sender, UCGruppenfilter.GruppenfilterEntferntEventArgs e)
        {
            RemoveGruppenfilter();
        }
        /// <summary>
        /// Passes on both the chosen group and whether the filter is inverted.
        /// </summary>
        private void UcGruppenfilter_GruppenfilterAngewendet(object sender, UCGruppenfilter.GruppenfilterAngewendetEventArgs e)
        {
            SetGruppenfilter(e.AusgewaehlteGruppe, e.InversFiltern);
        }
        /// <summary>
        /// Refreshes the group list each time the dropdown opens, so groups created or renamed
        /// since the last opening appear.
        /// </summary>
        private void btnGruppenfilter_DropDownOpening(object sender, EventArgs e)
        {
            UpdateGroupFilterCombo();
        }

        /// <summary>
        /// Without a loaded model it returns early and the control keeps its previous list. Only
        /// group names are handed to the control, in the order the model enumerates them.
        /// </summary>
        private void UpdateGroupFilterCombo()
        {
            if (ExtranSystem == null) { return; }

            _ucGruppenfilter.SetGruppen(ExtranSystem.GetEnum<GruppeDO>().Select(g => g.Name));
            _ucGruppenfilter.OnOpening();
        }

        private void mnuNotizenExportv2_Click(object sender, EventArgs e)
        {
            starter.mnuFileExportNotes_Click(sender, e);
        }
        private void mnuNotizenImportv2_Click(object sender, EventArgs e)
        {
            starter.mnuFileImportNotes_Click(sender, e);
        }

        private void btnGruppeAusSelectionV2_Click(object sender, EventArgs e)
        {
            starter.mnuGruppeAuswahlNetzansicht(sender, e);
        }

        private void btnResetColoringV2_Click(object sender, EventArgs e)
        {
            editorView.ResetColor();
        }

        /// <summary>
        /// The button does not toggle itself; its `Checked` state is flipped here, and the new
        /// state is passed to `ToggleShowEinfaerbungen`.
        /// </summary>
        private void btnEinfaerbenAnzeigen_Click(object sender, EventArgs e)
        {
            this.btnEinfaerbenAnzeigen.Checked = !this.btnEinfaerbenAnzeigen.Checked;
            this.ToggleShowEinfaerbungen(this.btnEinfaerbenAnzeigen.Checked);
        }

        /// <summary>
        /// Only a middle-button double click refits the view, using the same arguments as plain F6.
        /// </summary>
        private void DoubleClickMiddleMouseButton(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Middle)
            {
                editorView.LayerManager.ZoomFitMapGroups(true, true, true, true, false, 30);
            }
        }

        /// <summary>
        /// The classic and V2 menu entries both open the same assistant through the starter.
        /// </summary>
        private void mnuAssistentSchmutzfracht_Click(object sender, EventArgs e)
        {
            starter.mnuSchmutzfrachtAssistent(sender, e);
        }

        private void mnuAssistentSchmutzfrachtV2_Click(object sender, EventArgs e)
        {
            starter.mnuSchmutzfrachtAssistent(sender, e);
        }

        private void btnVorherigeAnsicht_EnabledChanged(object sender, EventArgs e)
        {
        }

        #region -- Debug-Tools --

        /// <summary>
        /// The wait cursor is shown while the layer definition is written to the chosen file and
        /// reset to the default afterwards. Cancelling the dialog does nothing.
        /// </summary>
        private void mnuDevToolsSaveDarstellungsprofil_Click(object sender, EventArgs e)
        {
            if (saveLayerDialog.ShowDialog() == DialogResult.OK)
            {
                this.Cursor = Cursors.WaitCursor;
                editorView.LayerManager.SaveLayerDefinition(saveLayerDialog.FileName);
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Loads a layer definition file into the layer manager, with the wait cursor shown during
        /// loading. Cancelling the dialog leaves the layers unchanged.
        /// </summary>
        private void mnuDevToolsLoadDarstellungsprofil_Click(object sender, EventArgs e)
        {
            if (openLayerDialog.ShowDialog() == DialogResult.OK)
            {
                this.Cursor = Cursors.WaitCursor;
                editorView.LayerManager.SetLayerDefinitionFromFile(openLayerDialog.FileName);
                this.Cursor = Cursors.Default;
            }
        }

        #endregion

        private void mnuKanalnetzHaltungsstrangUmbenennenv2_Click(object sender, EventArgs e)
        {
            starter.mnuKanalnetzHaltungsstrangUmbenennen_Click();
        }

        private void mnuKanalnetzObjekteUebertragenv2_Click(object sender, EventArgs e)
        {
            starter.mnuKanalnetzObjekteUebertragen_Click();
        }

        private void mnuUeberregnung_Click(object sender, EventArgs e)
        {
            starter.mnuUeberregnung_Click(sender, e);
        }

        /// <summary>
        /// Adds the TopPlus grey WMS basemap; the checks and messages come from `CreateAddWMS`.
        /// </summary>
        private void mnuOnlinediensteTopPlusGrauv2_Click(object sender, EventArgs e)
        {
            CreateAddWMS(EEvdaniaBasemapType.WMSTPGrau);
        }

        private void mnuKanalnetzPauschalkonzeptv2_Click(object sender, EventArgs e)
        {
            starter.mnuAssistentenPauschalKonzept_Click(sender, e);
        }

        private void mnuBearbeitenSonstigeRisikoklassenv2_Click(object sender, EventArgs e)
        {
            starter.mnuBearbeitenSonstigeRisikoklassenv2_Click(sender, e);
        }


        private void mnuFileImportStarkregenbibliothek_Click(object sender, EventArgs e)
        {
            starter.mnuEreignisbibliothek_Click(sender, e);
        }


        private void mnuRisikoklassen_Click(object sender, EventArgs e)
        {
            starter.mnuObjektDialog_Click(sender, e);
        }


        private void btnHBZAuswahl_Click(object sender, EventArgs e)
        {
            starter.btnHBZAuswahl_Click(sender, e);
        }

        /// <summary>
        /// The database name is read before closing, because the model is gone afterwards. Any
        /// exception from closing is taken as a cancelled close and ends the handler. A new starter
        /// opens the remembered file only if the model is really null after closing. The local
        /// `starter` hides the form's field of the same name inside this block. Without a loaded
        /// model, nothing happens.
        /// </summary>
        private void mnuGipsOpenv2_Click(object sender, EventArgs e)
        {
            if (ExtranSystem != null)
            {
                string extranSystemFileName = ExtranSystem.ModelDatabaseName;
                try
                {
                    mnuFileClose_Click(sender, e);
                }
                catch (Exception)
                {
                    // Close was canceled
                    return;
                }
                // Load GIPS-File
                if (ExtranSystem == null)
                {
                    StarterEvdaniaProgramm starter = new StarterGips();
                    starter.FileName = extranSystemFileName;
                    starter.Start();
                }
            }
        }

        /// <summary>
        /// Sets the flag on the shared editor manager. Nothing in this form resets it.
        /// </summary>
        private void mnuDevToolsActivateFogPro_Click(object sender, EventArgs e)
        {
            HE_Editor.Core.EditorManager.Manager.IsFogPro = true;
        }

        private void mnuDeveloperTools2LicAssi_Click(object sender, EventArgs e)
        {
            starter.mnuDeveloperToolStartFogLicAssi();
        }

        private void mnuDeveloperTools2FogEinstellungen_Click(object sender, EventArgs e)
        {
            starter.mnuDeveloperToolsEinstellungenWpf();
        }

        private void mnuOnlinediensteAdvBasemapde_Click(object sender, EventArgs e)
        {
            CreateAddWMS(EEvdaniaBasemapType.WMSAdvBasemapde);
        }


        private void mnuKanalnetzGenerierenv2_Click(object sender, EventArgs e)
        {
            starter.mnuKanalnetzGenerierenv2_Click();
        }

        /// <summary>
        /// The wait cursor covers the basemap creation and is restored when the `using` block ends,
        /// even if an exception leaves it.
        /// </summary>
        private void außergewöhnlicheEreignisseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (new WaitCursorHelper())
            {
                CreateAddWMS(EEvdaniaBasemapType.WMSHinweiskarteStarkregenAgw);
            }
        }

        private void extremeEreignisseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (new WaitCursorHelper())
            {
                CreateAddWMS(EEvdaniaBasemapType.WMSHinweiskarteStarkregenExt);
            }
        }


        private void mnuFileExportIsybau24_Click(object sender, EventArgs e)
        {
            starter.mnuFileExportIsy2024_Click(sender, e);
        }

        /// <summary>
        /// Does nothing without a loaded model, without a database, or when the directory does not
        /// exist. `UseShellExecute = true` makes the shell open the folder in the system file
        /// browser; without it, the path would be started as an executable, which is the default
        /// behaviour on .NET Core.
        /// </summary>
        private void dateipfadÖffnenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ExtranSystem != null && ExtranSystem.ModelDatabase != null
                && Directory.Exists(ExtranSystem.ModelDatabase.DatabaseDirectory))
            {
                var psi = new ProcessStartInfo(ExtranSystem.ModelDatabase.DatabaseDirectory) { UseShellExecute = true };
                Process.Start(psi);
            }
        }

        private void mnuAnsichtFavoriteneinfaerbungErgebnissev2_Click(object sender, EventArgs e)
        {
            starter.mnuAnsichtFavoriteneinfaerbungErgebnisse(sender, e);
        }

        private void bemessungRegenrückhalteraumToolStripMenuItem_Click(object sender, EventArgs e)
        {
            starter.mnuDimensionierungRueckhalteraumToolStripmenuItem_Click(sender, e);
        }

        private void ringraumeinschränkungToolStripMenuItem_Click(object sender, EventArgs e)
        {
            starter.mnuRingraumeinschraenkung(sender, e);
        }

        /// <summary>
        /// Forwards the menu click unchanged to the starter.
        /// </summary>
        private void mnuA102ErmittlungErforderlichesGesamtspeichervolumen_Click(object sender, EventArgs e)
        {
            starter.mnuA102ErmittlungErforderlichesGesamtspeichervolumen(sender, e);
        }
    }
}
