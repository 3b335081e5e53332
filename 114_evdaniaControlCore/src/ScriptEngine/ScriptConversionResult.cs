/*
 * Holds the converted script and any error messages; HasErrors is true once Errors has an entry.
 */
using System.Collections.Generic;
using System.Linq;

namespace evdania.Control.Core.ScriptEngine
{
    public class ScriptConversionResult
    {
        public string? TransformedScript { get; set; }
        public List<string> Errors { get; set; } = new();
        public bool HasErrors => Errors.Any();
    }
}
