/*
 * Holds one edge for long-term evaluation, with a KanteMax record seeded from the edge's name and
 * id. All maxima and hydrograph values start at zero.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;

namespace Evdania.Extran.Data.ExtranIO
{
    public class LZKanteAuswertung
    {
        private enum ELZKantenAttribut
        {
            Durchfluss,
            Geschwindigkeit,
            WasserstandOben,
            WasserstandUnten,
            RelativOben,
            RelativUnten
        }

        #region Constructor

	    public LZKanteAuswertung(KanteDO kante)
        {
            Kante = kante;
	        // Any edge that is not a RohrDO is flagged as a special structure.
	        Max = new KanteMax
	        {
		        Kante = kante.Name,
		        Id = kante.Id,
		        IstSonderbauwerk = !(kante is RohrDO),
		        Durchfluss = 0.0,
		        Geschwindigkeit = 0.0,
		        GanglinieDauer = 0.0,
		        GanglinieVolumen = 0.0,
		        Wasserstand = 0.0
	        };

	    }

	    #endregion

	    #region Public Properties

	    public KanteMax Max { get; set; }

	    public KanteDO Kante { get; set; }

		#endregion
    }
}
