/*
 * Base for task definitions holding options, the line collection and the set of excluded object
 * ids, with a check that all three are present.
 */
using System;
using System.Collections.Generic;
using Thiessen.Core.Classic.Diagrams;
using Thiessen.Utilities;

namespace Thiessen.Construction
{
    public abstract class SimplifiedThiessenTaskDefinition
    {
        public ISimplifiedThiessenForLineConstructionOptions Options { get; set; }
        public IThiessenLineCollection ThiessenLineCollection { get; set; }
        public HashSet<int> ExcludedOids { get; set; }

        /// <summary>
        /// Checks run in a fixed order and throw a plain Exception at the first missing item. An
        /// empty ExcludedOids set passes; only null fails.
        /// </summary>
        public virtual void Validate()
        {
            if (Options == null)
            {
                throw new Exception("Options are not specified");
            }
            if (ExcludedOids == null)
            {
                throw new Exception("ExcludedOids is not specified");
            }
            if (ThiessenLineCollection == null)
            {
                throw new Exception("ThiessenLineCollection is not specified");
            }
        }
    }
}
