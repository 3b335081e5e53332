using System;

namespace Evdania.Business.Framework
{
    /// <summary>
    /// Beschreibt eine Eigenschaft eines Geschäftsobjekts für Oberfläche und Modellvergleich: Ressourcenname,
    /// Nachkommastellen, Bearbeitbarkeit, Sichtbarkeit, Länge und Mehrfachzuweisung.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class EvdaniaMetaDataAttribute : Attribute
    {
        public EvdaniaMetaDataAttribute(string ressourceName, int fractionalDigits, bool readOnlyEditor, bool visible,
            bool calculated, bool hasReference, bool optional, int maxLength, bool multipleAssign)
        {
            RessourceName = ressourceName;
            FractionalDigits = fractionalDigits;
            ReadOnlyEditor = readOnlyEditor;
            Visible = visible;
            Calculated = calculated;
            HasReference = hasReference;
            Optional = optional;
            MaxLength = maxLength;
            MultipleAssign = multipleAssign;
        }

        public string RessourceName { get; }
        public int FractionalDigits { get; }
        public bool ReadOnlyEditor { get; }
        public bool Visible { get; }
        public bool Calculated { get; }
        public bool HasReference { get; }
        public bool Optional { get; }
        public int MaxLength { get; }
        public bool MultipleAssign { get; }
    }
}
