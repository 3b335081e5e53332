/*
 * Temporarily raises BricsCAD preview-delay system variables while dialogs are open and puts them
 * back when the last one closes. Frm_Load and Frm_FormClosed have the signatures of form Load and
 * FormClosed handlers and share static counters across all instances. When the first dialog loads,
 * each delay below its target is saved and raised; when the count returns to zero, each delay
 * above its saved value is set back. SELECTIONPREVIEW has its own static pair that saves the first
 * value seen and forces it to 0.
 */
using System;
using System.Windows.Forms;

using BricscadApp = Bricscad.ApplicationServices.Application;

namespace Evdania.Gips
{
    public class GipsMapPreviewDelay
    {
        private const int PREVIEWDELAY = 300000; // in ms
        private const int PROPERTYPREVIEWDELAY = 10000; // in ms

        public bool IsTabellendialogActive { get { return CountTabellenUndObjektDialoge > 0; } }

        public void Frm_Load(object sender, EventArgs e)
        {
            // This check runs before the null test, so a call with a null sender still raises the
            // delays but is never counted.
            if (CountDialogs == 0)
            {
                SetPreviewDelay();
            }

            if (sender == null)
                return;
            CountDialogs++;
            // A dialog counts as a table or object dialog if its type name contains FrmTabelle or
            // its grandparent base type is the generic FrmObjektdialog`1.
            if (sender.GetType().ToString().Contains("FrmTabelle") || sender.GetType().BaseType?.BaseType?.Name == "FrmObjektdialog`1")
                CountTabellenUndObjektDialoge++;
        }

        public void Frm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (CountDialogs > 0)
            {
                CountDialogs--;
                // Only the last closing dialog restores the values, so nested dialogs keep the
                // raised delays.
                if (CountDialogs == 0)
                {
                    ResetPreviewDelay();
                }
            }

            if (sender.GetType().ToString().Contains("FrmTabelle") || sender.GetType().BaseType?.BaseType?.Name == "FrmObjektdialog`1")
                if (CountTabellenUndObjektDialoge > 0)
                    CountTabellenUndObjektDialoge--;
        }

        private void SetDelay(string var, int soll, ref int sav)
        {
            /* Aktueller Wert */
            BricscadApp.GetSystemVariable(var);
            // A value that is not integer text makes int.Parse throw to the caller.
            int actValue = int.Parse(BricscadApp.GetSystemVariable(var).ToString());

            /* kürzere Delays einstellen als 300s */
            if (actValue < soll)
            {
                // The value is saved only when it is raised. For example, 100 is saved and
                // replaced by 300000, while 400000 is left alone and the saved field is not
                // changed.
                sav = actValue;
                BricscadApp.SetSystemVariable(var, soll);
            }
        }

        private void ResetDelay(string var, int sav)
        {
            /* Wiederherstellen des vor dem Vorschaufenster gültigen Wert */
            if (int.Parse(BricscadApp.GetSystemVariable(var).ToString()) > sav)
            {
                BricscadApp.SetSystemVariable(var, sav);
            }
        }

        private static int CountDialogs = 0;
        private static int CountTabellenUndObjektDialoge = 0;

        /// <summary>
        /// These defaults are used when SetDelay saved nothing.
        /// </summary>
        private static int PREVIEWDELAY_sav = 30;
        private static int PROPERTYPREVIEWDELAY_sav = 500;

        private void SetPreviewDelay()
        {
            /* kürzere Delays einstellen als 300s */
            SetDelay("PREVIEWDELAY", PREVIEWDELAY, ref PREVIEWDELAY_sav);
            // PROPERTYPREVIEWDELAY is handled only for version 21.1 or a major version above 21,
            // and the reset uses the same test.
            if ((Versions.GetAcadVersionMinor() == 1 && Versions.GetAcadVersionMajor() == 21) || Versions.GetAcadVersionMajor() > 21)
                SetDelay("PROPERTYPREVIEWDELAY", PROPERTYPREVIEWDELAY, ref PROPERTYPREVIEWDELAY_sav);
        }

        private void ResetPreviewDelay()
        {
            /* Wiederherstellen der vor dem Vorschaufenster gültigen Werte */
            ResetDelay("PREVIEWDELAY", PREVIEWDELAY_sav);
            if ((Versions.GetAcadVersionMinor() ==1 && Versions.GetAcadVersionMajor()==21) || Versions.GetAcadVersionMajor() > 21)
                ResetDelay("PROPERTYPREVIEWDELAY", PROPERTYPREVIEWDELAY_sav);
        }

        /// <summary>
        /// Null means that no value has been saved yet.
        /// </summary>
        private static int? SELECTIONPREVIEW_sav = null;

        public static void SetSELECTIONPREVIEW()
        {
            /* Aktueller Wert */
            var value = int.Parse(BricscadApp.GetSystemVariable("SELECTIONPREVIEW").ToString());

            /* Alten Wert speichern */
            if (SELECTIONPREVIEW_sav == null)
            {
                // Saving only on the first call keeps the original value, not the 0 written here.
                SELECTIONPREVIEW_sav = value;
            }

            /* SELECTIONPREVIEW auf 0 setzen */
            if (value != 0)
            {
                BricscadApp.SetSystemVariable("SELECTIONPREVIEW", 0);
            }
        }
        public static void ResetSELECTIONPREVIEW()
        {
            /* Wiederherstellen des vor dem Vorschaufenster gültigen Wert */
            if (SELECTIONPREVIEW_sav != null)
            {
                // The saved value is kept after the restore, so later calls do not overwrite it.
                BricscadApp.SetSystemVariable("SELECTIONPREVIEW", SELECTIONPREVIEW_sav);
            }
        }
    }
}
