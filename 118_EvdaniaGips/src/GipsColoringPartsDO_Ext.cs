/*
 * Builds and compares the lists of colorable parts per object category and stores them in a
 * GipsColoringPartsDO. ColoringParts either loads its parts from an existing DO or, for the
 * Kategorien setting, creates a new standard DO registered with the system and fills the parts
 * from six static arrays, labelled with resource strings. SaveToDb writes the parts back only when
 * they differ from what the DO holds. CheckOldVersion builds such a standard set and replaces a
 * stored set with it when the two do not contain the same parts.
 */
using Evdania.Extran.Data.DataObjects;

using System.Collections.Generic;
using GipsInterface = Gips.Interface;

namespace Evdania.Gips
{
    /// <summary>
    /// Helps with the ColoringParts
    /// </summary>
    public class ColoringParts
    {
        #region Fields

        /// <summary>
        /// Parts offered for pipes; CreateKategorien pairs them with the RohrDO class.
        /// </summary>
        public static readonly GipsInterface.EGipsColoringPart[] _haltungTeile = new GipsInterface.EGipsColoringPart[]
            {
                GipsInterface.EGipsColoringPart.Hauptobjekt,
                GipsInterface.EGipsColoringPart.Name,
                GipsInterface.EGipsColoringPart.Beschriftung1,
                GipsInterface.EGipsColoringPart.Beschriftung2,
                GipsInterface.EGipsColoringPart.Sohlhoehe,
                GipsInterface.EGipsColoringPart.Infobox,
                GipsInterface.EGipsColoringPart.GefaellePfeil,
                GipsInterface.EGipsColoringPart.FliessrichtungsPfeil,
                GipsInterface.EGipsColoringPart.Profil
            };

        /// <summary>
        /// Parts offered for manholes; CreateKategorien files them under the same object value as
        /// the pipe parts, told apart by the SchachtDO class.
        /// </summary>
        public static readonly GipsInterface.EGipsColoringPart[] _schachtTeile = new GipsInterface.EGipsColoringPart[]
   {
                GipsInterface.EGipsColoringPart.Hauptobjekt,
                GipsInterface.EGipsColoringPart.Name,
                GipsInterface.EGipsColoringPart.ZeigerName,
                GipsInterface.EGipsColoringPart.Beschriftung1,
                GipsInterface.EGipsColoringPart.Beschriftung2
   };

        /// <summary>
        /// Parts for the Sammler category, added with no Gips7 class.
        /// </summary>
        public static readonly GipsInterface.EGipsColoringPart[] _andereKantenTeile = new GipsInterface.EGipsColoringPart[]
   {
                GipsInterface.EGipsColoringPart.Hauptobjekt,
                GipsInterface.EGipsColoringPart.Name,
                GipsInterface.EGipsColoringPart.Beschriftung1,
   };

        /// <summary>
        /// Parts for the Inlet category; unlike the edge list it includes the pointer name.
        /// </summary>
        public static readonly GipsInterface.EGipsColoringPart[] _andereKnotenTeile = new GipsInterface.EGipsColoringPart[]
   {
                GipsInterface.EGipsColoringPart.Hauptobjekt,
                GipsInterface.EGipsColoringPart.Name,
                GipsInterface.EGipsColoringPart.ZeigerName,
                GipsInterface.EGipsColoringPart.Beschriftung1,
   };

        /// <summary>
        /// Parts for areas, the only list with Connector and Pattern and without Name.
        /// </summary>
        public static readonly GipsInterface.EGipsColoringPart[] _flaecheTeile = new GipsInterface.EGipsColoringPart[]
   {
                GipsInterface.EGipsColoringPart.Hauptobjekt,
                GipsInterface.EGipsColoringPart.Connector,
                GipsInterface.EGipsColoringPart.Infobox,
                GipsInterface.EGipsColoringPart.Pattern
   };

        /// <summary>
        /// Parts for the Schlamm category, the same three parts as the edge list.
        /// </summary>
        public static readonly GipsInterface.EGipsColoringPart[] _sonstigeTeile = new GipsInterface.EGipsColoringPart[]
   {
                GipsInterface.EGipsColoringPart.Hauptobjekt,
                GipsInterface.EGipsColoringPart.Name,
                GipsInterface.EGipsColoringPart.Beschriftung1,
   };
        /// <summary>
        /// Definiert was zu welchem Objekt gehört
        /// </summary>
        public Dictionary<GipsInterface.EGipsColoringPart, string> DisplayStrings = new Dictionary<GipsInterface.EGipsColoringPart, string>()
                {
                    {GipsInterface.EGipsColoringPart.Hauptobjekt, Gips.Properties.Resources.EinfaerbenParts_Hauptobjekt },
                    {GipsInterface.EGipsColoringPart.Name, Gips.Properties.Resources.EinfaerbenParts_Name },
                    {GipsInterface.EGipsColoringPart.ZeigerName, Gips.Properties.Resources.EinfaerbenParts_ZeigerName },
                    {GipsInterface.EGipsColoringPart.Beschriftung1, Gips.Properties.Resources.EinfaerbenParts_Beschriftung1 },
                    {GipsInterface.EGipsColoringPart.Beschriftung2, Gips.Properties.Resources.EinfaerbenParts_Beschriftung2 },
                    {GipsInterface.EGipsColoringPart.Sohlhoehe, Gips.Properties.Resources.EinfaerbenParts_Sohlhoehe },
                    {GipsInterface.EGipsColoringPart.Infobox, Gips.Properties.Resources.EinfaerbenParts_Infobox },
                    {GipsInterface.EGipsColoringPart.Profil, Gips.Properties.Resources.EinfaerbenParts_Profil },
                    {GipsInterface.EGipsColoringPart.FliessrichtungsPfeil, Gips.Properties.Resources.EinfaerbenParts_Fliessrichtungspfeil },
                    {GipsInterface.EGipsColoringPart.GefaellePfeil, Gips.Properties.Resources.EinfaerbenParts_Gefaellepfeil },
                    {GipsInterface.EGipsColoringPart.Connector, Gips.Properties.Resources.EinfaerbenParts_Connector },
                    {GipsInterface.EGipsColoringPart.Pattern, Gips.Properties.Resources.EinfaerbenParts_Pattern }
                };


        /// <summary>
        /// The DO the parts are read from and written to by SaveToDb.
        /// </summary>
        private GipsColoringPartsDO _partsDo;
        /// <summary>
        /// Backing list for Parts; it stays null until loaded or first read, and Parts then creates
        /// it empty.
        /// </summary>
        private List<GipsColoringPart> _parts;
        private readonly ExtranSystem _extranSystem;
        /// <summary>
        /// Stays at its default value when the second constructor gets a setting other than
        /// Kategorien.
        /// </summary>
        private EGipsColoringPartsEinstellung _einstellung;


        #endregion //Fields

        #region Properties

        public EGipsColoringPartsEinstellung Einstellung
        {
            get
            {
                return _einstellung;
            }
        }

        #endregion //Properties

        #region Constructors
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="partsDo">das das ColorPartsDO</param>
        public ColoringParts(GipsColoringPartsDO partsDo)
        {
            // The system is needed later only for creating new DOs in NewPartsDo.
            _extranSystem = partsDo.EvdaniaSystem as ExtranSystem;
            _partsDo = partsDo;
            // Parts are taken from the DO once here; later changes go back only through SaveToDb.
            _parts = _partsDo.GetColoringParts();
            _einstellung = partsDo.ColoringPartsEinstellung;
        }

        public ColoringParts(ExtranSystem extranSystem, EGipsColoringPartsEinstellung einstellung)
        {
            _extranSystem = extranSystem;
            // Only Kategorien builds parts and a DO; for any other setting no DO is created and
            // Parts starts empty.
            if (einstellung == EGipsColoringPartsEinstellung.Kategorien)
            {
                CreateKategorien();
            }
        }
        #endregion Constructors

        #region Gips7


        ///--------------------------------------------------------------------------- 
        public List<GipsColoringPart> Parts
        {
            get
            {
                if (_parts == null)
                {
                    _parts = new List<GipsColoringPart>();
                }
                return _parts;
            }
        }

        ///------------------------------------------------------------------------
        private GipsColoringPartsDO NewPartsDo(EGipsColoringPartsEinstellung einstellung)
        {
            // The new DO is registered with the system through AddNew, named after the setting and
            // flagged as standard.
            var part = new GipsColoringPartsDO();
  
            part.Name = einstellung.ToString();
            _extranSystem.AddNew(part);
            part.Name = einstellung.ToString();
            part.ColoringPartsEinstellung = einstellung;
            part.Standard = true;
            return part;
        }

        ///------------------------------------------------------------------------
        private void CreateKategorien()
        {
            // The setting must be set before NewPartsDo, which receives it and stores it on the
            // new DO.
            _einstellung = EGipsColoringPartsEinstellung.Kategorien;

            // Each call of CreateKategorien, and so each construction with Kategorien, adds
            // another standard DO to the system.
            _partsDo = NewPartsDo(_einstellung);

            // Every entry in the six arrays has a key in DisplayStrings, so these lookups find a
            // label for each part; the parts are added in array order, pipes first and Schlamm
            // last.
            foreach (var item in _haltungTeile)
            {
                Parts.Add(new GipsColoringPart(EGipsBeschriftungObject.Haltung,GipsInterface.Gips7Classes.RohrDO, item, DisplayStrings[item], true));
            }
            foreach (var item in _schachtTeile)
            {
                Parts.Add(new GipsColoringPart(EGipsBeschriftungObject.Haltung, GipsInterface.Gips7Classes.SchachtDO, item, DisplayStrings[item], true));
            }
            foreach (var item in _andereKantenTeile)
            {
                Parts.Add(new GipsColoringPart(EGipsBeschriftungObject.Sammler, null, item, DisplayStrings[item], true));
            }
            foreach (var item in _andereKnotenTeile)
            {
                Parts.Add(new GipsColoringPart(EGipsBeschriftungObject.Inlet, null, item, DisplayStrings[item], true));
            }
            foreach (var item in _flaecheTeile)
            {
                Parts.Add(new GipsColoringPart(EGipsBeschriftungObject.Flaeche, null, item, DisplayStrings[item], true));
            }
            foreach (var item in _sonstigeTeile)
            {
                Parts.Add(new GipsColoringPart(EGipsBeschriftungObject.Schlamm, null, item, DisplayStrings[item], true));
            }
        }


        ///-------------------------------------------------------------------------
        public void SaveToDb(out bool hasChanged)
        {
            // Writes back only when there is no stored list yet, or when a stored entry is missing
            // from the current parts or a current part is missing from the stored entries.
            // Comparison uses each part's ToString().
            hasChanged = false;

            // Both sides are compared as ToString() texts, so two parts count as equal when their
            // text is equal.
            var einfaerbeTeile = new List<string>();
            Parts.ForEach(part => einfaerbeTeile.Add(part.ToString()));
            if (_partsDo.EinfaerbeTeile == null)
            {
                hasChanged = true;
            }
            else
            {
                foreach (var einTeil in _partsDo.EinfaerbeTeile)
                {
                    // The value is overwritten on each pass, but the loop stops at the first
                    // stored entry not found, so afterwards it is true exactly when some stored
                    // entry is missing.
                    hasChanged = !einfaerbeTeile.Contains(einTeil);
                    if (hasChanged)
                    {
                        break;
                    }
                }
                // Example: stored {A, B}, current {A, B, C}: the first loop finds A and B and
                // leaves false, this check finds C missing and gives true. Counts are not
                // compared, so stored {A, A} against current {A} stays false.
                if (!hasChanged)
                {
                    var gespeicherteTeile = new List<string>(_partsDo.EinfaerbeTeile);
                    hasChanged = einfaerbeTeile.Exists(teil => !gespeicherteTeile.Contains(teil));
                }
            }
            if (hasChanged)
            {
                // The DO gets the backing list itself, not the text list built above.
                _partsDo.SetColoringParts(_parts);
            }
        }
        #endregion
    }

    /// <summary>
    /// Dient zur Berücksichtigung von Fähigkeiten die nicht in getrennten Versionen gehört werden sollen
    /// </summary>
    public class GipsColoringPartsDO_Ext
    {
        /// <summary>
        /// Falls im der beiliegenden Einfärbedatei etwas noch Fehlende ergänzt wird.
        /// </summary>
        /// <param name="extranSystem"></param>
        /// <param name="parts"></param>
        /// <remarks></remarks>
        public static void CheckOldVersion(ExtranSystem extranSystem, Evdania.Extran.Data.DataObjects.GipsColoringPartsDO parts)
        {
            //Wenn es in Config Etwas gibt, dass in der beiliegenden Einfärbedatei nicht vorhanden ist,
            //dann wird darueber der Tabelleneintrag ergänzt.
            ColoringParts stdConfigParts = new ColoringParts(extranSystem, EGipsColoringPartsEinstellung.Kategorien);
            // Parts are matched by object category, Gips7 class and part kind, not by their
            // display text.
            ColoringParts usedDoParts = new ColoringParts(parts);

            // Remains non-null only while every lookup so far has found a match; a single miss
            // ends the search with null.
            GipsColoringPart usedPart = null;
            // Nach "fehlenden" in parts:
            foreach (GipsColoringPart part in stdConfigParts.Parts)
            {
                // First direction: each standard part must exist among the stored parts; an empty
                // stored list fails on the first standard part.
                usedPart = usedDoParts.Parts.Find(ent => ent.BeschriftungObject == part.BeschriftungObject && ent.Gips7Classes == part.Gips7Classes && ent.ColoringPart == part.ColoringPart);
                if (usedPart == null)
                {
                    break;
                }
            }

            // The reverse check runs only if every standard part was found, so a stored part that
            // the standard set lacks also counts as a difference.
            if (usedPart != null)
            {
                foreach (GipsColoringPart part in usedDoParts.Parts)
                {
                    usedPart = stdConfigParts.Parts.Find(ent => ent.BeschriftungObject == part.BeschriftungObject && ent.Gips7Classes == part.Gips7Classes && ent.ColoringPart == part.ColoringPart);
                    if (usedPart == null)
                    {
                        break;
                    }
                }
            }

            // Example: standard {X, Y}, stored {X}: Y is not found, usedPart is null and the
            // stored DO gets the standard list, so stored extras are replaced, not merged.
            if (usedPart == null)
            {
                parts.SetColoringParts(stdConfigParts.Parts);
            }
        }
    }
}
