/*
 * Implements the export factory by returning a new Export built from the system, both file paths
 * and the flag for exporting BelKat.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.HE_Editor.Core;

namespace Evdania.Kosim.Export
{
    public class KosimExportFactory : IKosimExportFactory
    {
        public IKosimExport GetExporter(ExtranSystem system, 
                                            string strFileKdtx, 
                                            string strFileIdbr,
                                            bool bExportBelKat)
        {
            return new Export(system, strFileKdtx, strFileIdbr, bExportBelKat);
        }
    }
}
