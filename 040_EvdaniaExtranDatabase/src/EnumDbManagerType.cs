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
        // Microsoft SQL Server: not served here (no manager is created for it); 071's database update asks for it
        MsSql = 3
    }
}
