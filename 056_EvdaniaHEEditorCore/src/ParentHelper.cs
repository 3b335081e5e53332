/*
 * Extension method that finds the object dialog hosting a control.
 */
using Evdania.Gui.Forms;
using System.Windows.Forms;

namespace Evdania.HE_Editor.Core;

internal static class ParentHelper
    {
        public static IFrmObjektDialog GetParentObjektdialog(this Control control)
        {
            // The search starts at the control's parent, so the control itself is never returned
            // even if it implements the interface. It climbs to the nearest matching ancestor.
            for (var current = control.Parent; current != null; current = current.Parent)
            {
                if (current is IFrmObjektDialog dialog)
                {
                    return dialog;
                }
            }

            // No ancestor implements IFrmObjektDialog.
            return null;
        }
    }
