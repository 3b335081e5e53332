/*
 * Validates a value as a 32-bit integer against optional bounds in the same way as the double
 * check. Null passes, and includeBoundaries picks inclusive or exclusive tests. The first broken
 * bound returns a result with its message, while a value in range returns null.
 */
using System;

namespace Evdania.Business.Framework
{
    public class CheckInt : CheckNumber
    {
        public Int32? Lower { get; set; }
        public Int32? Upper { get; set; }

        public override ValidateResult? Validate<T>(IValidateObject entity, T wert1)
        {
            if (wert1 == null)
                return null;

            var result = this.CreateResult();

            // Convert.ToInt32 rounds fractional values to the nearest even integer, so 2.5 becomes
            // 2 and 3.5 becomes 4 before the bounds are tested. Values outside the Int32 range
            // throw an OverflowException.
            int val = Convert.ToInt32(wert1);

            if (this.includeBoundaries)
            {
                if (Lower != null && val < Lower)
                {
                    if (Upper != null)
                        result.Message = string.Format(Validation.RangeInclude, val, Lower, Upper);
                    else
                        result.Message = string.Format(Validation.RangeIncludeLower, val, Lower);

                    return result;
                }

                if (Upper != null && val > Upper)
                {
                    if (Lower != null)
                        result.Message = string.Format(Validation.RangeInclude, val, Lower, Upper);
                    else
                        result.Message = string.Format(Validation.RangeIncludeUpper, val, Upper);

                    return result;
                }
            }
            else
            {
                // In exclusive mode a value equal to a bound fails, so with Lower 1 the value 1 is
                // rejected.
                if (Lower != null && val <= Lower)
                {
                    if (Upper != null)
                        result.Message = string.Format(Validation.RangeExclude, val, Lower, Upper);
                    else
                        result.Message = string.Format(Validation.RangeExcludeLower, val, Lower);

                    return result;
                }

                if (Upper != null && val >= Upper)
                {
                    if (Lower != null)
                        result.Message = string.Format(Validation.RangeExclude, val, Lower, Upper);
                    else
                        result.Message = string.Format(Validation.RangeExcludeUpper, val, Upper);

                    return result;
                }
            }
            return null;
        }
    }
}
