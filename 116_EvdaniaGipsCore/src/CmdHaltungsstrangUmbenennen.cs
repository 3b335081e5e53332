/*
 * Renames the objects of a NetzStrang by numbering them from Startwert in steps of Inkrement, with
 * optional padding, prefix and postfix. UmbenennungPruefen works out a proposed NeuerName for each
 * object and checks it without renaming anything: the name must fit MaxLength, be unique among
 * same-kind objects in the strang, and be unused by a KnotenDO or KanteDO in the system. Each
 * failing object gets Ok = false and a Message. The actual rename is left to IStrang.Umbenennen,
 * so UmbenennungPruefen must run first to fill NeuerName.
 */
namespace Evdania.Gips.Core
{
  using System;
  using System.Linq;
  using Evdania.Business.Framework;
  using Evdania.Extran.Data.DataObjects;
  using Evdania.Extran.Simulation;

  public class CmdHaltungsstrangUmbenennen : ICmdHaltungsstrangUmbenennen
  {
    public int MaxLength { get; set; }
    public int Startwert { get; set; }
    public string Praefix { get; set; }
    public string Postfix { get; set; }
    public int Inkrement { get; set; }
    public int Laenge { get; set; }
    public char Auffuellzeichen { get; set; }
    public bool AuffuellenVonLinks { get; set; }
    public bool Rueckwaerts { get; set; }
    public bool Haltungen { get; set; }
    public bool Schaechte { get; set; }

    /// <summary>
    /// Defaults number objects 10, 20, 30, … without padding and rename both Schaechte and
    /// Haltungen.
    /// </summary>
    public CmdHaltungsstrangUmbenennen()
    {
      MaxLength = 30;
      Startwert = 10;
      Inkrement = 10;
      Laenge = 0;
      Praefix = "";
      Auffuellzeichen = '\0';
      AuffuellenVonLinks = true;
      Postfix = "";
      Rueckwaerts = false;
      Haltungen = true;
      Schaechte = true;
    }

    public bool StrangPruefen(IStrang strang)
    {
      return strang.Pruefen();
    }

    /// <summary>
    /// Only a NetzStrang is handled; any other IStrang returns false. The counter i is shared by
    /// Knoten and Haltung, so a Haltung and a neighbouring Knoten get the same number. Going
    /// forward through K,H,K,H,K, i rises after each Haltung, giving 10,10,20,20,30. Going
    /// backward, i rises after each Knoten, so the same strang gets 10,20,20,30,30 from its end.
    /// </summary>
    public bool UmbenennungPruefen(IStrang strang)
    {
      var ok = true;
      if (strang is NetzStrang netzStrang)
      {
        var i = 0;
        if (Rueckwaerts == true)
        {
          for (var k = netzStrang.Count - 1; k >= 0; k--)
          {
            UmbenennungPruefen(i, netzStrang[k] as StrangObjekt, netzStrang, ref ok);
            if (netzStrang[k].IsKnoten == true)
            {
              i++;
            }
          }
        }
        else
        {
          for (var k = 0; k < netzStrang.Count; k++)
          {
            UmbenennungPruefen(i, netzStrang[k] as StrangObjekt, netzStrang, ref ok);
            if (netzStrang[k].IsKnoten == false)
            {
              i++;
            }
          }
        }

        return ok;
      }
      return false;
    }

    private void UmbenennungPruefen(int idx, StrangObjekt objekt, NetzStrang netzStrang, ref bool ok)
    {
      // Cleared first, so an object whose kind is switched off ends with an empty name and no
      // check.
      objekt.NeuerName = "";
      if (objekt.IsKnoten == true && Schaechte == false)
      {
        return;
      }
      if (objekt.IsKnoten == false && Haltungen == false)
      {
        return;
      }
      objekt.NeuerName = NeuerName(idx);

      if (Check(objekt, netzStrang) == false)
      {
        ok = false;
      }
    }

    private bool Check(IStrangObjekt strangObjekt, NetzStrang strang)
    {
      if (strangObjekt is StrangObjekt objekt)
      {
        objekt.Ok = true;
        objekt.Message = "";

        // Sind irgendwelche Objektnamen aufgrund von Längenbeschränkungen bzw. verwendeter Buchstaben ungültig?
        if (objekt.NeuerName.Length > MaxLength)
        {
          objekt.Ok = false;
          objekt.Message = Properties.Resources.CmdHaltungsstranUmbenennen_NamenslaengeGroesserMaximallaenge;
          return false;
        }

        // The count includes the object itself, so more than one match means a real duplicate.
        // Knoten and Haltungen are compared separately and may share a name.
        if (strang.FindAll(ent => ent.NeuerName == objekt.NeuerName && ent.IsKnoten == objekt.IsKnoten).Count > 1)
        {
          objekt.Ok = false;
          objekt.Message = Properties.Resources.CmdHaltungsstranUmbenennen_NamensvergabeDoppelt;
          return false;
        }

        // Sind irgendwelche Objektnamen im Netz doppelt belegt?
        var tmp = objekt.Element.EvdaniaSystem.GetByName(objekt.NeuerName);

        // Existing names are checked per kind, so a new Knoten name may match an existing KanteDO
        // and the reverse.
        if (objekt.IsKnoten && tmp != null && tmp.Count(ent => ent is KnotenDO) > 0)
        {
          objekt.Ok = false;
          objekt.Message = Properties.Resources.CmdHaltungsstranUmbenennen_NameExistiertBereits;
          return false;
        }
        else if (objekt.IsKnoten == false && tmp != null && tmp.Count(ent => ent is KanteDO) > 0)
        {
          objekt.Ok = false;
          objekt.Message = Properties.Resources.CmdHaltungsstranUmbenennen_NameExistiertBereits;
          return false;
        }

        return true;
      }
      return false;
    }

    public bool Umbenennen(IStrang strang)
    {
      return strang.Umbenennen();
    }

    public bool CheckParameter(IStrang strang)
    {
      // The numeric part's width is taken as the larger of log10(Startwert) and Laenge; only
      // Startwert is considered, not the values reached by later increments.
      if (Praefix.Length + Postfix.Length + Math.Max(Math.Log10(Startwert * 1.0), Laenge) > MaxLength)
        return false;
      return true;
    }

    private string NeuerName(int idx)
    {
      // Example: Startwert 10, Inkrement 10, idx 2 gives "30"; with Laenge 4, padding from the
      // left with '0' gives "0030".
      var neuerWert = (Startwert + Inkrement * idx).ToString();
      if (Laenge > 0)
      {
        neuerWert = AuffuellenVonLinks == true ? neuerWert.PadLeft(Laenge, Auffuellzeichen) : neuerWert.PadRight(Laenge, Auffuellzeichen);
      }
      // The joined text is treated as a composite format string, so literal braces in Praefix or
      // Postfix must be doubled, and a placeholder such as {0} throws a FormatException because no
      // arguments are passed.
      var name = string.Format(Praefix + neuerWert + Postfix, Array.Empty<object>());
      return name;
    }
  }
}
