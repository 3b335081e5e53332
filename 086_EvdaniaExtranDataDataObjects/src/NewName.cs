using System;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects;

/// <summary>
/// Bildung des Objektnamens für neue Objekte auf der Basis der spezifischen Namenspräfixe der Objekttypen
/// </summary>
internal class NewName
{
    /// <summary>
    /// Bildung des Namens eines neu angelegten Objektes aus Präfix und ID
    /// </summary>
    /// <param name="objekt"></param>
    /// <returns></returns>
    internal static string GetNewName(EvdaniaObjektDO objekt)
    {
        try
        {
            // es wird versucht den Namen mit der int-ID zu bilden.
            var neuerName = $"{objekt.GetNewNamePrefix()}_{objekt?.Id}";

            if (objekt?.EvdaniaSystem?.GetByName(neuerName) != null)
            {
                {
                    var startId = objekt.Id;

                    // On a name clash, candidates step by 1000 from the Id, with at most 1000
                    // tries. For example, Id 7 tries _1007, then _2007, and so on, until the name
                    // is free.
                    for (var i = 0; i < 1000; i++)
                    {
                        startId += 1000;
                        neuerName = $"{objekt.GetNewNamePrefix()}_{startId}";

                        if (objekt.EvdaniaSystem.GetByName(neuerName) == null)
                        {
                            break;
                        }
                    }
                }
            }

            return neuerName;
        }
        catch (Exception)
        {
            // Any exception while building or checking the name gives null, so callers must handle
            // a null name.
            return null;
        }
    }
}
