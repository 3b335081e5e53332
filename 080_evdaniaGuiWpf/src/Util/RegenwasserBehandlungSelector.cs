/*
 * Chooses a data template by rainwater treatment type. The item is cast to
 * ERegenwasserbehandlungTyp, and each of the seven handled enum cases returns the template stored
 * in its matching property.
 */
using Evdania.Extran.Simulation;
using System;
using System.Windows;
using System.Windows.Controls;

namespace evdania.Gui.Wpf.Util
{
    internal class RegenwasserBehandlungSelector : DataTemplateSelector
    {
        /// <summary>
        /// These properties start as null with the nullable warning suppressed, so a case whose
        /// property was never assigned returns null.
        /// </summary>
        public DataTemplate MuldeTemplate { get; set; } = null!;
        public DataTemplate RigoleTemplate { get; set; } = null!;
        public DataTemplate MuldenRigolenSystemTemplate { get; set; } = null!;
        public DataTemplate VersickerungsbeckenTemplate { get; set; } = null!;
        public DataTemplate EinleitbegrenzungTemplate { get; set; } = null!;
        public DataTemplate RetentionsdachTemplate { get; set; } = null!;
        public DataTemplate RegenwassernutzungTemplate { get; set; } = null!;

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item == null)
            {
                // A null item yields no template instead of failing the cast below.
                return null!;
            }
            // A non-null item must be a boxed ERegenwasserbehandlungTyp; any other type makes this
            // unboxing cast throw InvalidCastException.
            ERegenwasserbehandlungTyp typ = (ERegenwasserbehandlungTyp)item;
            switch (typ)
            {
                case ERegenwasserbehandlungTyp.Mulde:
                    return MuldeTemplate;
                case ERegenwasserbehandlungTyp.Rigole:
                    return RigoleTemplate;
                case ERegenwasserbehandlungTyp.MuldenRigolenSystem:
                    return MuldenRigolenSystemTemplate;
                case ERegenwasserbehandlungTyp.Versickerungsbecken:
                    return VersickerungsbeckenTemplate;
                case ERegenwasserbehandlungTyp.Einleitbegrenzung:
                    return EinleitbegrenzungTemplate;
                case ERegenwasserbehandlungTyp.Retentionsdach:
                    return RetentionsdachTemplate;
                case ERegenwasserbehandlungTyp.Regenwassernutzung:
                    return RegenwassernutzungTemplate;
                default:
                    // A value outside the seven handled cases, such as a cast integer, throws
                    // instead of falling back to a default template.
                    throw new NotSupportedException($"{typ} is not a supported type.");
            }
        }
    }
}
