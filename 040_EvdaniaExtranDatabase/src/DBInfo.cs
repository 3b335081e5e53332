namespace Evdania.Extran.Database
{
   /// <summary>
   /// Die Typnamen, die DBModel- und ResultOutput-Attribute als Hinweis angeben (siehe GetColumnType).
   /// </summary>
   public static class DBInfo
   {
      public const string Bool = "bool";
      public const string Double = "double";
      public const string Int = "int";
      public const string ListInt = "List<int>";
   }
}
