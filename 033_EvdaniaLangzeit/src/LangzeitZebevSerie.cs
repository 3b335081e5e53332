/*
 * Creates the events of a ZEBEV series. A row of the 7-row ZEBEV frequency table is selected when
 * any pipe's stored rain frequency reaches that row's base value in column 0. Each selected row
 * then gets 5 events, one per table column. If no row is selected, row 1 alone is used.
 */
using Evdania.Extran.Data.DataObjects;

using Evdania.Business.Framework;


namespace Evdania.Langzeit
{
    public static class LangzeitZebevSerie
    {
        public static void Erzeugen(LangzeitParametersatzDO lzpar)
        {
            // Other kinds return here and keep their existing events.
            if (lzpar.Art != ELangzeitArt.ZebevSerie)
                return;

            lzpar.DeleteEreignisse();

            //Ziel, welche Ereignisse verwendet werden sollen:
            bool[] abmasse = new bool[7]{false, false, false, false, false, false, false};
            for(int j=0;j<7;j++)
            {
                abmasse[j] = false;
            }

            //welche Ergebnisse liegen vor...?
            var liste = lzpar.EvdaniaSystem.GetList<RohrDO>();
            foreach(RohrDO r in liste)
            {
                if(r.HaltungLangzeitExt_RegenspendeHaeufigkeit.HasValue)
                {
                    double c = r.HaltungLangzeitExt_RegenspendeHaeufigkeit.Value;
                    for(int i=0;i<7;i++)
                    {
                        // For example, c = 0.2 reaches the bases 0.2, 0.1, 0.05, 0.033 and 0.02,
                        // so rows 2 to 6 are selected, but not rows 0 and 1 with bases 1.0 and
                        // 0.5.
                        if(c >= LangzeitZustandsklasse.HaeufigkeitZebev(i,0))
                        {
                            abmasse[i] = true;
                        }
                    }
                }
            }

            bool voll = false;
            foreach (bool b in abmasse)
                voll |= b;

            //Wenn gar kein Element als 'true' markiert ist, dann füge das 'traditionelle' Duisburg-Abmaß von DN 300 hinzu
            if(!voll)
            { 
                abmasse[1] = true;
            }

            // Columns run in the outer loop and rows in the inner one. Nr encodes both as
            // (row+1)*10 + (column+1); for example, row 1, column 0 gives 21.
            for (int j = 0; j < 5; j++)
            {
                for (int i = 0; i < 7; i++)
                {
                    if (abmasse[i])
                    {
                        LangzeitEreignisseDO ereignis = lzpar.EvdaniaSystem.CreateEntity<LangzeitEreignisseDO>();
                        ereignis.LangzeitParametersatzRef = lzpar;
                        ereignis.Nr = (i + 1) * 10 + (j + 1);
                        int Id = ereignis.Id;
                        ereignis.Name = "" + Id;
                        // The frequency is the table cell itself, while rain rate and rain sum
                        // start at zero.
                        ereignis.Haeufigkeit = LangzeitZustandsklasse.HaeufigkeitZebev(i, j);
                        ereignis.Regenspende = 0.0;
                        ereignis.Regensumme = 0.0;
                        
                    }
                }
            }
        }
    }
}
