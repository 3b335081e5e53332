/*
 * Declares the NeedsDO marker attribute and a helper that reports whether an enum member carries
 * it. Gips5Flaechen lists the legacy area layer names, one per EGips5Flaechentyp value. It can
 * also map a legacy name, with or without the "GIPS_" prefix, to its GIPS7 area layer name.
 */
using Evdania.Extran.Data.DataObjects;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Evdania.Gips {
    public class NeedsDO : Attribute
    {
		public NeedsDO() {

		}
    }

    public static class FlaechenTypEnum
    {
        public static bool NeedsDO(Enum value)
        {
            // Looks up the field named by value.ToString(). This needs a single defined member; a
            // combined or undefined value yields no field.
            return value.GetType().GetField(value.ToString()).GetCustomAttributes<NeedsDO>(false).Any()
                ? true 
                : false;
        }
	}

    internal class Gips5Flaechen {
		public IEnumerable<string> GetAllGips5AreaLayerNames(bool isGips5 = true) {
			// Returns one name per enum value, built lazily as the sequence is enumerated.
			return ( Enum.GetValues( typeof( EGips5Flaechentyp ) ) ).Cast<EGips5Flaechentyp>().Select( typ => GipsLegacyLayerName( typ, isGips5 ) );
		}

		public string GipsLegacyLayerName( EGips5Flaechentyp typ, bool isGips5 = true ) {
			// Example: a member named Flur with isGips5 false gives "FLUR"; with true, the
			// GipsLayer prefix comes first and the result is uppercased.
			return ( ( isGips5 ? GipsLayer.Praefix_GIPS : "" ) + typ.ToString() ).ToUpper();
		}

		public string MapGipsLegcyTo7GipsAreaLayerName( string gips5LayerName ) {
			// Uppercasing makes the match case-insensitive, so "flur" and "GIPS_FLUR" both give
			// "GIPS5_FLUR". Any unlisted name returns the string "unknown", not null.
			gips5LayerName = gips5LayerName.ToUpper();
			switch( gips5LayerName ) {
				case "GIPS_FLAECHE":
				case "FLAECHE":
					// Unlike the other names, areas map to a "GIPS_" layer rather than a "GIPS5_"
					// one.
					return "GIPS_HALTUNGSFLAECHE";
				case "GIPS_FLURSTUECK":
				case "FLURSTUECK":
					return "GIPS5_FLURSTUECK";
				case "GIPS_FLUR":
				case "FLUR":
					return "GIPS5_FLUR";
				case "GIPS_ORTE":
				case "ORTE":
					return "GIPS5_ORT";
				case "GIPS_ORTSTEIL":
				case "ORTSTEIL":
					return "GIPS5_ORTSTEIL";
				case "GIPS_BERECHNUNGSGRENZE":
				case "BERECHNUNGSGRENZE":
					return "GIPS5_BERECHNUNGSGRENZE";
				case "HOCHPUNKT":
				case "GIPS_HOCHPUNKT":
					return "GIPS5_HOCHPUNKT";
				case "GIPS_ISOLINIE":
				case "ISOLINIE":
					return "GIPS5_ISOLINIE";
				default:
					return "unknown";
			}
		}
	}
}
