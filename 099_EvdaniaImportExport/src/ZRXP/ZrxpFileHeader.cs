/*
 * Collects an event's header values by key, plus the column positions, unit factor and
 * missing-value marker that data-row parsing uses.
 */
using System.Collections.Generic;

#nullable enable

namespace Evdania.ImportExport.ZRXP
{
    public class ZrxpFileHeader
    {
        public int LayoutValuePosition { get; set; }

        public int LayoutTimestampPosition { get; set; }

        public double UnitFactor { get; set; }

        public double NoDataValue { get; set; }

        public Dictionary<string, string> Keys { get; } = new Dictionary<string, string>();
    }
}
