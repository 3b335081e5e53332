/*
 * Checks a numeric value against optional lower and upper bounds as a double. A null value passes.
 * Otherwise the inherited includeBoundaries flag selects inclusive or exclusive comparison. The
 * first bound that is broken returns a result with a formatted message, and null means the value
 * is valid. Example with Lower 0 and Upper 10: inclusive accepts 10 and rejects 10.5, while
 * exclusive rejects 10 as well.
 */
using System;

namespace Evdania.Business.Framework
{
    public class CheckDouble : CheckNumber
    {
        public Double? Lower { get; set; }
        public Double? Upper { get; set; }

        public override ValidateResult? Validate<T>(IValidateObject entity, T wert1)
        {
            if (wert1 == null)
                return null;

            var result = this.CreateResult();

            double val = Convert.ToDouble(wert1);

            if (this.includeBoundaries)
            {
                if (Lower != null && val < Lower)
                {
                    // When both bounds are set, the two-bound message is used; otherwise the
                    // one-sided message is used.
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
