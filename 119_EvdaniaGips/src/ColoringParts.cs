/*
 * Keeps the list of colorable drawing parts for one coloring setting and syncs it with a stored
 * GipsColoringPartsDO. The list comes either from an existing data object or, for the Kategorien
 * setting, from the static part arrays. CreateKategorien expands those arrays into one
 * GipsColoringPart per object kind and part, each labelled from DisplayStrings. SaveToDb creates
 * the data object on demand through NewPartsDo, compares the parts by their string form with what
 * is stored, and writes them back only when the two differ. _partsDo, _parts and _einstellung are
 * shared by all of these steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evdania.Extran.Data.DataObjects;
using Gips.Interface;
using Evdania.Extran.Data.AcadTypes;

namespace Evdania.Gips
{
    public class ColoringParts
    {
        /// <summary>
        /// CreateKategorien pairs each of these arrays with a fixed object kind: this one with HE2
        /// and RohrDO, the Schacht array with HE2 and SchachtDO, and the Kanten, Knoten, Flaeche
        /// and Sonstige arrays with HE6, HE7, HE5 and Sonstige and no class.
        /// </summary>
        public static readonly EGipsColoringPart[] _haltungTeile = new EGipsColoringPart[]
        {
            // der Reihenfolge erscheint in der Einfaerbung im AutoCAD-Zeichnung
            EGipsColoringPart.Hauptobjekt,
            EGipsColoringPart.Name,
            EGipsColoringPart.Beschriftung1,
            EGipsColoringPart.Beschriftung2,
            EGipsColoringPart.Sohlhoehe,
            EGipsColoringPart.Infobox,
            EGipsColoringPart.Gefaellepfeil,
            EGipsColoringPart.Fliessrichtungspfeil,
            EGipsColoringPart.Profil,
        };
        public static readonly EGipsColoringPart[] _schachtTeile = new EGipsColoringPart[]
        {
            // der Reihenfolge erscheint in der Einfaerbung im AutoCAD-Zeichnung
            EGipsColoringPart.Hauptobjekt,
            EGipsColoringPart.Name,
            EGipsColoringPart.ZeigerName,
            EGipsColoringPart.Beschriftung1,
            EGipsColoringPart.Beschriftung2,
        };
        public static readonly EGipsColoringPart[] _andereKantenTeile = new EGipsColoringPart[]
        {
            // der Reihenfolge erscheint in der Einfaerbung im AutoCAD-Zeichnung
            EGipsColoringPart.Hauptobjekt,
            EGipsColoringPart.Name,
            EGipsColoringPart.Beschriftung1
        };
        public static readonly EGipsColoringPart[] _andereKnotenTeile = new EGipsColoringPart[]
        {
            // der Reihenfolge erscheint in der Einfaerbung im AutoCAD-Zeichnung
            EGipsColoringPart.Hauptobjekt,
            EGipsColoringPart.Name,
            EGipsColoringPart.ZeigerName,
            EGipsColoringPart.Beschriftung1,
         };
        public static readonly EGipsColoringPart[] _flaecheTeile = new EGipsColoringPart[]
        {
            // der Reihenfolge erscheint in der Einfaerbung im AutoCAD-Zeichnung
            EGipsColoringPart.Hauptobjekt,
            EGipsColoringPart.ConnectionLine,
            EGipsColoringPart.Infobox,
            EGipsColoringPart.Pattern
        };
        public static readonly EGipsColoringPart[] _sonstigeTeile = new EGipsColoringPart[]
        {
            // der Reihenfolge erscheint in der Einfaerbung im AutoCAD-Zeichnung
            EGipsColoringPart.Hauptobjekt,
            EGipsColoringPart.Name,
            EGipsColoringPart.Beschriftung1,
         };
        /// <summary>
        /// Null after the ExtranSystem constructor for any setting other than Kategorien; SaveToDb
        /// creates it then.
        /// </summary>
        private GipsColoringPartsDO _partsDo;
        /// <summary>
        /// May be null; read it through Parts, which replaces null with an empty list.
        /// </summary>
        private List<GipsColoringPart> _parts;
        private readonly ExtranSystem _extranSystem;
        private EGipsColoringPartsEinstellung _einstellung;
        public EGipsColoringPartsEinstellung Einstellung
        {
            get { return _einstellung; }
        }
        /// <summary>
        /// Every part in the static arrays must be a key here, because CreateKategorien indexes the
        /// dictionary directly and a missing key throws KeyNotFoundException.
        /// </summary>
        public Dictionary<EGipsColoringPart, string> DisplayStrings = new Dictionary<EGipsColoringPart, string>
            {
                { EGipsColoringPart.Hauptobjekt, Properties.Resources.EinfaerbenParts_Hauptobjekt},
                { EGipsColoringPart.Name, Properties.Resources.EinfaerbenParts_Name},
                { EGipsColoringPart.ZeigerName, Properties.Resources.EinfaerbenParts_ZeigerName},
                { EGipsColoringPart.Beschriftung1, Properties.Resources.EinfaerbenParts_Beschriftung1},
                { EGipsColoringPart.Beschriftung2, Properties.Resources.EinfaerbenParts_Beschriftung2},
                { EGipsColoringPart.Sohlhoehe, Properties.Resources.EinfaerbenParts_Sohlhoehe},
                { EGipsColoringPart.Infobox, Properties.Resources.EinfaerbenParts_Infobox},
                { EGipsColoringPart.Profil, Properties.Resources.EinfaerbenParts_Profil},
                { EGipsColoringPart.Fliessrichtungspfeil, Properties.Resources.EinfaerbenParts_Fliessrichtungspfeil},
                { EGipsColoringPart.Gefaellepfeil, Properties.Resources.EinfaerbenParts_Gefaellepfeil},
                { EGipsColoringPart.ConnectionLine, Properties.Resources.EinfaerbenParts_Connector},
                { EGipsColoringPart.Pattern, Properties.Resources.EinfaerbenParts_Pattern}
            };
        public ColoringParts(GipsColoringPartsDO partsDo)
        {
            _extranSystem = partsDo.EvdaniaSystem as ExtranSystem;
            _partsDo = partsDo;
            // The stored parts are taken as loaded; no defaults are merged in here.
            _parts = _partsDo.GetColoringParts();
            _einstellung = partsDo.ColoringPartsEinstellung;
        }
        /// <summary>
        /// Only Kategorien builds the default parts. For any other setting, the parts object is
        /// created when saving.
        /// </summary>
        public ColoringParts(ExtranSystem extranSystem, EGipsColoringPartsEinstellung einstellung)
        {
            _extranSystem = extranSystem;
            _einstellung = einstellung;
            // For other settings both _partsDo and _parts stay null, so Parts starts out as an
            // empty list.
            if (einstellung == EGipsColoringPartsEinstellung.Kategorien)
            {
                CreateKategorien();
            }
        }
        public List<GipsColoringPart> Parts
        {
            get
            {
                if (_parts == null)
                    _parts = new List<GipsColoringPart>();
                return _parts;
            }
        }
        /// <summary>
        /// Creates a data object named after the setting, registers it with the system via AddNew
        /// and marks it as the standard entry; each call adds one more object to the system.
        /// </summary>
        private GipsColoringPartsDO NewPartsDo(EGipsColoringPartsEinstellung einstellung)
        {
            var beabeitungColorings = new GipsColoringPartsDO();
            beabeitungColorings.Name = einstellung.ToString();
            _extranSystem.AddNew(beabeitungColorings);
            beabeitungColorings.Name = einstellung.ToString();
            beabeitungColorings.ColoringPartsEinstellung = einstellung;
            beabeitungColorings.Standard = true;
            return beabeitungColorings;
        }
        private void CreateKategorien()
        {
            _einstellung = EGipsColoringPartsEinstellung.Kategorien; // default
            _partsDo = NewPartsDo(_einstellung);
            // Parts is appended to, not replaced. From the constructor it starts empty, so the
            // result is 9 + 5 + 3 + 4 + 4 + 3 = 28 parts in this block order, each created with
            // the flag set to true.
            foreach (var haltungTeil in _haltungTeile)
            {
                Parts.Add(new GipsColoringPart(EGipsBeschriftungObject.HE2, Gips7Classes.RohrDO, haltungTeil, DisplayStrings[haltungTeil], true));
            }
            foreach (var schachtTeil in _schachtTeile)
            {
                Parts.Add(new GipsColoringPart(EGipsBeschriftungObject.HE2, Gips7Classes.SchachtDO, schachtTeil, DisplayStrings[schachtTeil], true));
            }
            foreach (var andereKantenTeil in _andereKantenTeile)
            {
                Parts.Add(new GipsColoringPart(EGipsBeschriftungObject.HE6, null, andereKantenTeil, DisplayStrings[andereKantenTeil], true));
            }
            foreach (var andereKnotenTeil in _andereKnotenTeile)
            {
                Parts.Add(new GipsColoringPart(EGipsBeschriftungObject.HE7, null, andereKnotenTeil, DisplayStrings[andereKnotenTeil], true));
            }
            foreach (var flaecheTeil in _flaecheTeile)
            {
                Parts.Add(new GipsColoringPart(EGipsBeschriftungObject.HE5, null, flaecheTeil, DisplayStrings[flaecheTeil], true));
            }
            foreach (var sonstigeTeil in _sonstigeTeile)
            {
                Parts.Add(new GipsColoringPart(EGipsBeschriftungObject.Sonstige, null, sonstigeTeil, DisplayStrings[sonstigeTeil], true));
            }
        }
        /// <summary>
        /// hasChanged becomes true when nothing is stored yet, when a stored entry is missing
        /// from the current parts, or when a current part is missing from the stored entries.
        /// </summary>
        public void SaveToDb(out bool hasChanged)
        {
            hasChanged = false;
            // Ensures there is a target object; for a setting other than Kategorien this is the
            // first place one is created.
            if (_partsDo == null)
                _partsDo = NewPartsDo(_einstellung);
            var einfaerbeTeile = new List<string>();
            // Parts are compared by their ToString form, so two parts count as equal exactly when
            // their strings match. Reading Parts also makes _parts non-null for the write below.
            Parts.ForEach(part => einfaerbeTeile.Add(part.ToString()));
            if (_partsDo.EinfaerbeTeile == null)
                hasChanged = true;
            else
            {
                // Both lists are treated as sets, so order and repeats are ignored. For example,
                // stored [A, B] and current [B, A, A] give hasChanged false. Stored [A] and
                // current [A, C] pass this loop and are caught by the reverse check below.
                foreach (var teil in _partsDo.EinfaerbeTeile)
                {
                    hasChanged = !einfaerbeTeile.Contains(teil);
                    if (hasChanged)
                        break;
                }
                if (!hasChanged)
                    hasChanged = einfaerbeTeile.Exists(teil => !_partsDo.EinfaerbeTeile.Contains(teil));
            }
            if (hasChanged)
            {
                // Writes the current list only on a difference, so an unchanged list leaves the
                // stored object untouched.
                _partsDo.SetColoringParts(_parts);
            }
        }
    }
}
