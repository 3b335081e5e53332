using System.Collections.Generic;

namespace Evdania.Business.Framework
{
    /// <summary>
    /// An array of ValidateResult objects.
    /// The dictionary key is the HashCodePart of the ValidateResult objects.
    /// </summary>
    public class BaseEntityValidateResultDictionary
        : Dictionary<int, ValidateResult>
    {
        /// <summary>
        /// Adds a ValidateResult to this dictionary.
        /// </summary>
        /// <param name="key">This must be equal to <paramref name="value"/>.HashCodePart</param>
        /// <param name="value">The ValidateResult to be added.</param>
        /// <exception cref="System.InvalidOperationException">
        /// <paramref name="key"/> is not equal to <paramref name="value"/>.HashCodePart.
        /// </exception>
        public new void Add(int key, ValidateResult value)
        {
            // A mismatching key would file the result under a rule it does not belong to, so
            // lookups by HashCodePart would miss it.
            if (key != value.HashCodePart)
            {
                throw new System.InvalidOperationException("key must be equal to ValidateResult.HashCodePart");
            }

            // Inserts under HashCodePart, which the check above makes equal to key, so each rule
            // keeps at most one result and a duplicate rule throws from the base Add.
            base.Add(value.HashCodePart, value);
        }
    }
}
