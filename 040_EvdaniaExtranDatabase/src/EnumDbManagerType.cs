namespace Evdania.Extran.Database
{
    /// <summary>
    /// Supported database types
    /// </summary>
    public enum EnumDbManagerType
    {
        /// <summary>
        /// Values are explicit; keep them fixed if they are stored or compared numerically.
        /// </summary>
        Firebird = 0,
        Sqlite = 1,
        Firebird3 = 2,
    }
}
