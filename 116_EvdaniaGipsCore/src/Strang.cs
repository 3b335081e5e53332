using System;
using System.Collections.Generic;

namespace Evdania.Gips.Core;

/// <summary>
/// An ordered chain of manholes and pipes. Pruefen checks that neighbouring entries connect.
/// </summary>
public abstract class Strang : List<IStrangObjekt>, IStrang
{
    public Strang()
    {
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="liste"></param>
    public Strang(List<IStrangObjekt> liste)
    {
        AddRange(liste);
    }

    /// <summary>
    ///     Setzt die neuen Namen und gibt true zurück, wenn es geklappt hat.
    /// </summary>
    /// <returns></returns>
    public virtual bool Umbenennen()
    {
        try
        {
            // Entries without a new name keep their current name. An exception stops the loop
            // partway, so earlier entries remain renamed.
            ForEach(ent =>
            {
                if (!string.IsNullOrEmpty(ent.NeuerName))
                {
                    ent.AlterName = ent.Name;
                    ent.Name = ent.NeuerName;
                }
            });
        }
        catch (Exception)
        {
            return false;
        }

        return true;
    }

    void IStrang.AddRange(IEnumerable<IStrangObjekt> liste)
    {
        AddRange(liste);
    }

    public abstract bool Pruefen();
}
