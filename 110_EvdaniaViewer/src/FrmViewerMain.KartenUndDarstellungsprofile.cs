/*
 * Connects the main viewer's menus and toolbar to map layers, display profiles and menu state.
 * Basemap, WMS and WFS commands all first check that the view has a coordinate reference system,
 * then add a layer through the view's layer manager. Display profiles come from the
 * DARSTELLUNGSPROFIL table plus the layer manager's standard definitions and are listed in one
 * combo box. Choosing an entry activates that profile in the current database and re-applies
 * coloring when coloring is shown. SetDarstellungsprofilCombos unhooks the selection handler while
 * it changes the index, so changes made in code do not re-trigger activation.
 */
using C1.Win.Command;
using DotSpatial.Controls;
using DotSpatial.Data;
using DotSpatial.Projections;
using HE_Viewer.MapElements;
using HEManagerInterface;
using Evdania.Gis.Base;
using Evdania.Gis.UI;
using Evdania.Gis.Viewer;
using Evdania.Gis.WFSClient;
using Evdania.Gui.Controls;
using Evdania.IO;
using Evdania.ProgramManagement;
using Evdania.Util.Core.Enums;
using Evdania.Viewer.Core;
using Evdania.Viewer.Core.Coloring;
using Evdania.Viewer.KosimViewer;
using Evdania.Viewer.Properties;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace Evdania.Viewer
{
    public partial class FrmViewerMain : Form, IEvdaniaSucheInNetzansicht, IFrmViewerMain, IDockPageContainer, IFrmMain
    {
        private void mnuOnlinekarten_Click(object sender, EventArgs e)
        {
            // A basemap cannot be projected without a reference system, so the command stops with
            // a message instead of adding a layer.
            if (ViewerView.KBS == null)
            {
                MessageBox.Show(Evdania.Gis.WFSClient.Properties.Resources.FehlerBasemapHinzuKBSFehlt);
                return;
            }
            // The menu item's Tag names the provider, matched to the enum ignoring case; a missing
            // or unknown Tag makes the click do nothing.
            if(!Enum.TryParse(((ToolStripMenuItem)sender).Tag as string, true, out EEvdaniaBasemapType basemapType))
                return;
            // A fresh GUID as Tag gives every added basemap its own tag, even when the same
            // provider is added more than once.
            ViewerView.LayerManager.AddElement(new MapBasemap()
            {
                ProviderType = basemapType,
                Tag = Guid.NewGuid().ToString()
            });
        }

        private void mnuWebMapServic_Click(object sender, EventArgs e)
        {
            CreateAddWMS(EEvdaniaBasemapType.WMSGeneric);
        }

        private void topPlusWebOpenHinzufügenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CreateAddWMS(EEvdaniaBasemapType.WMSTopPlus);
        }

        /// <summary>
        /// Shared by all WMS menu entries; only the provider type differs, and the reference system
        /// check is the same as for online maps.
        /// </summary>
        void CreateAddWMS(EEvdaniaBasemapType wmsType)
        {
            if (ViewerView.KBS == null)
            {
                MessageBox.Show(Evdania.Gis.WFSClient.Properties.Resources.FehlerBasemapHinzuKBSFehlt);
                return;
            }

            ViewerView.LayerManager.AddElement(new global::HE_Viewer.MapElements.MapBasemap()
            {
                ProviderType = wmsType,
                Tag = Guid.NewGuid().ToString()
            });
        }

        private void ShowProgression(bool inProgress)
        {
            // The progress bar may be toggled from a worker thread; Invoke runs the change on the
            // UI thread and waits for it, and the return stops the control being touched
            // off-thread.
            if (InvokeRequired)
            {
                Invoke((System.Windows.Forms.MethodInvoker)(() => { toolStripProgressBar1.Visible = inProgress; } ));
                return;
            }
            toolStripProgressBar1.Visible = inProgress;
        }

        private void mnuWFSFeatureabruf_Click(object sender, EventArgs e)
        {
            if (ViewerView.KBS == null)
            {
                MessageBox.Show(Evdania.Gis.WFSClient.Properties.Resources.FehlerBasemapHinzuKBSFehlt);
                return;
            }

            // The WFS request area is the model extent plus a 500-unit margin on every side, e.g.
            // MinX 1000 and MaxX 2000 become 500 and 2500.
            var projInfo = evdaniaMap1.Projection;
            var extent = ViewerView.ModelExtents;
            extent.MaxX += 500;
            extent.MaxY += 500;
            extent.MinX -= 500;
            extent.MinY -= 500;
            var wfs = new WfsPlugin(projInfo, extent);
            // The layer is created later in WfsPluginOnWfsDataAvailable, when the plugin reports
            // received data, not here.
            wfs.WfsDataAvailable += WfsPluginOnWfsDataAvailable;
            wfs.ShowWFSServerParametersDialog();
        }

        private void WfsPluginOnWfsDataAvailable(object sender, WfsFeatureSetReceivedEventArgs e)
        {
            EvdaniaShapeLayer layer = null;
            // Each geometry type gets its matching DotSpatial layer; any other feature type leaves
            // layer null and the data is dropped.
            switch (e.FeatureSet.FeatureType)
            {
                case FeatureType.Polygon:
                    layer = new EvdaniaShapeLayer(new MapPolygonLayer(e.FeatureSet), -1, e.QuellKennung);
                    break;
                case FeatureType.Line:
                    layer = new EvdaniaShapeLayer(new MapLineLayer(e.FeatureSet), -1, e.QuellKennung);
                    break;
                case FeatureType.Point:
                    layer = new EvdaniaShapeLayer(new MapPointLayer(e.FeatureSet), -1, e.QuellKennung);
                    break;
            }

            if (layer == null)
                return;

            // The WFS type name becomes the legend text, so the layer shows under its service
            // name.
            layer.Layer.LegendText = e.TypeName;
            var lm = ViewerView.LayerManager;
            lm.AddShapeLayer(layer);
            // Registered after the layer is added to the manager, so the delegate is set on a
            // layer the manager already holds.
            lm.SetDatenuebernahmeDelegate(layer);

            // Redraws the map so the new layer shows right away.
            evdaniaMap1.Refresh();
        }

        /// <summary>
        /// User-defined profiles from the database are listed first, then the standard definitions,
        /// so standard entries start at the index equal to the number of database rows.
        /// </summary>
        private void FillCbDarstellungsprofile()
        {
            cbDarstellungsprofile.Items.Clear();

            var reader = AktuelleDatenbank.DB.ReadSelect("SELECT NAME, AKTIV FROM DARSTELLUNGSPROFIL");
            int lastIndex = 0;
            int activeIndex = -1;
            while (reader.Read())
            {
                string profileName = reader.GetString(0);

                cbDarstellungsprofile.Items.Add(new DarstellungsprofilMenueItem(profileName,
                    TypDarstellungsprofil.Benutzerdefiniert));

                // Only the first row flagged AKTIV counts; later active rows do not move the
                // selection.
                if (activeIndex == -1 && reader.GetBoolean(1))
                    activeIndex = lastIndex;
                lastIndex++;

            }
            foreach (var layerDefinitionName in ViewerView.LayerManager.AvailableStandardLayerDefinitionNames)
            {
                cbDarstellungsprofile.Items.Add(
                    new DarstellungsprofilMenueItem(layerDefinitionName, TypDarstellungsprofil.Standard));
            }
            cbDarstellungsprofile.ComboBox.ValueMember = nameof(DarstellungsprofilMenueItem.Value);
            cbDarstellungsprofile.ComboBox.DisplayMember = nameof(DarstellungsprofilMenueItem.DisplayName);

            // Without an active row, lastIndex equals the number of user profiles, which is the
            // first standard entry; e.g. 3 inactive rows select index 3.
            SetDarstellungsprofilCombos(activeIndex != -1 ? activeIndex : lastIndex);
        }

        void SetDarstellungsprofilCombos(int Index)
        {
            // Negative indexes, such as a -1 from a failed lookup, are clamped to the first entry.
            if (Index < 0)
                Index = 0;

            // The handler is detached so that setting the index here does not run
            // ApplyPresentationProfileAndColoring again; it is re-attached afterwards.
            cbDarstellungsprofile.SelectedIndexChanged -= cbDarstellungsprofile_SelectedIndexChanged;
            if (cbDarstellungsprofile.SelectedIndex != Index)
                cbDarstellungsprofile.SelectedIndex = Index;
            cbDarstellungsprofile.SelectedIndexChanged += cbDarstellungsprofile_SelectedIndexChanged;
        }

        string GetActiveDarstellungsprofilName()
        {
            var reader = AktuelleDatenbank.DB.ReadSelect("SELECT NAME, AKTIV FROM DARSTELLUNGSPROFIL");
            int activeIndex = -1;
            string activeProfileName = string.Empty;
            while (reader.Read())
            {
                if (activeIndex == -1 && reader.GetBoolean(1))
                    activeProfileName = reader.GetString(0);
            }

            return activeProfileName;
        }

        private void cbDarstellungsprofile_SelectedIndexChanged(object sender, EventArgs e)
        {
            ApplyPresentationProfileAndColoring(sender);
        }

        private void ApplyPresentationProfileAndColoring(object sender)
        {
            // Only a ToolStripComboBox holding a DarstellungsprofilMenueItem is handled; any other
            // sender or an empty selection is ignored.
            if (!(sender is ToolStripComboBox cb))
                return;
            var selItem = cb.SelectedItem as DarstellungsprofilMenueItem;
            if (selItem == null)
                return;

            string darstellungsprofilName = selItem.Value.Name;
            TypDarstellungsprofil darstellungsprofilTyp = selItem.Value.Type;

            if (string.IsNullOrEmpty(darstellungsprofilName))
                return;

            // Stays -1 unless the fallback to the standard profile is used, in which case the
            // combo is moved to that entry.
            int setStandardDarstellungsprofilAfterIndex = -1;
            if (darstellungsprofilTyp == TypDarstellungsprofil.Benutzerdefiniert)
            {
                // Single quotes in the name are doubled so the name stays one SQL string literal,
                // e.g. O'Neil becomes 'O''Neil'.
                string mapLabelWhere = $"NAME = '{darstellungsprofilName.Replace("'", "''")}'";
                if (AktuelleDatenbank.TrySetActivePresentationProfile(mapLabelWhere))
                {
                    ApplyCurrentGuiSettingsOverridingPresentationProfile();
                }
                // set default
                else if (AktuelleDatenbank.TrySetStandardPresentationProfile("Standard"))
                {
                    // The chosen user profile could not be activated, so the standard profile
                    // named "Standard" is used and the combo is moved to show it.
                    ApplyCurrentGuiSettingsOverridingPresentationProfile();
                    setStandardDarstellungsprofilAfterIndex = GetDarstellungsprofilFallbackIndex();
                }
            }
            else 
            {
                if (AktuelleDatenbank.TrySetStandardPresentationProfile(darstellungsprofilName))
                    ApplyCurrentGuiSettingsOverridingPresentationProfile();
            }

            // Re-selects through the guarded setter so the combo matches the profile that is now
            // active, without firing the handler again.
            SetDarstellungsprofilCombos(setStandardDarstellungsprofilAfterIndex >= 0 ? 
                setStandardDarstellungsprofilAfterIndex : 
                cb.SelectedIndex);
        }

        /// <summary>
        /// Coloring is re-run only when it is switched on, so the new profile does not hide the
        /// coloring shown in the GUI.
        /// </summary>
        private void ApplyCurrentGuiSettingsOverridingPresentationProfile()
        {
            if (IsShowEinfaerbungenOn)
                ViewerView.Einfaerben();
        }

        Gruppenfilter AktuellerGruppenfilter
        {
            get => _aktuellerGruppenfilter;
            // Every assignment also refreshes the filter text, so writing the backing field
            // directly would leave the shown text out of date.
            set
            {
                _aktuellerGruppenfilter = value;
                SetGruppenfilterText();
            }
        }

        private void btnUnselectV2_Click(object sender, EventArgs e)
        {
            // Clears both the network view and the map layers, so no selection stays in either
            // view.
            netzansicht.ClearSelection();
            ViewerView.LayerManager.ClearSelection();
        }

        private void btnResetColoringV2_Click(object sender, EventArgs e)
        {
            // Resets the stored coloring for the database first, then resets the map's colors.
            NetzEinfaerben.Reset(AktuelleDatenbank);
            ViewerView.ResetColor();
        }

        private void mnuAnalysev2_DropDownOpening(object sender, EventArgs e)
        {
            // SQL and animation need an open database; both are turned off when there is no
            // database or it is closed.
            if (AktuelleDatenbank == null || !AktuelleDatenbank.IsOpen)
            {
                mnuSQLv2.Enabled = false;
                mnuAnimationv2.Enabled = false;
            }
            else
            {
                mnuSQLv2.Enabled = true;
                mnuAnimationv2.Enabled = true;
            }

            // Hydrographs are off by default and on only when the database reports it has them,
            // whether or not it is open.
            mnuGangliniev2.Enabled = false;
            if (AktuelleDatenbank != null)
            {
                if (AktuelleDatenbank.HatGanglinien)
                    mnuGangliniev2.Enabled = true;
            }
        }

        private void mnuHilfeIndexv2_Click(object sender, EventArgs e)
        {
            EvdaniaHelp.ShowHelp(HelpNavigator.Index);
        }

        private void mnuHilfeAufzaehlungenv2_Click(object sender, EventArgs e)
        {
        }

        private void mnuHilfeitwhProduktFAQv2_Click(object sender, EventArgs e)
        {
            // UseShellExecute lets the system's default handler open the link.
            Process.Start(new ProcessStartInfo { FileName = Resources.LinkHilfeFAQ, UseShellExecute = true });
        }

        private void mnuHilfepelraRodatenv2_Click(object sender, EventArgs e)
        {
            Process.Start(new ProcessStartInfo { FileName = "https://regen.vendor.example", UseShellExecute = true });
        }

        private void mnuHilfeitwhYoutubeKanalv2_Click(object sender, EventArgs e)
        {
            Process.Start(new ProcessStartInfo { FileName = Resources.LinkHilfeYoutube, UseShellExecute = true });
        }

        private void mnuHilfeFehlerMeldenv2_Click(object sender, EventArgs e)
        {
            new SupportMail((Assembly)null).Start("support@vendor.example", E_Produkt.ViewerProduktEvdaNia);
        }

        private void btnPickKBS_Click(object sender, EventArgs e)
        {
            var form = new FrmKBSAuswahl(null)
            {
                Icon = ViewerManager.Manager.Icon,
                FromViewer = true
            };
            // Any result other than OK leaves the reference system unchanged.
            if (form.ShowDialog() != DialogResult.OK)
                return;
            AktuelleDatenbank.SetKBS(form.NewProjectKBS.AuthorityCode);
            // The view manager gets the code read back from the database, so both hold the value
            // the database stored.
            ViewerManager.Manager.ViewManager.KBSAuthorityCode = AktuelleDatenbank.GetKBS();
            UpdateAngezeigtesKBS();
        }

        private void mnuImportv2_DropDownOpening(object sender, EventArgs e)
        {
            var name = HelperClassGeneral.ProductName;
            // Item 0 is always kept; the menu needs at least one item, and outside the free
            // product at least two, or the index lookups throw.
            var hDaten = ((ToolStripDropDownMenu)mnuImportv2.DropDown).Items[0];
            // In the free product the import menu is cut down to its first item only.
            if (name == "HE-ViewerFree.exe")
            {
                ((ToolStripDropDownMenu)mnuImportv2.DropDown).Items.Clear();
                ((ToolStripDropDownMenu)mnuImportv2.DropDown).Items.Add(hDaten);
                return;
            }
            // The other products keep the first two items and drop the rest, and the database
            // object then gets the trimmed menu to fill.
            var mnuFileImportKDAV2 = ((ToolStripDropDownMenu)mnuImportv2.DropDown).Items[1];
            ((ToolStripDropDownMenu)mnuImportv2.DropDown).Items.Clear();
            ((ToolStripDropDownMenu)mnuImportv2.DropDown).Items.Add(hDaten);
            ((ToolStripDropDownMenu)mnuImportv2.DropDown).Items.Add(mnuFileImportKDAV2);

            AktuelleDatenbank.SetFileSubmenusImportV2(mnuImportv2);

        }

        public void SetViewerFreeItems()
        {
            var name = HelperClassGeneral.ProductName;
            if (name == "HE-ViewerFree.exe")
            {
                // isDemo is true when the license is not a demo, so the menus listed below are
                // enabled and visible only for a non-demo license.
                var isDemo = LizenzManager.Instance.IsDemo == false;

                mnuImportv2.Enabled = isDemo;
                mnuAnalysev2.Enabled = isDemo;
                mnuBerichtev2.Enabled = isDemo;
                mnuAnsichtv2.Enabled = isDemo;
                // Exit stays enabled in every case so the program can always be closed.
                mnuFileExitv2.Enabled = true;

                var mnuFilev2Enum = mnuFilev2.DropDownItems.GetEnumerator();
                while (mnuFilev2Enum.MoveNext())
                {
                    var element = (ToolStripItem)mnuFilev2Enum.Current;
                    // Every File entry except Exit follows the license state.
                    if (element != mnuFileExitv2)
                        element.Visible = isDemo;
                }
                // The items below are hidden in the free product whatever the license state,
                // overriding the visibility set in the loop above.
                btnOpenV2.Visible = isDemo;
                mnuFileExportv2.Visible = false;
                mnuFileArchivev2.Visible = false;
                mnuProjFileOpenv2.Visible = false;
                mnuProjFileSavev2.Visible = false;
                toolStripSeparator4.Visible = false;
                toolStripSeparator9.Visible = false;

                mnuBerichtev2.Visible = false;
                btnBerichte.Visible = false;

                btnSynchronisiereNetze.Visible = false;

                toolStripSeparator14.Visible = false;
                mnuToolsv2.Visible = false;
                mnuMassenauswertgv2.Visible = false;
                mnuMaximalauswrtgv2.Visible = false;
                mnuErgebnisvergleichv2.Visible = false;
                mnuModellvergleichv2.Visible = false;

                toolStripSeparator15.Visible = false;
                mnuSQLv2.Visible = false;
                toolStripSeparator16.Visible = false;
            }
        }

        /// <summary>
        /// Returns the index of the first standard-type entry named "Standard", or -1 if none
        /// exists; a user-defined profile with that name does not match.
        /// </summary>
        int GetDarstellungsprofilFallbackIndex()
        {
            var standardProfilIndex = -1;
            for (var Index = 0; Index != cbDarstellungsprofile.Items.Count; Index++)
            {
                var menuItem = cbDarstellungsprofile.Items[Index] as DarstellungsprofilMenueItem;
                if (menuItem == null)
                    continue;
                if (menuItem.Value.Type == TypDarstellungsprofil.Standard &&
                    menuItem.Value.Name == "Standard")
                {
                    standardProfilIndex = Index;
                    break;
                }
            }

            return standardProfilIndex;
        }

        private void FrmViewerMain_Resize(object sender, EventArgs e)
        {
            // The tree panel width is saved when the window is minimized and restored on the next
            // resize that is not a minimize.
            if (WindowState == FormWindowState.Minimized)
            {
                wasMinimized = true;
                treeTabWidth = dockTabTree.Width;
            }
            else if (wasMinimized)
            {
                dockTabTree.Width = treeTabWidth;
                wasMinimized = false;
            }
        }

        private void hintergrundkarteAdVBasemapdeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CreateAddWMS(EEvdaniaBasemapType.WMSAdvBasemapde);
        }

        private void extremeEreignisseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A wait cursor shows while the layer is added and is removed when the using block
            // ends, even if adding fails.
            using (new WaitCursorHelper())
            {
                CreateAddWMS(EEvdaniaBasemapType.WMSHinweiskarteStarkregenAgw);
            }
        }

        private void außergewöhnlicheEreignisseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (new WaitCursorHelper())
            {
                CreateAddWMS(EEvdaniaBasemapType.WMSHinweiskarteStarkregenExt);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
