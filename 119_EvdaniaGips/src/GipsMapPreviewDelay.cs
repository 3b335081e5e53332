/*
 * Raises AutoCAD's PREVIEWDELAY while plugin dialogs are open, and also PROPERTYPREVIEWDELAY on
 * release 21.1 and later. It saves the lower values and restores them once the last dialog closes.
 * Frm_Load and Frm_FormClosed are meant to be attached to each form's load and close events. They
 * share static counters across all instances, so the first load raises the delays and the last
 * close restores them. A second counter tracks table and object dialogs for
 * IsTabellendialogActive, and a separate static pair saves SELECTIONPREVIEW, zeroes it and later
 * restores it.
 */
using Autodesk.AutoCAD.ApplicationServices.Core;
using Evdania.IO;
using System;
using System.Linq;
using System.Windows.Forms;
using Evdania.ProgramManagement;
using Evdania.Gips.AssemblyResolution;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Evdania.Gips
{
    public class GipsMapPreviewDelay
    {
        /// <summary>
        /// Static, so every instance shares one count of open dialogs; delays rise when it leaves
        /// zero and are restored when it returns to zero.
        /// </summary>
        static int CountDialogs = 0;
        static int CountTabellenUndObjektDialoge = 0;

        private const int PREVIEWDELAY = 300000;
        /// <summary>
        /// SetDelay replaces this default only when it raises the variable; otherwise ResetDelay
        /// compares against this default.
        /// </summary>
        private static int PREVIEWDELAY_sav = 30;

        private const int PROPERTYPREVIEWDELAY = 10000;  
        private static int PROPERTYPREVIEWDELAY_sav = 500;

        public bool IsTabellendialogActive
        {
            get { return CountTabellenUndObjektDialoge > 0; }
        }

        public void Frm_Load(object sender, EventArgs e)
        {
            // Only the first dialog raises the delays; a null sender still triggers this but is
            // not counted.
            if (CountDialogs == 0)
            {
                SetPreviewDelay();
            }
            if (sender == null)
                return;
            CountDialogs++;
            // A form counts as a table or object dialog when its type name contains FrmTabelle or
            // its grandparent type is the one-argument generic FrmObjektdialog.
            if (!sender.GetType().ToString().Contains("FrmTabelle") && sender.GetType().BaseType?.BaseType?.Name != "FrmObjektdialog`1") return;
            CountTabellenUndObjektDialoge++;
        }

        public void Frm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The guard keeps the count from going negative on unmatched closes.
            if (CountDialogs > 0)
            {
                CountDialogs--;
                if (CountDialogs == 0)
                {
                    ResetPreviewDelay();
                }
            }
            // Same test as in Frm_Load, so opens and closes of these dialogs pair up.
            if (!sender.GetType().ToString().Contains("FrmTabelle") && sender.GetType().BaseType?.BaseType?.Name != "FrmObjektdialog`1") return;
            if (CountTabellenUndObjektDialoge > 0)
            {
                CountTabellenUndObjektDialoge--;
            }
        }

        private void SetDelay(string var, int soll, ref int sav)
        {
            Application.GetSystemVariable(var);
            // The variable comes back as an object, so it is parsed from its string form. For
            // example, 30 is below 300000, so 30 is saved and 300000 is set; a value at or above
            // the target is left alone.
            int x = int.Parse(Application.GetSystemVariable(var).ToString());
            if (x < soll)
            {
                sav = x;
                Application.SetSystemVariable(var, soll);
            }
        }
        private void ResetDelay(string var, int sav)
        {
            // Restores only when the current value is above the saved one, so 300000 > 30 writes
            // 30 back.
            if (int.Parse(Application.GetSystemVariable(var).ToString()) > sav)
            {
                Application.SetSystemVariable(var, sav);
            }
        }

        private void SetPreviewDelay()
        {
            SetDelay("PREVIEWDELAY", PREVIEWDELAY, ref PREVIEWDELAY_sav);
            // && binds tighter than ||, so this means release 21.1 or any major release above 21.
            if (Versions.GetAcadVersionMinor() == 1 && Versions.GetAcadVersionMajor() == 21 ||
                Versions.GetAcadVersionMajor() > 21)
            {
                SetDelay("PROPERTYPREVIEWDELAY", PROPERTYPREVIEWDELAY, ref PROPERTYPREVIEWDELAY_sav);
            }
        }

        private void ResetPreviewDelay()
        {
            ResetDelay("PREVIEWDELAY", PREVIEWDELAY_sav);
            if (Versions.GetAcadVersionMinor() == 1 && Versions.GetAcadVersionMajor() == 21 ||
                Versions.GetAcadVersionMajor() > 21)
            {
                ResetDelay("PROPERTYPREVIEWDELAY", PROPERTYPREVIEWDELAY_sav);
            }
        }

        private static int? SELECTIONPREVIEW_sav = null;
        public static void SetSELECTIONPREVIEW()
        {
            int x = int.Parse(Application.GetSystemVariable("SELECTIONPREVIEW").ToString());
            // Only the first call stores the original value, so later calls cannot overwrite it
            // with the 0 set below.
            if (SELECTIONPREVIEW_sav == null)
            {
                SELECTIONPREVIEW_sav = x;
            }
            if (x != 0)
            {
                Application.SetSystemVariable("SELECTIONPREVIEW", 0);
            }
        }

        public static void ResetSELECTIONPREVIEW()
        {
            // The saved value is kept after restoring, so a later SetSELECTIONPREVIEW will not
            // capture a new original.
            if (SELECTIONPREVIEW_sav != null)
            {
                Application.SetSystemVariable("SELECTIONPREVIEW", SELECTIONPREVIEW_sav);
            }
        }
    }
}
