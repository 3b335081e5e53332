using System;

#nullable enable
namespace Evdania.ImportExport.ZRXP
{
    /// <summary>
    /// Contains a parsed line of data from an ZRXP file.
    /// </summary>
    public struct ZrxpDataLine
    {
        public DateTime Timestamp { get; set; }

        /// <summary>
        /// Null means the row carried the RINVAL missing value.
        /// </summary>
        public double? Value { get; set; }
    }
}
