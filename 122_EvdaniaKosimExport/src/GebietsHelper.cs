/*
 * Builds the KOSIM catchment (Gebiet) for one structure. The constructor groups the catchment's
 * surfaces by runoff parameter set. CreateGebiet then writes the Gebiet row, a transport element
 * leading to the structure, the parameter sets, and one partial area per group into the inventory.
 * Without load-category export, every surface with a parameter set is grouped by that set. With
 * it, unpaved parameter sets are grouped the same way, and typed surfaces are grouped by parameter
 * set and load category. A structure without a catchment creates nothing.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.IO;
using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.Export.Properties;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Evdania.Kosim.Export;

internal class GebietsHelper
{
    /// <summary>
    /// Surfaces per runoff parameter set; each group becomes one partial area.
    /// </summary>
    private Dictionary<AbflussParameterDO, List<FlaecheDO>> m_dictApMitFlaechen;
    /// <summary>
    /// Typed surfaces per combination of parameter set and load category; this stays null unless
    /// load categories are exported and a catchment exists.
    /// </summary>
    private Dictionary<AbflussParameterBelasungskategorieKombination, List<FlaecheDO>>? m_dictBelKatMitFlaechen;
    private bool m_bExporBelKat;

    public BauwerkDO Bauwerk { get; private set; }

    public double Flaechengroesse { get; private set; }

    public double Flaechenfliesszeit { get; private set; }

    /// <summary>
    /// Prefix of the transport name, e.g. "TxG_17" for catchment id 17.
    /// </summary>
    string strSuffix = "TxG";

    public GebietsHelper(BauwerkDO bw, bool bExporBelKat)
    {
        Bauwerk = bw;
        m_bExporBelKat = bExporBelKat;

        if (Bauwerk.EinzugsgebietRef != null)
        {
            if (!m_bExporBelKat)
            {
                m_dictApMitFlaechen = Bauwerk.EinzugsgebietRef.GetFlaechenListe().Where(f => f.ParametersatzRef != null)
                    .GroupBy(o => o.ParametersatzRef)
                    .ToDictionary(g => g.Key, g => g.ToList());

                return;
            }

            // In load-category mode only unpaved parameter sets take the per-set path; typed
            // surfaces are handled through the combination groups built next.
            m_dictApMitFlaechen = Bauwerk.EinzugsgebietRef.GetFlaechenListe().Where(f => f.ParametersatzRef != null && f.ParametersatzRef.Typ == ETypFlaechenArt.Unbefestigt)
                .GroupBy(o => o.ParametersatzRef)
                .ToDictionary(g => g.Key, g => g.ToList());

            m_dictBelKatMitFlaechen = Bauwerk.EinzugsgebietRef.GetFlaechenListe().Where(f => f.Typ == ETypFlaechenArt2.Typisiert && f.ParametersatzRef != null)
                .GroupBy(o => new AbflussParameterBelasungskategorieKombination(o.ParametersatzRef, o.Belastungskategorie))
                .ToDictionary(g => g.Key, g => g.ToList());
        }
        else
        {
            m_dictApMitFlaechen = new();
        }
    }

    public void CreateGebiet(InventoryManager inventoryManager, BauwerkHelper bwh)
    {
        if (Bauwerk.EinzugsgebietRef == null)
            return;

        // An id of 0 is treated as failure and aborts this structure with an exception, unlike the
        // per-parameter-set errors further down, which are only logged.
        int idGebiet = Gebiet.Create(ref inventoryManager, DatenKind.Berechnung);
        if (idGebiet == 0)
            throw new Exception($"Gebiet {Bauwerk.EinzugsgebietRef.Name} für Bauwerk {bwh.Bauwerk.Name} konnte nicht erstellt werden.");

        KosimInventory.GebietRow gebiet = Gebiet.Get(ref inventoryManager, idGebiet);
        gebiet.Bezeichnung = Bauwerk.EinzugsgebietRef?.Name;

        // Einwohnergleichwert (-)
        // 0 = Einwohnerwerte sind „E1“
        // 1 = Einwohnerwerte sind „E2“
        gebiet.TypEinwohnerwerte = 0;   // immer E1
        gebiet.Einwohnerwerte = Bauwerk.EinwohnerEinzugsgebiet;

        // Neigungsgruppe (N1-N4)
        gebiet.Neigungsgruppe = Math.Max(Bauwerk.Neigungsgruppe, 1);  // keine Neigungsgruppen 0 zulassen
        // Clamps the group to 1..4, so a group of 0 becomes 1 and a group of 6 becomes 4.
        gebiet.Neigungsgruppe = Math.Min(gebiet.Neigungsgruppe, 4);


        // Lage am Bauwerk übernehmen wenn vorhanden
        if (bwh.Bauwerk.XKoordinate != null && bwh.Bauwerk.YKoordinate != null)
        {
            // The structure's coordinates are used only when both are set. Otherwise the point
            // from the structure's geometry is used, and if there is none the position stays
            // unset.
            gebiet.GKKHoch = bwh.Bauwerk.XKoordinate ?? 0;
            gebiet.GKKRechts = bwh.Bauwerk.YKoordinate ?? 0;
        }
        else
        {
            var point = Bauwerk.GetGeometry2Coords();

            if (point != null)
            {
                gebiet.GKKHoch = point.Value.X;
                gebiet.GKKRechts = point.Value.Y;
            }
        }
            

        gebiet.NiederschlagsbedingtesFW = false;

        var harh = new SiedlungsTypHelper(inventoryManager, Bauwerk, bwh.extransystem);
        try
        {
            // A failure here is logged and counted, the TW parameter set id stays unassigned, and
            // the export continues.
            gebiet.IDParametersatzTWAbflussspende = harh.Create(idGebiet, gebiet.Bezeichnung);
        }
        catch (Exception e)
        {
            Logger.Log.Message(e);
            Export.ErrorCount++;
        }

        // Positionen setzen
        KoordinatenHelper.SetXYPosition(inventoryManager, gebiet, KoordinatenHelper.EObjectOffset.Gebiet);

        // Transport Abfluss zu Bauwerk
        int idTransport = Transport.Create(ref inventoryManager, DatenKind.Berechnung, TransporttypKind.Transport);
        if (idTransport == 0)
            throw new Exception($"Transportstrecke für Gebiet {Bauwerk.EinzugsgebietRef.Name} und Bauwerk {bwh.Bauwerk.Name} konnte nicht erstellt werden.");

        KosimInventory.TransportRow transport = Transport.Get(ref inventoryManager, idTransport);

        transport.Bezeichnung = $"{strSuffix}_{bwh.Bauwerk.EinzugsgebietRef?.Id}";
        transport.IDZiel = bwh.KosimId;
        transport.TypTranslation = 2;

        // Runoff thus flows from the Gebiet into the transport element, which leads to the
        // structure's KOSIM id.
        gebiet.IDZiel = idTransport;   // Transportelement

        Dictionary<AbflussParameterDO, int> dictAbflussParametersaetze = new();

        // Each parameter set is created once and its id is remembered, so the load-category pass
        // does not create it again. An error skips only that set.
        foreach (var ap in m_dictApMitFlaechen.Keys)
        {
            try
            {
                var aph = new AbflussparameterHelper(inventoryManager, ap);
                var kosimAbflussparameterID = aph.CreateAbflussparameter();
                dictAbflussParametersaetze[ap] = kosimAbflussparameterID;

                var flaechenHelper = new GebietFlaecheHelper(m_dictApMitFlaechen[ap], ap, Bauwerk);

                FlaecheHelper.CreateTeilFlaecheGebiet(inventoryManager, idGebiet, kosimAbflussparameterID, ap.Typ, flaechenHelper, Bauwerk);
            }
            catch (Exception e)
            {
                Logger.Log.Message(e);
                Export.ErrorCount++;
            }
        }

        if (m_dictBelKatMitFlaechen != null)
        {
            // Each distinct parameter set in the combinations that the first loop did not create
            // also gets a plain parameter set.
            foreach (var ap in m_dictBelKatMitFlaechen.Keys.Select(komb => komb.AbflussParameter).ToHashSet())
            {
                if (!dictAbflussParametersaetze.ContainsKey(ap))
                {
                    var aph = new AbflussparameterHelper(inventoryManager, ap);
                    var kosimAbflussparameterID = aph.CreateAbflussparameter();
                    dictAbflussParametersaetze[ap] = kosimAbflussparameterID;
                }
            }

            foreach (var kombination in m_dictBelKatMitFlaechen.Keys)
            {
                var ap = kombination.AbflussParameter;
                var belkat = kombination.Belastungskategorie;

                var aph = new AbflussparameterHelper(inventoryManager, ap);
                // Each combination gets its own category-specific parameter set and a partial area
                // typed as paved. Errors in this loop are not caught and propagate out of
                // CreateGebiet.
                var kosimAbflussparameterID = aph.CreateAbflussparameter(belkat);

                var flaechenHelper = new GebietFlaecheHelper(m_dictBelKatMitFlaechen[kombination], kombination, Bauwerk);

                FlaecheHelper.CreateTeilFlaecheGebiet(inventoryManager, idGebiet, kosimAbflussparameterID, ETypFlaechenArt.Befestigt, flaechenHelper, Bauwerk);
            }
        }
    }
}
