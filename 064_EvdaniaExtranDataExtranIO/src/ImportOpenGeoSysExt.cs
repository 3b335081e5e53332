using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.Net;

namespace Evdania.Extran.Data.ExtranIO
{
    /// <summary>
    /// Stand-in for the import of the OpenGeoSys coupling file (groundwater coupling with the outside program
    /// OpenGeoSys, which is not on this machine, see KommunikationMitOpenGeoSys): reading always fails with an
    /// import message, so the import reports false.
    /// </summary>
    public class ImportOpenGeoSysExt
    {
        private readonly string dateiname;

        public ImportOpenGeoSysExt(string dateiname, EvdaniaSystem system, ExtranParametersatzDO parameter)
        {
            this.dateiname = dateiname;
        }

        public string DirectoryHinweis { get; set; }

        public void Read()
        {
            throw new EvdaniaImportException("Die Kopplung mit OpenGeoSys ist auf diesem Rechner nicht verfügbar: " + dateiname);
        }
    }
}
