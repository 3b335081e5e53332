namespace Evdania.Extran.Data.ExtranIO
{
    /// <summary>
    /// Each member carries an explicit numeric value, so the numbers, not the declaration order,
    /// identify a format. Values run 0 to 16 without gaps; the later ISYBAU variants were appended
    /// at the end rather than grouped with the earlier ones. Renumbering or reusing a value would
    /// change which format any stored or passed integer selects, so new formats should take the
    /// next free number.
    /// </summary>
    public enum ENetzImport
    {
        /// <summary>
        /// HE8 Modelldatenbank
        /// </summary>
        He8IdbmModellDb = 0,
        /// <summary>
        /// HE8 Ergebnisdatenbank
        /// </summary>
        He8IdbrErgebnisDb = 1,
        /// <summary>
        /// HE7 Modelldatenbank
        /// </summary>
        He7IdbfModellDb = 2,
        /// <summary>
        /// HE7 Ergebnisdatenbank
        /// </summary>
        He7IdbfErgebnisDb = 3,
        /// <summary>
        /// HE6 Netzdatei
        /// </summary>
        He6Netzdatei = 4,
        /// <summary>
        /// HE6 Extpar
        /// </summary>
        He6Extpar = 5,
        /// <summary>
        /// ISYBAU 1996 Kanal
        /// </summary>
        Isybau1996K = 6,
        /// <summary>
        /// ISYBAU 2006
        /// </summary>
        Isybau2006Xml = 7,
        /// <summary>
        /// ISYBAU 2013
        /// </summary>
        Isybau2013Xml = 8,
        /// <summary>
        /// HE6 Mdb
        /// </summary>
        He6Mdb = 9,
        /// <summary>
        /// GIPS Mdb
        /// </summary>
        GipsMdb = 10,
        /// <summary>
        /// SWMM Inp
        /// </summary>
        Swmm = 11,
        /// <summary>
        /// ISYBAU 2017
        /// </summary>
        Isybau2017Xml = 12,
        /// <summary>
        /// ISYBAU 2006BIS2017
        /// </summary>
        Isybau2006Bis2017Xml = 13,
        /// <summary>
        /// DWAM150 Xml
        /// </summary>
        DwaM150 = 14,
        /// <summary>
        /// ISYBAU 2024
        /// </summary>
        Isybau2024Xml = 15,
        /// <summary>
        /// ISYBAU 2006BIS2024
        /// </summary>
        Isybau2006Bis2024Xml = 16,
        ImportST = 17, ImportPost = 18, Import = 19
    }
}
