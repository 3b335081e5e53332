/*
 * Wraps a List of EvdaniaReportItem so the report builder can append items with Add and read them
 * back in insertion order through Count and the indexer. The indexer checks bounds itself and
 * raises an IndexOutOfRangeException with a German message instead of the List's own exception.
 */
using Evdania.Util.Core.Enums;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Evdania.Util
{
    //Liste an Berichten processing
    internal class EvdaniaReportList : IEnumerable
    {
        private List<EvdaniaReportItem> m_list;
        public EvdaniaReportList()
        {
            this.m_list = new List<EvdaniaReportItem>();
        }
        public void Add(E_ReportTyp e_ReportType, string reportTitle, string report)
        {
            this.m_list.Add(new EvdaniaReportItem()
            {
                Type = e_ReportType,
                Title = reportTitle,
                Report = report
            });
        }
        /// <summary>
        /// Yields EvdaniaReportItem objects untyped; callers in the builder use the indexer and
        /// Count instead.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return m_list.GetEnumerator();
        }
        public EvdaniaReportItem this[int index]
        {
            get
            {
                // Valid indices run from 0 to Count - 1; on an empty list every index, 0 included,
                // throws.
                if (index < 0 || index > m_list.Count - 1)
                {
                    throw new IndexOutOfRangeException("Kein Report mit Index ["+ index.ToString() + "]");
                }
                return this.m_list[index];
            }
        }
        public int Count
        {
            get
            {
                return this.m_list.Count();
            }
        }
    }
}
