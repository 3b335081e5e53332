/*
 * Assigns single dischargers (EELs) to nearby pipes. The EEL coordinates are first cached by id.
 * Each pipe midpoint is then measured against every cached point, and for each EEL within the
 * distance limit the nearest pipe seen so far is kept. The result is keyed by EEL id. EELs without
 * both coordinates are logged and skipped, and EELs with no pipe in range get no entry.
 */
using Evdania.Extran.Data.DataObjects;
using System.Collections.Generic;
using System.Linq;

namespace Evdania.HE_Editor.Core
{
	internal class EelZuordnungsBuilder
	{
		private readonly Dictionary<int, Point2d> _eelCoords;
		private readonly double _assignWithinDistance;
		private readonly bool _nurUnzugeordneteEF;

		public EelZuordnungsBuilder(double assignWithinDistance, bool nurUnzugeordneteEF)
		{
            _assignWithinDistance = assignWithinDistance;
            _eelCoords = new Dictionary<int, Point2d>();
			_nurUnzugeordneteEF = nurUnzugeordneteEF;
		}

		private void InitEelCoordDict(List<EinzeleinleiterDO> eels)
		{
			// Clearing the cache stops results from an earlier call from leaking in. Within one
			// list, a repeated EEL Id makes Add throw.
			_eelCoords.Clear();

			foreach (var eel in eels)
			{
                if(!eel.XKoordinate.HasValue || !eel.YKoordinate.HasValue)
                {
                    Evdania.IO.Logger.Log.Message($"Überspringe EEL {eel.Name}, da keine Koordinaten vorhanden");
                    continue;
                }

                var eelPoint = new Point2d(eel.XKoordinate.Value, eel.YKoordinate.Value);
                _eelCoords.Add(eel.Id, eelPoint);
            }                
        }

        public Dictionary<int, EelZuordnungResult> FindEFAssignmentPartner(List<RohrDO> haltungen, List<EinzeleinleiterDO> eels, out int anzahlFlaechenGesamt, out int anzahlFlaechenZugewiesen)
		{
            InitEelCoordDict(eels);
         
            var assign = new Dictionary<int, EelZuordnungResult>();

			foreach (var haltung in haltungen)
			{
                //Calc center of gravity of haltungen
                var p = haltung.GetMittelpunktKoordinate();
				var haltungMittelpunkt = new Point2d(p.X, p.Y);

                //Calc all eels with distance < assignWithinDistance
                var withinDistanceEelList = _eelCoords.Select(schwerpunktKVP => new { schwerpunktKVP, calculatedDistance = schwerpunktKVP.Value.GetDistanceTo(haltungMittelpunkt) })
                                        .Where(a => a.calculatedDistance <= _assignWithinDistance);

                //Calc shortestDistance for haltung or insert existing
                var result = withinDistanceEelList.ToList().GroupBy(s => s.schwerpunktKVP.Key, s => new EelZuordnungResult(haltung.Id, s.schwerpunktKVP.Key, s.calculatedDistance));
			
                // Each group holds the result for one EEL and the current pipe, so Min selects
                // that single entry.
                foreach (var group in result)
				{
					var minGroup = group.Min();

					if (assign.ContainsKey(group.Key))
					{
						// The existing entry survives only if it is strictly nearer. On equal
						// distances the later pipe replaces it, so existing 5.0 against new 5.0
						// keeps the new one.
						assign[group.Key] = assign[group.Key].Entfernung < minGroup.Entfernung ? assign[group.Key] : minGroup;
					}
					else
					{
						assign.Add(group.Key, minGroup);
					}
				}
			}
			
			// The total counts only EELs that had coordinates, not every EEL passed in.
			anzahlFlaechenGesamt = _eelCoords.Count;
			anzahlFlaechenZugewiesen = assign.Count;
			
			return assign;
		}
	}
}
