// TEMPORARY, not part of the project: placeholders for 084's importers/exporters that another helper
// (branch h084) is bringing into 084 right now. They only let 064 compile until that work is merged;
// this file is deleted at the merge. Each refuses with a message; none does any work.
using System;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.Net
{
    public class ImportExtranNetzdatei : ImportFortranDatei
    {
        public ImportExtranNetzdatei(string dateiname, EvdaniaSystem system) : base(dateiname, system) { }
        public override void Read() { throw new NotSupportedException("ImportExtranNetzdatei: noch nicht im Build (084)"); }
    }

    public class ImportNetExtension : ImportBasis
    {
        public ImportNetExtension(string dateiname, EvdaniaSystem system) { Dateiname = dateiname; ExtranSystem = system; }
        public override void Read() { }
    }

    public class ImportExtranMdb : ImportMDB
    {
        public ImportExtranMdb(string dateiname, bool exportOnly, EvdaniaSystem system) : base(dateiname, exportOnly, system) { }
        public override void Read() { throw new NotSupportedException("ImportExtranMdb: noch nicht im Build (084)"); }
    }

    public class ExportExtranMdb : ExportBasis
    {
        public ExportExtranMdb(string dateiname, EvdaniaSystem system) { Dateiname = dateiname; ExtranSystem = system; }
        public override void Write() { throw new NotSupportedException("ExportExtranMdb: noch nicht im Build (084)"); }
    }

    public class ExportSonderprofileMdb : ExportBasis
    {
        public ExportSonderprofileMdb(string dateiname, EvdaniaSystem system) { Dateiname = dateiname; ExtranSystem = system; }
        public override void Write() { throw new NotSupportedException("ExportSonderprofileMdb: noch nicht im Build (084)"); }
    }

    public class ExportExtranNetzdatei : ExportBasis
    {
        public ExportExtranNetzdatei(string dateiname, EvdaniaSystem system) { Dateiname = dateiname; ExtranSystem = system; }
        public override void Write() { throw new NotSupportedException("ExportExtranNetzdatei: noch nicht im Build"); }
    }
}
