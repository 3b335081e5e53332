/*
 * Maps network nodes, sewer types and data-object types to WPF drawing colors with a caller-chosen
 * alpha, and wraps a color in a diffuse material. Checks run in order and the first match wins.
 */
using System.Windows.Media;
using System.Windows.Media.Media3D;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.HE_Editor.Core.Windows.Helper
{
    public class WpfColorHelper
    {
        public static byte HIGHLIGHT_ALPHACHAN = 120;

        public static Color GetColor(KnotenDO knot, byte alpha = 255)
        {
            // An inactive planning status yields grey before any type check, so it overrides every
            // type color.
            if (!knot.PlanungsstatusAktiv)
                return Color.FromArgb(alpha, 192, 192, 192);

            if (knot is SchachtDO schacht)
                return GetColor(schacht.Kanalart, alpha);

            if (knot is AuslassDO)
                return Color.FromArgb(alpha, 255, 140, 0);

            if (knot is SpeicherschachtDO)
                return Color.FromArgb(alpha, 255, 140, 255);

            // An object that is also a VersickerungselementDO skips this branch and gets green
            // below.
            if (knot is SpeicherbauwerkDO && !(knot is VersickerungselementDO))
                return Color.FromArgb(alpha, 255, 140, 255);

            if (knot is VersickerungselementDO)
                return Color.FromArgb(alpha, 0, 255, 0);

            // Unmatched node types get opaque Colors.Red, ignoring alpha.
            return Colors.Red;
        }

        public static Color GetColor(EKanalart kanalart, byte alpha = 255)
        {
            switch (kanalart)
            {
                case EKanalart.Mischwasser:
                    return Color.FromArgb(alpha, 255, 0, 255);
                case EKanalart.Schmutzwasser:
                    return Color.FromArgb(alpha, 165, 42, 42);
                case EKanalart.Regenwasser:
                    return Color.FromArgb(alpha, 0, 0, 255);
                default:
                    // Any other Kanalart value gets opaque black, ignoring alpha.
                    return Colors.Black;
            }
        }

        public static Color GetColor<T>(byte alpha = 255)
        {
            // A throwaway instance is created only for the type tests; Activator throws
            // MissingMethodException if T has no public parameterless constructor.
            var s = (T) System.Activator.CreateInstance(typeof(T));
            if (s is AuslassDO)
                return Color.FromArgb(alpha, 255, 140, 0);
            else if (s is SpeicherschachtDO)
                return Color.FromArgb(alpha, 255, 140, 255);
            else if (s is SpeicherbauwerkDO && !(s is VersickerungselementDO))
                return Color.FromArgb(alpha, 255, 140, 255);
            else if (s is VersickerungselementDO)
                return Color.FromArgb(alpha, 0, 255, 0);
             else if (s is PumpeDO || s is QReglerDO)
            {
                return Color.FromArgb(alpha, 255, 0, 0);
            }
            else
                return Colors.Red;
        }

        public static Material CreateMaterial(BusinessEntity ent, Color col)
        {
            // The brush is built from col alone.
            return new DiffuseMaterial(new SolidColorBrush(col));
        }
    }
}
