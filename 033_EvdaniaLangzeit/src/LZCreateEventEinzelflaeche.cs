using System.Collections.Generic;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Langzeit
{
    /* Interne Hilfsklasse, welche jeweils die Flächen bündelt, welche vom gleichen Regenschreiber
     * und dem gleichen Parametersatz berechnet werden. Damit soll diese Abarbeitung schneller ausgeführt
     * werden im Vergleich zur Einzelkomponentenauflösung.
     */
    internal class LZCreateEventEinzelflaeche
    {
        public RegenschreiberDO Regenschreiber { get; private set; }
        public AbflussParameterDO AbflussParameter { get; private set; }
        public FlaecheDO Flaeche { get; private set; }
        public double BruttoNiederschlag { get; private set; }
        public double NettoNiedrschlag { get; private set; }
        public double Gesamtflaeche { get; private set; }
        public int AnzahlFlaechen { get; private set; }
        /// <summary>
        /// Die Flaechen beider Strukturen referenzieren ein und denselben
        /// Parametersatz. D.h. wenn die Flaeche des Regenschreibers feststehend ist ...
        /// </summary>
        private List<FlaecheDO> alleWeiterenFlaechen = new List<FlaecheDO>();

        public LZCreateEventEinzelflaeche(FlaecheDO f)
        {
            Flaeche = f;
            Regenschreiber = f.RegenschreiberRef;
            AbflussParameter = f.ParametersatzRef;
            Gesamtflaeche = f.Groesse;
            AnzahlFlaechen = 1;
            BruttoNiederschlag = 0;
            NettoNiedrschlag = 0;
        }

        public void AddFlaeche(FlaecheDO f)
        {
            Gesamtflaeche += f.Groesse;
            AnzahlFlaechen++;
            alleWeiterenFlaechen.Add(f);
        }

        public override int GetHashCode()
        {
            // The hash and Equals both use only gauge and parameter set, so both must stay in
            // line; a null gauge or parameter set throws here.
            return (this.Regenschreiber.Id + "_" + this.AbflussParameter.Id).GetHashCode();
        }

        public override bool Equals(object obj)
        {
            LZCreateEventEinzelflaeche other = obj as LZCreateEventEinzelflaeche;
            if (other == null)
                return false;

            // Compares references, so two different objects with the same id count as unequal
            // although the hash matches.
            return other.Regenschreiber == this.Regenschreiber
                && other.AbflussParameter == this.AbflussParameter;
        }

        public void AddRegen(double brutto, double netto)
        {
            this.BruttoNiederschlag += brutto;
            this.NettoNiedrschlag += netto;
        }

        public void FinishSimulation()
        {
            // The sum is divided by 1000, which suggests mm to m; all areas in the group get the
            // same depth.
            Flaeche.RegenhoeheBrutto = BruttoNiederschlag / 1000.0;
            Flaeche.RegenhoeheNetto = NettoNiedrschlag / 1000.0;

            //Abfluss im Rohr in l/s
            Flaeche.Abfluss = Flaeche.RegenhoeheNetto * Flaeche.Groesse * 10000.0;

            foreach (FlaecheDO f in alleWeiterenFlaechen)
            {
                f.RegenhoeheBrutto = BruttoNiederschlag / 1000.0;
                f.RegenhoeheNetto = NettoNiedrschlag / 1000.0;

                //Abfluss im Rohr in l/s
                f.Abfluss = f.RegenhoeheNetto * f.Groesse * 10000.0;
            }
        }
    }
}
