/*
 * Defines a single-method contract that maps a string key to a string result.
 */
namespace Evdania.Documents.Export.Pdf
{
   public interface ITranslator
   {
      string Translate (string key);
   }
}
