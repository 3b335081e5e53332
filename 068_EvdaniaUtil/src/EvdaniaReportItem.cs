using Evdania.Util.Core.Enums;
using System;

namespace Evdania.Util
{
    // => Informationen zu den einzelnen Reports
    internal class EvdaniaReportItem
    {
        /// <summary>
        /// Picks the section the report lands in; GetReport emits Evdania, then SW, then
        /// Allgemein.
        /// </summary>
        public E_ReportTyp Type { get; set; }
        /// <summary>
        /// Carried with the report, but the section output appends only Report.
        /// </summary>
        public string Title { get; set; }
        public string Report { get; set; }
    }   
}
