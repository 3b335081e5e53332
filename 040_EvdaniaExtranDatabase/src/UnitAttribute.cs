using System;

namespace Evdania.Extran.Database
{
   /// <summary>
   /// The unit of a property: its identifier (such as "m_NN"), the text shown (such as "mNN") and
   /// a description; CreateTable writes text and description into the column comment.
   /// </summary>
   [AttributeUsage(AttributeTargets.Property)]
   public sealed class UnitAttribute : Attribute {
      public UnitAttribute(string name, string text) : this(name, text, string.Empty) { }

      public UnitAttribute(string name, string text, string description) {
         Name = name;
         Text = text;
         Description = description;
      }

      public string Name { get; }

      public string Text { get; }

      public string Description { get; }
   }
}
