/*
 * Applies computed colouring results to the network view and removes them again. It overrides the
 * base class step EinfaerbenAusfuehren, which receives name-keyed layer maps for nodes, edges,
 * single areas and catchment areas. Change turns each map into one keyed by the model objects of
 * matching kind by scanning the model's entity list by name, and passes it to the view. The
 * Aufheben overloads reset one subcategory, route groups through ResetGruppe, or reset all
 * colours.
 */
using Evdania.Gui.Forms;
using Evdania.Basestructures;
using Evdania.Extran.Database;
using Evdania.Extran.Database.Coloring;
using System.Collections.Generic;
using Evdania.Extran.Data.DataObjects;
using Evdania.Business.Framework;
using System.Linq;

namespace Evdania.HE_Editor.Core.Coloring
{
    public class EinfaerbungenSetzenErgebnis : Evdania.Coloring.EinfaerbungenSetzenErgebnis
    {

        private INetzansichtEinfaerben _netzansichtEinfaerben;
        private ExtranSystem _extranSystem;

        public EinfaerbungenSetzenErgebnis(ExtranSystem extranSystem, DirectDatabase ergebnis, INetzansichtEinfaerben netzansichtEinfaerben)
            : base(ergebnis)
        {
            _netzansichtEinfaerben = netzansichtEinfaerben;
            _extranSystem = extranSystem;
        }

        public override void Aufheben(IEinfaerbung einfaerbung)
        {
            if (einfaerbung == null)
                return;

            // Group colourings go through ResetGruppe; every other subcategory is reset through
            // the view by its subcategory value.
            if (einfaerbung.SubKategorie == ESubKategorie.Gruppe)
                ResetGruppe(einfaerbung);
            else
                _netzansichtEinfaerben.ResetColor(einfaerbung.SubKategorie);
        }

        public override void Aufheben()
        {
            _netzansichtEinfaerben.ResetColor();
        }

        protected override void EinfaerbenAusfuehren(Dictionary<string, NamedColoredLayer> zuordnungKnoten, Dictionary<string, NamedColoredLayer> zuordnungKanten, Dictionary<string, NamedColoredLayer> zuordnungEinzelflaechen, Dictionary<string, NamedColoredLayer> zuordnungEinzugsflaechen, Dictionary<string, NamedColoredLayer> zuordnungStrassenablaeufe)
        {
            // Knoten einfärben
            Dictionary<ModellObjektDO, NamedColoredLayer> dictKnoten = Change(zuordnungKnoten, EKnotenKanteGruppe.Knoten);
            // Change has already returned null for a null map, but the view is only called when
            // the map has at least one key.
            if (zuordnungKnoten != null && zuordnungKnoten.Keys.Count > 0)
                _netzansichtEinfaerben.Einfaerben(dictKnoten);

            // Kanten einfärben
            Dictionary<ModellObjektDO, NamedColoredLayer> dictKante = Change(zuordnungKanten, EKnotenKanteGruppe.Kante);
            if (zuordnungKanten != null && zuordnungKanten.Keys.Count > 0)
                _netzansichtEinfaerben.Einfaerben(dictKante);

            // Einzelflächen einfärben
            Dictionary<ModellObjektDO, NamedColoredLayer> dictEin = Change(zuordnungEinzelflaechen, EKnotenKanteGruppe.Flaeche);
            if (zuordnungEinzelflaechen != null && zuordnungEinzelflaechen.Keys.Count > 0)
                _netzansichtEinfaerben.Einfaerben(dictEin);

            // Einzugsflächen einfärben
            Dictionary<ModellObjektDO, NamedColoredLayer> dictEinzug = Change(zuordnungEinzugsflaechen, EKnotenKanteGruppe.Flaeche);
            if (zuordnungEinzugsflaechen != null && zuordnungEinzugsflaechen.Keys.Count > 0)
                _netzansichtEinfaerben.Einfaerben(dictEinzug);
        }

        // Daten ändern, damit Einfärbung schneller wird
        private Dictionary<ModellObjektDO, NamedColoredLayer> Change(Dictionary<string, NamedColoredLayer> zuordnung, EKnotenKanteGruppe typ)
        {
            if (zuordnung == null)
                return null;

            var dict = new Dictionary<ModellObjektDO, NamedColoredLayer>();
            // Stays null for any other typ, so such calls yield an empty dictionary.
            IEnumerable<KeyValuePair<int, IBusinessEntity>> teilmenge = null;

            // gefilterte Liste aus Hydraulikmodell holen
            if (typ == EKnotenKanteGruppe.Kante)
                    teilmenge = _extranSystem.EntityList.Where(delegate (KeyValuePair<int, IBusinessEntity> kvp)
                    {
                        return kvp.Value is KanteDO;
                    });
            else if (typ == EKnotenKanteGruppe.Knoten)               
                    teilmenge = _extranSystem.EntityList.Where(delegate (KeyValuePair<int, IBusinessEntity> kvp)
                    {
                        return kvp.Value is KnotenDO;
                    });
            else if (typ == EKnotenKanteGruppe.Flaeche)
                    teilmenge = _extranSystem.EntityList.Where(delegate (KeyValuePair<int, IBusinessEntity> kvp)
                    {
                        // Includes catchment areas as well as single areas.
                        return kvp.Value is FlaecheDO || kvp.Value is GipsEinzugsflaecheDO;
                    });

            // gefilterte Liste mit Einfärbungen abgleichen
           
            if (teilmenge != null)
            {
                foreach (var kvp in teilmenge)
                {
                    // For example, with map {"S1": layerA} and both a node and an edge named S1,
                    // the Knoten pass gives only the node layerA; names missing from the map are
                    // skipped.
                    if (zuordnung.ContainsKey(kvp.Value.Name))
                        dict.Add((ModellObjektDO)kvp.Value, zuordnung[kvp.Value.Name]);
                }
            }

            return dict;
        }
    }
}
