using System;
using System.Collections.Generic;
using System.Linq;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Extran.Data.ExtranIO
{
    /// <summary>
    /// Berechnet die kumulierten Entlastungsfrachten der Langzeitbilanz je Bauwerk und Stoff
    /// und exportiert sie in die Ergebnisdatenbank.
    /// </summary>
    public class LangzeitBilanzHE_KumulierteEntlastungsfracht
    {
        private readonly ExtranSystem zielSystem; //Erg.-System
        private readonly ExtranSystem modellSystem; //Modell-System

        private readonly Dictionary<string, LZBilanzBauwerkStoff> bilanzBauwerkStoffe;

        private readonly LangzeitParametersatzDO lzpar;

        public LangzeitBilanzHE_KumulierteEntlastungsfracht(LangzeitParametersatzDO langzeitParametersatz, Evdania.Extran.Data.DataObjects.ExtranSystem ziel, Evdania.Extran.Data.DataObjects.ExtranSystem modell, Dictionary<string, LZBilanzBauwerkStoff> lzBilanzBaufwerkStoffe)
        {
            lzpar = langzeitParametersatz;
            this.zielSystem = ziel;
            this.modellSystem = modell;
            this.bilanzBauwerkStoffe = lzBilanzBaufwerkStoffe;
        }

        public void Berechnen()
        {
            //Liste aller zu berechnenden Bauwerke; berechnete Bauwerke werden aus dieser Liste entfernt
            List<BauwerkDO> listNichtBerechneteBauwerke =
                new List<BauwerkDO>(this.zielSystem.GetEnum<BauwerkDO>());
            int fzROffsetBerechnung = listNichtBerechneteBauwerke.Count;

            //Liste der berechneten Bauwerke
            List<BauwerkDO> bauwerkeBerechnet = new List<BauwerkDO>();

            //Liste der BauwerkVorgaengerNachfolger
            List<BauwerkVorgaengerNachfolgerDO> listVorgaenger = this.zielSystem.GetList<BauwerkVorgaengerNachfolgerDO>();

            // Zusätzliche Entlastungsfrachten für jedes Bauwerk übertragen
            foreach (BauwerkDO bauwerk in this.zielSystem.GetEnum<BauwerkDO>())
            {
                // All extra loads must be set before any cumulative sum is formed, since
                // downstream structures add their predecessors' KumFrachten.
                this.ZusEntlastungsfracht_Uebertragen(bauwerk);
            }

            //Bauwerke, die keine Vorfluttvorgänger haben, werden immer direkt berechnet.
            foreach (BauwerkDO bauwerk in this.zielSystem.GetEnum<BauwerkDO>())
            {
                // Self-references, where a structure names itself as predecessor, are ignored, so
                // such a structure still counts as having no upstream structures.
                if (listVorgaenger.Find(ent => ent.BauwerkRef == bauwerk
                    && ent.BauwerkRef != ent.BauwerkVorgaengerNachfolgerRef)
                    == null)
                {
                    this.KumulierteEntlastungsfracht_Berechnen(bauwerk);
                    listNichtBerechneteBauwerke.Remove(bauwerk);
                    bauwerkeBerechnet.Add(bauwerk);
                }
            }

            //Übrige Bauwerke werden berechnet, sobald alle ihre Vorfluttvorgänger berechnet sind.
            int fzRSchatzungsbereich = 0;
            int fzRUeberlastung = listNichtBerechneteBauwerke.Count;
            while (fzRUeberlastung > 0)
            {
                // Iterates backwards because computed structures are removed from the list inside
                // the loop; a forward loop would skip the element after each removal.
                for (int fzRMarkierungenLoeschen = listNichtBerechneteBauwerke.Count - 1; fzRMarkierungenLoeschen >= 0; fzRMarkierungenLoeschen--)
                {
                    BauwerkDO bauwerkDO = listNichtBerechneteBauwerke[fzRMarkierungenLoeschen]; //zu berechnendes Bauwerk

                    //Liste der Vorfluttvorgänger, die nicht den vorgänger zu demselben Bauwerk haben
                    List<BauwerkVorgaengerNachfolgerDO> listVorgaengerBauwerkDO =
                        listVorgaenger.FindAll(ent => ent.BauwerkRef == bauwerkDO
                            && ent.BauwerkRef != ent.BauwerkVorgaengerNachfolgerRef);

                    //Liste der bisher berechneten VorfluttvorgängerObjekte aus der Liste der Vorfluttvorgänger
                    List<BauwerkVorgaengerNachfolgerDO> listVorgaengerBauwerkDOBerechnet =
                        listVorgaengerBauwerkDO.FindAll(ent => bauwerkeBerechnet.Contains(ent.BauwerkVorgaengerNachfolgerRef));

                    if (listVorgaengerBauwerkDO.Count == listVorgaengerBauwerkDOBerechnet.Count)
                    {
                        //Falls alle Vorfluttvorgänger bereits berechnet sind,
                        //wird das Objekt ebenfalls berechnet.
                        this.KumulierteEntlastungsfracht_Berechnen(bauwerkDO, listVorgaengerBauwerkDO);
                        // Removing it here lets later structures in the same pass already see it
                        // as computed, so one pass can advance several levels down a chain.
                        listNichtBerechneteBauwerke.Remove(bauwerkDO);
                        bauwerkeBerechnet.Add(bauwerkDO);
                    }
                }
                fzRUeberlastung = listNichtBerechneteBauwerke.Count;
                //Abbruch nach höchstens so vielen Durchläufen wie Bauwerken,
                //falls das Modell Schleifen enthält oder nicht vorfluttechnisch zusammenhängt.
                fzRSchatzungsbereich++;
                // Each pass that makes progress computes at least one structure, so more passes
                // than structures means the rest are stuck in a loop or wait on predecessors that
                // are never computed; they stay uncomputed and are not exported.
                if (fzRSchatzungsbereich > fzROffsetBerechnung)
                    break;
            }
        }

        private void ZusEntlastungsfracht_Uebertragen(BauwerkDO bauwerk)
        {
            // The extra load is given per year and multiplied by the rain series length to make it
            // an absolute sum comparable to Frachtsumme, e.g. 50 per year over 10 years gives 500.
            double dFaktorTreg = this.lzpar.GetJahreRegenreihe();

            foreach (ZusEntlastungsfrachtDO zusEntlFracht in modellSystem.GetList<ZusEntlastungsfrachtDO>(
                ent => ent.LangzeitParametersatz == this.lzpar.Name && ent.Bauwerk == bauwerk.Name))
            {
                // Extra loads for a structure and substance without a balance entry are silently
                // dropped.
                if (bilanzBauwerkStoffe.ContainsKey(LZBilanzBauwerkStoff.GetName(bauwerk.Name, zusEntlFracht.Stoffgroesse)))
                {
                    bilanzBauwerkStoffe[LZBilanzBauwerkStoff.GetName(bauwerk.Name, zusEntlFracht.Stoffgroesse)].ZusFrachtsummeAbs
                        = zusEntlFracht.Entlastungsfracht * dFaktorTreg;
                }
            }
        }

        private void KumulierteEntlastungsfracht_Berechnen(BauwerkDO bauwerk, List<BauwerkVorgaengerNachfolgerDO> vorgaenger = null)
        {
            double dFaktorTReg = this.lzpar.GetJahreRegenreihe();

            List<StoffgroesseDO> listStoffe = this.zielSystem.GetList<StoffgroesseDO>();

            // A zero-length rain series would divide by zero below; in that case nothing is
            // computed or exported for this structure.
            if (dFaktorTReg < 0.00000001)
                return;

            //Alle Stoffgrößen durchgehen, die keine Mischungsverhältnisstoffe sind.
            foreach (StoffgroesseDO stoff in listStoffe.Where(stoff => !stoff.IstMischungsverhaeltnisStoffgroesse))
            {
                if (bilanzBauwerkStoffe.ContainsKey(LZBilanzBauwerkStoff.GetName(bauwerk.Name, stoff.Name)))
                {
                    LZBilanzBauwerkStoff bilanzBauwerkStoffAkt = bilanzBauwerkStoffe[LZBilanzBauwerkStoff.GetName(bauwerk.Name, stoff.Name)];

                    // Area is reset to the structure's own value first, so repeated calls do not
                    // keep adding upstream areas.
                    bilanzBauwerkStoffAkt.KumFlaechenRWBefestigt = bauwerk.FlaecheRWBefestigt;

                    //Kumulierte Fracht = Frachtsumme + ZusFrachtsumme
                    bilanzBauwerkStoffAkt.KumFrachten = bilanzBauwerkStoffAkt.Frachtsumme + bilanzBauwerkStoffAkt.ZusFrachtsummeAbs;

                    //Falls ein oder mehrere Vorfluttvorgänger existiert/ existieren rechnet man zu den 
                    //Frachten und zur Fläche die Summen der Vorgänger hinzu. 
                    if (vorgaenger != null)
                    {
                        foreach (BauwerkVorgaengerNachfolgerDO vorgaengerAufSpeicher in vorgaenger)
                        {
                            string bauwerkStoff = LZBilanzBauwerkStoff.GetName(vorgaengerAufSpeicher.BauwerkVorgaengerNachfolger,
                                stoff.Name);
                            // Predecessors with no balance entry for this substance contribute
                            // neither area nor load.
                            if (bilanzBauwerkStoffe.ContainsKey(bauwerkStoff))
                            {
                                LZBilanzBauwerkStoff bilanzBauwerkStoffVg = bilanzBauwerkStoffe[bauwerkStoff];
                                bilanzBauwerkStoffAkt.KumFlaechenRWBefestigt += bilanzBauwerkStoffVg.KumFlaechenRWBefestigt;
                                bilanzBauwerkStoffAkt.KumFrachten += bilanzBauwerkStoffVg.KumFrachten;
                            }
                        }
                    }

                    //keine Fläche vorhanden -> dann auch keine Fracht pro Fläche vorhanden
                    if (Math.Abs(bilanzBauwerkStoffAkt.KumFlaechenRWBefestigt) < 0.00000001)
                    {
                        bilanzBauwerkStoffAkt.KumFrachtsummeProHa = 0;
                    }
                    else
                    {
                        // Per-hectare load per year: e.g. KumFrachten 2000 over 40 ha and 10 years
                        // gives 5.
                        bilanzBauwerkStoffAkt.KumFrachtsummeProHa = bilanzBauwerkStoffAkt.KumFrachten /
                            (bilanzBauwerkStoffAkt.KumFlaechenRWBefestigt * dFaktorTReg);
                    }

                    //KumEntlastungsfracht [Fracht/a]
                    bilanzBauwerkStoffAkt.KumEntlastungsfracht = bilanzBauwerkStoffAkt.KumFrachten / dFaktorTReg;

                    //kumulierte Entlastungsfracht in Datenbank exportieren
                    bilanzBauwerkStoffAkt.ExportToResultDB(zielSystem.ReportDatabase);
                }
            }
        }
    }

}
