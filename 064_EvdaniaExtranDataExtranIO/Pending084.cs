// TEMPORARY, not part of the project: placeholders for 084's importers/exporters that another helper
// (branch h084) is bringing into 084 right now. They only let 064 compile until that work is merged;
// this file is deleted at the merge. Each refuses with a message; none does any work.
using System;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.Net
{
    public class ExportExtranNetzdatei : ExportBasis
    {
        public ExportExtranNetzdatei(string dateiname, EvdaniaSystem system) { Dateiname = dateiname; ExtranSystem = system; }
        public override void Write() { throw new NotSupportedException("ExportExtranNetzdatei: noch nicht im Build"); }
    }
}
