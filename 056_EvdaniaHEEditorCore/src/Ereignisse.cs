/*
 * Event argument classes for the Laengsschnitt events: a drawn Laengsschnitt with the drawing
 * adapters used for it, the names of missing Kanten, and the Laengsschnitt name behind a clicked
 * FOG layout button.
 */
using System;
using System.Collections.Generic;
using Evdania.Extran.Data.DataObjects;
using Evdania.Laengsschnitt.Export;

namespace Evdania.HE_Editor.Core
{
    public class EvdaniaLaengsschnittCreatedEventArgs : EventArgs
    {
        public EvdaniaLaengsschnittDO DrawnLaengsschnitt { get; }

        public List<IEvdaniaLaengsschnittDrawingAdapter> AdaptersUsed { get; }

        public EvdaniaLaengsschnittCreatedEventArgs(EvdaniaLaengsschnittDO drawnLaengsschnitt, List<IEvdaniaLaengsschnittDrawingAdapter> adapteresUsed)
        {
            DrawnLaengsschnitt = drawnLaengsschnitt;
            // The list is stored as given, not copied, so later changes by the raiser of the event
            // show through AdaptersUsed.
            AdaptersUsed = adapteresUsed;
        }
    }

    public class EvdaniaLaengsschnittKantenMissingEventArgs : EventArgs
    {
        public List<string> KantenNames { get; }

        public EvdaniaLaengsschnittKantenMissingEventArgs(List<string> kantenNames)
        {
            KantenNames = kantenNames;
        }
    }

    public class FOGLayoutLaengsschnittBtnClickedEventArgs : EventArgs
    {
        public string Laengsschnitt { get; }
        public FOGLayoutLaengsschnittBtnClickedEventArgs(string laengsschnitt)
        {
            Laengsschnitt = laengsschnitt;
        }
    }
}
