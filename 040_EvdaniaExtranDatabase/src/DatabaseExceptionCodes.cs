namespace Evdania.Extran.Database
{
  /// <summary>
  /// Error numbers of EvdaniaDatabaseException; DirectDatabase.Open uses 3 for a database that
  /// cannot be opened.
  /// </summary>
  internal static class DatabaseExceptionCodes
  {
    public const int ErrorOpeningDatabase = 3;
  }
}
