/*
 * Holds the rain-raster choice for a parameter set as a bindable list that Update refills with
 * exactly one entry. For a rain-raster origin that entry carries the raster, its time span and the
 * pre-rain value; UpdateTimeSpan later changes the span of the entry whose raster name matches.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.HE_Editor.Core;

internal class RegenrasterAuswahlListe : BindingList<RegenrasterAuswahl>
{
    #region Methods

    public void Update(EvdaniaSystem evdaniaSystem, HystemParametersatzDO parametersatzDO)
    {
        Clear();

        // Only a rain raster has a grid with a period; every other origin gets a single
        // default entry.
        if (parametersatzDO.HerkunftRegenreihe ==
            HystemParametersatzDO.EHerkunftRegenreihe.Regenraster)
        {
            DateTime begin = DateTime.MinValue;
            DateTime end = DateTime.MinValue;
            // GetTimeSpan receives begin and end by reference; both start at DateTime.MinValue.
            RegenrasterDO.GetTimeSpan(evdaniaSystem, parametersatzDO.Regenraster, ref begin, ref end);
            Add(new RegenrasterAuswahl(parametersatzDO.Regenraster, begin, end,
                parametersatzDO.Vorregen));
        }
        else
        {
            Add(new RegenrasterAuswahl());
        }
    }


    /// <summary>Aktualisiert den Zeitraum in der Regenreihenauswahl</summary>
    public void UpdateTimeSpan(string regenraster, DateTime begin, DateTime end)
    {
        // Only the first entry with that raster name is updated; if no entry matches, nothing
        // happens.
        RegenrasterAuswahl? rra = this.FirstOrDefault(a => a.Regenraster == regenraster);
        rra?.UpdateTimeSpan(begin, end);
    }

    #endregion
}
