/*
 * Decides for each call whether a rule package is active. It ANDs all package conditions,
 * optionally inverts the result, and counts how often the package was active.
 */
using evdania.Control.Core.Model;

namespace evdania.Control.Core.Calculation;

public class RegelpaketBerechnen
{
    private readonly Regelpaket _regelpaket;

    public RegelpaketBerechnen(Regelpaket regelpaket)
    {
        _regelpaket = regelpaket;
    }

    public void Berechnen()
    {
        // A package with no conditions is always active, and its counter still increases.
        if (_regelpaket.PaketbedingungListe.Count == 0)
        {
            _regelpaket.IstAktiv = true;
            _regelpaket.ZaehlerAktiv++;
            return;
        }

        var aktiv = true;
        foreach (var bedingung in _regelpaket.PaketbedingungListe)
        {
            switch (bedingung.PaketbedingungArt)
            {
                //ACHTUNG!!! Paketbedingung.Element.Status wird lasend berechnet, Paketbedingung.Element.AktuellerWert nicht!
                case Paketbedingung.EPaketbedingungArt.Ausfall:
                    aktiv &= (bedingung.Element.Status is Element.EElementStatus.Ausfall or Element.EElementStatus.Fehler);
                    break;
                case Paketbedingung.EPaketbedingungArt.Manuell:
                    // Manuell is true when the condition's element, cast to Steuerelement, is
                    // overridden.
                    aktiv &= (bedingung.Element as Steuerelement).Uebersteuert;
                    break;
                case Paketbedingung.EPaketbedingungArt.Bereich:
                    // Both bounds are inclusive, so with Von 10 and Bis 20 a value of 20 passes. A
                    // NaN value fails both comparisons.
                    aktiv &= bedingung.Element.AktuellerWert >= bedingung.Von && bedingung.Element.AktuellerWert <= bedingung.Bis;
                    break;
            }
        }
        // The inversion applies to the combined result, not to each condition.
        if (_regelpaket.InverseBedingungen) 
            aktiv = !aktiv;

        _regelpaket.IstAktiv = aktiv;
        if (aktiv)
            _regelpaket.ZaehlerAktiv++;

    }
}
