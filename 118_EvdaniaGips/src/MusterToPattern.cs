/*
 * Converts hatch settings from the Gips interface into Teigha values: pattern types map one to
 * one, with Custom becoming CustomDefined and any unmatched value falling back to PreDefined, and
 * angles go from degrees to radians, so 90 becomes about 1.5708.
 */
using System;

using Gips.Interface;

using Teigha.DatabaseServices;

namespace Evdania.Gips
{
    public static class MusterToPattern
    {
        public static HatchPatternType ToHatchPatternType(EGipsHatchPatternType type)
        {
            switch (type)
            {
                case EGipsHatchPatternType.PreDefined:
                    return HatchPatternType.PreDefined;
                case EGipsHatchPatternType.UserDefined:
                    return HatchPatternType.UserDefined;
                case EGipsHatchPatternType.Custom:
                    return HatchPatternType.CustomDefined;
            }
            return HatchPatternType.PreDefined;
        }

        public static double ToAngle(double winkel)
        {
            return winkel * Math.PI / 180.0;
        }
    }
}
