/*
 * Hosts the coloring dialog for one database manager and its result database. The constructor
 * builds the grid setter, the read/write object and the coloring setter, and registers them on the
 * base form through its IColoringUI view of itself. Registration must finish before
 * _ergebnisse.Init and Init run. The public user-interface methods each look up the active page.
 * The coloring methods give that page the form's shared coloring setter if it has none. The button
 * handler class at the end routes import, save and delete clicks back to the form. Closing the
 * form saves the active page and then the settings.
 */
using Evdania.Basestructures;
using Evdania.Extran.Database;
using Evdania.Extran.Database.Coloring;
using Evdania.Viewer.Core.Properties;
using System;
using System.ComponentModel;
using System.Data.Common;
using System.Windows.Forms;

namespace Evdania.Viewer.Core.Coloring
{
    public class FrmColoring : Evdania.Coloring.FrmColoring
    {
        #region Variables

        /// <summary>
        /// Database manager the dialog was opened for. It is exposed through DatenbankManager and
        /// handed to the coloring setter.
        /// </summary>
        private DatenbankManager _dbMan;
        private Evdania.Coloring.IColoringUI _coloring;
        private Evdania.Coloring.GridSetter _gridSetter;
        /// <summary>
        /// Result database belonging to _dbMan. It is used by the read/write object, the grid
        /// setter and the assistant manager.
        /// </summary>
        private ResultDatabase _resultDatabase;

        #endregion

        public DatenbankManager DatenbankManager
        {
            get { return _dbMan; }
        }

        /// <summary>
        /// Returns null when the active page's coloring UI has no table. Otherwise it builds the
        /// assistant on that table, the active coloring and the result database's database object.
        /// </summary>
        public override Evdania.Coloring.IEinfaerbenAssistentManager GetEinfaerbenAssistentManager(Evdania.Coloring.IStatistikUI statistikui)
        {
            if (statistikui.EinfaerbenPage.EinfaerbungUI.GetTable() == null)
            {
                return null;
            }

            return new Evdania.Coloring.EinfaerbenAssistentManager(statistikui, statistikui.EinfaerbenPage.EinfaerbungUI.GetTable(), statistikui.EinfaerbenPage.EinfaerbungUI.ActiveEinfaerbung,
                _resultDatabase.DataBase);
        }


        #region CTor

        public FrmColoring(Evdania.Extran.Database.Coloring.EExecutingProgram program, DatenbankManager dbMan, bool optionStrassenablaeufeVisible) : base(program)
        {
            Evdania.Extran.Database.DatabaseTools.LogMessage = Evdania.IO.Logger.Log.Message;

            // _coloring is this form seen through IColoringUI, so the assignments below set the
            // interface's properties on this form.
            _coloring = this;
            _dbMan = dbMan;
            _resultDatabase = ViewerManager.Manager.GetResultDatabase(dbMan);

            _gridSetter = new Evdania.Coloring.GridSetterErgebnis(_resultDatabase.DataBase, UseEditor);
            _gridSetter.UseEditor = UseEditor;

            _coloring.EinfaerbenLoeschenSpeichernImport = new EinfaerbenLoeschenSpeichernImport(this);
            _coloring.EinfaerbenZuruecksAnzeigenSchliessenHilfe = new EinfaerbenZuruecksAnzeigenSchliessenHilfe(this);
            // The read/write object works on the result database and the configuration resources.
            // Convert runs after it is registered on the form.
            Evdania.Coloring.EinfaerbungReadWriteErgebnis einfaerbungReadWriteErgebnis = new Evdania.Coloring.EinfaerbungReadWriteErgebnis(_resultDatabase, ConfigRessources.ResourceManager);
            _coloring.EinfaerbungReadWrite = einfaerbungReadWriteErgebnis;
            einfaerbungReadWriteErgebnis.Convert();

            // The cast back to GridSetterErgebnis holds because _gridSetter was created as one a
            // few lines above.
            _coloring.EinfaerbungenSetzen = new EinfaerbungenSetzen(_dbMan) { GridSetterErgebnis = (Evdania.Coloring.GridSetterErgebnis)_gridSetter };

            // Reads the read/write object, grid setter and EinfaerbungenSetzen assigned above, so
            // it must stay after those assignments.
            _ergebnisse.Init(_coloring.EinfaerbungReadWrite, _gridSetter, EinfaerbungenSetzen, optionStrassenablaeufeVisible);

            Init();

            Load += new EventHandler(FrmColoring_Load);
            Closing += new CancelEventHandler(FrmColoring_FormClosing);
        }

        #endregion

        #region User-Interface-Funktionen

        /// <summary>
        /// Uses the page registered under ActivePage and does nothing if there is none. A page of
        /// exactly type UCNetzverfolgung colors itself. Any other page passes its active coloring
        /// to its coloring setter.
        /// </summary>
        public void Einfaerben()
        {
            Evdania.Coloring.IEinfaerbenPage einfaerbenPage;
            if (_coloring.EinfaerbenPages.TryGetValue(_coloring.ActivePage, out einfaerbenPage))
            {
                // A page without its own setter gets the form's shared one, which it keeps for
                // later calls.
                if (einfaerbenPage.EinfaerbungenSetzen == null)
                {
                    einfaerbenPage.EinfaerbungenSetzen = EinfaerbungenSetzen;
                }

                // The exact-type comparison means a subclass of UCNetzverfolgung takes the else
                // branch.
                if (einfaerbenPage.GetType() == typeof(Evdania.Coloring.UCNetzverfolgung))
                {
                    (einfaerbenPage as Evdania.Coloring.UCNetzverfolgung).Einfaerben();
                }
                else
                {
                    einfaerbenPage.EinfaerbungenSetzen.Einfaerben(einfaerbenPage.EinfaerbungUI.ActiveEinfaerbung);
                }
            }
        }

        /// <summary>
        /// Same dispatch as Einfaerben but removes the active coloring. UCNetzverfolgung pages use
        /// their own Aufheben.
        /// </summary>
        public void Zuruecksetzen()
        {
            Evdania.Coloring.IEinfaerbenPage einfaerbenPage;
            if (_coloring.EinfaerbenPages.TryGetValue(_coloring.ActivePage, out einfaerbenPage))
            {
                if (einfaerbenPage.EinfaerbungenSetzen == null)
                {
                    einfaerbenPage.EinfaerbungenSetzen = EinfaerbungenSetzen;
                }

                if (einfaerbenPage.GetType() == typeof(Evdania.Coloring.UCNetzverfolgung))
                {
                    (einfaerbenPage as Evdania.Coloring.UCNetzverfolgung).Aufheben();
                }
                else 
                {
                    einfaerbenPage.EinfaerbungenSetzen.Aufheben(einfaerbenPage.EinfaerbungUI.ActiveEinfaerbung);                                       
                }                
            }
        }

        /// <summary>
        /// Removes every coloring through the page's setter. Unlike the two methods above there is
        /// no UCNetzverfolgung branch.
        /// </summary>
        public void AllesZuruecksetzen()
        {
            Evdania.Coloring.IEinfaerbenPage einfaerbenPage;
            if (_coloring.EinfaerbenPages.TryGetValue(_coloring.ActivePage, out einfaerbenPage))
            {
                if (einfaerbenPage.EinfaerbungenSetzen == null)
                {
                    einfaerbenPage.EinfaerbungenSetzen = EinfaerbungenSetzen;
                }

                einfaerbenPage.EinfaerbungenSetzen.Aufheben();
            }
        }

        /// <summary>
        /// Import, Save and Delete each delegate to the active page and do nothing when no page
        /// matches ActivePage.
        /// </summary>
        public void Import()
        {
            Evdania.Coloring.IEinfaerbenPage einfaerbenPage;
            if (_coloring.EinfaerbenPages.TryGetValue(_coloring.ActivePage, out einfaerbenPage))
            {
                einfaerbenPage.Import();
            }
        }

        public void Save()
        {
            Evdania.Coloring.IEinfaerbenPage einfaerbenPage;
            if (_coloring.EinfaerbenPages.TryGetValue(_coloring.ActivePage, out einfaerbenPage))
            {
                einfaerbenPage.Save();
            }
        }

        public void Delete()
        {
            Evdania.Coloring.IEinfaerbenPage einfaerbenPage;
            if (_coloring.EinfaerbenPages.TryGetValue(_coloring.ActivePage, out einfaerbenPage))
            {
                einfaerbenPage.Loeschen();
            }
        }

        public void CloseDialog()
        {
            Close();
        }

        #endregion

        #region Events

        private void FrmColoring_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Saves the active page, then the application settings. Any exception is swallowed, so the
        /// form still closes. If the page save throws, the settings are not saved.
        /// </summary>
        private void FrmColoring_FormClosing(object sender, EventArgs e)
        {
            try
            {
                Save();
                Settings.Default.Save();
            }
            catch
            {
            }
        }

        #endregion
    }

    /// <summary>
    /// Button handler whose import, save and delete clicks call the matching methods of the given
    /// form, so they act on that form's active page.
    /// </summary>
    public class EinfaerbenLoeschenSpeichernImport : Evdania.Coloring.EinfaerbenLoeschenSpeichernImport
    {
        private FrmColoring frmColoring;

        public EinfaerbenLoeschenSpeichernImport(FrmColoring frm)
        {
            frmColoring = frm;
        }

        protected override void btnImport_Click(object sender, EventArgs e)
        {
            frmColoring.Import();
        }

        protected override void btnSave_Click(object sender, EventArgs e)
        {
            frmColoring.Save();
        }

        protected override void btnDelete_Click(object sender, EventArgs e)
        {
            frmColoring.Delete();
        }
    }
}
