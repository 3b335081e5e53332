/*
 * Dialog for result favorites. It uses the same shared-instance pattern as the editor dialog but
 * runs in ResultFavorites mode. Only the result page is wired, to an
 * EinfaerbungReadWriteResultFavorites object built from the given configs, and no color setter is
 * given. Show ignores null or empty config lists and reuses an open dialog, so configs passed to a
 * later Show do not reach the existing reader. The button class shows only delete, which goes to
 * the active page. Closing saves the active page and the settings, unregisters the window and
 * clears the shared instance.
 */
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database;
using Evdania.Extran.Database.Coloring;
using HEManagerInterface;
using Evdania.Basestructures;
using Evdania.Coloring;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using Evdania.HE_Editor.Core.Properties;
using Evdania.IO.Logger;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Resources;
using System.Windows.Forms;

namespace Evdania.HE_Editor.Core.Coloring
{
    public class FrmResultFavorites : Evdania.Coloring.FrmColoring
    {
        private IColoringUI _coloring;
        private GridSetterHeEditor _gridSetter;
        private ExtranSystem _extranSystem;
        private static FrmResultFavorites dialog;
        /// <summary>
        /// Kept between calls; it is only read when a new dialog is built.
        /// </summary>
        private static List<IResultConfig> resultConfigs;
        private WinFormWrapper _winFormWrapper;

        public FrmResultFavorites() : base(EExecutingProgram.ResultFavorites)
        {            
        }

        public static void Show(ExtranSystem extranSystem, 
            IGridSetterFactory gridSetterFactory, 
            List<IResultConfig> configs)
        {
            // A null or empty list opens nothing and leaves an open dialog unchanged.
            if (configs == null || configs?.Count == 0)
            {
                return;
            }

            resultConfigs = configs;

            // An existing dialog keeps the configs it was built with; only a new dialog uses the
            // list just stored.
            if (dialog == null || dialog.IsDisposed)
            {
                dialog = new FrmResultFavorites(extranSystem, gridSetterFactory, resultConfigs);
            }

            if (extranSystem.IsGips)
            {
                dialog.FormBorderStyle = FormBorderStyle.Sizable;
            }

            if (dialog != null)
            {
                dialog.Show();
                dialog.WindowState = FormWindowState.Normal;
                dialog.Activate();
            }

            // The title is set again after every Show.
            dialog.Text = Resources.FrmResultFavorites_Title;
        }

        public void Init(List<GruppeDO> gruppen)
        {
            // Makes the inventory page active and passes it the group names; throws on a null
            // list.
            this.ActivePage = _bestand.PageName;
            _bestand.SetGruppen(gruppen.Select(ent => ent.Name).ToList());
        }
        public FrmResultFavorites(ExtranSystem extranSystem, IGridSetterFactory gridSetterFactory, 
            List<IResultConfig> resultConfigs) : base(EExecutingProgram.ResultFavorites)        
        {
            // The reader starts in EXTRAN mode and is handed to the result page below.
            EinfaerbungReadWriteResultFavorites einfaerbungRead = new EinfaerbungReadWriteResultFavorites(extranSystem, resultConfigs);
                        
            _coloring = this;
            DatabaseTools.LogMessage = Logger.Log.Message;
            _extranSystem = extranSystem;
            _ExecutingProgram = EExecutingProgram.ResultFavorites;
            _gridSetter = gridSetterFactory.GetGridSetter(extranSystem);

            _coloring.EinfaerbenLoeschenSpeichernImport = new EinfaerbenLoeschenSpeichernImport_ResultFavorites(this);
            _coloring.EinfaerbenZuruecksAnzeigenSchliessenHilfe = new EinfaerbenZuruecksAnzeigenSchliessenHilfe_ResultFavorites(this);
            _coloring.EinfaerbungReadWrite = einfaerbungRead;
            // Neither the form nor the result page gets a color setter.
            _coloring.EinfaerbungenSetzen = null;
                        
            // The result grid setter works on the model database, where the favorite rules are
            // stored.
            GridSetterErgebnis gridSetterErg = gridSetterFactory.GetGridSetterErgebnis(extranSystem.ModelDatabase);
            _ergebnisse.Init(einfaerbungRead, gridSetterErg, null, false);
            base.Init();

            this.Load += new System.EventHandler(this.FrmColoring_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FrmColoring_FormClosing);
        }

        public override IEinfaerbenAssistentManager GetEinfaerbenAssistentManager(IStatistikUI statistikui)
        {
            // The statistics assistant is not available in this dialog.
            return null;
        }

        public void Save()
        {
            if (_coloring.EinfaerbenPages.TryGetValue(_coloring.ActivePage, out IEinfaerbenPage einfaerbenPage))
            {
                einfaerbenPage.Save();
            }
        }

        public void Delete()
        {
            if (_coloring.EinfaerbenPages.TryGetValue(_coloring.ActivePage, out IEinfaerbenPage einfaerbenPage))
            {
                einfaerbenPage.Loeschen();
            }
        }

        public void CloseDialog()
        {
            this.Close();
        }

        private void FrmColoring_Load(object sender, EventArgs e)
        {
            // Unlike the editor dialog, this form sets no icon and does not register with a
            // network view.
            _winFormWrapper = new WinFormWrapper(this);
            if (EditorManager.Manager.fensterListe != null)
            {
                EditorManager.Manager.fensterListe.AddWindowToFensterliste(_winFormWrapper);
            }
        }

        private void FrmColoring_FormClosing(object sender, EventArgs e)
        {
            // Errors while saving are swallowed, so unregistering and clearing the instance still
            // run.
            try
            {
                Save();
                Core.Properties.Settings.Default.Save();
            }
            catch { }

            if (EditorManager.Manager.fensterListe != null)
            {
                EditorManager.Manager.fensterListe.RemoveFensterFromFensterliste(_winFormWrapper);
            }

            // Lets the next Show build a new dialog.
            dialog = null;
        }
    }

    /// <summary>
    /// Button set for the favorites dialog: only delete is visible, and it goes to the form's
    /// Delete.
    /// </summary>
    public class EinfaerbenLoeschenSpeichernImport_ResultFavorites : Evdania.Coloring.EinfaerbenLoeschenSpeichernImport
    {
        private FrmResultFavorites frmColoring;

        public EinfaerbenLoeschenSpeichernImport_ResultFavorites(FrmResultFavorites frm)
        {
            this.frmColoring = frm;
            // Save, group creation and import are hidden; their click handlers are not overridden
            // here.
            this.BtnSaveShow = false;
            this.BtnCreateGroupShow = false;
            this.BtnImportShow = false;
            this.BtnDeleteShow = true;
        }

        protected override void btnDelete_Click(object sender, EventArgs e)
        {
            frmColoring.Delete();
        }
    }
}
