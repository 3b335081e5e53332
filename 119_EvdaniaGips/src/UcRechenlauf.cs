// Missing from the first commit (in no part), written from its caller LaengsschnittResultDBReader: of the
// calculation run selection only the member that the reader reads, the entry that stands for no selected run
// (090's ResultWrapper, named by 056's text LaengsschnittKeineAuswahl), whose name the reader skips.
using Evdania.Gui.Controls;

namespace Evdania.Gips
{
    public static class UcRechenlauf
    {
        /// <summary>Der Eintrag "keine Auswahl" der Rechenlaufauswahl.</summary>
        public static readonly ResultWrapper NoSelection =
            new ResultWrapper(Evdania.HE_Editor.Core.Properties.Resources.LaengsschnittKeineAuswahl, null, null);
    }
}
