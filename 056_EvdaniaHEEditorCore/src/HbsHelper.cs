/*
 * Lets the user pick a new height reference system for an ExtranSystem and then applies it, either
 * by just recording it or by transforming the stored heights. Convert shows the selection window,
 * reads the current and the chosen HBS from its view model and hands both to ApplyHbs, which asks
 * how the change is to be applied. If transformation is chosen, a height grid is set up first,
 * then the transformation runs with the flag true and, unless that run fails and the user cancels,
 * a second time with false while validation is off. Exceptions inside Convert, and those after the
 * confirmation dialog in ApplyHbs, end in a message box.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;
using Evdania.HE_Editor.Core.Properties;
using Evdania.HE_Editor.Core.Windows.Helper;
using Evdania.HE_Editor.Core.Windows.Views;

namespace Evdania.HE_Editor.Core;

// <summary>
// Helper
// </summary>
internal class HbsHelper
{
    /// <summary>Konvertiert Höhenangaben von HS6/HS7 ins neue Höhenbezugssystem</summary>
    public static void Convert(
        Form? ParentForm,
        ExtranSystem extranSystem,
        IEditorView? evdaniaEditorView)
    {
        try
        {
            if (extranSystem == null) return;

            WndHoehenTransform wnd = new(extranSystem);

            if (ParentForm != null)
            {
                if (extranSystem.IsGips)
                    WpfHelperClassGips.SetGipsWindowsLocationAndIcon(wnd);
                else
                {
                    wnd.WindowStartupLocation = System.Windows.WindowStartupLocation.Manual;
                    // Centres the window on the parent by hand, e.g. parent Left 100, Width 800
                    // and window Width 400 give 100 + 400 - 200 = 300.
                    wnd.Left = ParentForm.Left + (ParentForm.Width / 2) - (wnd.Width / 2);
                    wnd.Top = ParentForm.Top + (ParentForm.Height / 2) - (wnd.Height / 2);
                }
            }

            // A cancelled or closed dialog (false or null) ends here without any change.
            if (wnd.ShowDialog() != true) return;

            HBS oldHbs = wnd.ViewModel.AktuellesHBS;
            HBS selectedHbs = wnd.ViewModel.SelectedHBS;

            ApplyHbs(ParentForm, extranSystem, evdaniaEditorView, oldHbs, selectedHbs);
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.Message);
        }
    }

    /// <summary>Wendet das Höhenbezugssystem an</summary>
    public static void ApplyHbs(Control? ParentForm, ExtranSystem extranSystem, IEditorView? evdaniaEditorView,
                                HBS oldHBS,
                                HBS newHBS)
    {
        WndHBSAskApplyTransformation wnd = new(
            ParentForm,
            oldHBS,
            newHBS,
            extranSystem.Koordinatenbezugssystem,
            extranSystem.IsGips);
        if (wnd.ShowDialog() != true) return;

        // Property-change notifications of the view are held back during the change; the finally
        // block resumes them on every path past this point, including the early returns.
        if (evdaniaEditorView != null) evdaniaEditorView.SuspendPropertyChanged();

        try
        {
            if (wnd.ChangeAndTransform)
            {
                if (ParentForm != null) ParentForm.Cursor = Cursors.WaitCursor;

                HoehentransformationExt trafo = new(extranSystem);

                // A non-empty result is treated as an error message and aborts before the
                // validator is cleared or any height is changed.
                string res = trafo.IniGitter(1);
                if (!string.IsNullOrEmpty(res))
                {
                    MessageBox.Show(res);
                    return;
                }

                // Old height-transform errors are removed first, so the following run reports only
                // its own.
                extranSystem.Validator.ClearErrorsOfCategory(ExtranSystem.CategoryHeigthTransform);

                // The else branch runs when this first run succeeds, or when it fails and the user
                // still confirms with OK; only a failure followed by Cancel stops here.
                if ((extranSystem.TransformHoehenbezugsystem(trafo, newHBS.Hbs, true, wnd.IgnoreNullKoordianten) == false) &&
                    (MessageBox.Show(Resources.TrotzFehlernKonvertieren, Resources.Frage,
                        MessageBoxButtons.OKCancel,
                        MessageBoxIcon.Question) == DialogResult.Cancel))
                {
                    if (MessageBox.Show(Resources.FehlermeldungenAnsehen, Resources.Frage, MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question) == DialogResult.Yes)
                        ShowMeldungsDialog(extranSystem);
                    return;
                }
                else
                {
                    extranSystem.DoValidation = false;

                    extranSystem.TransformHoehenbezugsystem(trafo, newHBS.Hbs, false, wnd.IgnoreNullKoordianten);

                    extranSystem.DoValidation = true;

                    MessageBox.Show(Resources.HBSerfolgreichGeaendert);

                    if (extranSystem.IsGips)
                    {
                        // When IsGips is set, every object that can have its height transformed is
                        // passed to the network view, so the view shows the new heights.
                        List<EvdaniaObjektDO> trafos = extranSystem.GetList<EvdaniaObjektDO>(ent =>
                            ent is IHeigthTransformable);

                        EditorManager.Manager.NetzansichtOwner.UpdateEntities(trafos, true);
                    }
                }
            }
            else
            {
                extranSystem.HoehenbezugssystemNeu = newHBS.Hbs;
            }

            if (ParentForm != null) ParentForm.Cursor = Cursors.Default;
        }
        catch (Exception ex)
        {
            if (ParentForm != null) ParentForm.Cursor = Cursors.Default;
            MessageBox.Show(ex.Message);
        }
        finally
        {
            if (ParentForm != null) ParentForm.Cursor = Cursors.Default;

            if (evdaniaEditorView != null) evdaniaEditorView.ResumePropertyChanged(false, false);
        }
    }

    /// <summary>Zeigt die Meldungsliste an</summary>
    /// <param name="extranSystem"> Das ExtranSystem </param>
    private static void ShowMeldungsDialog(ExtranSystem extranSystem)
    {
        FrmMeldungen frm = new(false);
        frm.SetNetzansichtOwner(EditorManager.Manager.NetzansichtOwner);
        frm.ShowIcon = true;
        frm.ShowInTaskbar = true;
        frm.AllowEdit = true;

        frm.ExtranSystem = extranSystem;
        frm.ShowEinstellungenClick += (o, _) =>
            ((INetzansichtOwnerEditorEinstellungen)EditorManager.Manager.NetzansichtOwner)
                .ShowEinstellungenDialog((IWin32Window)o!, true);
        EditorManager.Manager!.fensterListe.ShowFensterlistenDialog(frm);
    }
}
