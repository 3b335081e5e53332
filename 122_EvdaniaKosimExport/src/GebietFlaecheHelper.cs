/*
 * Sums the areas of one group of surfaces, computes their area-weighted mean flow time rounded to
 * one decimal, and builds the name under which the group is exported. One constructor names the
 * group by structure id and parameter set. The other also appends the load category. Both share
 * CalcFliessZeit, which returns each surface's area multiplied by its flow time.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Kosim.Export.Properties;
using System;
using System.Collections.Generic;

namespace Evdania.Kosim.Export;

internal class GebietFlaecheHelper
{
    public double FlaechenGroesse { get; private set; }

    public double Fliesszeit { get; private set; }

    public string NameFlaeche { get; private set; }

    public double Flaeche { get; private set; }

    public GebietFlaecheHelper(List<FlaecheDO> lstFlaeche, AbflussParameterDO ap, BauwerkDO Bauwerk)
    {
        NameFlaeche = $"A{Bauwerk.Id}_{ap.Name}";

        double sumFei = 0;

        foreach (var flaeche in lstFlaeche)
        {
            FlaechenGroesse += flaeche.Groesse;
            sumFei += CalcFliessZeit(flaeche, Bauwerk);
        }

        // Weighted mean: areas 2 and 3 with flow times 5 and 10 give (10 + 30) / 5 = 8.0. An empty
        // list gives 0 / 0, which is NaN.
        Fliesszeit = Math.Round(sumFei / FlaechenGroesse, 1);
    }

    public GebietFlaecheHelper(List<FlaecheDO> lstFlaeche, AbflussParameterBelasungskategorieKombination kombi, BauwerkDO Bauwerk)
    {
        var belkat = (kombi.Belastungskategorie == 0) ? "0" : kombi.Belastungskategorie.ToString();

        NameFlaeche = $"A{Bauwerk.Id}_{kombi.AbflussParameter.Name}_{Resources.BK}{belkat}";

        double sumFei = 0;

        foreach (var flaeche in lstFlaeche)
        {
            FlaechenGroesse += flaeche.Groesse;
            sumFei += CalcFliessZeit(flaeche, Bauwerk);
        }

        Fliesszeit = Math.Round(sumFei / FlaechenGroesse, 1);
    }

    private double CalcFliessZeit(FlaecheDO flaeche, BauwerkDO Bauwerk)
    {
        double sumFei = 0;

        switch (flaeche.BerechnungSpeicherkonstante)
        {
            // Schwerpunktlaufzeit wird als Fliesszeit verwendet,
            // mittlere Fliesszeit des Gebiets ist gewichtete mittlere von Falutei
            case EBerechnungSpeicherkonstante.Fliesszeiten:
            case EBerechnungSpeicherkonstante.Schwerpunktlaufzeit:
                if (flaeche.AnzahlSpeicher > 0)
                {
                    // With Schwerpunktlaufzeit 10 and 4 storages the flow time is 10 / (0.25 * 4)
                    // = 10, and the value is also written back onto the surface object. Surfaces
                    // with zero storages add nothing to the sum but still count in the total area.
                    double fliessZeitOberflaecheSpeicher = flaeche.Schwerpunktlaufzeit / (0.25 * flaeche.AnzahlSpeicher);

                    flaeche.FliesszeitOberflaeche = fliessZeitOberflaecheSpeicher;

                    sumFei = flaeche.Groesse * fliessZeitOberflaecheSpeicher;
                }
                break;

            // Berechnung aus mittlerer Almerszeit Pfad oder gesetzt,
            // gewichtetete mittlere Fliesszeit des Gebiets mit eigener Faltung eingesetzt
            case EBerechnungSpeicherkonstante.Direkt:
                // The ?? applies to the whole product, so a surface without FliesszeitOberflaeche
                // contributes 0.
                sumFei = flaeche.Groesse * flaeche.FliesszeitOberflaeche ?? 0;
                break;
        }
        return sumFei;
    }
}
