/*
 * Holds one node for long-term evaluation, with a KnotenMax record seeded from the node's name and
 * id and all maxima set to zero.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;

namespace Evdania.Extran.Data.ExtranIO
{
    public class LZKnotenAuswertung
    {
        private enum ELZKnotenAttribut
        {
            Wasserstand,
            Ueberstau
        }

        #region Constructor

	    public LZKnotenAuswertung(KnotenDO knoten)
        {
            Knoten = knoten;
	        Max = new KnotenMax
	        {
		        Knoten = knoten.Name,
		        Id = knoten.Id,
		        Durchfluss = 0.0,
		        Wasserstand = 0.0,
		        Ueberstauvolumen = 0.0
	        };

	        // For storage structures the constructor also resets MaxVolumen on the node object
	        // itself, so that value restarts at zero whenever an evaluation is created.
	        if (knoten is SpeicherbauwerkDO speicher)
		        speicher.MaxVolumen = 0.0;

	    }

	    #endregion

	    #region Public Properties

	    public KnotenMax Max { get; set; }

	    public KnotenDO Knoten { get; set; }

	    #endregion
    }
}
