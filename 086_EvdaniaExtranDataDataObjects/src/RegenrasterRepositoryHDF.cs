using System;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Radarregen aus einer HDF5-Datei. In diesem Build wird HDF5 nicht gelesen: kein Paket liest HDF5 unter
    /// .NET Framework (HDF.PInvoke wird nicht angeboten, PureHDF nur für .NET 6 und neuer). Das Anlegen lehnt ab;
    /// RegenrasterRepositoryFactory meldet das und liefert kein Repository, wie bei einem ungültigen Verzeichnis.
    /// </summary>
    public class RegenrasterRepositoryHDF : RegenrasterRepository
    {
        public RegenrasterRepositoryHDF(string dateiname)
            : base(dateiname)
        {
            throw new NotSupportedException(string.Format("HDF5-Radardaten können nicht gelesen werden: {0}", dateiname));
        }

        public override DateTime? CheckHeaders(DateTime? begin = null, DateTime? end = null)
        {
            throw new NotSupportedException();
        }

        public override bool GetRepositoryInfo()
        {
            throw new NotSupportedException();
        }

        public override void Read(DateTime beginTime, DateTime endTime, int minCol = -1, int maxCol = -1, int minRow = -1, int maxRow = -1)
        {
            throw new NotSupportedException();
        }

        protected override DateTime? FindInterval(DateTime? begin = null, DateTime? end = null)
        {
            throw new NotSupportedException();
        }
    }
}
