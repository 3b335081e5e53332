namespace Evdania.Viewer.Core
{
    /// <summary>
    /// enum for what to display in the difference report
    /// </summary>
    public enum EReportDiffAnzeigeModus
    {
        /// <summary>
        /// show all values
        /// </summary>
        Alles,

        /// <summary>
        /// show only changes, long display (values for every field)
        /// </summary>
        NurAbweichungenLang,

        /// <summary>
        /// show only changes, compact display (show where changes are but not what the changes are)
        /// </summary>
        NurAbweichungenKurz
    }
}
