namespace Evdania.Extran.Database
{
   /// <summary>
   /// Marks the classes and properties that are written to the result database, as
   /// DBModelAttribute does for the model database.
   /// </summary>
   public sealed class ResultOutputAttribute : DBAttribute {
      public ResultOutputAttribute(string hinweis) : base(hinweis) { }

      public ResultOutputAttribute(string hinweis, bool primaryKey) : base(hinweis, primaryKey) { }

      public ResultOutputAttribute(int stringlaenge) : base(stringlaenge) { }
   }
}
