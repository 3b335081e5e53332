namespace Extran.Data.Control
{
    /// <summary>
    /// Import der Steuerungsdatei control.ext.
    /// </summary>
    public interface IImportControlExt
    {
        string DirectoryHinweis { get; set; }

        void Read();
    }
}
