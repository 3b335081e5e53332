namespace Evdania.Documents.Export.Pdf
{
   using System;
   using System.Windows;
   using System.Windows.Media;

   public static partial class PdfExport
   {
      /// <summary>
      /// The first element of type T below parent in the visual tree, depth first; null if there is none.
      /// </summary>
      private static T? FindVisualChild<T> (DependencyObject parent)
         where T : DependencyObject
      {
         for (int index = 0; index < VisualTreeHelper.GetChildrenCount (parent); index++)
         {
            DependencyObject child = VisualTreeHelper.GetChild (parent, index);

            if (child is T found)
            {
               return found;
            }

            T? inner = FindVisualChild<T> (child);

            if (inner is not null)
            {
               return inner;
            }
         }

         return null;
      }
   }

   /// <summary>
   /// String search with a comparison, as .NET Framework's string lacks it.
   /// </summary>
   internal static class StringExtensions
   {
      public static bool Contains (this string text, string value, StringComparison comparison)
      {
         return text.IndexOf (value, comparison) >= 0;
      }
   }
}
