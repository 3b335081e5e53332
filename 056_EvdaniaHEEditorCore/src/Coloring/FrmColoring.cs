/*
 * Editor-side coloring dialog. The static Show creates one shared instance and shows it. The
 * constructor converts old rules and then wires the read/write object, the grid setter and the
 * color setter into every page that exists for the running program. Clicks arrive through the two
 * forwarding classes. Each action looks up the active page in EinfaerbenPages and does nothing if
 * that page is not registered. The result page is set up only under Acad and is removed when no
 * result database is given. Load registers the form in the window list and with the network view.
 * Closing saves the active page and the settings, unregisters the form and clears the shared
 * instance.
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
using Evdania.IO.Logger;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Evdania.HE_Editor.Core.Coloring
{
    public class FrmColoring : Evdania.Coloring.FrmColoring
    {
        private IColoringUI _coloring;
        private GridSetterHeEditor _gridSetter;
        private ExtranSystem _extranSystem;
        private ResultDatabase _ergebnisDb;
        protected INetzansichtEinfaerben _netzansichtEinfaerben;
        private CtrlColorPicker colorPicker;
        /// <summary>
        /// Shared instance. Closing sets it to null, so the next Show builds a new form.
        /// </summary>
        private static FrmColoring dialog;
        private WinFormWrapper _winFormWrapper;

        public FrmColoring(EExecutingProgram program) : base(program)
        {
        }

        public INetzansichtEinfaerben NetzansichtEinfaerben => _netzansichtEinfaerben;

        private void InstanceColorPicker()
        {
            // A picker is fetched only under Acad; otherwise colorPicker keeps its current value.
            if (_ExecutingProgram == EExecutingProgram.EditorAcad)
            {
                colorPicker = EditorManager.Manager.NetzansichtOwner.GetColorPicker();
            }
        }

        public static void Show(ExtranSystem extranSystem, INetzansichtEinfaerben netzansichtEinfaerben, IGridSetterFactory gridSetterFactory, ResultDatabase resultDb, List<GruppeDO> gruppen)
        {
            if (dialog == null || dialog.IsDisposed)
            {
                // Has to be set before the form is created, because the constructor passes this
                // static value to the base constructor.
                _ExecutingProgram = EditorManager.Manager.IsAcad ? EExecutingProgram.EditorAcad : EExecutingProgram.Editor;
                dialog = new FrmColoring(extranSystem, netzansichtEinfaerben, gridSetterFactory, resultDb);
            }

            // Applied on every Show, not only when the form is created, and never switched back
            // for other systems.
            if (extranSystem.IsGips)
            {
                dialog.FormBorderStyle = FormBorderStyle.Sizable;
            }

            if (dialog != null)
            {
                // With groups, the inventory page becomes active and receives their names; without
                // groups, the pages keep their current state.
                if (gruppen != null)
                {
                    dialog.Init(gruppen);
                }
                dialog.Show();
                // Restores a minimized window before bringing it to the front.
                dialog.WindowState = FormWindowState.Normal;
                dialog.Activate();
            }
        }

        public void Init(List<GruppeDO> gruppen)
        {
            this.ActivePage = _bestand.PageName;
            // Throws on a null list; Show checks for null before calling this.
            _bestand.SetGruppen(gruppen.Select(ent => ent.Name).ToList());
        }

        public FrmColoring(ExtranSystem extranSystem, INetzansichtEinfaerben netzansichtEinfaerben, IGridSetterFactory gridSetterFactory, ResultDatabase resultDb) : base(_ExecutingProgram)
        {
            EinfaerbungReadWriteHeEditor einfaerbungRead = new EinfaerbungReadWriteHeEditor(extranSystem);
            // Old rules are converted before any page reads from the read/write object.
            einfaerbungRead.Convert();

            _coloring = this;
            DatabaseTools.LogMessage = Logger.Log.Message;
            _extranSystem = extranSystem;
            // The base constructor has already received the earlier value of this static field;
            // the page checks below use the value set here.
            _ExecutingProgram = EditorManager.Manager.IsAcad ? EExecutingProgram.EditorAcad : EExecutingProgram.Editor;
            _gridSetter = gridSetterFactory.GetGridSetter(extranSystem);
            _netzansichtEinfaerben = netzansichtEinfaerben;

            // The forwarding controls get this form, so their clicks arrive at Import, Save,
            // Einfaerben and the other actions below.
            _coloring.EinfaerbenLoeschenSpeichernImport = new EinfaerbenLoeschenSpeichernImport(this);
            _coloring.EinfaerbenZuruecksAnzeigenSchliessenHilfe = new EinfaerbenZuruecksAnzeigenSchliessenHilfe(this);
            _coloring.EinfaerbungReadWrite = einfaerbungRead;
            _coloring.EinfaerbungenSetzen = new EinfaerbungenSetzen(extranSystem, netzansichtEinfaerben);

            _bestand.Init(_coloring.EinfaerbungReadWrite, _gridSetter, _coloring.EinfaerbungenSetzen);
            if (_ExecutingProgram == EExecutingProgram.EditorAcad || _ExecutingProgram == EExecutingProgram.Editor)
            {
                // These page fields can be null, hence the null-conditional calls. The parcel page
                // below is set up only under Acad.
                _einzelflaechen?.Init(_coloring.EinfaerbungReadWrite, _gridSetter, _coloring.EinfaerbungenSetzen);
                _einzugsflaechen?.Init(_coloring.EinfaerbungReadWrite, _gridSetter, _coloring.EinfaerbungenSetzen);
            }

            if (_ExecutingProgram == EExecutingProgram.EditorAcad)
            {
                _flurstuecke?.Init(_coloring.EinfaerbungReadWrite, _gridSetter, _coloring.EinfaerbungenSetzen);
            }

            // Unlike the area pages, the network-trace page is not null-checked and always gets
            // the picker from the network view owner.
            _netzverfolgung.Init(_coloring.EinfaerbungReadWrite, _coloring.EinfaerbungenSetzen, new NetzverfolgungHeEditor(this),
                                 EditorManager.Manager.NetzansichtOwner.GetColorPicker());

            // _ergebnisDb is only assigned here. With a null resultDb under Acad, the result page
            // is removed from EinfaerbenPages.
            if (_ExecutingProgram == EExecutingProgram.EditorAcad && _ergebnisse != null)
            {
                if (resultDb != null)
                {
                    _ergebnisDb = resultDb;
                }

                if (_ergebnisDb != null)
                {
                    EinfaerbungReadWriteErgebnis einfaerbungReadWriteErgebnis = new EinfaerbungReadWriteErgebnis(_ergebnisDb, null);
                    // Old rules in the result database are converted before the result page reads
                    // them.
                    einfaerbungReadWriteErgebnis.Convert();
                    GridSetterErgebnis gridSetterErg = gridSetterFactory.GetGridSetterErgebnis(_ergebnisDb.DataBase);

                    EinfaerbungenSetzenErgebnis einfaerbungenSetzen = new EinfaerbungenSetzenErgebnis(extranSystem,
                        _ergebnisDb.DataBase, _netzansichtEinfaerben);

                    _ergebnisse.Init(einfaerbungReadWriteErgebnis, gridSetterErg, einfaerbungenSetzen, false);
                }
                else
                {
                    _coloring.EinfaerbenPages.Remove(_ergebnisse.PageName);
                }
            }

            // Base initialization runs only after all pages are wired and the result page may have
            // been removed.
            base.Init();

            this.Load += new System.EventHandler(this.FrmColoring_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FrmColoring_FormClosing);
        }

        public void Einfaerben()
        {
            if (_coloring.EinfaerbenPages.TryGetValue(_coloring.ActivePage, out var einfaerbenPage))
            {
                // A page without its own setter falls back to the form's setter. The assignment
                // stays, so later calls use it directly.
                if (einfaerbenPage.EinfaerbungenSetzen == null)
                {
                    einfaerbenPage.EinfaerbungenSetzen = EinfaerbungenSetzen;
                }

                // Exact type check: the network-trace page colors on its own; every other page
                // applies its active rule through the setter.
                if (einfaerbenPage.GetType() == typeof(UCNetzverfolgung))
                {
                    (einfaerbenPage as UCNetzverfolgung).Einfaerben();
                }
                else
                {
                    einfaerbenPage.EinfaerbungenSetzen.Einfaerben(einfaerbenPage.EinfaerbungUI.ActiveEinfaerbung);
                }
            }
        }

        public void Zuruecksetzen()
        {
            if (_coloring.EinfaerbenPages.TryGetValue(_coloring.ActivePage, out var einfaerbenPage))
            {
                if (einfaerbenPage.EinfaerbungenSetzen == null)
                {
                    einfaerbenPage.EinfaerbungenSetzen = EinfaerbungenSetzen;
                }

                // As in Einfaerben, the network-trace page handles the reset itself, and other
                // pages reset only their active rule.
                if (einfaerbenPage.GetType() == typeof(UCNetzverfolgung))
                {
                    (einfaerbenPage as UCNetzverfolgung).Aufheben();
                }
                else
                {
                    einfaerbenPage.EinfaerbungenSetzen.Aufheben(einfaerbenPage.EinfaerbungUI.ActiveEinfaerbung);
                }

            }
        }

        public void AllesZuruecksetzen()
        {
            if (_coloring.EinfaerbenPages.TryGetValue(_coloring.ActivePage, out var einfaerbenPage))
            {
                if (einfaerbenPage.EinfaerbungenSetzen == null)
                {
                    einfaerbenPage.EinfaerbungenSetzen = EinfaerbungenSetzen;
                }

                // Calls Aufheben without a rule on every page type, including the network-trace
                // page.
                einfaerbenPage.EinfaerbungenSetzen.Aufheben();
            }
        }

        public void Import()
        {
            if (_coloring.EinfaerbenPages.TryGetValue(_coloring.ActivePage, out IEinfaerbenPage einfaerbenPage))
            {
                einfaerbenPage.Import();
            }
        }

        public void Save()
        {
            if (_coloring.EinfaerbenPages.TryGetValue(_coloring.ActivePage, out IEinfaerbenPage einfaerbenPage))
            {
                einfaerbenPage.Save();
            }
        }

        public void CreateGroup()
        {
            if (_coloring.EinfaerbenPages.TryGetValue(_coloring.ActivePage, out IEinfaerbenPage einfaerbenPage))
            {
                // Only the network-trace page can create groups; on any other page this does
                // nothing.
                if (einfaerbenPage is UCNetzverfolgung uCNetzverfolgung)
                {
                    uCNetzverfolgung.CreateGroup();
                }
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

        public override IEinfaerbenAssistentManager GetEinfaerbenAssistentManager(IStatistikUI statistikui)
        {
            // Without a table, no assistant manager is returned and the caller receives null.
            if (statistikui.EinfaerbenPage.EinfaerbungUI.GetTable() == null) { return null; }

            // Only the active result page under Acad with a result database gets a manager bound
            // to that database. All other cases use the model system.
            if (_ExecutingProgram == EExecutingProgram.EditorAcad && _ergebnisse != null && ActivePage == _ergebnisse.PageName && _ergebnisDb != null)
            {
                return new Evdania.Coloring.EinfaerbenAssistentManager(statistikui, statistikui.EinfaerbenPage.EinfaerbungUI.GetTable(),
                    statistikui.EinfaerbenPage.EinfaerbungUI.ActiveEinfaerbung,
                    _ergebnisDb.DataBase)
                {
                    IsAcad = true,
                    Icon = this.Icon
                };
            }

            return new EinfaerbenAssistentManager(statistikui, statistikui.EinfaerbenPage.EinfaerbungUI.GetTable(),
                statistikui.EinfaerbenPage.EinfaerbungUI.ActiveEinfaerbung, _extranSystem);
        }

        private void FrmColoring_Load(object sender, EventArgs e)
        {
            // The wrapper is kept in a field so that closing can remove the same object from the
            // window list.
            _winFormWrapper = new WinFormWrapper(this);
            EditorManager.Manager.fensterListe?.AddWindowToFensterliste(_winFormWrapper);
            this.Icon = EditorManager.Manager.fensterListe?.Icon;

            if (_netzansichtEinfaerben != null)
            {
                // Lets the network view refer to this form while it is open.
                _netzansichtEinfaerben.CurrentForm = this;
            }
        }

        private void FrmColoring_FormClosing(object sender, EventArgs e)
        {
            // Errors from saving the page or the settings are swallowed, so the window is still
            // unregistered and the shared instance is still cleared.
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

            // Lets the next Show create a new form instead of reusing this closing one.
            dialog = null;
        }
    }
}
