/*
 * Copies colorings stored in the old EinfaerbungDO and EinfaerbeBedingungDO lists into the newer
 * Einfaerbung2 model. Convert does nothing once any Einfaerbung2DO exists. Otherwise it runs
 * Create for edges, nodes and areas, matching each catalog criterion to an old coloring by a name
 * built with the "BESTAND" prefix, and then for groups, which are matched by object type instead.
 * The innermost Create adds the new coloring to the system and appends one new condition for each
 * old condition.
 */
using System.Collections.Generic;
using System.Linq;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database.Coloring;
using Evdania.Coloring;
using Evdania.Basestructures;
using Evdania.Extran.Database;
using Evdania.Gui.Controls;


namespace Evdania.HE_Editor.Core.Coloring;

internal class EinfaerbungConvertFromOld : IEinfaerbungConvert
{
    private readonly ExtranSystem _extranSystem;

    public EinfaerbungConvertFromOld(ExtranSystem extranSystem)
    {
        _extranSystem = extranSystem;
    }

    public void Convert()
    {
        List<Einfaerbung2DO> einfaerbungen2 = _extranSystem.GetList<Einfaerbung2DO>();
        List<EinfaerbeBedingung2DO> einfaerbeBedingungen2 = _extranSystem.GetList<EinfaerbeBedingung2DO>();
        
        // Any existing new-style coloring means conversion has already happened, so nothing is
        // created a second time.
        if(einfaerbungen2.Any())
        {
            return;
        }

        Create(Objecttype.KantenAktuell, EditorManager.Manager.Katalog.Netzansicht.Kanten);
        Create(Objecttype.KnotenAktuell, EditorManager.Manager.Katalog.Netzansicht.Knoten);
        Create(Objecttype.FlaechenAktuell, EditorManager.Manager.Katalog.Netzansicht.Flaechen);
        Create(Objecttype.GruppeAktuell, null);

    }

    private void Create(Objecttype typ, List<TypEinfaerben>? listTypEinfaerben)
    {
        List<EinfaerbungDO> einfaerbungDOs = _extranSystem.GetList<EinfaerbungDO>();
        List<EinfaerbeBedingungDO> einfaerbeBedingungDOs = _extranSystem.GetList<EinfaerbeBedingungDO>();

        if (typ == Objecttype.GruppeAktuell)
        {
            // Groups have no catalog criterion: every old coloring with the group object type is
            // converted, and its conditions are the ones whose Einfaerbung field equals its name.
            foreach (EinfaerbungDO ent in einfaerbungDOs.FindAll(delegate (EinfaerbungDO ent) { return ent.Objecttyp == (int)Objecttype.GruppeAktuell; }))
            {
                List<EinfaerbeBedingungDO> einfaerbeBedingungenOld = einfaerbeBedingungDOs.FindAll(delegate (EinfaerbeBedingungDO bed) { return bed.Einfaerbung == ent.Name; });
                Create(ent, einfaerbeBedingungenOld, null);
            }
        }
        else
        {
            foreach (TypEinfaerben typEinfaerben in listTypEinfaerben)
            {
                // The old coloring is found only when its stored name exactly matches the name
                // built from "BESTAND", the object type and the criterion's display name.
                string nameEinfaerbung = EinfaerbungAbfrage.BuildName("BESTAND", typ, typEinfaerben.DisplayName);
                EinfaerbungDO? einfaerbungDOOld = einfaerbungDOs.Find(delegate (EinfaerbungDO ent) { return ent.Name == nameEinfaerbung; });
                
                if (einfaerbungDOOld == null)
                    continue;
                List<EinfaerbeBedingungDO> einfaerbeBedingungenOld = einfaerbeBedingungDOs.FindAll(delegate(EinfaerbeBedingungDO bed)
                {
                    return bed.Einfaerbung.Equals(einfaerbungDOOld.Name);
                });
                
                // Unlike the group path, an old non-group coloring without conditions is skipped.
                if (einfaerbeBedingungenOld.Count == 0)
                    continue;

                Create(einfaerbungDOOld, einfaerbeBedingungenOld, typEinfaerben);
            }
        }
    }

    private void Create(EinfaerbungDO? einfaerbungDOOld, List<EinfaerbeBedingungDO> einfaerbeBedingungenOld,
        TypEinfaerben? typEinfaerben)
    {
        EinfaerbungHeEditor? einfaerbungHeEditor = null;
        
        if (typEinfaerben == null)
        {
            // Without a criterion a coloring is built only for the group object type; anything
            // else leaves einfaerbungHeEditor null and returns below.
            if (einfaerbungDOOld.Objecttyp == (int)Objecttype.GruppeAktuell)
            {
                var kategorie = Kategorie.FromObjecttype(einfaerbungDOOld.Objecttyp, "BESTAND");
                var subKategorie = SubKategorie.FromObjecttype(einfaerbungDOOld.Objecttyp);
                var typBedingung = TypBedingung.FromSpecifiedParameter(einfaerbungDOOld.SpecifiedParams);
                einfaerbungHeEditor = new EinfaerbungHeEditor(kategorie, subKategorie, "Gruppe", typBedingung, "Gruppe");
                einfaerbungHeEditor.Einfaerbung2.InternerName = "Gruppe";
            }
        }
        else
        {
            einfaerbungHeEditor = new EinfaerbungHeEditor(typEinfaerben, EKategorie.Bestand, SubKategorie.FromObjecttype(einfaerbungDOOld.Objecttyp));
        }

        if (einfaerbungHeEditor == null)
            return;

        // The new coloring is added before its conditions are appended through AddNewBedingung.
        _extranSystem.AddNew(einfaerbungHeEditor.Einfaerbung2);


        foreach (EinfaerbeBedingungDO bedDO in einfaerbeBedingungenOld)
        {
            IEinfaerbeBedingung einfaerbeBedingung2 = einfaerbungHeEditor.Einfaerbung2.AddNewBedingung();
            // Color indexes from 1 to 255 are kept together with the RGB value; an index of 0, 256
            // or more is dropped and only the RGB color is used.
            if (bedDO.Farbindex < 256 && bedDO.Farbindex > 0)
                einfaerbeBedingung2.EvdaniaColor = new EvdaniaColor((short)bedDO.Farbindex, System.Drawing.Color.FromArgb(bedDO.Red, bedDO.Green, bedDO.Blue));
            else
                einfaerbeBedingung2.EvdaniaColor = new(System.Drawing.Color.FromArgb(bedDO.Red, bedDO.Green, bedDO.Blue));
            
            einfaerbeBedingung2.Von = bedDO.Von;
            einfaerbeBedingung2.Bis = bedDO.Bis;
            // Old Auswahl becomes the enum value and old Gruppe becomes the String60 text.
            einfaerbeBedingung2.Enum = bedDO.Auswahl;
            einfaerbeBedingung2.String60 = bedDO.Gruppe;
        }
    }
}
