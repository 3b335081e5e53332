using System.Collections.Generic;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Langzeit
{
    internal class LZCreateEventsFlaechen
    {
        /// <summary>
        /// zuordnungen -> Dictionary, die Informationen für Flächen, welche gleichen
        ///                Regenschreiber und gleichen Abflussparameter haben, gebündelt nach
        ///                Regenschreiber und Parsatz werden im Wert des Value gehalten.
        /// </summary>
        private readonly Dictionary<LZCreateEventEinzelflaeche, LZCreateEventEinzelflaeche> zuordnungen = new Dictionary<LZCreateEventEinzelflaeche, LZCreateEventEinzelflaeche>();

        /// <summary>
        /// flaechen -> Dictionary, welches die in der Sim intern betrachteten Flächen 
        ///             mit  einem LZCreateEventEinzelflaeche verknüpft, so dass die
        ///             tatsächliche Lösung am Ende in der FinishSimulation() noch auf die Ausgabe
        ///             skaliert werden kann.
        /// </summary>
        private readonly Dictionary<FlaecheDO, LZCreateEventEinzelflaeche> flaechen = new Dictionary<FlaecheDO, LZCreateEventEinzelflaeche>();

        public bool AddFlaeche(FlaecheDO flaeche)
        {
            bool neu = false;

            LZCreateEventEinzelflaeche LEinzelflaeche = new LZCreateEventEinzelflaeche(flaeche);
            LZCreateEventEinzelflaeche vorhandeneEinzelflaeche;
            // Keys compare by gauge and parameter set, so an area with the same pair joins the
            // existing group.
            if (!zuordnungen.TryGetValue(LEinzelflaeche, out vorhandeneEinzelflaeche))
            {
                neu = true;
                zuordnungen.Add(LEinzelflaeche, LEinzelflaeche);
                // Only the first area of each group goes into this map; rain for the others is
                // ignored in StepRegen and they get their results through the group.
                flaechen.Add(flaeche, LEinzelflaeche);
            }
            else
            {
                vorhandeneEinzelflaeche.AddFlaeche(flaeche);
            }

            return neu;
        }

        /// <summary>
        /// Summiert den Niederschlag einer Flaeche auf der einzelne Parameter/Regenschreiber Kombination auf
        /// </summary>
        /// <param name="flaeche"></param>
        /// <param name="regenBrutto"></param>
        /// <param name="regenNetto"></param>
        public void StepRegen(FlaecheDO flaeche, double regenBrutto, double regenNetto)
        {
            LZCreateEventEinzelflaeche LZFlaeche;
            // Only representative areas are found; steps for grouped areas are dropped so the
            // group's rain is not counted twice.
            if(flaechen.TryGetValue(flaeche, out LZFlaeche))
            {
                LZFlaeche.AddRegen(regenBrutto, regenNetto);
            }
        }

        /// <summary>
        /// Speichert die Netto-/Bruttoniederschlagshöhe in die Datenbank
        /// </summary>
        public void FinishSimulation()
        {
            foreach (LZCreateEventEinzelflaeche lzFlaeche in flaechen.Values)
            {
                lzFlaeche.FinishSimulation();
            }
        }
    }
}
