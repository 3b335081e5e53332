/*
 * Builds a water balance over a set of areas and stormwater treatment units. Each Add(LFZFlaeche)
 * call sums area, rain, start, rest and snow volumes, plus area-weighted losses split by paved and
 * unpaved type, and each Add(RegenwasserbehandlungDO) call sums treatment volumes and referenced
 * area sizes. The read-only properties turn these running sums into mean depths and a runoff
 * coefficient, returning 0 when the divisor is zero.
 */
using System.Linq;


namespace Evdania.Extran.Data.DataObjects
{
	public class HelperVerlustBilanz
	{
		/// <summary>
		/// Running totals that only the two Add overloads change; nothing here resets them, so a
		/// new balance needs a new instance.
		/// </summary>
		double Brutto;
		double Netto;
		double SumProduktRegenbrutto;
		double SumAbflussRwb;
		double SumZuflussRwb;
		double SumVersickerungRwb;
		double SumProduktFlaecheVerdunstungBef;
		double SumProduktFlaecheVerdunstungUnbef;
		double SumProduktFlaecheSonstVerlusteBef;
		double SumProduktFlaecheSonstVerlusteUnbef;
		double SumProduktFlaecheVersickerungUnbef;
		double GroesseUnbefFlaeche;
		double GroesseBefFlaeche;
		double SumStartVolumen;
		double SumRestVolumen;
		double SumSchneeEntferntVolumen;
		double SumProduktSchneeEntferntVolumen;

		public double AbflussVolRwb
		{
			get
			{
				return this.SumAbflussRwb;
			}
		}
		public double ZuflussVolRwb
		{
			get
			{
				return this.SumZuflussRwb;
			}
		}

		public double VersickerungsVolRwb
		{
			get
			{
				// Reads SummeVersickerungRwb, which holds infiltration plus rest volume of each
				// unit, not SumVersickerungRwb.
				return this.SummeVersickerungRwb;
			}
		}
		public double UeberlaufOberflVolRWB
		{
			get
			{
				return this.SummeUeberlaufOberflRWB;
			}
		}

		/// <summary>
		/// The Produkt values read here are area size times the area's normalized N values, so
		/// those must be set before the area is added.
		/// </summary>
		public void Add(LFZFlaeche flaeche)
		{
			this.SumProduktRegenbrutto += flaeche.ProduktFlaecheBruttoNiederschlag;


			this.SummeFlaechen += flaeche.Groesse;
			this.Brutto += flaeche.RegenBrutto;
			this.Netto += flaeche.RegenNetto;
			this.SumStartVolumen += flaeche.Startvolumen;
			this.SumRestVolumen += flaeche.Restvolumen;
			this.SumSchneeEntferntVolumen += flaeche.SchneeEntferntVolumen;
			// Areas of any other type still count in the totals above but add nothing to the
			// per-type sums.
			switch (flaeche.FlaechenArt)
			{
				case ETypFlaechenArt2.Befestigt:

					SumProduktFlaecheVerdunstungBef += flaeche.ProduktFlaecheVerdunstung;

					SumProduktFlaecheSonstVerlusteBef += flaeche.ProduktFlaecheSonstVerluste;
					this.SumProduktSchneeEntferntVolumen += flaeche.ProduktSchneeEntferntVolumen;
					this.GroesseBefFlaeche += flaeche.Groesse;
					break;

				case ETypFlaechenArt2.Unbefestigt:

					this.SumProduktFlaecheVerdunstungUnbef += flaeche.ProduktFlaecheVerdunstung;

					this.SumProduktFlaecheVersickerungUnbef += flaeche.ProduktFlaecheVersickerung;
					this.SumProduktFlaecheSonstVerlusteUnbef += flaeche.ProduktFlaecheSonstVerluste;
					this.GroesseUnbefFlaeche += flaeche.Groesse;
					break;
			}

		}
		public double SummeVerdunstungRWB
		{ get; private set; }
		public double SummeRegenwassernutzungRWB
		{ get; private set; }
		public void Add(RegenwasserbehandlungDO rwb)
		{
			// Only FlaecheDO references add to SummeFlaechenRwb; an area referenced by two units
			// is added twice.
			foreach (FlaecheDO flaeche in rwb.ListRefs.Where(r => r is FlaecheDO))
			{
				this.SummeFlaechenRwb += flaeche.Groesse;

			}
			SummeVersickerungRwb += rwb.Versickerung + rwb.Restvolumen;
			SumAbflussRwb += rwb.AbflussKanal;
			SumZuflussRwb += rwb.Zufluss;
			SumVersickerungRwb = rwb.Versickerung;
			SummeUeberlaufOberflRWB += rwb.AbflussOberflaeche;

			SummeVerdunstungRWB += rwb.Verdunstung;
			SummeRegenwassernutzungRWB += rwb.EntnahmeVolumen;
		}
		double SummeFlaechenRwb;
		double SummeVersickerungRwb;
		double SummeUeberlaufOberflRWB;
		double SummeFlaechen;

		public double VersickerungRwb
		{
			get
			{
				if (SummeFlaechenRwb <= 0 || this.SummeFlaechen <= 0) return 0;
				// Simplifies to volume / (SummeFlaechen * 10), the factor 10 that
				// LFZFlaeche.BerRegenWerte also uses; e.g. 500 with 20 RWB area and 50 total gives
				// 2.5 * 0.4 = 1.0.
				return ((this.SummeVersickerungRwb / this.SummeFlaechenRwb / 10) * (this.SummeFlaechenRwb / SummeFlaechen));
			}
		}

		public double UeberlaufOberflRWBs
		{
			get
			{
				if (SummeFlaechenRwb <= 0 || this.SummeFlaechen <= 0) return 0;
				return (this.SummeUeberlaufOberflRWB / this.SummeFlaechenRwb / 10) * (this.SummeFlaechenRwb / this.SummeFlaechen);
			}
		}
		public double ZuflussRWB
		{
			get
			{
				if (SummeFlaechenRwb <= 0 || this.SummeFlaechen <= 0) return 0;
				return ( (this.SumZuflussRwb / this.SummeFlaechenRwb/10) * (this.SummeFlaechenRwb / this.SummeFlaechen));
			}
		}
		public double AbflussRWB
		{
			get
			{
				if (SummeFlaechenRwb <= 0 || this.SummeFlaechen <= 0) return 0;
				return ((this.SumAbflussRwb / this.SummeFlaechenRwb / 10) * (this.SummeFlaechenRwb / this.SummeFlaechen));
			}
		}
		public double Abflussbeiwert
		{
			get
			{
				if (Brutto == 0) return 0;
				// Net rain minus RWB infiltration and overflow, over gross rain; e.g. (80 - 10 -
				// 5) / 100 = 0.65.
				return ((Netto - SummeVersickerungRwb - this.SummeUeberlaufOberflRWB) / Brutto);
			}
		}

		public double BruttoNiederschlag
		{
			get
			{
				if (this.SummeFlaechen == 0) return 0;
				return (this.SumProduktRegenbrutto / this.SummeFlaechen);
			}
		}



		public double VerdunstungUnbef
		{
			get
			{
				if (GroesseUnbefFlaeche == 0) return 0;
				// Area-weighted mean over unpaved areas: sizes 2 and 6 with 4 and 8 give (8 + 48)
				// / 8 = 7.
				return SumProduktFlaecheVerdunstungUnbef / GroesseUnbefFlaeche;
			}
		}
		public double VerdunstungBef
		{
			get
			{
				if (this.GroesseBefFlaeche == 0) return 0;
				return SumProduktFlaecheVerdunstungBef / GroesseBefFlaeche;
			}
		}

		public double SchneeEntferntVerlusteBef
		{
			get
			{
				// Sums every added area regardless of type, unlike the paved-only mean below.
				return this.SumSchneeEntferntVolumen;
			}
		}

		public double SchneeEnferntVerlusteBefN
		{
			get
			{
				if (this.GroesseBefFlaeche == 0) return 0;
				return this.SumProduktSchneeEntferntVolumen / GroesseBefFlaeche;
			}
		}
		public double SonstVerlusteUnbef
		{
			get
			{
				if (GroesseUnbefFlaeche == 0) return 0;
				return SumProduktFlaecheSonstVerlusteUnbef / GroesseUnbefFlaeche;
			}
		}
		public double SonstVerlusteBef
		{
			get
			{
				if (GroesseBefFlaeche == 0) return 0;
				return SumProduktFlaecheSonstVerlusteBef / GroesseBefFlaeche;
			}
		}
		public double VersickerungUnbef
		{
			get
			{
				if (GroesseUnbefFlaeche == 0) return 0;
				return this.SumProduktFlaecheVersickerungUnbef / GroesseUnbefFlaeche;
			}
		}
		public double StartVolumen
		{
			get
			{
				if (this.SummeFlaechen == 0) return 0;
				// Same scaling by area times 10: 1000 over total area 20 gives 1000 / 200 = 5.
				return ( this.SumStartVolumen /(SummeFlaechen*10));
			}
		}
		public double RestVolumen
		{
			get
			{
				if (SummeFlaechen == 0)return 0;
				return this.SumRestVolumen/(SummeFlaechen*10);
			}
		}
	}
}
