namespace Evdania.Libs.KOSTRA2020.Core.Location
{
    /// <summary>
    /// Ort im KOSTRA-Raster; <see cref="IndexRC"/> ist der Schlüssel (INDEX_RC) der Datenbankzeilen.
    /// </summary>
    public abstract class KOSTRALocationProvider
    {
        public abstract string IndexRC { get; }
    }
}
