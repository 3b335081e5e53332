/*
 * Supplies map configuration for area objects: it defines which label contents an area can show
 * and builds standard label settings. GetContentDict gives, per object class, the content codes an
 * Infobox label may show with their display names, and MapAreaConfig_GetObjects turns such a code
 * into the text shown for one data object. Each SetStandard method resets a configuration for one
 * kind of area. It sets layer, comment and color, deletes the configuration's existing label
 * configurations and builds a new Infobox label through SetFlaechenLabel. SetFlaechenLabel
 * registers that label with the configuration's system and can fill it with default contents.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips.Properties;
using Gips.Interface;
using Evdania.Business.Framework;
using EFlaechentyp = global::Gips.Interface.EFlaechentyp;

namespace Evdania.Gips
{
  /// <summary>
  /// Resolves one label content code for a data object into display text, using enum lookup tables
  /// for the coded FlaecheDO fields.
  /// </summary>
  public class MapAreaConfig_GetObjects : MapObjectConfig_GetObjects
  {
    /// <summary>
    /// Each lookup table is created on first use of its code and then reused for the rest of this
    /// instance's lifetime.
    /// </summary>
    private MapObjectConfig_Enums enumArt;
    private MapObjectConfig_Enums enumNeigungsklasse;
    private MapObjectConfig_Enums enumFlaechengruppe;
    private MapObjectConfig_Enums enumBelastungskategorie;

    /// <summary>
    /// For a FlaecheDO, the codes "art", "n", "fg" and "bk" go through an enum lookup, and any
    /// other code goes to GetGipsProperty. Any other EvdaniaObjektDO also uses GetGipsProperty, and
    /// every other object yields an empty string.
    /// </summary>
    protected override object GetObject(string content, object dataObjekt)
    {
      // Stays empty when the object type, the enum value or the lookup does not match, so callers
      // always get a string back from this method.
      string s = "";
      FlaecheDO flaecheDo = dataObjekt as FlaecheDO;
      if (flaecheDo != null)
      {
        if (content == "art")
        {
          if (this.enumArt == null)
            this.enumArt = new MapObjectConfig_Enums(nameof (ETypFlaechenArt));
          // "art" comes from the parameter set's nullable Typ rather than from the area itself, so
          // a missing Typ leaves the text empty.
          ETypFlaechenArt? nullable = flaecheDo.ParametersatzRef.Typ;
          if (nullable.HasValue)
          {
            Dictionary<int, string> values = this.enumArt.Values;
            nullable = flaecheDo.ParametersatzRef.Typ;
            int key = (int) nullable.Value;
            // A numeric enum value with no entry in the table leaves the text empty instead of
            // throwing.
            if (values.ContainsKey(key))
              s = this.enumArt.Values[(int) flaecheDo.ParametersatzRef.Typ];
          }
        }
        else if (content == "n")
        {
          if (this.enumNeigungsklasse == null)
            this.enumNeigungsklasse = new MapObjectConfig_Enums(nameof (ENeigungsklasse));
          // Neigungsklasse, Flaechengruppe and Belastungskategorie are cast to int directly, so
          // each value is looked up by its numeric code.
          if (this.enumNeigungsklasse.Values.ContainsKey((int) flaecheDo.Neigungsklasse))
            s = this.enumNeigungsklasse.Values[(int) flaecheDo.Neigungsklasse];
        }
        else if (content == "fg")
        {
          if (this.enumFlaechengruppe == null)
            this.enumFlaechengruppe = new MapObjectConfig_Enums(nameof (EFlaechengruppe));
          if (this.enumFlaechengruppe.Values.ContainsKey((int) flaecheDo.Flaechengruppe))
            s = this.enumFlaechengruppe.Values[(int) flaecheDo.Flaechengruppe];
        }
        else if (content == "bk")
        {
          if (this.enumBelastungskategorie == null)
            this.enumBelastungskategorie = new MapObjectConfig_Enums(nameof (EBelastungskategorie));
          if (this.enumBelastungskategorie.Values.ContainsKey((int) flaecheDo.Belastungskategorie))
            s = this.enumBelastungskategorie.Values[(int) flaecheDo.Belastungskategorie];
        }
        else
          s = flaecheDo.GetGipsProperty(content);
      }
      else
      {
        // Objects other than FlaecheDO get no enum handling, so a coded key such as "n" is passed
        // to GetGipsProperty unchanged.
        EvdaniaObjektDO evdaniaObjektDo = dataObjekt as EvdaniaObjektDO;
        if (evdaniaObjektDo != null)
          s = evdaniaObjektDo.GetGipsProperty(content);
      }
      return s;
    }
  }

  public class MapAreaConfig : MapObjectConfig
  {
    public MapAreaConfig()
    {
    }

    public MapAreaConfig(IGipsObjectConfiguration theInnerConfig) => this.InnerObject = theInnerConfig;
    /// <summary>
    /// Builds the code-to-display-name map for one object class and content type. A null or empty
    /// contentType yields null. An unlisted class or a content type other than "Infobox" yields an
    /// empty dictionary.
    /// </summary>
    public static Dictionary<string, string> GetContentDict<T>(Gips7Classes objekttyp, string contentType)
      where T : BaseEntity
    {
      Dictionary<string, string> dictionary = null;
      if (string.IsNullOrEmpty(contentType))
        return null;
      // From here on the result is never null, so callers need a null check only for the
      // missing-contentType case.
      dictionary = new Dictionary<string, string>();
      switch (objekttyp)
      {
        case Gips7Classes.FlaecheDO:
          if (contentType == "Infobox")
          {
            dictionary.Add("name", Resources.GP_name);
            dictionary.Add("kommentar", Resources.GP_kommentar);
            dictionary.Add("h", GipsProject.ObjektTypDisplayName(Gips7Classes.Teilgebieteinteilung));
            dictionary.Add("rwb", GipsProject.ObjektTypDisplayName(Gips7Classes.Einzugsgebietpunkt));
            dictionary.Add("Am2", Resources.GP_FlaechengroesseQm);
            dictionary.Add("Aha", Resources.GP_FlaechengroesseHa);
            // These four codes are the ones MapAreaConfig_GetObjects resolves through enum tables.
            // The rest are left to GetGipsProperty.
            dictionary.Add("art", Resources.GP_Flaechenart);
            dictionary.Add("n", BaseEntity.GetDisplayName<FlaecheDO>("Neigungsklasse"));
            dictionary.Add("r", GipsProject.ObjektTypDisplayName(Gips7Classes.BauwerkDO));
            dictionary.Add("ap", EvdaniaObjektDO.GetResourceString("AbflussParameterDO_ClassName"));
            dictionary.Add("fg", BaseEntity.GetDisplayName<FlaecheDO>("Flaechengruppe"));
            dictionary.Add("bk", BaseEntity.GetDisplayName<FlaecheDO>("Belastungskategorie"));
            dictionary.Add("zt1", Resources.GP_zt1);
            dictionary.Add("zt2", Resources.GP_zt2);
            break;
          }
          // Reached when the class is FlaecheDO but the content type is not "Infobox", so the
          // dictionary is returned empty.
          break;
        case Gips7Classes.FlurstueckDO:
          if (contentType == "Infobox")
          {
            dictionary.Add("name", Resources.GP_name);
            dictionary.Add("kommentar", Resources.GP_kommentar);
            dictionary.Add("fnr", BaseEntity.GetDisplayName<FlurstueckDO>("Flurstuecknummer"));
            dictionary.Add("h", GipsProject.ObjektTypDisplayName(Gips7Classes.Teilgebieteinteilung));
            dictionary.Add("rwb", GipsProject.ObjektTypDisplayName(Gips7Classes.Einzugsgebietpunkt));
            dictionary.Add("Am2", Resources.GP_FlaechengroesseQm);
            dictionary.Add("Aha", Resources.GP_FlaechengroesseHa);
            // The Flurstueck list alone carries the paved, unpaved and percentage codes, including
            // befC0, which SetFlaechenLabel adds as a default content.
            dictionary.Add("Aha2n", Resources.GP_FlaechengroesseHa2n);
            dictionary.Add("bAm2", Resources.GP_BefestigteFlaecheQm);
            dictionary.Add("bAha", Resources.GP_BefestigteFlaecheHa);
            dictionary.Add("bAha2n", Resources.GP_BefestigteFlaecheHa2n);
            dictionary.Add("uAm2", Resources.GP_UnbefestigteFlaecheQm);
            dictionary.Add("uAha", Resources.GP_UnbefestigteFlaecheHa);
            dictionary.Add("uAha2n", Resources.GP_UnbefestigteFlaecheHa2n);
            dictionary.Add("befG", Resources.GP_BefestigteFlaecheProzent);
            dictionary.Add("befC1", Resources.GP_Befestigungsgrad1);
            dictionary.Add("befC0", Resources.GP_Befestigungsgrad0);
            dictionary.Add("bAuf", Resources.GP_BefestigterAufschlag);
            dictionary.Add("r", GipsProject.ObjektTypDisplayName(Gips7Classes.BauwerkDO));
            dictionary.Add("zt1", Resources.GP_zt1);
            dictionary.Add("zt2", Resources.GP_zt2);
            dictionary.Add("k", BaseEntity.GetDisplayName<FlurstueckDO>("AlkisId"));
            break;
          }
          break;
        case Gips7Classes.GipsEinzugsflaecheDO:
          if (contentType == "Infobox")
          {
            dictionary.Add("name", Resources.GP_name);
            dictionary.Add("kommentar", Resources.GP_kommentar);
            dictionary.Add("h", GipsProject.ObjektTypDisplayName(Gips7Classes.Teilgebieteinteilung));
            dictionary.Add("rwb", GipsProject.ObjektTypDisplayName(Gips7Classes.Einzugsgebietpunkt));
            dictionary.Add("Am2", Resources.GP_FlaechengroesseQm);
            dictionary.Add("Aha", Resources.GP_FlaechengroesseHa);
            dictionary.Add("zt1", Resources.GP_zt1);
            dictionary.Add("zt2", Resources.GP_zt2);
            dictionary.Add("k", BaseEntity.GetDisplayName<GipsEinzugsflaecheDO>("AlkisId"));
            break;
          }
          break;
        case Gips7Classes.PauschalflaecheDO:
          if (contentType == "Infobox")
          {
            dictionary.Add("name", Resources.GP_name);
            dictionary.Add("kommentar", Resources.GP_kommentar);
            dictionary.Add("r", GipsProject.ObjektTypDisplayName(Gips7Classes.BauwerkDO));
            dictionary.Add("Am2", Resources.GP_FlaechengroesseQm);
            dictionary.Add("Aha", Resources.GP_FlaechengroesseHa);
            // For PauschalflaecheDO the list has no befC0, which matches SetFlaechenLabel leaving
            // that content out for this class.
            dictionary.Add("fnr", BaseEntity.GetDisplayName<PauschalflaecheDO>("Flurstuecknummer"));
            break;
          }
          break;
      }
      // No default case exists, so a class not listed in the switch returns the empty dictionary
      // created above.
      return dictionary;
    }

    /// <summary>
    /// Resets this configuration to the standard for a single-area type. Layer and comment come
    /// from EinzelFlaechenManager, and a new Infobox label replaces all existing label
    /// configurations.
    /// </summary>
    public void SetStandardFlaecheDO(MapObjectConfigManager man, EFlaechentyp flaechentyp)
    {
      this.Layer = EinzelFlaechenManager.LayerName(flaechentyp);
      // 256 is the AutoCAD color index for ByLayer, so the area takes its layer's color.
      this.ColorIndex = 256;
      this.Kommentar = EinzelFlaechenManager.DisplayName(flaechentyp);
      GipsAreaConfigurationDO innerObject = (GipsAreaConfigurationDO) this.InnerObject;
      // Existing label configurations are deleted through the configuration's system before the
      // new one is added.
      foreach (GipsLabelConfigurationDO configurationDo in (Collection<GipsLabelConfigurationDO>) innerObject.ListLabelConfigurationDO)
        innerObject.EvdaniaSystem.Delete(configurationDo);
      GipsLabelConfigurationDO configFlaechen = new GipsLabelConfigurationDO();
      MapAreaConfig.SetFlaechenLabel(innerObject, this.Layer, configFlaechen, true);
      // Set after SetFlaechenLabel, which had derived the text style from this.Layer. The style is
      // then replaced by the FlaecheDO main layer name with the GIPS prefix stripped.
      configFlaechen.MTPTextStyle = man.MainLayer(Gips7Classes.FlaecheDO).Replace(GipsLayer.Praefix_GIPS, "");
    }

    /// <summary>
    /// Resets a Flurstueck configuration for the two named types. It sets layer and comment only
    /// for Befestigungsgrad and Einzelflaechen.
    /// </summary>
    public void SetStandardFlurstueckDO(MapObjectConfigManager man, EFlurstueckTyp flurstueckTyp)
    {
      this.ColorIndex = 256;
      // For any other EFlurstueckTyp, Layer and Kommentar keep their previous values, and the
      // label below is built from that old layer.
      if (flurstueckTyp == EFlurstueckTyp.Befestigungsgrad)
      {
        this.Layer = GipsLayer.StandardLayer_FlaecheBefGrad;
        this.Kommentar = Resources.FlaecheBefGrad;
      }
      else if (flurstueckTyp == EFlurstueckTyp.Einzelflaechen)
      {
        this.Layer = GipsLayer.StandardLayer_FlaecheFlurstueck;
        this.Kommentar = Resources.FlaecheFlurstueck;
      }
      GipsAreaConfigurationDO innerObject = (GipsAreaConfigurationDO) this.InnerObject;
      foreach (GipsLabelConfigurationDO configurationDo in (Collection<GipsLabelConfigurationDO>) innerObject.ListLabelConfigurationDO)
        innerObject.EvdaniaSystem.Delete(configurationDo);
      // No text style override follows, so the style stays as SetFlaechenLabel derived it from
      // this.Layer.
      MapAreaConfig.SetFlaechenLabel(innerObject, this.Layer, new GipsLabelConfigurationDO(), true);
    }

    /// <summary>
    /// Works like SetStandardFlaecheDO, but the layer and comment come from EinzugsflaechenManager,
    /// and the text style is taken from the GipsEinzugsflaecheDO main layer.
    /// </summary>
    public void SetStandardGipsEinzugsflaecheDO(MapObjectConfigManager man, EGipsEinzugsflaechenTyp typ)
    {
      this.Layer = EinzugsflaechenManager.GetStandardLayer(typ);
      this.Kommentar = EinzugsflaechenManager.DisplayName(typ);
      this.ColorIndex = 256;
      GipsAreaConfigurationDO innerObject = (GipsAreaConfigurationDO) this.InnerObject;
      foreach (GipsLabelConfigurationDO configurationDo in (Collection<GipsLabelConfigurationDO>) innerObject.ListLabelConfigurationDO)
        innerObject.EvdaniaSystem.Delete(configurationDo);
      GipsLabelConfigurationDO configFlaechen = new GipsLabelConfigurationDO();
      MapAreaConfig.SetFlaechenLabel(innerObject, this.Layer, configFlaechen, true);
      configFlaechen.MTPTextStyle = man.MainLayer(Gips7Classes.GipsEinzugsflaecheDO).Replace(GipsLayer.Praefix_GIPS, "");
    }

    /// <summary>
    /// The layer is the class's main layer itself and the comment is blanked. The text style set
    /// afterwards therefore equals the one SetFlaechenLabel already derived.
    /// </summary>
    public void SetStandardPauschalflaecheDO(MapObjectConfigManager man)
    {
      this.Layer = man.MainLayer(Gips7Classes.PauschalflaecheDO);
      this.Kommentar = "";
      this.ColorIndex = 256;
      GipsAreaConfigurationDO innerObject = (GipsAreaConfigurationDO) this.InnerObject;
      foreach (GipsLabelConfigurationDO configurationDo in (Collection<GipsLabelConfigurationDO>) innerObject.ListLabelConfigurationDO)
        innerObject.EvdaniaSystem.Delete(configurationDo);
      GipsLabelConfigurationDO configFlaechen = new GipsLabelConfigurationDO();
      // Passing the class here makes SetFlaechenLabel leave out the befC0 content for this kind of
      // area.
      MapAreaConfig.SetFlaechenLabel(innerObject, this.Layer, configFlaechen, true, Gips7Classes.PauschalflaecheDO);
      configFlaechen.MTPTextStyle = man.MainLayer(Gips7Classes.PauschalflaecheDO).Replace(GipsLayer.Praefix_GIPS, "");
    }

    /// <summary>
    /// Fills labelConfigFlaechen as the Infobox label of konfig and adds it to konfig's system.
    /// With mitLabel it also sets the default contents. gipsNo matters only when it is
    /// PauschalflaecheDO.
    /// </summary>
    public static void SetFlaechenLabel(
      GipsAreaConfigurationDO konfig,
      string strLayer,
      GipsLabelConfigurationDO labelConfigFlaechen,
      bool mitLabel,
      Gips7Classes gipsNo = Gips7Classes.undefined)
    {
      // A null configuration returns before anything is set or added, so the label object stays
      // untouched and unregistered.
      if (konfig == null)
        return;
      labelConfigFlaechen.XOffset = 0.0;
      labelConfigFlaechen.YOffset = 0.0;
      // The label name is the configuration's name plus "_I". Its Objektkonfiguration name and id
      // also tie it back to konfig.
      labelConfigFlaechen.Name = konfig.Name + "_I";
      labelConfigFlaechen.Objektkonfiguration = konfig.Name;
      labelConfigFlaechen.ObjektkonfigurationId = new int?(konfig.Id);
      labelConfigFlaechen.Nr = new short?(0);
      labelConfigFlaechen.ContentType = "Infobox";
      labelConfigFlaechen.ColoringPart = EGipsColoringPart.All;
      // The label gets its own layer, named after the area layer with the INFO postfix appended.
      labelConfigFlaechen.Layer = strLayer + GipsLayer.Postfix_INFO;
      labelConfigFlaechen.IsMText = true;
      labelConfigFlaechen.MTPAttachment = EGipsMTextAttachment.ObenLinks;
      labelConfigFlaechen.MTPBackgroundFill = true;
      labelConfigFlaechen.MTPBackgroundFillColor = new short?(75);
      // Only a non-blank layer sets the text style, so with a blank layer the label keeps whatever
      // style it already had.
      if (!string.IsNullOrWhiteSpace(strLayer))
        labelConfigFlaechen.MTPTextStyle = strLayer.Replace(GipsLayer.Praefix_GIPS, "");
      labelConfigFlaechen.MTPBackgroundScaleFactor = new double?(1.2);
      labelConfigFlaechen.MTPLineSpacingFactor = 1.0;
      labelConfigFlaechen.MTPTextHeight = 0.5;
      // The label is added before its contents are set. With mitLabel false it is registered with
      // no contents.
      konfig.EvdaniaSystem.AddNew(labelConfigFlaechen);
      if (mitLabel)
      {
        List<LabelContent> contents = new List<LabelContent>();
        contents.Add(new LabelContent("name", null, null, true));
        // The size is shown through the "Aha" code with "ha" as the third argument, and befC0
        // below gets "%".
        contents.Add(new LabelContent("Aha", null, "ha", true));
        // Every class except PauschalflaecheDO, including the default undefined, gets three
        // contents. PauschalflaecheDO gets two.
        if (gipsNo != Gips7Classes.PauschalflaecheDO)
          contents.Add(new LabelContent("befC0", null, "%", true));
        labelConfigFlaechen.SetContent(contents);
      }
    }
  }
}
