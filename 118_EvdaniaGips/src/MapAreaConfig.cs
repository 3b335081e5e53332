/*
 * Supplies the area-specific parts of the map object configuration. It holds a content resolver
 * that turns a content key into display text for an area data object, a wrapper that resets an
 * area configuration to a standard layer, colour, comment and one default info label, and a small
 * data holder. GetContentDict lists, per object class, the content keys an "Infobox" label may
 * show and their captions, and GetObject produces the matching values, so both must use the same
 * keys. Every SetStandard method follows one sequence: set Layer first, delete the existing label
 * configurations, then let SetFlaechenLabel build and register a fresh label derived from that
 * layer.
 */
using System.Collections.Generic;

using Gips.Interface;

using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Gips
{
    /// <summary>
    /// Resolves content keys for area objects: enum-backed keys go through lazily built lookup
    /// tables, and every other key falls through to the object's own GetGipsProperty.
    /// </summary>
    public class MapAreaConfig_GetObjects : MapObjectConfig_GetObjects
    {
        /// <summary>
        /// Lookup tables from enum code to display text. GetObject creates each one on first use
        /// and keeps it for the lifetime of this instance, so repeated labels reuse the same table.
        /// </summary>
        private MapObjectConfig_Enums enumArt;
        private MapObjectConfig_Enums enumNeigungsklasse;
        private MapObjectConfig_Enums enumFlaechengruppe;
        private MapObjectConfig_Enums enumBelastungskategorie;

        /// <summary>
        /// Returns an empty string, not null, when the object is neither a FlaecheDO nor an
        /// EvdaniaObjektDO, or when an enum code has no entry in its table. The FlaecheDO test
        /// comes first, so its keys "art", "n", "fg" and "bk" are resolved before the general
        /// EvdaniaObjektDO branch.
        /// </summary>
        protected override object GetObject(string content, object dataObjekt)
        {
            string _result = "";
            if (dataObjekt is FlaecheDO objekt)
            {
                if (content == "art")
                {
                    if (this.enumArt == null)
                    {
                        this.enumArt = new MapObjectConfig_Enums("ETypFlaechenArt");
                    }
                    // The kind is read from the referenced parameter set's Typ, not from the area
                    // itself, and a null Typ leaves the result empty.
                    if (objekt?.ParametersatzRef.Typ != null && this.enumArt.Values.ContainsKey((int)objekt.ParametersatzRef.Typ))
                    {
                        _result = this.enumArt.Values[(int)objekt.ParametersatzRef.Typ];
                    }
                }
                else if (content == "n")
                {
                    if (this.enumNeigungsklasse == null)
                    {
                        this.enumNeigungsklasse = new MapObjectConfig_Enums("ENeigungsklasse");
                    }
                    // The enum value is cast to its integer code for the lookup. A code with no
                    // entry yields no text rather than an exception, and "fg" and "bk" follow the
                    // same pattern.
                    if (this.enumNeigungsklasse.Values.ContainsKey((int)objekt.Neigungsklasse))
                    {
                        _result = this.enumNeigungsklasse.Values[(int)objekt.Neigungsklasse];
                    }
                }
                else if (content == "fg")
                {
                    if (this.enumFlaechengruppe == null)
                    {
                        this.enumFlaechengruppe = new MapObjectConfig_Enums("EFlaechengruppe");
                    }
                    if (this.enumFlaechengruppe.Values.ContainsKey((int)objekt.Flaechengruppe))
                    {
                        _result = this.enumFlaechengruppe.Values[(int)objekt.Flaechengruppe];
                    }
                }
                else if (content == "bk")
                {
                    if (this.enumBelastungskategorie == null)
                    {
                        this.enumBelastungskategorie = new MapObjectConfig_Enums("EBelastungskategorie");
                    }
                    if (this.enumBelastungskategorie.Values.ContainsKey((int)objekt.Belastungskategorie))
                    {
                        _result = this.enumBelastungskategorie.Values[(int)objekt.Belastungskategorie];
                    }
                }
                else
                {
                    // Any other key, such as "name" or "Aha" used by the default label, is read
                    // through the object's generic property accessor.
                    _result = objekt.GetGipsProperty(content);
                }
            }
            else if (dataObjekt is EvdaniaObjektDO o)
            {
                _result = o.GetGipsProperty(content);
            }

            return _result;
        }
    }

    /// <summary>
    /// Wraps an IGipsObjectConfiguration for area objects. The SetStandard methods cast InnerObject
    /// to GipsAreaConfigurationDO, so InnerObject must hold one, as the second constructor can set;
    /// a missing or different inner object makes them throw.
    /// </summary>
    public class MapAreaConfig : MapObjectConfig
    {
        /// <summary>
        /// Leaves InnerObject unset; it must be assigned before any SetStandard method runs.
        /// </summary>
        public MapAreaConfig()
        {
        }

        public MapAreaConfig(IGipsObjectConfiguration theInnerConfig)
        {
            this.InnerObject = theInnerConfig;
        }

        /// <summary>
        /// Returns null only for a null or empty contentType. Any other type string, or an object
        /// class not handled below, yields an empty dictionary, and only "Infobox" fills entries.
        /// Keys are the content identifiers that labels store and GetObject resolves, and values
        /// are captions taken from resources or entity display names. Dictionary.Add throws on a
        /// repeated key, so each key may appear only once per case.
        /// </summary>
        public static Dictionary<string, string> GetContentDict<T>(Gips7Classes objekttyp, string contentType) where T : BaseEntity
        {
            Dictionary<string, string> _result = null;
            if (string.IsNullOrEmpty(contentType))
            {
                return null;
            }
            _result = new Dictionary<string, string>();
            switch (objekttyp)
            {
                case Gips7Classes.Flaeche:
                    if (contentType == "Infobox")
                    {
                        _result.Add("name", Properties.Resources.GP_name);
                        _result.Add("kommentar", Properties.Resources.GP_kommentar);
                        _result.Add("h", GipsProject.ObjektTypDisplayName(Gips7Classes.RohrDO));
                        _result.Add("rwb", GipsProject.ObjektTypDisplayName(Gips7Classes.Entwaesserungsknoten));
                        _result.Add("Am2", Properties.Resources.GP_FlaechengroesseQm);
                        _result.Add("Aha", Properties.Resources.GP_FlaechengroesseHa);
                        _result.Add("art", Properties.Resources.GP_Flaechenart);
                        // Captions for "n", "fg" and "bk" are the FlaecheDO property display
                        // names, matching the three enum lookups in GetObject.
                        _result.Add("n", BaseEntity.GetDisplayName<FlaecheDO>("Neigungsklasse"));
                        _result.Add("r", GipsProject.ObjektTypDisplayName(Gips7Classes.TeilgebietRegen));
                        _result.Add("ap", EvdaniaObjektDO.GetResourceString("AbflussParameterDO_ClassName"));
                        _result.Add("fg", BaseEntity.GetDisplayName<FlaecheDO>("Flaechengruppe"));
                        _result.Add("bk", BaseEntity.GetDisplayName<FlaecheDO>("Belastungskategorie"));
                        _result.Add("zt1", Properties.Resources.GP_zt1);
                        _result.Add("zt2", Properties.Resources.GP_zt2);
                    }
                    break;

                // befC0, which SetFlaechenLabel adds to every label except Pauschalflaeche ones,
                // is offered as a caption only in this case.
                case Gips7Classes.Flurstueck:
                    if (contentType == "Infobox")
                    {
                        _result.Add("name", Properties.Resources.GP_name);
                        _result.Add("kommentar", Properties.Resources.GP_kommentar);
                        _result.Add("fnr", BaseEntity.GetDisplayName<FlurstueckDO>("Flurstuecknummer"));
                        _result.Add("h", GipsProject.ObjektTypDisplayName(Gips7Classes.RohrDO));
                        _result.Add("rwb", GipsProject.ObjektTypDisplayName(Gips7Classes.Entwaesserungsknoten));
                        _result.Add("Am2", Properties.Resources.GP_FlaechengroesseQm);
                        _result.Add("Aha", Properties.Resources.GP_FlaechengroesseHa);
                        _result.Add("Aha2n", Properties.Resources.GP_FlaechengroesseHa2n);
                        _result.Add("bAm2", Properties.Resources.GP_BefestigteFlaecheQm);
                        _result.Add("bAha", Properties.Resources.GP_BefestigteFlaecheHa);
                        _result.Add("bAha2n", Properties.Resources.GP_BefestigteFlaecheHa2n);
                        _result.Add("uAm2", Properties.Resources.GP_UnbefestigteFlaecheQm);
                        _result.Add("uAha", Properties.Resources.GP_UnbefestigteFlaecheHa);
                        _result.Add("uAha2n", Properties.Resources.GP_UnbefestigteFlaecheHa2n);
                        _result.Add("befG", Properties.Resources.GP_BefestigteFlaecheProzent);
                        _result.Add("befC1", Properties.Resources.GP_Befestigungsgrad1);
                        _result.Add("befC0", Properties.Resources.GP_Befestigungsgrad0);
                        _result.Add("bAuf", Properties.Resources.GP_BefestigterAufschlag);
                        _result.Add("r", GipsProject.ObjektTypDisplayName(Gips7Classes.TeilgebietRegen));
                        _result.Add("zt1", Properties.Resources.GP_zt1);
                        _result.Add("zt2", Properties.Resources.GP_zt2);
                        _result.Add("k", BaseEntity.GetDisplayName<FlurstueckDO>("AlkisId"));
                    }
                    break;

                case Gips7Classes.Einzugsflaeche:
                    if (contentType == "Infobox")
                    {
                        _result.Add("name", Properties.Resources.GP_name);
                        _result.Add("kommentar", Properties.Resources.GP_kommentar);
                        _result.Add("h", GipsProject.ObjektTypDisplayName(Gips7Classes.RohrDO));
                        _result.Add("rwb", GipsProject.ObjektTypDisplayName(Gips7Classes.Entwaesserungsknoten));
                        _result.Add("Am2", Properties.Resources.GP_FlaechengroesseQm);
                        _result.Add("Aha", Properties.Resources.GP_FlaechengroesseHa);
                        _result.Add("zt1", Properties.Resources.GP_zt1);
                        _result.Add("zt2", Properties.Resources.GP_zt2);
                        _result.Add("k", BaseEntity.GetDisplayName<GipsEinzugsflaecheDO>("AlkisId"));
                    }
                    break;

                // This list has no befC0 entry, consistent with SetFlaechenLabel leaving that key
                // out when gipsNo is Pauschalflaeche.
                case Gips7Classes.Pauschalflaeche:
                    if (contentType == "Infobox")
                    {
                        _result.Add("name", Properties.Resources.GP_name);
                        _result.Add("kommentar", Properties.Resources.GP_kommentar);
                        _result.Add("r", GipsProject.ObjektTypDisplayName(Gips7Classes.TeilgebietRegen));
                        _result.Add("Am2", Properties.Resources.GP_FlaechengroesseQm);
                        _result.Add("Aha", Properties.Resources.GP_FlaechengroesseHa);
                        _result.Add("fnr", BaseEntity.GetDisplayName<PauschalflaecheDO>("Flurstuecknummer"));
                    }
                    break;
            }

            return _result;
        }

        /// <summary>
        /// Layer and comment come from flaechentyp, and ColorIndex 256 is the ByLayer colour index.
        /// Layer is assigned before SetFlaechenLabel because the new label's layer and text style
        /// are derived from it.
        /// </summary>
        public void SetStandardFlaecheDO(MapObjectConfigManager man, EFlaechentyp flaechentyp)
        {
            this.Layer = EinzelFlaechenManager.LayerName(flaechentyp);
            this.ColorIndex = 256;
            this.Kommentar = EinzelFlaechenManager.DisplayName(flaechentyp);
            GipsAreaConfigurationDO areaConfig = (GipsAreaConfigurationDO)this.InnerObject;
            foreach (GipsLabelConfigurationDO item in areaConfig.ListLabelConfigurationDO)
            {
                areaConfig.EvdaniaSystem.Delete(item);
            }
            GipsLabelConfigurationDO label = new GipsLabelConfigurationDO();
            SetFlaechenLabel(areaConfig, this.Layer, label, true);
            // Replaces the text style that SetFlaechenLabel derived from the type layer with the
            // main Flaeche layer without its GIPS prefix, so every flaechentyp gets the same text
            // style.
            label.MTPTextStyle = man.MainLayer(Gips7Classes.Flaeche).Replace(GipsLayer.Praefix_GIPS, "");
        }

        public void SetStandardFlurstueckDO(MapObjectConfigManager man, EFlurstueckTyp flurstueckTyp)
        {
            this.ColorIndex = 256;
            // Only BefestigterGrad and Befestigungsgrad set a layer and comment. Any other value
            // keeps the current Layer and Kommentar, and the new label is then derived from that
            // retained layer.
            if (flurstueckTyp == EFlurstueckTyp.BefestigterGrad)
            {
                this.Layer = GipsLayer.StandardLayer_FlaecheBefGrad;
                this.Kommentar = Properties.Resources.FlaecheBefGrad;
            }
            else if (flurstueckTyp == EFlurstueckTyp.Befestigungsgrad)
            {
                this.Layer = GipsLayer.StandardLayer_FlaecheFlurstueck;
                this.Kommentar = Properties.Resources.FlaecheFlurstueck;
            }

            GipsAreaConfigurationDO areaConfig = (GipsAreaConfigurationDO)this.InnerObject;
            foreach (GipsLabelConfigurationDO item in areaConfig.ListLabelConfigurationDO)
            {
                areaConfig.EvdaniaSystem.Delete(item);
            }
            GipsLabelConfigurationDO label = new GipsLabelConfigurationDO();
            // Unlike the other SetStandard methods, this one leaves the text style as
            // SetFlaechenLabel set it: the chosen layer without its GIPS prefix.
            SetFlaechenLabel(areaConfig, this.Layer, label, true);
        }

        public void SetStandardGipsEinzugsflaecheDO(MapObjectConfigManager man, EGipsEinzugsflaechenTyp typ)
        {
            // Layer and comment are looked up from typ. As in SetStandardFlaecheDO, the label's
            // text style is afterwards switched to the main Einzugsflaeche layer.
            this.Layer = EinzugsflaechenManager.GetStandardLayer(typ);
            this.Kommentar = EinzugsflaechenManager.DisplayName(typ);
            this.ColorIndex = 256;
            GipsAreaConfigurationDO areaConfig = (GipsAreaConfigurationDO)this.InnerObject;
            foreach (GipsLabelConfigurationDO item in areaConfig.ListLabelConfigurationDO)
            {
                areaConfig.EvdaniaSystem.Delete(item);
            }
            GipsLabelConfigurationDO label = new GipsLabelConfigurationDO();
            SetFlaechenLabel(areaConfig, this.Layer, label, true);
            label.MTPTextStyle = man.MainLayer(Gips7Classes.Einzugsflaeche).Replace(GipsLayer.Praefix_GIPS, "");
        }

        public void SetStandardPauschalflaecheDO(MapObjectConfigManager man)
        {
            // Uses the main Pauschalflaeche layer directly with an empty comment. Passing
            // Pauschalflaeche to SetFlaechenLabel drops befC0 from the default label content.
            this.Layer = man.MainLayer(Gips7Classes.Pauschalflaeche);
            this.Kommentar = "";
            this.ColorIndex = 256;
            GipsAreaConfigurationDO areaConfig = (GipsAreaConfigurationDO)this.InnerObject;
            foreach (GipsLabelConfigurationDO item in areaConfig.ListLabelConfigurationDO)
            {
                areaConfig.EvdaniaSystem.Delete(item);
            }
            GipsLabelConfigurationDO label = new GipsLabelConfigurationDO();
            SetFlaechenLabel(areaConfig, this.Layer, label, true, Gips7Classes.Pauschalflaeche);
            label.MTPTextStyle = man.MainLayer(Gips7Classes.Pauschalflaeche).Replace(GipsLayer.Praefix_GIPS, "");
        }

        /// <summary>
        /// Fills a label configuration with the standard info-label settings and registers it with
        /// konfig's EvdaniaSystem. A null konfig returns before the label is touched or registered.
        /// The label is tied to its owner by name and Id and is named after it with an "_I" suffix,
        /// so an owner "A" gives label "A_I".
        /// </summary>
        public static void SetFlaechenLabel(GipsAreaConfigurationDO konfig, string strLayer, GipsLabelConfigurationDO labelConfigFlaechen, bool mitLabel, Gips7Classes gipsNo=Gips7Classes.EinzelFlaeche)
        {
            if (konfig == null)
            {
                return;
            }
            labelConfigFlaechen.XOffset = 0.0;
            labelConfigFlaechen.YOffset = 0.0;
            labelConfigFlaechen.Name = ((EvdaniaObjektDO)konfig).Name + "_I";
            labelConfigFlaechen.Objektkonfiguration = konfig.Name;
            labelConfigFlaechen.ObjektkonfigurationId = konfig.Id;
            labelConfigFlaechen.Nr = 0;
            // "Infobox" is the content type that GetContentDict answers with captions for this
            // label's keys.
            labelConfigFlaechen.ContentType = "Infobox";
            labelConfigFlaechen.ColoringPart = EGipsColoringPart.Complete;
            // The label sits on the given layer plus the info postfix, apart from the area
            // geometry layer.
            labelConfigFlaechen.Layer = strLayer + GipsLayer.Postfix_INFO;
            labelConfigFlaechen.IsMText = true;
            labelConfigFlaechen.MTPAttachment = EGipsMTextAttachment.BottomLeft;
            labelConfigFlaechen.MTPBackgroundFill = true;
            labelConfigFlaechen.MTPBackgroundFillColor = 75;
            // A blank layer leaves the text style as it was instead of setting an empty style
            // name.
            if (!string.IsNullOrWhiteSpace(strLayer))
            {
                labelConfigFlaechen.MTPTextStyle = strLayer.Replace(GipsLayer.Praefix_GIPS, "");
            }
            labelConfigFlaechen.MTPBackgroundScaleFactor = 1.2;
            labelConfigFlaechen.MTPLineSpacingFactor = 1.0;
            labelConfigFlaechen.MTPTextHeight = 0.5;
            // The label is registered before its content is set. With mitLabel false it is stored
            // with no content list.
            konfig.EvdaniaSystem.AddNew(labelConfigFlaechen);
            if (mitLabel)
            {
                List<LabelContent> p = new List<LabelContent>();
                // Default content is the name, the size in hectares with "ha", and befC0 with "%".
                // befC0 is skipped for Pauschalflaeche.
                p.Add(new LabelContent("name", null, null, true));
                p.Add(new LabelContent("Aha", null, "ha", true));
                if (gipsNo != Gips7Classes.Pauschalflaeche)
                {
                    p.Add(new LabelContent("befC0", null, "%", true));
                }
                labelConfigFlaechen.SetContent(p);
            }
        }
    }

    /// <summary>
    /// Extends the map object data with an integer Schraffur value; the finalizer and Dispose
    /// release nothing.
    /// </summary>
    public class MapAreaConfigData : MapObjectConfigData
    {
        private int schraffur;

        ~MapAreaConfigData()
        {
        }

        public override void Dispose()
        {
        }

        public int Schraffur { get => schraffur; set => schraffur = value; }
    }
}
