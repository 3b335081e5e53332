using System;

namespace Evdania.Extran.Database
{
   /// <summary>
   /// The unit of a property: its identifier (such as "m_NN"), the text shown (such as "mNN") and
   /// a description; CreateTable writes text and description into the column comment.
   /// </summary>
   [AttributeUsage(AttributeTargets.Property)]
   public sealed class UnitAttribute : Attribute {
      public UnitAttribute(string theMachineUnit, string UnitCaption) : this(theMachineUnit, UnitCaption, string.Empty) { }

      public UnitAttribute(string theMachineUnit, string UnitCaption, string UnitDescription) {
         Name = theMachineUnit;
         Text = UnitCaption;
         Description = UnitDescription;
      }

      /// <summary>
      /// The unit given as an enum value: its name is the identifier, shown with '/' for '_' (m_s: m/s).
      /// </summary>
      public UnitAttribute(object einheit) : this(einheit.ToString(), einheit.ToString().Replace('_', '/')) { }

      public string Name { get; }

      public string Text { get; }

      public string Description { get; }
   }
}
