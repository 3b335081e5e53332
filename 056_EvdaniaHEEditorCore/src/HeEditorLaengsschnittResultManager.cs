/*
 * Supplies longitudinal-section result information as fixed data: GetResultInfo returns a new
 * one-element list with the same named entry and path on every call, and GetTreeViewName ignores
 * its argument and returns that same name.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Evdania.Gui.Controls;

namespace Evdania.HE_Editor.Core;

internal class HeEditorLaengsschnittResultManager : Evdania.Gui.Controls.ILaengsschnittResultManager
{
    public List<Evdania.Gui.Controls.ResultWrapper> GetResultInfo()
    {

        Evdania.Gui.Controls.ResultWrapper rsltPro = new("Beispiel T5", "C:\\Users\\anwender\\Documents\\Hystem-Extran 8.9\\Hystem-Extran\\Beispiel-T5a-E.idbr", new List<string>() { "EXTRAN" });
        return new List<Evdania.Gui.Controls.ResultWrapper>()
        {
            rsltPro  
        };
    }

    public string GetTreeViewName(string fileName)
    {
        return "Beispiel T5";
    }
}
