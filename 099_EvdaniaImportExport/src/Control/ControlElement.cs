/*
 * Holds one control element's value series (actual, target, cost, status, override flags) and its
 * descriptive texts; the lists are created empty and can only be filled in place.
 */
using System.Collections.Generic;

namespace Evdania.ImportExport.Control
{
    public class ControlElement
    {
        public List<double> IstWerte { get; } = new List<double>();

        public List<double> Kosten { get; } = new List<double>();

        public List<int> Status { get; } = new List<int>();

        public List<double> SollWerte { get; } = new List<double>();

        public List<bool> Uebersteuert { get; } = new List<bool>();

        /// <summary>
        /// Minimum starts at double.MaxValue and Maximum at double.MinValue, so until they are set,
        /// Minimum is greater than Maximum.
        /// </summary>
        public double Minimum { get; set; } = double.MaxValue;

        public double Maximum { get; set; } = double.MinValue;

        public string Bezeichnung { get; set; }

        public string ExterneBezeichnung { get; set; }

        public string Einheit { get; set; }

        public string Typ { get; set; }

        public string Art { get; set; }
    }
}
