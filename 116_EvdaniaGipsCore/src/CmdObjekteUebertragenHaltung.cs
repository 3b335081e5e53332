/*
 * Moves the attachments and selected attributes of one pipe (RohrDO) onto another in the same
 * system. Auswahl holds one flag per ETransferParts_Haltung value and decides what is moved. The
 * same dictionary is passed to the groupings object that feeds ObjekteUebertragenGroupings.
 * Uebertragen walks the source's references through a chain of handlers, copies the chosen scalar
 * fields, validates both pipes and returns the changed objects. Each handler catches its own
 * exceptions and raises a shared severity, so one failure doesn't stop the others, but the overall
 * result becomes false.
 */
namespace Evdania.Gips.Core
{
  using System;
  using System.Collections.Generic;
  using Evdania.Business.Framework;
  using Evdania.Extran.Data.DataObjects;
  using Evdania.Extran.Simulation;

  public class CmdObjekteUebertragenHaltung : ICmdObjekteUebertragen
  {
    ObjekteUebertragenGroupings_Haltung ObjekteUebertragenGroupings_Haltung;
    public List<ICheckedGrouping> ObjekteUebertragenGroupings => ObjekteUebertragenGroupings_Haltung?.ObjekteUebertragenGroupings;

    public Dictionary<ETransferParts_Haltung, bool> Auswahl { get; set; }
    public string Message { get; set; }

    public bool Uebertragen(object source, object target, out List<EvdaniaObjektDO> changedObjects)
    {
      // On a type mismatch changedObjects stays null, while the typed overload always gives a
      // list.
      changedObjects = null;
      if (source is RohrDO src && target is RohrDO trgt)
        return Uebertragen(src, trgt, out changedObjects);
      return false;
    }

    public CmdObjekteUebertragenHaltung(bool isGips = true)
    {
      Init(isGips);
    }

    //GIPS Core Init:
    private void Init(bool isGips)
    {
      Auswahl = new Dictionary<ETransferParts_Haltung, bool>();
      foreach (ETransferParts_Haltung item in Enum.GetValues(typeof(ETransferParts_Haltung)))
      {
        Auswahl.Add(item, false);
      }
      // Outside GIPS the key is removed entirely, so any direct Auswahl lookup of
      // GIPSKonfiguration would throw; see the ContainsKey guard below.
      if (!isGips)
        Auswahl.Remove(ETransferParts_Haltung.GIPSKonfiguration);

      // Selected by default
      Auswahl[ETransferParts_Haltung.Einzelflaechen] = true;
      Auswahl[ETransferParts_Haltung.Haltungsflaechen] = true;
      Auswahl[ETransferParts_Haltung.Flurstuecke] = true;
      Auswahl[ETransferParts_Haltung.Kommentar] = true;
      Auswahl[ETransferParts_Haltung.Einzeleinleiter] = true;

      ObjekteUebertragenGroupings_Haltung = new ObjekteUebertragenGroupings_Haltung(Auswahl);
    }

    public bool Check(Object source, Object target)
    {
      if (source is RohrDO && target is RohrDO)
      {
        return true;
      }
      return false;
    }

    public bool Uebertragen(RohrDO source, RohrDO target, out List<EvdaniaObjektDO> changedObjects)
    {
      // Created before the guards, so the typed overload returns an empty list rather than null
      // even when it fails.
      changedObjects = new List<EvdaniaObjektDO>();
      bool erg = true;
      if (source == null || target == null)
        return false;
      if (source.EvdaniaSystem != target.EvdaniaSystem) // Spezialfall TER
        return false;

      var check = EError.Ok;
      try
      {
        // Iterates a copy, so handlers that repoint references or add new objects can't disturb
        // the enumeration even if source.ListRefs changes meanwhile.
        var refs = new List<IBusinessEntity>(source.ListRefs);
        foreach (IBusinessEntity ent in refs)
        {
          // Each handler returns true once it has claimed the entity, and the rest are skipped. A
          // handler whose part is not selected returns false, and the entity falls through to the
          // next one.
          if (EinzelflaechenUebertragen(ent, source, target, ref changedObjects, ref check))
            continue;
          if (EELUebertragen(ent, source, target, ref changedObjects, ref check))
            continue;
          if (HaltungsTWFlaecheUebertragen(ent, source, target, ref changedObjects, ref check))
            continue;
          if (BauwerkeUebertragen(ent, source, target, ref changedObjects, ref check))
            continue;
          if (RwbsUebertragen(ent, source, target, ref changedObjects, ref check))
            continue;
          if (FlurstuekeUebertragen(ent, source, target, ref changedObjects, ref check))
            continue;
          if (GruppenUebertragen(ent, source, target, ref changedObjects, ref check))
            continue;
        }

        if (Auswahl[ETransferParts_Haltung.Siedlungstyp])
          target.TeileinzugsgebietRef = source.TeileinzugsgebietRef;
        if (Auswahl[ETransferParts_Haltung.TWEinzugsgebietHa])
          target.Einzugsgebiet = source.Einzugsgebiet;
        if (Auswahl[ETransferParts_Haltung.Zusatztext1])
          target.Zusatztext1 = source.Zusatztext1;
        if (Auswahl[ETransferParts_Haltung.Zusatztext2])
          target.Zusatztext2 = source.Zusatztext2;
        if (Auswahl[ETransferParts_Haltung.Kanalart])
          target.Kanalart = source.Kanalart;
        // GIPSKonfiguration may be missing from Auswahl, so it is checked with ContainsKey. A
        // configuration starting with "Std." or an empty one is not copied.
        if (Auswahl.ContainsKey(ETransferParts_Haltung.GIPSKonfiguration) && Auswahl[ETransferParts_Haltung.GIPSKonfiguration])
          if (!string.IsNullOrEmpty(source.GipsObjectExt_Configuration) && !source.GipsObjectExt_Configuration.StartsWith("Std."))
            target.SetGipsConfiguration(source.GipsObjectExt_ConfigurationObj);

        // Runs before the later fields; it is independent of them but must follow no handler
        // state.
        ProfilUebertragen(source, target);

        if (Auswahl[ETransferParts_Haltung.Materialart])
          target.Materialart = source.Materialart;
        if (Auswahl[ETransferParts_Haltung.Rauheit])
          target.Rauigkeitsbeiwert = source.Rauigkeitsbeiwert;

        if (Auswahl[ETransferParts_Haltung.Wanddicke])
          target.Wanddicke = source.Wanddicke;
        if (Auswahl[ETransferParts_Haltung.Kommentar])
          target.Kommentar = source.Kommentar;
        if (Auswahl[ETransferParts_Haltung.Strasse])
          target.StrasseRef = source.StrasseRef;
        if (Auswahl[ETransferParts_Haltung.Planungsstatus])
          target.Planungsstatus = source.Planungsstatus;

        if (Auswahl[ETransferParts_Haltung.System])
          target.Abflussart = source.Abflussart;
        // Copied only when both objects are exactly RohrDO, not a derived type.
        if (Auswahl[ETransferParts_Haltung.Rueckstauklappe])
          if (target.GetType() == typeof(RohrDO) && (source.GetType() == typeof(RohrDO)))
            target.Rueckschlagklappe = source.Rueckschlagklappe;

        source.Validate();
        target.Validate();

        // Inserting source and then target at index 0 leaves target first, then source, then the
        // moved attachments.
        changedObjects.Insert(0, source);
        changedObjects.Insert(0, target);
      }
      catch (Exception e)
      {

        // An exception in the field copies or validation skips the insert of source and target, so
        // changedObjects may hold only attachments already moved.
        erg = false;
        Message = e.Message;
      }
      // Any handler that caught an exception left check at SeriousWarning, which turns an
      // otherwise completed transfer into false.
      if (check != EError.Ok)
        erg = false;
      return erg;

    }

    private bool GruppenUebertragen(IBusinessEntity ent, RohrDO source, RohrDO target, ref List<EvdaniaObjektDO> changedObjects, ref EError check)
    {
      // The target is added to the source's group while the source stays in it. The entity counts
      // as handled even when GruppeRef is null, and nothing is added to changedObjects.
      if (Auswahl[ETransferParts_Haltung.Gruppen] && ent is GruppenzuordnungDO gz)
      {
        gz.GruppeRef?.AddEntity(target);
        return true;
      }
      return false;
    }

    private void ProfilUebertragen(RohrDO source, RohrDO target)
    {
      // Nothing to do unless at least one of the three profile parts is selected.
      if (!Auswahl[ETransferParts_Haltung.Profiltyp] && !Auswahl[ETransferParts_Haltung.Profilbreite] && !Auswahl[ETransferParts_Haltung.Profilhoehe])
        return;

      if (Auswahl[ETransferParts_Haltung.Profiltyp])
      {
        target.Profiltyp = source.Profiltyp;
        // Tested after the possible copy, so the special-profile reference follows only when the
        // target now has a Sonderprofil.
        if (target.Profiltyp == EProfiltyp.Sonderprofil)
          target.SonderprofilbezeichnungRef = source.SonderprofilbezeichnungRef;
      }
      if (Auswahl[ETransferParts_Haltung.Profilhoehe])
      {
        target.Geometrie1 = source.Geometrie1;
      }
      if (Auswahl[ETransferParts_Haltung.Profilbreite])
      {
        // Width is only moved for an egg profile. Because Profiltyp is copied first, selecting
        // type and width together moves the width whenever the source is Ei.
        if (target.Profiltyp == EProfiltyp.Ei)
          target.Geometrie2 = source.Geometrie2;
      }
    }

    private bool EinzelflaechenUebertragen(IBusinessEntity ent, RohrDO source, RohrDO target, ref List<EvdaniaObjektDO> changedObjects, ref EError check)
    {
      bool erg = false;
      var echeck = EError.Ok;
      try
      {
        // Only areas not tied to a Flurstueck and still pointing at the source are moved.
        if (Auswahl[ETransferParts_Haltung.Einzelflaechen] && ent is FlaecheDO l && l.FlurstueckRef == null && l.HaltungRef == source)
        {
          l.HaltungRef = target;
          changedObjects.Add(l);
          erg = true;
        }
      }
      catch (Exception e)
      {
        echeck = EError.SeriousWarning;
        Message = e.Message;
      }
      // Keeps the worst severity seen so far, so a later Ok cannot clear an earlier warning.
      check = (EError)Math.Max((int)echeck, (int)check);
      return erg;
    }

    private bool EELUebertragen(IBusinessEntity ent, RohrDO source, RohrDO target, ref List<EvdaniaObjektDO> changedObjects, ref EError check)
    {
      bool erg = false;
      var echeck = EError.Ok;
      try
      {
        if (Auswahl[ETransferParts_Haltung.Einzeleinleiter] && ent is EinzeleinleiterDO ee && ee.RohrRef == source)
        {
          ee.RohrRef = target;
          changedObjects.Add(ee);
          erg = true;
        }
      }
      catch (Exception e)
      {
        echeck = EError.SeriousWarning;
        Message = e.Message;
      }
      check = (EError)Math.Max((int)echeck, (int)check);
      return erg;
    }

    private bool HaltungsTWFlaecheUebertragen(IBusinessEntity ent, RohrDO source, RohrDO target, ref List<EvdaniaObjektDO> changedObjects, ref EError check)
    {
      bool erg = false;
      var echeck = EError.Ok;
      try
      {
        // Skips the type test when none of the three area kinds is selected. An area moves if any
        // kind it has is selected; for example, an area that is both Haltungsflaeche and
        // Einzugsflaeche moves when either part is on.
        if (Auswahl[ETransferParts_Haltung.Haltungsflaechen] || Auswahl[ETransferParts_Haltung.TWEinzugsflaechen] || Auswahl[ETransferParts_Haltung.Einzugsflaechen])
        {
          if (ent is GipsEinzugsflaecheDO hf && hf.HaltungRef == source)
          {
            if ((hf.IsHaltungsflaeche && Auswahl[ETransferParts_Haltung.Haltungsflaechen]) || (hf.IsTwEinzugsflaeche && Auswahl[ETransferParts_Haltung.TWEinzugsflaechen]) || (hf.IsEinzugsflaeche && Auswahl[ETransferParts_Haltung.Einzugsflaechen]))
            {
              hf.HaltungRef = target;
              // Guards against adding the same area twice to the shared list.
              if (!changedObjects.Contains(hf))
                changedObjects.Add(hf);
              erg = true;
            }
          }
        }
      }
      catch (Exception e)
      {
        echeck = EError.SeriousWarning;
        Message = e.Message;
      }
      check = (EError)Math.Max((int)echeck, (int)check);
      return erg;
    }

    private bool BauwerkeUebertragen(IBusinessEntity ent, RohrDO source, RohrDO target, ref List<EvdaniaObjektDO> changedObjects, ref EError check)
    {
      bool erg = false;
      var echeck = EError.Ok;
      try
      {
        // The source's link is left in place. Instead a new BauwerkKanteDO links the same Bauwerk
        // to the target, with Bilanz off and an undetermined category.
        if (Auswahl[ETransferParts_Haltung.Bauwerke] && ent is BauwerkKanteDO bk && bk.KanteRef == source && bk.BauwerkRef != null)
        {
          // No second link is created when the target already references this Bauwerk, but the
          // entity still counts as handled.
          if (target.ListRefs.Find(bw => bw is BauwerkKanteDO other && other.BauwerkRef == bk.BauwerkRef) == null)
          {
            var nbk = new BauwerkKanteDO()
            {
              BauwerkRef = bk.BauwerkRef,
              KanteRef = target,
              Bilanz = false,
              Kategorie = EKategorieBauwerk.Unbestimmt
            };
            bk.EvdaniaSystem.AddNew(nbk);
            bk.BauwerkRef.Validate();
            bk.BauwerkRef.ValidateClass();
            // The Bauwerk, not the new link object, is reported as changed.
            changedObjects.Add(bk.BauwerkRef);
          }
          erg = true;
        }
      }
      catch (Exception e)
      {
        echeck = EError.SeriousWarning;
        Message = e.Message;
      }
      check = (EError)Math.Max((int)echeck, (int)check);
      return erg;
    }
    private bool RwbsUebertragen(IBusinessEntity ent, RohrDO source, RohrDO target, ref List<EvdaniaObjektDO> changedObjects, ref EError check)
    {
      bool erg = false;
      var echeck = EError.Ok;
      try
      {
        if (Auswahl[ETransferParts_Haltung.Rwbs] && ent is RegenwasserbehandlungDO rwbs && rwbs.HaltungRef == source)
        {
          // Revalidated right after repointing; the moved object is reported even if Validate
          // marks it invalid.
          rwbs.HaltungRef = target;
          rwbs.Validate();
          changedObjects.Add(rwbs);
          erg = true;
        }
      }
      catch (Exception e)
      {
        echeck = EError.SeriousWarning;
        Message = e.Message;
      }
      check = (EError)Math.Max((int)echeck, (int)check);
      return erg;
    }

    private bool FlurstuekeUebertragen(IBusinessEntity ent, RohrDO source, RohrDO target, ref List<EvdaniaObjektDO> changedObjects, ref EError check)
    {
      bool erg = false;
      var echeck = EError.Ok;
      try
      {
        if (Auswahl[ETransferParts_Haltung.Flurstuecke] && ent is FlurstueckDO fs && fs.HaltungRef == source)
        {
          // Moves the parcel itself. Areas tied to a parcel were excluded by the Einzelflaechen
          // handler above.
          fs.HaltungRef = target;
          changedObjects.Add(fs);
          erg = true;
        }
      }
      catch (Exception e)
      {
        echeck = EError.SeriousWarning;
        Message = e.Message;
      }
      check = (EError)Math.Max((int)echeck, (int)check);
      return erg;
    }
  }
}
