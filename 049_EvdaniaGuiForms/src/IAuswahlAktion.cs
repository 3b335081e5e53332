/*
 * Declares a named action that is checked against an object type and then run on a list of
 * strings.
 */
using System;
using System.Collections.Generic;

namespace Evdania.Gui.Forms
{
    public interface IAuswahlAktion
    {
        string DisplayName { get; set; }
        bool IsActive(Type type);
        void Execute(List<string> objekte);
        // Idbm zum Kopieren in die Zwischenablage
        string CopyIdbm { get; set; }
    }
}
