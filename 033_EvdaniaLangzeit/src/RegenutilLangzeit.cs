using System.Collections.Generic;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Langzeit
{
    /// <summary>
    /// Ereignisauswahl einer Langzeitserie nach der KOSTRA-Statistik des Langzeit-Parametersatzes.
    /// </summary>
    public class RegenutilLangzeit
    {
        /// <summary>
        /// Ordnet jedem Regenereignis je Dauerstufe die Wiederkehrzeit seiner Regenhöhe nach dem
        /// KOSTRA-Datensatz zu und löscht die Ereignisse, die in keiner Dauerstufe die
        /// Mindestwiederkehrzeit erreichen.
        /// </summary>
        public void DoEreignisAuswahlNachMethodeKostraStatistik(LangzeitParametersatzDO lzpar,
            List<LangzeitEreignisseDO> ereignisliste, EvdaniaSystem system)
        {
            KostraDO kostra = lzpar.KostraDatensatzRef;
            IRegenstatistikDWDKostra statistik;
            switch (kostra.Typ)
            {
                case EKostraTyp.Kostra2020:
                    // KOSTRA-DWD 2020 liest die Wiederkehrzeit aus dem Rasterfeld des Datensatzes, nicht aus Tabellenwerten
                    statistik = new RegenstatistikDWDKostra2020(0, 0, 5, new double[0], kostra);
                    break;
                case EKostraTyp.KOS2010:
                    statistik = Erzeugt(new RegenstatistikDWDKostra2010(0, 0, 5, kostra.GetArray()));
                    break;
                case EKostraTyp.KOS2010R:
                    statistik = Erzeugt(new RegenstatistikDWDKostra2010R(0, 0, 5, kostra.GetArray()));
                    break;
                default:
                    statistik = Erzeugt(new RegenstatistikDWDKostra(0, 0, 5, kostra.GetArray()));
                    break;
            }

            int[] stufen = LangzeitDauerstufe.GetDauerstufen(lzpar);
            double mindest = lzpar.MindestWiederkehrzeit.GetValueOrDefault();
            foreach (LangzeitEreignisseDO e in ereignisliste)
            {
                double maxWkz = 0;
                foreach (int stufe in stufen)
                {
                    double wkz = statistik.CalculateWiederkehrzeit(stufe, e.GetRegenstufe(stufe));
                    e.SetWiederkehrzeit(stufe, wkz);
                    if (wkz > maxWkz)
                        maxWkz = wkz;
                }
                if (maxWkz < mindest)
                    system.Delete(e);
            }
        }

        private static IRegenstatistikDWDKostra Erzeugt(Regenstatistik statistik)
        {
            statistik.Create();
            return (IRegenstatistikDWDKostra)statistik;
        }
    }
}
