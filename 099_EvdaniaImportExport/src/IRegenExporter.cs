namespace Evdania.ImportExport
{
    /// <summary>
    /// Implementations decide the target, which need not be a file.
    /// </summary>
    public interface IRegenExporter
    {
        #region Methods

        /// <summary>
        /// Schreibt die zugrunde liegenden Regen-Daten in eine Datei
        /// </summary>
        void WriteFile();

        #endregion Methods
    }
}
