using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Evdania.Business.Framework;

using Evdania.Extran.Simulation;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips.Properties;
using Evdania.IO;
using Gips.Interface;
using EFlaechentyp = global::Gips.Interface.EFlaechentyp;

namespace Evdania.Gips
{
  /// <summary>
  /// Works on one GipsProject and keeps two caches: standard configurations by name, filled while
  /// they are created, and standard name lists per object type, filled on first request. Nothing
  /// clears either cache, so a configuration deleted from the project later stays in
  /// standardConfigDict until the same name is created or reused again.
  /// </summary>
  public class MapObjectConfigManager
  {
    #region Konstanten
    /// <summary>
    /// Every standard name starts with this prefix. Code that spots a standard name uses the
    /// trimmed form "Std." with StartsWith, so a name like "Std.Foo" without the space also counts.
    /// </summary>
    public const string Prefix_StdKonfigName = "Std. ";
    #endregion

    #region Private Felder
    /// <summary>
    /// Owns the data store (Daten), used for every read, add and delete, and the drawing network
    /// (Netz), used for layers, text styles and fallback configurations.
    /// </summary>
    private GipsProject _projekt;
    /// <summary>
    /// Keyed by the exact string from the ConfigName, ConfigNameNotiz or suggested-name path. Only
    /// the CreateStandardConfig overloads and CreateStandardConfigNotiz write to it, always by
    /// removing and then adding, so each name maps to one entry.
    /// </summary>
    private Dictionary<string, GipsObjectConfigurationDO> standardConfigDict = new Dictionary<string, GipsObjectConfigurationDO>();
    /// <summary>
    /// Lazy cache for StandardConfigNames. Once a type is added its array never changes, so names
    /// computed from GipsProject.ObjektTypName are fixed for the life of this manager.
    /// </summary>
    private Dictionary<Gips7Classes, string[]> dictStandardKonfigNames = new Dictionary<Gips7Classes, string[]>();
    #endregion

    /// <summary>
    /// Stores only the project. No layers or configurations exist until CreateStandardConfigs or
    /// one of the public create methods is called.
    /// </summary>
    public MapObjectConfigManager(GipsProject projekt)
    {
      _projekt = projekt;
    }

    #region Initialisierung
    /// <summary>
    /// gibt die standard Farbe für einen Layer zurück.
    /// </summary>
    private short StandardColor(Gips7Classes objekttyp)
    {
      // Maps an object type to the colour index used for its default layers. Types not listed get
      // 0, like many listed ones. Several layer builders below pass fixed indices instead and
      // ignore this value.
      switch (objekttyp)
      {
        case Gips7Classes.KnotenDO:
          return 0;
        case Gips7Classes.SchachtDO:
          return 0;
        case Gips7Classes.B_Knoten:
          return 6;
        case Gips7Classes.Becken:
          return 2;
        case Gips7Classes.WehrDO:
          return 0;
        case Gips7Classes.RohrDO:
          return 0;
        case Gips7Classes.Freispiegelleitung:
          return 1;
        case Gips7Classes.Drosselleitung:
          return 1;
        case Gips7Classes.GSAuslass:
          return 1;
        case Gips7Classes.Tauchmotorpumpe:
          return 1;
        case Gips7Classes.D_Regler:
          return 1;
        case Gips7Classes.Sonderbauwerk:
          return 1;
        case Gips7Classes.Pumpleitung:
          return 1;
        case Gips7Classes.FlaecheDO:
          return 0;
        case Gips7Classes.Fangbecken:
          return 136;
        case Gips7Classes.AuslassDO:
          return 0;
        case Gips7Classes.AussengebietDO:
          return 0;
        case Gips7Classes.B_Bauwerk:
          return 4;
        case Gips7Classes.VersickerungselementDO:
          return 3;
        case Gips7Classes.Anschlusspunkt:
          return 240;
        case Gips7Classes.BauwerkDO:
          return 7;
        case Gips7Classes.Leitung:
          return 141;
        case Gips7Classes.GipsEinzugsflaecheDO:
          return 0;
        case Gips7Classes.RegenwasserbehandlungDO:
          return 0;
        case Gips7Classes.FlurstueckDO:
          return 136;
        case Gips7Classes.NotizDO:
          return 0;
        case Gips7Classes.PauschalflaecheDO:
          return 135;

        default:
          return 0;
      }
    }
  
    /// <summary>
    /// True only for SchachtDO and RohrDO. It decides whether a type gets three configurations, one
    /// per Kanalart, or a single one, and whether GetKanalart reads the Kanalart property at all.
    /// </summary>
    private bool HasKanalart(Gips7Classes objekttyp)
    {
      bool result = false;
      switch (objekttyp)
      {
        case Gips7Classes.SchachtDO:
          result = true;
          break;
        case Gips7Classes.RohrDO:
          result = true;
          break;
      }
      return result;
    }

    /// <summary>
    /// Picks the standard configuration for a concrete object by testing its kind in a fixed order.
    /// RWB first, then areas, then notes, then types with a Kanalart, and finally the type alone.
    /// An object that matches an earlier test never reaches a later one.
    /// </summary>
    public IGipsObjectConfiguration GetStandardConfig(EvdaniaObjektDO objekt)
    {
      IGipsObjectConfiguration result = null;

      // Objects that do not implement IGipsObjectExt get null, the same as objects whose GipsNo
      // does not map to a Gips7Classes value.
      if (!(objekt is IGipsObjectExt))
        return result;


      Gips7Classes? objektTyp = GipsObjekttyp.ToGips7Classes(objekt.GipsNo);
      if (!objektTyp.HasValue)
        return result;

      // Reads the dictionary with the indexer, so CreateStandardConfigs must have created this RWB
      // name first. A missing key throws KeyNotFoundException instead of falling back. The
      // IFlaeche branch below works the same way.
      if (objekt is RegenwasserbehandlungDO)
        return standardConfigDict[ConfigName(objektTyp.Value, ((RegenwasserbehandlungDO)objekt).Typ, null)];

      if (objekt is IFlaeche)
        return standardConfigDict[ConfigName(objekt)];

      // Notes choose between the open and the done configuration by ErledigtNot0.
      // GetStandardConfigNotiz falls back to the network's generic configuration instead of
      // throwing.
      if (objekt is NotizDO)
        return GetStandardConfigNotiz(((NotizDO)objekt).ErledigtNot0);

      // For a RohrDO with Kanalart Regenwasser, this finds the Regenwasser-named configuration. If
      // that is not found in the project, the two-argument overload falls back to the type-only
      // lookup.
      EKanalart? ekanalart = GetKanalart(objekt);
      if (ekanalart.HasValue)
        result = GetStandardConfig(objektTyp.Value, ekanalart.Value);
      else
        result = GetStandardConfig(objektTyp.Value);
      return result;
    }

    /// <summary>
    /// Reads a property named "Kanalart" by reflection on the runtime type, but only for types
    /// where HasKanalart is true. A missing property, a value that is not an EKanalart, or an
    /// exception all leave the result null. Exceptions are logged and not rethrown.
    /// </summary>
    private EKanalart? GetKanalart(EvdaniaObjektDO objekt)
    {
      EKanalart? result = null;
      Gips7Classes? objektTyp = GipsObjekttyp.ToGips7Classes(objekt.GipsNo);
      if (objektTyp.HasValue && HasKanalart(objektTyp.Value))
        try {
          // Searches every public property by exact name. If a type declared two properties with
          // that name, Find would return the first in reflection order.
          PropertyInfo pi = objekt.GetType().GetProperties().ToList().Find(p => p.Name == "Kanalart");
          if (pi != null)
          {
            result = pi.GetValue(objekt, null) as EKanalart?;
          }
        }
        catch (Exception ex)
        {
          Logger.Log.Message(ex);
        }
      return result;
    }

    /// <summary>
    /// Last fallback for the lookups: point types get the network's standard point configuration
    /// and line types the line one. Types that are neither, such as area types, get null.
    /// </summary>
    private IGipsObjectConfiguration GetStandardConfigX(Gips7Classes objekttyp)
    {
      if (GipsObjekttyp.IsPoint(objekttyp))
        return _projekt.Netz.StandardConfigurationMapPoint;
      else if (GipsObjekttyp.IsLine(objekttyp))
        return _projekt.Netz.StandardConfigurationMapLine;
      return null;
    }    
   
    /// <summary>
    /// Clears the redraw and change flags on every stored configuration. Call it after the map has
    /// been redrawn from them, so later changes can be detected again.
    /// </summary>
    public void SetAktualisiertFlag()
    {
      _projekt.Daten.GetList<GipsObjectConfigurationDO>().ForEach(ent => { ent.Neuzeichnen = false; ent.HasChanged = false; });
    }

    /// <summary>
    /// Looks only in the dictionary. Before CreateStandardConfigNotiz has run, or if the name is
    /// missing, it returns the generic point or line configuration for NotizDO, which may be null.
    /// </summary>
    public IGipsObjectConfiguration GetStandardConfigNotiz(bool erledigt)
    {
      string konfigName = ConfigNameNotiz(erledigt);
      if (standardConfigDict.ContainsKey(konfigName))
      {
        return standardConfigDict[konfigName];
      }
      else
      {
        return GetStandardConfigX(Gips7Classes.NotizDO);
      }
    }

    /// <summary>
    /// Resolves in three steps. First the dictionary under ConfigName(objekttyp), for example "Std.
    /// " plus the type name. Then a project search for that exact name and type, taking the first
    /// match. Finally GetStandardConfigX.
    /// </summary>
    public IGipsObjectConfiguration GetStandardConfig(Gips7Classes objekttyp)
    {
      GipsObjectConfigurationDO konfig = null;
      string stdKonfigName = ConfigName(objekttyp);


      // fallunterscheidung ob es die zu erwartende (standardisierte Konfiguration) Konfiguration gibt?

      if (standardConfigDict.ContainsKey(stdKonfigName))
      {
        return standardConfigDict[stdKonfigName];
      }
      
      // When this query returns a list, even an empty one, the broader search below is skipped and
      // konfig stays null if the list is empty.
      List<GipsObjectConfigurationDO> konfigs = _projekt.Daten.GetList<GipsObjectConfigurationDO>(elem => elem.Objekttyp == objekttyp && elem.Name == ConfigName(objekttyp));
      if (konfigs != null)
      {
        if (konfigs.Count > 0)
        {
          konfig = konfigs[0];
        }
      }
      else
      {
        // Runs only when the query above returns null. It takes the first configuration of this
        // type whose name contains the prefix "Std. ", or else the first configuration of the type
        // at all.
        konfigs = _projekt.Daten.GetList<GipsObjectConfigurationDO>(elem => elem.Objekttyp == objekttyp);
        foreach (GipsObjectConfigurationDO k in konfigs)
        {
          if (konfig == null) konfig = k;
          if (k.Name.Contains(Prefix_StdKonfigName))
          {
            konfig = k;
            break;
          }
        }
      }
      if (konfig == null)
        return GetStandardConfigX(objekttyp);
      return konfig;
    }

    /// <summary>
    /// Unlike the type-only overload, this one does not check the dictionary. It searches the
    /// project for the Kanalart-specific name and type, and delegates to
    /// GetStandardConfig(objekttyp) when nothing matches.
    /// </summary>
    public IGipsObjectConfiguration GetStandardConfig(Gips7Classes objekttyp, EKanalart kanalart)
    {
      GipsObjectConfigurationDO konfig = null;
      List<GipsObjectConfigurationDO> konfigs = _projekt.Daten.GetList<GipsObjectConfigurationDO>(elem => elem.Objekttyp == objekttyp && elem.Name == ConfigName(objekttyp, kanalart));
      if (konfigs != null)
      {
        if (konfigs.Count > 0)
        {
          konfig = konfigs[0];
        }
      }
      if (konfig == null)
        return GetStandardConfig(objekttyp);
      return konfig;
    }

    /// <summary>
    /// Main setup entry point, meant to run when a project is opened. It can be repeated: each step
    /// reuses stored layers and configurations by name and only recreates missing or duplicated
    /// ones. The first three calls must come before the type loop, because they repair labels and
    /// create arrows that the later validation pass walks over.
    /// </summary>
    public void CreateStandardConfigs()
    {
      CreateLaengsschnittTextStyle();
      RepairLabelContentNullValues();
      CreateStandardArrows();


      // Adjusts stored data from older versions. Any exception is logged and swallowed, so the
      // type loop below runs even if this step fails halfway.
      try
      {
        // A null LastOpenedGipsVersion takes this first branch. The else-if is reached only when
        // both numbers are at least 900. Example: dbVersionOld 950 and LastOpenedGipsVersion 980
        // skip this block but enter the one below, because 950 is less than 1000.
        if ((_projekt.Daten.dbVersionOld < 900) || (_projekt.Version.LastOpenedGipsVersion == null) || (_projekt.Version.LastOpenedGipsVersion < 900))
        {
          // Layers tagged B_Bauwerk become undefined. Later CheckCreateLayer calls set Objekttyp
          // again on every layer whose name they check, so only layers that the loop still creates
          // get a type back.
          _projekt.Daten.GetList<GipsLayerDO>().ForEach(ent => { if (ent.Objekttyp == Gips7Classes.B_Bauwerk) ent.Objekttyp = Gips7Classes.undefined; });
          // Deletes these stored standard configurations by exact name and type. If the loop below
          // computes the same names, CreateStandardConfig then finds nothing and builds them again
          // with current defaults.
          List<GipsLineConfigurationDO> leitungs = _projekt.Daten.GetList<GipsLineConfigurationDO>(elem => elem.Name == "Std. Leitung" && elem.Objekttyp == Gips7Classes.Leitung);
          if (leitungs.Count > 0)
            leitungs.ForEach(ent => { _projekt.Daten.Delete(ent); });

          List<GipsPointConfigurationDO> anschlusspunkts = _projekt.Daten.GetList<GipsPointConfigurationDO>(elem => elem.Name == "Std. Anschlusspunkt" && elem.Objekttyp == Gips7Classes.Anschlusspunkt);
          if (anschlusspunkts.Count > 0)
          anschlusspunkts.ForEach(ent => { _projekt.Daten.Delete(ent); });          

          anschlusspunkts = _projekt.Daten.GetList<GipsPointConfigurationDO>(elem => elem.Name == "Std. Bauwerk" && elem.Objekttyp == Gips7Classes.BauwerkDO);
          if (anschlusspunkts.Count > 0)
            anschlusspunkts.ForEach(ent => { _projekt.Daten.Delete(ent); });
		  
		  // Objects whose configuration name starts with "Std." lose that reference and fall back
		  // to whatever lookup applies to a null Konfiguration. Custom names are kept.
		  _projekt.Daten.GetList<IsyAbwassertechnischeAnlageDO>().ForEach(ent => { if (!string.IsNullOrEmpty(ent.Konfiguration) && ent.Konfiguration.StartsWith(Prefix_StdKonfigName.TrimEnd())) ent.Konfiguration = null;});
        }
        else if ((_projekt.Daten.dbVersionOld < 1000) || (_projekt.Version.LastOpenedGipsVersion == null) || (_projekt.Version.LastOpenedGipsVersion < 1000))
        {
          // Only the RWB layers are retagged in this branch. Their configurations and object
          // references stay as they are.
          _projekt.Daten.GetList<GipsLayerDO>().ForEach(ent => { if (ent.Objekttyp == Gips7Classes.RegenwasserbehandlungDO) ent.Objekttyp = Gips7Classes.undefined; });
        }
      }
      catch (Exception ex)
      {
        Logger.Log.Message(ex);
      }
      
      // Type codes 0 to 27 that ToGips7Classes cannot map are skipped. KnotenDO, WehrDO and
      // Drosselorgan get no layers, text styles or configurations here.
      // CreateLayerKanalartAgnostic can make layers for such types on request.
      for (short i=0; i < 28; i++) {
        Gips7Classes? objektTyp = GipsObjekttyp.ToGips7Classes(i);
        if (!objektTyp.HasValue)
          continue;

        switch (objektTyp.Value)
        {
          case Gips7Classes.KnotenDO:
            continue;
          case Gips7Classes.WehrDO:
            continue;
          case Gips7Classes.Drosselorgan:
            continue;
          default: break;
        }

        // FlaecheDO gets no layers from this loop, but it still gets a text style and its five
        // area configurations below.
        if (objektTyp != Gips7Classes.FlaecheDO)
          CreateStandardLayer(objektTyp.Value, null, true);

        CreateStandardTextStyle(objektTyp.Value);

        // Area types get one configuration per subtype value, and RWB gets seven point
        // configurations. NotizDO and PauschalflaecheDO get their special ones inside the default
        // branch and still fall through to the point/line checks, so if such a type counts as a
        // point or line it also gets the generic configuration.
        switch (objektTyp.Value)
        {
          case Gips7Classes.RegenwasserbehandlungDO:
            CreateStandardConfig<GipsPointConfigurationDO>(objektTyp.Value, ERegenwasserbehandlungTyp.Becken);
            CreateStandardConfig<GipsPointConfigurationDO>(objektTyp.Value, ERegenwasserbehandlungTyp.Bodenfilter);
            CreateStandardConfig<GipsPointConfigurationDO>(objektTyp.Value, ERegenwasserbehandlungTyp.Droesselstrang);
            CreateStandardConfig<GipsPointConfigurationDO>(objektTyp.Value, ERegenwasserbehandlungTyp.Einlaufbauwerk);
            CreateStandardConfig<GipsPointConfigurationDO>(objektTyp.Value, ERegenwasserbehandlungTyp.Filtergraben);
            CreateStandardConfig<GipsPointConfigurationDO>(objektTyp.Value, ERegenwasserbehandlungTyp.Filtermulde);
            CreateStandardConfig<GipsPointConfigurationDO>(objektTyp.Value, ERegenwasserbehandlungTyp.Mulde);
            break;
          case Gips7Classes.GipsEinzugsflaecheDO:
            CreateStandardConfig<GipsAreaConfigurationDO>(objektTyp.Value, (int)EGipsEinzugsflaechenTyp.HF);
            CreateStandardConfig<GipsAreaConfigurationDO>(objektTyp.Value, (int)EGipsEinzugsflaechenTyp.TwEF);
            CreateStandardConfig<GipsAreaConfigurationDO>(objektTyp.Value, (int)EGipsEinzugsflaechenTyp.EF);

            break;
          case Gips7Classes.FlaecheDO:
            CreateStandardConfig<GipsAreaConfigurationDO>(objektTyp.Value, (int)EFlaechentyp.Gebaeudeflaeche);
            CreateStandardConfig<GipsAreaConfigurationDO>(objektTyp.Value, (int)EFlaechentyp.Strassenflaeche);            
            CreateStandardConfig<GipsAreaConfigurationDO>(objektTyp.Value, (int)EFlaechentyp.Gewaesserflaeche); 
            CreateStandardConfig<GipsAreaConfigurationDO>(objektTyp.Value, (int)EFlaechentyp.Gruenflaeche);
            CreateStandardConfig<GipsAreaConfigurationDO>(objektTyp.Value, (int)EFlaechentyp.OhneGeometrie);

            break;
          case Gips7Classes.FlurstueckDO:
            CreateStandardConfig<GipsAreaConfigurationDO>(objektTyp.Value, (int) EFlurstueckTyp.Einzelflaechen);
            CreateStandardConfig<GipsAreaConfigurationDO>(objektTyp.Value, (int)EFlurstueckTyp.Befestigungsgrad);
            break;
          default:
            if (objektTyp.Value == Gips7Classes.NotizDO)
            {
              CreateStandardConfigNotiz(objektTyp.Value, false);
              CreateStandardConfigNotiz(objektTyp.Value, true);
            }
            if (objektTyp.Value == Gips7Classes.PauschalflaecheDO)
            {
              CreateStandardConfig<GipsAreaConfigurationDO>(objektTyp.Value, (int)EFlaechentyp.Keine);
            }
            if (GipsObjekttyp.IsPoint(objektTyp.Value))
            {
              // Kanalart types get three configurations named with the MW, SW and RW
              // abbreviations. GetStandardConfig(objekttyp, kanalart) relies on exactly these
              // names.
              if (HasKanalart(objektTyp.Value))
              {
                CreateStandardConfig<GipsPointConfigurationDO>(objektTyp.Value, EKanalart.Mischwasser);
                CreateStandardConfig<GipsPointConfigurationDO>(objektTyp.Value, EKanalart.Schmutzwasser);
                CreateStandardConfig<GipsPointConfigurationDO>(objektTyp.Value, EKanalart.Regenwasser);
              }
              else
              {
                CreateStandardConfig<GipsPointConfigurationDO>(objektTyp.Value);
              }
            }
            else if (GipsObjekttyp.IsLine(objektTyp.Value))
            {
              if (HasKanalart(objektTyp.Value))
              {
                CreateStandardConfig<GipsLineConfigurationDO>(objektTyp.Value, EKanalart.Mischwasser);
                CreateStandardConfig<GipsLineConfigurationDO>(objektTyp.Value, EKanalart.Schmutzwasser);
                CreateStandardConfig<GipsLineConfigurationDO>(objektTyp.Value, EKanalart.Regenwasser);
              }
              else
              {
                CreateStandardConfig<GipsLineConfigurationDO>(objektTyp.Value);
              }
            }
            break;
        }
      }
      
      // Final pass over every stored configuration, including ones the user created. It validates
      // them, drops labels without content and normalises the label settings. Because it runs
      // after the loop, configurations created just now are included.
      _projekt.Daten.GetList<GipsObjectConfigurationDO>().ForEach(ent =>
      {
        ent.Validate();
        #region 9.10 Löschen alter Beschriftungen ohne jeglichem Inhalt
        ent.DeleteLabelsWithoutContent();
        #endregion

        // 8.52 #25648:  Konfigurationen zur Blockanzeige sollen in der Standardkonfiguration bereits angelegt sein
        List<IGipsLabelConfiguration> labels = ent.ListLabelConfiguration;
        if (labels != null)
        {
          // Renames the content type "flaechen" to "Infobox", which the RohrDO check below
          // searches for. Main-object colouring is checked only for labels coloured by the
          // Hauptobjekt part.
          labels.ForEach(label =>
          {
            if (label is GipsLabelConfigurationDO)
            {
              // umbennung des alten content "flaechen" (8.67)
              if(label.ContentType == "flaechen")
              {
                label.ContentType = "Infobox";
              }

              ((GipsLabelConfigurationDO)label).Validate();
              if (label.ColoringPart == EGipsColoringPart.Hauptobjekt)
              {
                ((GipsLabelConfigurationDO)label).CheckColoringPart();
              }
            }
          });

          // 8.87: profilmanagement für Blockanzeige
          if (ent.Objekttyp == Gips7Classes.RohrDO)
          {
            // "neuen" Flächen-Standardlabel hinzufügen 
            if (_projekt.Daten.dbVersionOld < 500)
            {
              IGipsLabelConfiguration found = labels.Find(label => label.ContentType == "Infobox");
              if (found == null)
              {
                GipsLabelConfigurationDO output = new GipsLabelConfigurationDO();
                // SetFlaechenLabel fills the new label from this configuration's Layer.
                // SetListLabelConfiguration is called right after so the configuration's label
                // list reflects the change before the label is validated.
                MapLineConfig.SetFlaechenLabel(ent as GipsLineConfigurationDO, ent.Layer, output, true);
                ent.SetListLabelConfiguration();
                output.Validate();
              }
              // Profillayer noch leer? Default nehmen!
              GipsLineConfigurationDO haltung = ent as GipsLineConfigurationDO;
              if (haltung != null && string.IsNullOrEmpty(haltung.LayerProfil))
              {
                // Takes the last two characters of the haltung layer name as the Kanalart suffix.
                // For a layer ending in "XY", the profile layer becomes MainLayer(RohrDO) + "_XY"
                // + Postfix_PROFILE. This assumes Layer is not null and has at least two
                // characters, otherwise Substring throws.
                string postfix = haltung.Layer.Substring(haltung.Layer.Length-2);
                haltung.LayerProfil = MainLayer(Gips7Classes.RohrDO) + "_" + postfix + GipsLayer.Postfix_PROFILE;
              }
            }
            if (_projekt.Daten.dbVersionOld < 600)
            {
              // neue Sohlhoeheneinschreibung in der Standardkonfiguration
              GipsLineConfigurationDO haltung = ent as GipsLineConfigurationDO;
              // Comparing with true also covers a configuration that is not a
              // GipsLineConfigurationDO, because haltung?.SohlhoeheBedingung is null then.
              if (haltung?.SohlhoeheBedingung == true)
              {
                // Reuses an existing "sohlhoehen" label if there is one. Otherwise a new label
                // object is passed in, and SetSohlhoehenLabel fills it from the haltung's layer.
                GipsLabelConfigurationDO foundSh = labels.Find(label => label.ContentType == "sohlhoehen") as GipsLabelConfigurationDO;
                if (foundSh == null)
                {
                  foundSh = new GipsLabelConfigurationDO();
                }
                MapLineConfig.SetSohlhoehenLabel(haltung, ent.Layer, foundSh, true);
                ent.SetListLabelConfiguration();
              }
            }
          }
        }
      });

  }

  /// <summary>
  /// Creates drawing layers in the network for every stored layer that is not marked
  /// create-on-demand. On-demand layers are left for whoever needs them. Unlike CheckCreateLayer,
  /// it creates no data records.
  /// </summary>
  public void CreateAllLayer()
  {
      _projekt.Daten.GetList<GipsLayerDO>().ForEach(ent =>
      {
        if(!ent.CreateOnDemand)
          _projekt.Netz.CreateLayer(ent);
      });
  }

    /// <summary>
    /// Validates every label configuration, then makes each one point to at most one content. If
    /// the label configuration list comes back null, contents are not checked either.
    /// </summary>
    private void RepairLabelContentNullValues()
    {
      // in alten Gips Versionen (<9.10.454 in Sessions und <=8.52 Konfigurationen) wurde erst bei der Erstellung eines Labels das dazugehörige Content Objekt erzeugt.
      // seit der 10.11 werden alle Labelconfigurationen mit ihren Labelcontents erstellt und in EvdaniaSystem#AddNew persistentiert.
      List<GipsLabelConfigurationDO> labelConfigurations = _projekt.Daten.GetList<GipsLabelConfigurationDO>();
      if (labelConfigurations == null)
        return;
      labelConfigurations.ForEach(ent => { ent.Validate(); });

      List<GipsLabelContentDO> labelContents = _projekt.Daten.GetList<GipsLabelContentDO>();
      if (labelContents != null)
      {
        // Walks from the end so each index stays valid even if Delete shrinks the list. Example:
        // contents A and B both reference configuration C, whose ContentRef is null. B is
        // processed first and becomes C's ContentRef. Then A sees that C points to B and is
        // deleted.
        for (int i = labelContents.Count - 1; i >= 0; i--)
        {
          // zu lösende Events:
          // Es existiert Content ohne Labelconfiguration => dieser verwaiste Content kann gelöscht werden OK
          // Ein Content steht in der Relation zu einer anderen Labelconfiguration => dieser kann gelöscht werden
          // Es existieren mehrer Contents zu einer Labelconfiguration => Laut Refactoring nur der referenzielle Content ist der richtige, alle andere können gelöscht werden.

          GipsLabelContentDO labelContent = labelContents[i];
          labelContent.Validate();

          if (labelContent.LabelConfigurationRef == null)
          {
            _projekt.Daten.Delete(labelContent);
            continue;
          }
          // A content stays only when its configuration has no ContentRef yet or already points to
          // it. The assignment below links the survivor back, so every remaining configuration
          // with content has ContentRef set.
          if (labelContent.LabelConfigurationRef.ContentRef != null && labelContent.LabelConfigurationRef.ContentRef != labelContent)
          {
            _projekt.Daten.Delete(labelContent);
            continue;
          }

          // bei 8.52 sind manche Labelcontent nicht aktualisiert worden.
          labelContent.LabelConfigurationRef.ContentRef = labelContent;
        }
      }
    }

    /// <summary>
    /// Makes sure one arrow configuration exists under each of three resource-defined names. Only
    /// the slope arrow gets a comment text.
    /// </summary>
    private void CreateStandardArrows()
          {
      CreateStandardArrow(Resources.StandardGefaellePfeil, Resources.KommentarGefaellepfeil);
      CreateStandardArrow(Resources.StandardFliessrichtungPfeil, null);
      CreateStandardArrow(Resources.Standard, null);
    }

    /// <summary>
    /// Reuses the single arrow configuration with this name. With two or more it deletes them all
    /// and builds one new entry, and with none it builds one. Validate runs on the result in every
    /// case.
    /// </summary>
    private void CreateStandardArrow(string name, string kommentar)
    {
      GipsArrowConfigurationDO configuration = null;

    List<GipsArrowConfigurationDO> configurations = _projekt.Daten.GetList<GipsArrowConfigurationDO>().FindAll(ent=> ent.Name == name);
    if (configurations.Count > 1)
    {
      // delete all duplicates
      configurations.ForEach(ent => { ent.EvdaniaSystem.Delete(ent); });
    } else if (configurations.Count == 1)
    {
      configuration = configurations[0];
    }

    if (configuration == null)
    {
      configuration = new GipsArrowConfigurationDO();
      configuration.Name = name;
      configuration.Kommentar = kommentar;
      // New slope-arrow configurations start with colour index 1, and other new arrows keep the
      // default of GipsArrowConfigurationDO.
      if(name.Equals(Resources.StandardGefaellePfeil))
        configuration.ColorIndex = 1;

      _projekt.Daten.AddNew(configuration);
    }

    // Colours are reset on reused arrows too, whenever the stored database version is below 439:
    // slope arrow 1, flow arrow 256. The third arrow is not changed.
    if (_projekt.Daten.dbVersionOld < 439)
    {
      if(name.Equals(Resources.StandardGefaellePfeil))
        configuration.ColorIndex = 1;
      if(name.Equals(Resources.StandardFliessrichtungPfeil))
        configuration.ColorIndex = 256;
    }

    configuration.Validate();
    }

    /// <summary>
    /// Erstellt den Textstil für den Längsschnitt.
    /// </summary>
    private void CreateLaengsschnittTextStyle()
    {
      // Creates the network text style named "LAENGSSCHNITT". CreateStandardConfigs calls this
      // first, before any per-type text styles.
      _projekt.Netz.CreateTextStyle("LAENGSSCHNITT");
    }

    /// <summary>
    /// Text style names are layer names with Praefix_GIPS removed. Replace removes every occurrence
    /// of the prefix, not only a leading one. SchachtDO and RohrDO get one style per Kanalart
    /// suffix, and AuslassDO and AussengebietDO get none.
    /// </summary>
    private void CreateStandardTextStyle(Gips7Classes objekttyp)
    {
      string mainlayer = MainLayer(objekttyp);
      switch (objekttyp)
      {
        case Gips7Classes.SchachtDO:
        case Gips7Classes.RohrDO:
          _projekt.Netz.CreateTextStyle((mainlayer + GipsLayer.Postfix_MW).Replace(GipsLayer.Praefix_GIPS, ""));
          _projekt.Netz.CreateTextStyle((mainlayer + GipsLayer.Postfix_SW).Replace(GipsLayer.Praefix_GIPS, ""));
          _projekt.Netz.CreateTextStyle((mainlayer + GipsLayer.Postfix_RW).Replace(GipsLayer.Praefix_GIPS, ""));
          break;
        case Gips7Classes.B_Knoten:
        case Gips7Classes.Becken:
        case Gips7Classes.Freispiegelleitung:
        case Gips7Classes.Drosselleitung:
        case Gips7Classes.GSAuslass:
        case Gips7Classes.Tauchmotorpumpe:
        case Gips7Classes.D_Regler:
        case Gips7Classes.Sonderbauwerk:
        case Gips7Classes.Pumpleitung:
        case Gips7Classes.B_Bauwerk:
        case Gips7Classes.VersickerungselementDO:
        case Gips7Classes.RegenwasserbehandlungDO:
          _projekt.Netz.CreateTextStyle((mainlayer).Replace(GipsLayer.Praefix_GIPS, ""));
          break;
        case Gips7Classes.Anschlusspunkt:
        case Gips7Classes.BauwerkDO:
        case Gips7Classes.Leitung:
          _projekt.Netz.CreateTextStyle((mainlayer).Replace(GipsLayer.Praefix_GIPS, ""));
          break;
        case Gips7Classes.FlurstueckDO: 
          // Flurstueck styles follow the two fixed area layer names used in CreateStandardLayer,
          // not MainLayer(FlurstueckDO).
          _projekt.Netz.CreateTextStyle(GipsLayer.StandardLayer_FlaecheFlurstueck.Replace(GipsLayer.Praefix_GIPS, ""));
          _projekt.Netz.CreateTextStyle(GipsLayer.StandardLayer_FlaecheBefGrad.Replace(GipsLayer.Praefix_GIPS, ""));
          break;
        case Gips7Classes.NotizDO:
          _projekt.Netz.CreateTextStyle((mainlayer).Replace(GipsLayer.Praefix_GIPS, ""));
          // The done-note style name uses the same NOTIZ_ERLEDIGT suffix as the done-note layers
          // in CreateStandardLayer.
          _projekt.Netz.CreateTextStyle((mainlayer+GipsLayer.NOTIZ_ERLEDIGT).Replace(GipsLayer.Praefix_GIPS, ""));
          break;          
        case Gips7Classes.AuslassDO:
        case Gips7Classes.AussengebietDO:
          break;
        default:
          _projekt.Netz.CreateTextStyle((mainlayer).Replace(GipsLayer.Praefix_GIPS, ""));
          break;
      }
    }

    /// <summary>
    /// Haltung layers: per Kanalart a main layer plus eight label, arrow, profile and info layers,
    /// 27 in all. They use fixed colours 220, 34 and 5 for MW, SW and RW, and colour 7 for each
    /// infobox. Profile and info layers get transparency 70. Without Kanalart there are nine layers
    /// in colour 5. StandardColor is not used here.
    /// </summary>
    private void CreateStandardLayer_RohrDO(Gips7Classes objekttyp, List<GipsLayerDO> listConfig, string mainlayer = null, bool withKanalart = true)
    {
      if (withKanalart)
      {
        CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_MW, 220, false, 0, Resources.Layer_Kommentar_Hauptobjekt, true);
        CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_MW + GipsLayer.Postfix_NAME, 220, false, 0, Resources.Layer_Kommentar_Name, true);
        CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_MW + GipsLayer.Postfix_TEXT1, 220, false, 0, Resources.Layer_Kommentar_Text1, true);
        CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_MW + GipsLayer.Postfix_TEXT2, 220, false, 0, Resources.Layer_Kommentar_Text2, true);
        CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_MW + GipsLayer.Postfix_SOHLHOEHE, 220, false, 0, Resources.Layer_Kommentar_Sohlhoehe, true);
        CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_MW + GipsLayer.Postfix_ARROW, 220, false, 0, Resources.Layer_Kommentar_Gefaellepfeil, true);
        CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_MW + GipsLayer.Postfix_ARROW_FLOW, 220, false, 0, Resources.Layer_Kommentar_Fliessrichtungspfeil, true);
        CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_MW + GipsLayer.Postfix_PROFILE, 220, false, 70, Resources.Layer_Kommentar_Profil, true);
        CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_MW + GipsLayer.Postfix_INFO, 7, false, 70, Resources.Layer_Kommentar_Infobox, true);

        CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_SW, 34, false, 0, Resources.Layer_Kommentar_Hauptobjekt, true);
        CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_SW + GipsLayer.Postfix_NAME, 34, false, 0, Resources.Layer_Kommentar_Name, true);
        CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_SW + GipsLayer.Postfix_TEXT1, 34, false, 0, Resources.Layer_Kommentar_Text1, true);
        CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_SW + GipsLayer.Postfix_TEXT2, 34, false, 0, Resources.Layer_Kommentar_Text2, true);
        CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_SW + GipsLayer.Postfix_SOHLHOEHE, 34, false, 0, Resources.Layer_Kommentar_Sohlhoehe, true);
        CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_SW + GipsLayer.Postfix_ARROW, 34, false, 0, Resources.Layer_Kommentar_Gefaellepfeil, true);
        CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_SW + GipsLayer.Postfix_ARROW_FLOW, 34, false, 0, Resources.Layer_Kommentar_Fliessrichtungspfeil, true);
        CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_SW + GipsLayer.Postfix_PROFILE, 34, false, 70, Resources.Layer_Kommentar_Profil, true);
        CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_SW + GipsLayer.Postfix_INFO, 7, false, 70, Resources.Layer_Kommentar_Infobox, true);

        CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_RW, 5, false, 0, Resources.Layer_Kommentar_Hauptobjekt, true);
        CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_RW + GipsLayer.Postfix_NAME, 5, false, 0, Resources.Layer_Kommentar_Name, true);
        CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_RW + GipsLayer.Postfix_TEXT1, 5, false, 0, Resources.Layer_Kommentar_Text1, true);
        CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_RW + GipsLayer.Postfix_TEXT2, 5, false, 0, Resources.Layer_Kommentar_Text2, true);
        CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_RW + GipsLayer.Postfix_SOHLHOEHE, 5, false, 0, Resources.Layer_Kommentar_Sohlhoehe, true);
        CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_RW + GipsLayer.Postfix_ARROW, 5, false, 0, Resources.Layer_Kommentar_Gefaellepfeil, true);
        CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_RW + GipsLayer.Postfix_ARROW_FLOW, 5, false, 0, Resources.Layer_Kommentar_Fliessrichtungspfeil, true);
        CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_RW + GipsLayer.Postfix_PROFILE, 5, false, 70, Resources.Layer_Kommentar_Profil, true);
        CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_RW + GipsLayer.Postfix_INFO, 7, false, 70, Resources.Layer_Kommentar_Infobox, true);
      }
      else
      {
        CheckCreateLayer(objekttyp, listConfig, mainlayer, 5, false, 0, Resources.Layer_Kommentar_Hauptobjekt, true);
        CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_NAME, 5, false, 0, Resources.Layer_Kommentar_Name, true);
        CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_TEXT1, 5, false, 0, Resources.Layer_Kommentar_Text1, true);
        CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_TEXT2, 5, false, 0, Resources.Layer_Kommentar_Text2, true);
        CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_SOHLHOEHE, 5, false, 0, Resources.Layer_Kommentar_Sohlhoehe, true);
        CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_ARROW, 5, false, 0, Resources.Layer_Kommentar_Gefaellepfeil, true);
        CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_ARROW_FLOW, 5, false, 0, Resources.Layer_Kommentar_Fliessrichtungspfeil, true);
        CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_PROFILE, 5, false, 70, Resources.Layer_Kommentar_Profil, true);
        CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_INFO, 7, false, 70, Resources.Layer_Kommentar_Infobox, true);
      }
    }

    /// <summary>
    /// RWB layers: with mitTypen, seven subtype codes times four layers (main, name, text1,
    /// connection), 28 in all, named mainlayer + "_" + code + postfix. Otherwise four layers
    /// directly on mainlayer. All use StandardColor(RegenwasserbehandlungDO).
    /// </summary>
    private void CreateStandardLayer_RegenwasserbehandlungDO(Gips7Classes objekttyp, List<GipsLayerDO> listConfig, string mainlayer = null, bool mitTypen = true)
    {
      short color = StandardColor(objekttyp);
      if (mitTypen)
      {
        CheckCreateLayer(objekttyp, listConfig, mainlayer + "_" + GipsLayer.RWB_MRS, color, false, 0, Resources.Layer_Kommentar_Hauptobjekt, true);
        CheckCreateLayer(objekttyp, listConfig, mainlayer + "_" + GipsLayer.RWB_MRS + GipsLayer.Postfix_NAME, color, false, 0, Resources.Layer_Kommentar_Name, true);
        CheckCreateLayer(objekttyp, listConfig, mainlayer + "_" + GipsLayer.RWB_MRS + GipsLayer.Postfix_TEXT1, color, false, 0, Resources.Layer_Kommentar_Text1, true);
        CheckCreateLayer(objekttyp, listConfig, mainlayer + "_" + GipsLayer.RWB_MRS + GipsLayer.Postfix_CONN, color, false, 0, Resources.Layer_Kommentar_Connection, true);
        CheckCreateLayer(objekttyp, listConfig, mainlayer + "_" + GipsLayer.RWB_MULDE, color, false, 0, Resources.Layer_Kommentar_Hauptobjekt, true);
        CheckCreateLayer(objekttyp, listConfig, mainlayer + "_" + GipsLayer.RWB_MULDE + GipsLayer.Postfix_NAME, color, false, 0, Resources.Layer_Kommentar_Name, true);
        CheckCreateLayer(objekttyp, listConfig, mainlayer + "_" + GipsLayer.RWB_MULDE + GipsLayer.Postfix_TEXT1, color, false, 0, Resources.Layer_Kommentar_Text1, true);
        CheckCreateLayer(objekttyp, listConfig, mainlayer + "_" + GipsLayer.RWB_MULDE + GipsLayer.Postfix_CONN, color, false, 0, Resources.Layer_Kommentar_Connection, true);
        CheckCreateLayer(objekttyp, listConfig, mainlayer + "_" + GipsLayer.RWB_RIGOLE, color, false, 0, Resources.Layer_Kommentar_Hauptobjekt, true);
        CheckCreateLayer(objekttyp, listConfig, mainlayer + "_" + GipsLayer.RWB_RIGOLE + GipsLayer.Postfix_NAME, color, false, 0, Resources.Layer_Kommentar_Name, true);
        CheckCreateLayer(objekttyp, listConfig, mainlayer + "_" + GipsLayer.RWB_RIGOLE + GipsLayer.Postfix_TEXT1, color, false, 0, Resources.Layer_Kommentar_Text1, true);
        CheckCreateLayer(objekttyp, listConfig, mainlayer + "_" + GipsLayer.RWB_RIGOLE + GipsLayer.Postfix_CONN, color, false, 0, Resources.Layer_Kommentar_Connection, true);
        CheckCreateLayer(objekttyp, listConfig, mainlayer + "_" + GipsLayer.RWB_VB, color, false, 0, Resources.Layer_Kommentar_Hauptobjekt, true);
        CheckCreateLayer(objekttyp, listConfig, mainlayer + "_" + GipsLayer.RWB_VB + GipsLayer.Postfix_NAME, color, false, 0, Resources.Layer_Kommentar_Name, true);
        CheckCreateLayer(objekttyp, listConfig, mainlayer + "_" + GipsLayer.RWB_VB + GipsLayer.Postfix_TEXT1, color, false, 0, Resources.Layer_Kommentar_Text1, true);
        CheckCreateLayer(objekttyp, listConfig, mainlayer + "_" + GipsLayer.RWB_VB + GipsLayer.Postfix_CONN, color, false, 0, Resources.Layer_Kommentar_Connection, true);
        CheckCreateLayer(objekttyp, listConfig, mainlayer + "_" + GipsLayer.RWB_EINLB, color, false, 0, Resources.Layer_Kommentar_Hauptobjekt, true);
        CheckCreateLayer(objekttyp, listConfig, mainlayer + "_" + GipsLayer.RWB_EINLB + GipsLayer.Postfix_NAME, color, false, 0, Resources.Layer_Kommentar_Name, true);
        CheckCreateLayer(objekttyp, listConfig, mainlayer + "_" + GipsLayer.RWB_EINLB + GipsLayer.Postfix_TEXT1, color, false, 0, Resources.Layer_Kommentar_Text1, true);
        CheckCreateLayer(objekttyp, listConfig, mainlayer + "_" + GipsLayer.RWB_EINLB + GipsLayer.Postfix_CONN, color, false, 0, Resources.Layer_Kommentar_Connection, true);
        CheckCreateLayer(objekttyp, listConfig, mainlayer + "_" + GipsLayer.RWB_RET, color, false, 0, Resources.Layer_Kommentar_Hauptobjekt, true);
        CheckCreateLayer(objekttyp, listConfig, mainlayer + "_" + GipsLayer.RWB_RET + GipsLayer.Postfix_NAME, color, false, 0, Resources.Layer_Kommentar_Name, true);
        CheckCreateLayer(objekttyp, listConfig, mainlayer + "_" + GipsLayer.RWB_RET + GipsLayer.Postfix_TEXT1, color, false, 0, Resources.Layer_Kommentar_Text1, true);
        CheckCreateLayer(objekttyp, listConfig, mainlayer + "_" + GipsLayer.RWB_RET + GipsLayer.Postfix_CONN, color, false, 0, Resources.Layer_Kommentar_Connection, true);
        CheckCreateLayer(objekttyp, listConfig, mainlayer + "_" + GipsLayer.RWB_RWN, color, false, 0, Resources.Layer_Kommentar_Hauptobjekt, true);
        CheckCreateLayer(objekttyp, listConfig, mainlayer + "_" + GipsLayer.RWB_RWN + GipsLayer.Postfix_NAME, color, false, 0, Resources.Layer_Kommentar_Name, true);
        CheckCreateLayer(objekttyp, listConfig, mainlayer + "_" + GipsLayer.RWB_RWN + GipsLayer.Postfix_TEXT1, color, false, 0, Resources.Layer_Kommentar_Text1, true);
        CheckCreateLayer(objekttyp, listConfig, mainlayer + "_" + GipsLayer.RWB_RWN + GipsLayer.Postfix_CONN, color, false, 0, Resources.Layer_Kommentar_Connection, true);
      }
      else
      {
        CheckCreateLayer(objekttyp, listConfig, mainlayer, color, false, 0, Resources.Layer_Kommentar_Hauptobjekt, true);
        CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_NAME, color, false, 0, Resources.Layer_Kommentar_Name, true);
        CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_TEXT1, color, false, 0, Resources.Layer_Kommentar_Text1, true);
        CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_CONN, color, false, 0, Resources.Layer_Kommentar_Connection, true);
      }
    }

    /// <summary>
    /// Schacht layers: four per Kanalart, 12 in all, or four on the bare main layer. Every one uses
    /// StandardColor(SchachtDO), so unlike haltung layers the three Kanalarten share one colour.
    /// </summary>
    private void CreateStandardLayer_SchachtDO(Gips7Classes objekttyp, List<GipsLayerDO> listConfig, string mainlayer = null, bool withKanalart = true)
    {
      short color = StandardColor(objekttyp);

      if (withKanalart)
      {
        CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_MW, color, false, 0, Resources.Layer_Kommentar_Hauptobjekt, true);
        CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_MW + GipsLayer.Postfix_NAME, color, false, 0, Resources.Layer_Kommentar_Name, true);
        CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_MW + GipsLayer.Postfix_TEXT1, color, false, 0, Resources.Layer_Kommentar_Text1, true);
        CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_MW + GipsLayer.Postfix_TEXT2, color, false, 0, Resources.Layer_Kommentar_Text2, true);
        CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_SW, color, false, 0, Resources.Layer_Kommentar_Hauptobjekt, true);
        CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_SW + GipsLayer.Postfix_NAME, color, false, 0, Resources.Layer_Kommentar_Name, true);
        CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_SW + GipsLayer.Postfix_TEXT1, color, false, 0, Resources.Layer_Kommentar_Text1, true);
        CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_SW + GipsLayer.Postfix_TEXT2, color, false, 0, Resources.Layer_Kommentar_Text2, true);
        CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_RW, color, false, 0, Resources.Layer_Kommentar_Hauptobjekt, true);
        CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_RW + GipsLayer.Postfix_NAME, color, false, 0, Resources.Layer_Kommentar_Name, true);
        CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_RW + GipsLayer.Postfix_TEXT1, color, false, 0, Resources.Layer_Kommentar_Text1, true);
        CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_RW + GipsLayer.Postfix_TEXT2, color, false, 0, Resources.Layer_Kommentar_Text2, true);
      }
      else
      {
        CheckCreateLayer(objekttyp, listConfig, mainlayer, color, false, 0, Resources.Layer_Kommentar_Hauptobjekt, true);
        CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_NAME, color, false, 0, Resources.Layer_Kommentar_Name, true);
        CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_TEXT1, color, false, 0, Resources.Layer_Kommentar_Text1, true);
        CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_TEXT2, color, false, 0, Resources.Layer_Kommentar_Text2, true);
      }
    }

    /// <summary>
    /// erinstellt den Standard-Layer nur ohne Kanalart (für den Gips-KNOTEN und den Gips_WEHR)
    /// </summary>
    public void CreateLayerKanalartAgnostic(Gips7Classes objekttyp, string mainlayer = null)
    { 
      // Passing false gives a single set of layers on the main layer without the MW, SW and RW
      // suffixes. This matters only for SchachtDO, RohrDO and RegenwasserbehandlungDO, whose
      // builders branch on the flag.
      CreateStandardLayer(objekttyp, mainlayer, false);
    }

    /// <summary>
    /// Reads the stored layer list once and hands it to every CheckCreateLayer call, which compares
    /// by exact name. A null mainlayer becomes MainLayer(objekttyp). Area types and FlurstueckDO
    /// ignore mainlayer and use fixed names.
    /// </summary>
    public void CreateStandardLayer(Gips7Classes objekttyp,string mainlayer = null, bool withKanalart = true)
    {
      List<GipsLayerDO> listConfig = _projekt.Daten.GetList<GipsLayerDO>();
      if (mainlayer == null)
        mainlayer = MainLayer(objekttyp);
      
      short color = StandardColor(objekttyp);

      switch (objekttyp)
      {
        case Gips7Classes.RohrDO:
          #region Haltung | HALTUNG
          CreateStandardLayer_RohrDO(objekttyp, listConfig, mainlayer, withKanalart);
          break;
          #endregion

        case Gips7Classes.Freispiegelleitung:
        case Gips7Classes.Drosselleitung:
        case Gips7Classes.Pumpleitung:
          #region Leitung | LEITUNG
          CheckCreateLayer(objekttyp, listConfig, mainlayer, color, false, 0, Resources.Layer_Kommentar_Hauptobjekt, true);
          CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_NAME, color, false, 0, Resources.Layer_Kommentar_Name, true);
          CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_TEXT1, color, false, 0, Resources.Layer_Kommentar_Text1, true);
          break;
          #endregion
        case Gips7Classes.GSAuslass:
        case Gips7Classes.Sonderbauwerk:
          #region GSAuslass/Sonderbauwerk | GSAUSLASS | SONDERBAUWERK
          CheckCreateLayer(objekttyp, listConfig, mainlayer, color, false, 0, Resources.Layer_Kommentar_Hauptobjekt, true);
          CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_NAME, color, false, 0, Resources.Layer_Kommentar_Name, true);
          CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_TEXT1, color, false, 0, Resources.Layer_Kommentar_Text1, true);
          break;
          #endregion

        case Gips7Classes.D_Regler:
          #region D_Regler | D_REGLER
          CheckCreateLayer(objekttyp, listConfig, mainlayer, color, false, 0, Resources.Layer_Kommentar_Hauptobjekt, true);
          CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_NAME, color, false, 0, Resources.Layer_Kommentar_Name, true);
          CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_TEXT1, color, false, 0, Resources.Layer_Kommentar_Text1, true);
          break;
          #endregion
        case Gips7Classes.Tauchmotorpumpe:
          #region Tauchmotorpumpe | TAUCHMOTORPUMPE
          CheckCreateLayer(objekttyp, listConfig, mainlayer, color, false, 0, Resources.Layer_Kommentar_Hauptobjekt, true);
          CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_NAME, color, false, 0, Resources.Layer_Kommentar_Name, true);
          CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_TEXT1, color, false, 0, Resources.Layer_Kommentar_Text1, true);
          break;
          #endregion
        case Gips7Classes.SchachtDO:
          #region Schacht | SCHACHT
          CreateStandardLayer_SchachtDO(objekttyp, listConfig, mainlayer, withKanalart);
          break;
          #endregion
        case Gips7Classes.B_Knoten:
        case Gips7Classes.Becken:
        case Gips7Classes.Leitung:
          #region B_Knoten/Becken/Leitung | B_KNOTEN | BECKEN | LEITUNG
          CheckCreateLayer(objekttyp, listConfig, mainlayer, color, false, 0, Resources.Layer_Kommentar_Hauptobjekt, true);
          CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_NAME, color, false, 0, Resources.Layer_Kommentar_Name, true);
          CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_TEXT1, color, false, 0, Resources.Layer_Kommentar_Text1, true);
          break;
          #endregion
        case Gips7Classes.B_Bauwerk:
          #region B_Bauwerk | B_BAUWERK
          CheckCreateLayer(objekttyp, listConfig, mainlayer, color, false, 0, Resources.Layer_Kommentar_Hauptobjekt, true);
          CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_NAME, color, false, 0, Resources.Layer_Kommentar_Name, true);
          CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_TEXT1, color, false, 0, Resources.Layer_Kommentar_Text1, true);
          CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_CONN, color, false, 0, Resources.Layer_Kommentar_Connections, true);
          CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_POLY, color, false, 0, Resources.Layer_Kommentar_Polygon, true);
          break;
          #endregion
        case Gips7Classes.AuslassDO:
        case Gips7Classes.AussengebietDO:
          #region Aussengebiet/Auslass | AUSSENGEBIET | AUSLASS
          CheckCreateLayer(objekttyp, listConfig, mainlayer, color, false, 0, Resources.Layer_Kommentar_Hauptobjekt, true);
          break;
          #endregion
        case Gips7Classes.BauwerkDO:
          #region Bauwerk | BAUWERK
          CheckCreateLayer(objekttyp, listConfig, mainlayer, color, false, 0, Resources.Layer_Kommentar_Hauptobjekt, true);
          CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_NAME, color, false, 0, Resources.Layer_Kommentar_Name, true);
          CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_POLY, 240, false, 0, "Polygon", true);
          CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_TEXT1, color, false, 0, Resources.Layer_Kommentar_Text1, true);
          CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_CONN, color, false, 0, Resources.Layer_Kommentar_Connections, true);
          break;
          #endregion
        case Gips7Classes.Anschlusspunkt:
          #region Anschlusspunkt | ANSCHLUSSPUNKT
          CheckCreateLayer(objekttyp, listConfig, mainlayer, color, false, 0, Resources.Layer_Kommentar_Hauptobjekt, true);
          CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_NAME, color, false, 0, Resources.Layer_Kommentar_Name, true);
          CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_TEXT1, 7, false, 0, Resources.Layer_Kommentar_Text1, true);
          break;
          #endregion
        case Gips7Classes.GipsEinzugsflaecheDO:
          #region Einzugsflaeche | HALTUNGSFLAECHE | EINZUGSFLAECHE
          // An existing "GIPS_HALTUNGSFLAECHE" layer is tagged with the catchment type before the
          // checks. The three catchment groups use fixed names and fixed colours 104, 34 and 134,
          // with infobox layers always in colour 7.
          Evdania.Extran.Data.DataObjects.GipsLayerDO einzugslayer = listConfig.Find(ent => ent.Name == "GIPS_HALTUNGSFLAECHE");
          if (einzugslayer != null)
            einzugslayer.Objekttyp = Gips7Classes.GipsEinzugsflaecheDO;
          
          // Haltungsflächen
          CheckCreateLayer(objekttyp, listConfig, "GIPS_HALTUNGSFLAECHE", 104, false, 70, Resources.Einzugsflaeche_HF + " " + Resources.Layer_Kommentar_Hauptobjekt, true);
          CheckCreateLayer(objekttyp, listConfig, "GIPS_HALTUNGSFLAECHE" + GipsLayer.Postfix_CONN, 104, false, 0, Resources.Einzugsflaeche_HF + " " + Resources.Layer_Kommentar_Connection, true);
          CheckCreateLayer(objekttyp, listConfig, "GIPS_HALTUNGSFLAECHE" + GipsLayer.Postfix_INFO, 7, false, 70, Resources.Einzugsflaeche_HF + " " + Resources.Layer_Kommentar_Infobox, true);

          //anhängige Flächen
          CheckCreateLayer(objekttyp, listConfig, "GIPS_EINZUGSFLAECHE_TW", 34, false, 70, Resources.Einzugsflaeche_TwEF + " " + Resources.Layer_Kommentar_Hauptobjekt, true);
          CheckCreateLayer(objekttyp, listConfig, "GIPS_EINZUGSFLAECHE_TW" + GipsLayer.Postfix_CONN, 34, false, 0, Resources.Einzugsflaeche_TwEF + " " + Resources.Layer_Kommentar_Connection, true);
          CheckCreateLayer(objekttyp, listConfig, "GIPS_EINZUGSFLAECHE_TW" + GipsLayer.Postfix_INFO, 7, false, 70, Resources.Einzugsflaeche_TwEF + " " + Resources.Layer_Kommentar_Infobox, true);

          // RWB
          CheckCreateLayer(objekttyp, listConfig, "GIPS_EINZUGSFLAECHE", 134, false, 70, Resources.Einzugsflaeche_EF + " " + Resources.Layer_Kommentar_Hauptobjekt, true);
          CheckCreateLayer(objekttyp, listConfig, "GIPS_EINZUGSFLAECHE" + GipsLayer.Postfix_CONN, 134, false, 0, Resources.Einzugsflaeche_EF + " " + Resources.Layer_Kommentar_Connection, true);
          CheckCreateLayer(objekttyp, listConfig, "GIPS_EINZUGSFLAECHE" + GipsLayer.Postfix_INFO, 7, false, 70, Resources.Einzugsflaeche_EF + " " + Resources.Layer_Kommentar_Infobox, true);
          break;
          #endregion
        case Gips7Classes.RegenwasserbehandlungDO:
          #region Regenwasserbehandlung | RWB
          CreateStandardLayer_RegenwasserbehandlungDO(objekttyp, listConfig, mainlayer, withKanalart);
          break;
          #endregion
        case Gips7Classes.FlurstueckDO:
          #region Fläche | FLÄCHE
          CheckCreateLayer(objekttyp, listConfig, GipsLayer.StandardLayer_FlaecheBefGrad, color, false, 70, Resources.FlaecheBefGrad + " " + Resources.Layer_Kommentar_Hauptobjekt, true);
          CheckCreateLayer(objekttyp, listConfig, GipsLayer.StandardLayer_FlaecheBefGrad + GipsLayer.Postfix_CONN, color, false, 0, Resources.FlaecheBefGrad + " " + Resources.Layer_Kommentar_Connection, true);
          CheckCreateLayer(objekttyp, listConfig, GipsLayer.StandardLayer_FlaecheBefGrad + GipsLayer.Postfix_INFO, 7, false, 70, Resources.FlaecheBefGrad + " " + Resources.Layer_Kommentar_Infobox, true);
          CheckCreateLayer(objekttyp, listConfig, GipsLayer.StandardLayer_FlaecheFlurstueck, color, false, 70, Resources.FlaecheFlurstueck + " " + Resources.Layer_Kommentar_Hauptobjekt, true);
          CheckCreateLayer(objekttyp, listConfig, GipsLayer.StandardLayer_FlaecheFlurstueck + GipsLayer.Postfix_CONN, color, false, 0, Resources.FlaecheFlurstueck + " " + Resources.Layer_Kommentar_Connection, true);
          CheckCreateLayer(objekttyp, listConfig, GipsLayer.StandardLayer_FlaecheFlurstueck + GipsLayer.Postfix_INFO, 7, false, 70, Resources.FlaecheFlurstueck + " " + Resources.Layer_Kommentar_Infobox, true);
          break;
          #endregion
        case Gips7Classes.NotizDO:
          #region Notiz | NOTIZ
          CheckCreateLayer(objekttyp, listConfig, mainlayer, color, false, 0, Resources.Layer_Kommentar_Hauptobjekt, true);
          CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_NAME, color, false, 0, Resources.Layer_Kommentar_Name, true);
          CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_TEXT1, color, false, 0, Resources.Layer_Kommentar_Text1, true);
          // Done notes get their own three layers in fixed colour 8 beside the three open-note
          // layers. SetStandardNotiz and CreateStandardTextStyle use the same NOTIZ_ERLEDIGT
          // suffix.
          CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.NOTIZ_ERLEDIGT, 8, false, 0, Resources.Layer_Kommentar_Hauptobjekt, true);
          CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.NOTIZ_ERLEDIGT + GipsLayer.Postfix_NAME, 8, false, 0, Resources.Layer_Kommentar_Name, true);
          CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.NOTIZ_ERLEDIGT + GipsLayer.Postfix_TEXT1, 8, false, 0, Resources.Layer_Kommentar_Text1, true);
          break;
          #endregion
        // Pauschalflaeche gets a main, an info and a connection layer, and no name or text layers.
        // The info layer uses colour 7 and transparency 70.
        case Gips7Classes.PauschalflaecheDO:
          #region Pauschalflaeche | PAUSCHALFLAECHE
          CheckCreateLayer(objekttyp, listConfig, mainlayer, color, false, 0, Resources.Layer_Kommentar_Hauptobjekt, true);
          CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_INFO, 7, false, 70, Resources.Layer_Kommentar_Infobox, true);
          CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_CONN, color, false, 0, Resources.Layer_Kommentar_Connection, true);
          break;
          #endregion
        default:
          #region Fallback
          // Any type not listed gets main, name and text1 layers in its StandardColor.
          CheckCreateLayer(objekttyp, listConfig, mainlayer, color, false, 0, Resources.Layer_Kommentar_Hauptobjekt, true);
          CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_NAME, color, false, 0, Resources.Layer_Kommentar_Name, true);
          CheckCreateLayer(objekttyp, listConfig, mainlayer + GipsLayer.Postfix_TEXT1, color, false, 0, Resources.Layer_Kommentar_Text1, true);
          break;
          #endregion
      }      
    }

    /// <summary>
    /// hier als extra Methode, weil es auch von außerhalb aufgerufen wird (für LoadWizard)
    /// </summary>
    public void CheckCreateEinzugsflaechenlayer(string layer, List<GipsLayerDO> listConfig, short colIndex, short transparancy)
    {
      // Builds main, connection and info layers for a catchment layer name given by the caller.
      // Each comment starts with the layer name itself. CheckCreateLayer adds no type display name
      // for GipsEinzugsflaecheDO, so that text is kept as passed.
      CheckCreateLayer(Gips7Classes.GipsEinzugsflaecheDO, listConfig, layer, colIndex, false, transparancy, layer + " " + Resources.Layer_Kommentar_Hauptobjekt, true);
      CheckCreateLayer(Gips7Classes.GipsEinzugsflaecheDO, listConfig, layer + GipsLayer.Postfix_CONN, colIndex, false, 0, layer + GipsLayer.Postfix_CONN + " " + Resources.Layer_Kommentar_Connection, true);
      CheckCreateLayer(Gips7Classes.GipsEinzugsflaecheDO, listConfig, layer + GipsLayer.Postfix_INFO, colIndex, false, 70, layer + GipsLayer.Postfix_INFO + " " + Resources.Layer_Kommentar_Infobox, true);
    }

    /// <summary>
    /// Konfigurationsname basierend auf Standardschema zusammenstellen.
    /// </summary>
    public string ConfigName(EvdaniaObjektDO objekt)
    {
      // Returns "" when GipsNo does not map to a type. CheckKonfigrationName then writes that
      // empty name onto the object.
      Gips7Classes? objektTyp = GipsObjekttyp.ToGips7Classes(objekt.GipsNo);
      if (!objektTyp.HasValue)
        return "";

      if(objekt is RohrDO)
        return ConfigName(objektTyp.Value, ((RohrDO)objekt).Kanalart);
      if (objekt is SchachtDO)
        return ConfigName(objektTyp.Value, ((SchachtDO)objekt).Kanalart);
      FlurstueckDO flu = objekt as FlurstueckDO;
      if (flu != null)
        return ConfigName(objektTyp.Value, (int) flu.Typ);
      FlaecheDO flae = objekt as FlaecheDO;
      // Prefers the area's own Gips type and otherwise converts its Flaechentyp. The int overload
      // returns "" for subtypes it does not list, such as Keine.
      if (flae != null)
        return ConfigName(objektTyp.Value, (int) (flae.GetGipsFlaechentyp() ?? EinzelFlaechenManager.ToGipsFlaechentyp(flae.Flaechentyp)));
      GipsEinzugsflaecheDO einzugsflaeche = objekt as GipsEinzugsflaecheDO;

      if (einzugsflaeche != null)
      {
        // Has a side effect: an undefined catchment type is resolved with SetTyp on the object
        // before the name is built, so later reads see the set type.
        if (einzugsflaeche.Typ == EGipsEinzugsflaechenTyp.UNDEFINED)
          einzugsflaeche.SetTyp();
        return ConfigName(objektTyp.Value, (int)einzugsflaeche.Typ);
      }

      return ConfigName(objektTyp.Value);
    }

    public bool IsStandardConfigName(Gips7Classes objekttyp, string name)
    {
      // Exact, case-sensitive match against the cached name list for the type.
      return StandardConfigNames(objekttyp).Contains(name);
    }

    public bool IsGipsLayer(string name)
    {
      // True when a GipsLayerDO with this name is found. The predicate only rejects null entries.
      return _projekt.Daten.GetByNameCondition<GipsLayerDO>(name, delegate(GipsLayerDO ent) { return ent != null; }, false) != null;
    }

    /// <summary>
    /// RohrDO and SchachtDO get their three Kanalart names, RWB its seven subtype names, and any
    /// other type a one-entry list from the type-only ConfigName. So the subtype names used for
    /// area configurations are not in the list.
    /// </summary>
    private String[] StandardConfigNames(Gips7Classes objekttyp)
    {
      if (dictStandardKonfigNames.ContainsKey(objekttyp))
        return dictStandardKonfigNames[objekttyp];
      switch (objekttyp)
      {
        case Gips7Classes.RohrDO:
        case Gips7Classes.SchachtDO:
          dictStandardKonfigNames.Add(objekttyp,
                                      new[]{ConfigName(objekttyp, EKanalart.Mischwasser),
                                      ConfigName(objekttyp, EKanalart.Regenwasser), ConfigName(objekttyp, EKanalart.Schmutzwasser)});
          break;
        case Gips7Classes.RegenwasserbehandlungDO:
          dictStandardKonfigNames.Add(objekttyp,
                                      new[]{ConfigName(objekttyp, ERegenwasserbehandlungTyp.Becken),
                                      ConfigName(objekttyp, ERegenwasserbehandlungTyp.Droesselstrang),
                                      ConfigName(objekttyp, ERegenwasserbehandlungTyp.Bodenfilter),
                                      ConfigName(objekttyp, ERegenwasserbehandlungTyp.Einlaufbauwerk),
                                      ConfigName(objekttyp, ERegenwasserbehandlungTyp.Filtergraben),
                                      ConfigName(objekttyp, ERegenwasserbehandlungTyp.Filtermulde),
                                      ConfigName(objekttyp, ERegenwasserbehandlungTyp.Mulde),
          });
          break;
        default:
          dictStandardKonfigNames.Add(objekttyp, new[] { ConfigName(objekttyp) });
          break;
      }
      if (dictStandardKonfigNames.ContainsKey(objekttyp))
        return dictStandardKonfigNames[objekttyp];
      return new string[0];
    }

    /// <summary>
    /// Konfigurationsname basierend auf Standardschema zusammenstellen.
    /// </summary>
    public string ConfigName(Gips7Classes objekttyp, string prefix = null)
    {
      // A null prefix means "Std. ". Callers can pass another prefix to build names outside the
      // standard set.
      if (prefix == null)
        prefix = Prefix_StdKonfigName;
      if (objekttyp == Gips7Classes.GSAuslass)
        return prefix + "GSAuslass";
      if (objekttyp == Gips7Classes.FlurstueckDO)
        return prefix + "Flurst";
      if (objekttyp == Gips7Classes.PauschalflaecheDO)
        return prefix + "Pauschalflaeche";
      // Otherwise uses the type's display name with "-" and "/" removed. A type named "A-B/C"
      // gives "Std. ABC".
      return prefix + GipsProject.ObjektTypName(objekttyp).Replace("-", "").Replace("/", "");
    }

    public string ConfigName(Gips7Classes objekttyp, EKanalart kanalart, string prefix = null)
    {
      if (prefix == null)
        prefix = Prefix_StdKonfigName;
      if (objekttyp == Gips7Classes.GSAuslass)
        return prefix + " GSAuslass " + KanalartKuerzel(kanalart);
      // Adds a space and the Kanalart abbreviation from KanalartKuerzel to the cleaned type name.
      // The same format is used in CreateStandardConfigs and StandardConfigNames, so all three
      // must change together.
      return prefix + GipsProject.ObjektTypName(objekttyp).Replace("-", "").Replace("/", "") + " " + KanalartKuerzel(kanalart);
    }

    /// <summary>
    /// Open and done notes differ only by the trailing " Erledigt". Both start with the cleaned
    /// NotizDO type name.
    /// </summary>
    public string ConfigNameNotiz(bool erledigt, string prefix = null)
    {
      if (prefix == null)
        prefix = Prefix_StdKonfigName;
      if (erledigt)
        return prefix + GipsProject.ObjektTypName(Gips7Classes.NotizDO).Replace("-", "").Replace("/", "") + " Erledigt";
      return prefix + GipsProject.ObjektTypName(Gips7Classes.NotizDO).Replace("-", "").Replace("/", "");
    }

    /// <summary>
    /// Builds an area configuration name from a subtype number. Subtype names come from enum member
    /// names, so Flurstueck Befestigungsgrad gives "Std. Flurst_Befestigungsgrad". Any type or
    /// subtype not listed returns "", with no prefix.
    /// </summary>
    public string ConfigName(Gips7Classes objekttyp, int iFlaechenart, string prefix = null)
    {
      if (prefix == null)
        prefix = Prefix_StdKonfigName;
      string flaechenart = "";
      switch (objekttyp)
      {
        case Gips7Classes.FlaecheDO:
          switch (iFlaechenart)
          {
            case (int)EFlaechentyp.Gebaeudeflaeche:
              flaechenart = prefix + EFlaechentyp.Gebaeudeflaeche.ToString();
              break;
            case (int)EFlaechentyp.Strassenflaeche:
              flaechenart = prefix + EFlaechentyp.Strassenflaeche.ToString();
              break;
            case (int)EFlaechentyp.Gewaesserflaeche:
              flaechenart = prefix + EFlaechentyp.Gewaesserflaeche.ToString();
              break;
            case (int)EFlaechentyp.Gruenflaeche:
              flaechenart = prefix + EFlaechentyp.Gruenflaeche.ToString();
              break;
            case (int)EFlaechentyp.OhneGeometrie:
              flaechenart = prefix + EFlaechentyp.OhneGeometrie.ToString();
              break;
          }
          break;
        case Gips7Classes.FlurstueckDO:
          switch (iFlaechenart)
          {
            case (int)EFlurstueckTyp.Einzelflaechen:
              flaechenart = prefix + "Flurst_" + EFlurstueckTyp.Einzelflaechen;
              break;
            case (int)EFlurstueckTyp.Befestigungsgrad:
              flaechenart = prefix + "Flurst_" + EFlurstueckTyp.Befestigungsgrad;
              break;
          }
          break;
        case Gips7Classes.GipsEinzugsflaecheDO:
          switch (iFlaechenart)
          {
            case (int)EGipsEinzugsflaechenTyp.HF:
              flaechenart = prefix + "Haltungsflaeche";
              break;
            case (int)EGipsEinzugsflaechenTyp.TwEF:
              flaechenart = prefix + "TW Einzugsflaeche";
              break;
            case (int)EGipsEinzugsflaechenTyp.EF:
              flaechenart = prefix + "Einzugsflaeche";
              break;
          }
          break;
        // Pauschalflaeche ignores iFlaechenart, so calling it with Keine gives "Std.
        // Pauschalflaeche", the same name as the type-only overload.
        case Gips7Classes.PauschalflaecheDO:
          flaechenart = prefix + "Pauschalflaeche";
          break;
      }
      return flaechenart;
    }

    public string ConfigName(Gips7Classes objekttyp, ERegenwasserbehandlungTyp typ, string prefix = null)
    {
      if (prefix == null)
        prefix = Prefix_StdKonfigName;
      // RWB uses the short name "RWB", and other types their cleaned display name. Becken gives
      // "Std. RWB_Becken".
      string typName = objekttyp == Gips7Classes.RegenwasserbehandlungDO ? "RWB" : GipsProject.ObjektTypName(objekttyp).Replace("-", "").Replace("/", "");
      return prefix + typName + "_" + typ;
    }

    public string KanalartKuerzel(EKanalart art)
    {
      // Any value other than the three listed maps to the Mischwasser abbreviation, so such
      // configurations share the MW names.
      switch (art)
      {
        case EKanalart.Mischwasser:
          return GipsLayer.Kanalart_MW;

        case EKanalart.Regenwasser:
          return GipsLayer.Kanalart_RW;

        case EKanalart.Schmutzwasser:
          return GipsLayer.Kanalart_SW;
        default:
          return GipsLayer.Kanalart_MW;
      }
    }

    /// <summary>
    /// Hauptlayer anhand des Objekttypens berechnen
    /// </summary>
    /// <returns></returns>
    public string MainLayer(Gips7Classes objekttyp, string objekttypNameOverride = null)
    {
      // With an override, the type is ignored. Spaces become underscores and the result is
      // upper-cased, prefix included, so "Mein Typ" gives Praefix_GIPS plus "MEIN_TYP".
      if (objekttypNameOverride != null)
        return (GipsLayer.Praefix_GIPS + objekttypNameOverride).Replace(" ", "_").ToUpper().Trim();

      // 8.72:  wir brauchen diese Auflistung nur in ganz wenigen Ausnahmefällen  #19548
      string ext;
      // Listed types use fixed layer stems that do not follow their display names. All other types
      // use the cleaned display name.
      switch (objekttyp)
      {
        case Gips7Classes.GSAuslass:
          ext = "GSAUSLASS";
          break;
        case Gips7Classes.AussengebietDO:
          ext = "AUSSENGEBIET";
          break;
        case Gips7Classes.Anschlusspunkt://alte Layer-Namen per Hardcodierung für GIPS-APs
          ext = "ANSCHLUSSPUNKT";
          break;
        case Gips7Classes.BauwerkDO:
          ext = "BAUWERK";
          break;
        case Gips7Classes.Leitung:
          ext = "LEITUNG";
          break;
        case Gips7Classes.B_Bauwerk:
          ext = "B_BAUWERK";
          break;
        case Gips7Classes.GipsEinzugsflaecheDO:
          ext = "EINZUGSFLAECHE";
          break;
        case Gips7Classes.VersickerungselementDO:
          ext = "VERSICKERUNGSEL";
          break;
        case Gips7Classes.RegenwasserbehandlungDO:
          ext = "RWB";
          break;
        case Gips7Classes.FlurstueckDO:
          ext = "F_FLURSTUECK";
          break;
        case Gips7Classes.FlaecheDO:
          ext = "FLAECHE";
          break;
        case Gips7Classes.PauschalflaecheDO:
          ext = "PAUSCHALFLAECHE";
          break;

        default:
          ext = GipsProject.ObjektTypName(objekttyp).Replace("-", "").Replace("/", "").ToUpper();
          break;
      }
      return (GipsLayer.Praefix_GIPS + ext).Replace(" ", "_").ToUpper().Trim();
    }

    /// <summary>
    /// Hauptlayer anhand des Objekttypens und der Kanalart berechnen
    /// </summary>
    /// <returns></returns>
    public string MainLayer(Gips7Classes objekttyp, EKanalart kanalart, string objekttypNameOverride = null)
    {
      // Same rules as the type-only overload, plus "_" and the Kanalart abbreviation.
      // Anschlusspunkt uses the stem "ISYBAU_AP" here, not "ANSCHLUSSPUNKT".
      if (objekttypNameOverride != null)
        return (GipsLayer.Praefix_GIPS + objekttypNameOverride + "_" + KanalartKuerzel(kanalart)).Replace(" ", "_").ToUpper().Trim();

      // 8.72:  wir brauchen diese Auflistung nur in ganz wenigen Ausnahmefällen  #19548
      string ext;
      if (objekttyp == Gips7Classes.GSAuslass)
        ext = "GSAUSLASS";
      else if (objekttyp == Gips7Classes.AussengebietDO)
        ext = "AUSSENGEBIET";
      else if (objekttyp == Gips7Classes.Anschlusspunkt)
        ext = "ISYBAU_AP";
      else
        ext = GipsProject.ObjektTypName(objekttyp).Replace("-", "").Replace("/", "");
      return (GipsLayer.Praefix_GIPS + ext + "_" + KanalartKuerzel(kanalart)).Replace(" ", "_").ToUpper().Trim();
    }

    /// <summary>
    /// Ensures exactly one stored layer with this name. Two or more are all deleted and replaced by
    /// a fresh layer that is always switched on. A single match keeps its stored colour,
    /// transparency and comment and only gets its drawing layer, display text and type refreshed.
    /// No match creates a new layer with the given values.
    /// </summary>
    private void CheckCreateLayer(Gips7Classes objekttyp, List<GipsLayerDO> liste, string name, short colorIndex, bool createOnDemand, short transparency, string kommentar, bool onOff = true)
    {
      // A null list leaves found and foundOne null, so the layer is always created.
      List<GipsLayerDO> found = liste?.FindAll(ent => ent.Name == name);

      // update kommentar
      switch (objekttyp)
      {
        case Gips7Classes.GipsEinzugsflaecheDO:
        case Gips7Classes.FlurstueckDO:
        case Gips7Classes.FlaecheDO:
          break;
        default:
          // Layer comments get the type's display name in front, except for area types, whose
          // callers already pass a full text.
          kommentar = GipsProject.ObjektTypDisplayName(objekttyp) + " " + kommentar;
          break;
      }

      
      if (found?.Count > 1)
      { // delete all duplicates
        found.ForEach(ent => { ent.EvdaniaSystem.Delete(ent); });
        CreateLayer(objekttyp, name, colorIndex, createOnDemand, transparency, kommentar, true);
      }
      else
      {
        GipsLayerDO foundOne = liste?.Find(ent => ent.Name == name);
        if (foundOne != null)
        {
          if (!createOnDemand)
            _projekt.Netz.CreateLayer(foundOne);
          // An existing layer with empty display text takes its stored Kommentar, not the new
          // comment built above.
          if (string.IsNullOrEmpty(foundOne.DisplayText))
            foundOne.DisplayText = foundOne.Kommentar;
          foundOne.Objekttyp = objekttyp;
        }
        else CreateLayer(objekttyp, name, colorIndex, createOnDemand, transparency, kommentar, onOff);
      }
    }

    /// <summary>
    /// Creates and stores a new layer whose comment and display text are the same text. A null
    /// objekttyp leaves the layer's own default type. The drawing layer is created only when
    /// createOnDemand is false, and Validate runs last.
    /// </summary>
    public GipsLayerDO CreateLayer(Gips7Classes? objekttyp, string name, short colorIndex, bool createOnDemand, short transparency, string kommentar, bool onOff = true)
    {
      GipsLayerDO result = new GipsLayerDO(_projekt.Daten, name, colorIndex, createOnDemand, null, transparency, onOff);
      result.Kommentar = kommentar;
      result.DisplayText = kommentar;

      if (objekttyp.HasValue)
        result.Objekttyp = objekttyp.Value;

      _projekt.Daten.AddNew(result);
      if (!createOnDemand)
        _projekt.Netz.CreateLayer(result);

      result.Validate();
      return result;
    }

    /// <summary>
    /// Erzeugt eine neue GipsObjectConfiguration. Verwendung dieser Methode aus externen Funktionen, z.B. Map2Iso
    /// </summary>
    public void CreateKonfigBasedOnStandard<T>(Gips7Classes objekttyp, string name) where T : GipsObjectConfigurationDO
    {
      // A stored configuration with this name is reused and registered under it. Otherwise a new
      // one is built from the type's standard settings.
      CreateStandardConfig<T>(objekttyp, name);
    }

    public void CreateKonfigBasedOnStandard<T>(Gips7Classes objekttyp, EKanalart kanalart, string name) where T : GipsObjectConfigurationDO
    {
      CreateStandardConfig<T>(objekttyp, kanalart, name);
    }

    /// <summary>
    /// Allgemeine Methode zur Erstellung von Standard GipsObjectConfigurationen
    /// </summary>
    private void CreateStandardConfig<GipsObjectConfiguration>(Gips7Classes objekttyp, string suggestedName=null) where GipsObjectConfiguration : GipsObjectConfigurationDO
    {
      // Without a suggested name, the standard name for the type is used, which must match what
      // GetStandardConfig(objekttyp) looks up.
      string name = "";
      if (suggestedName != null)
        name = suggestedName;
      else
        name = ConfigName(objekttyp);
      List<GipsObjectConfiguration> konfigs = _projekt.Daten.GetList<GipsObjectConfiguration>(elem => elem.Name == name);
      // amount keeps the count from before the duplicate check; a wrong-typed single match that
      // has been deleted sets it to 0 so a new config is built.
      int amount = konfigs.Count;
      if (konfigs.Count == 1)
      { // if one but not correct remove and continue for creation
        GipsObjectConfigurationDO elemWithoutCorrectType = konfigs[0];
        if (elemWithoutCorrectType.Objekttyp != objekttyp)
        {
          konfigs.Remove((GipsObjectConfiguration)elemWithoutCorrectType);
          elemWithoutCorrectType.EvdaniaSystem.Delete(elemWithoutCorrectType);
          amount = 0;
        }
      }
      if (konfigs.Count > 1) { // duplett marker for CreateNew
        konfigs.ForEach(ent => { ent.EvdaniaSystem.Delete(ent); });
        amount = 0;
      }
      if (amount == 0)
      {
        // T needs a public parameterless constructor for Activator. The record is added to the
        // store before Objekttyp and Name are set.
        GipsObjectConfiguration result = Activator.CreateInstance<GipsObjectConfiguration>();
        _projekt.Daten.AddNew(result);

        result.Objekttyp = objekttyp;
        result.Name = name;

        MapObjectConfig newConfig = null;        
        // Only point and line types get a MapObjectConfig to fill in defaults through SetStandard.
        if (GipsObjekttyp.IsPoint(objekttyp))
          newConfig = new MapPointConfig(result as IGipsPointConfiguration);
        else if (GipsObjekttyp.IsLine(objekttyp))
          newConfig = new MapLineConfig(result as IGipsLineConfiguration);

        if (newConfig == null)
          return;

        newConfig.SetStandard(this, objekttyp);

        // insert or update Dictionary
        if (standardConfigDict.ContainsKey(name)) standardConfigDict.Remove(name);
        standardConfigDict.Add(name, result);

        result.Validate();
      }
      else
      {
        if (standardConfigDict.ContainsKey(name)) standardConfigDict.Remove(name);
        standardConfigDict.Add(name, konfigs[0]);
      }
    }

    /// <summary>
    /// Allgemeine Methode zur Erstellung von Standard GipsObjectConfigurationen
    /// </summary>
    private void CreateStandardConfig<GipsObjectConfiguration>(Gips7Classes objekttyp, EKanalart kanalart, string suggestedName=null) where GipsObjectConfiguration : GipsObjectConfigurationDO
    {
      // Unlike the type-only overload, a single match is reused even if its Objekttyp differs.
      string name = "";
      if (suggestedName != null)
        name = suggestedName;
      else
        name = ConfigName(objekttyp, kanalart);

      List<GipsObjectConfiguration> konfigs = _projekt.Daten.GetList<GipsObjectConfiguration>(elem => elem.Name == name);
      int amount = konfigs.Count;
      if (konfigs.Count > 1) { // duplett marker for CreateNew
        konfigs.ForEach(ent => { ent.EvdaniaSystem.Delete(ent); });
        amount = 0;
      }

      if (amount == 0)
      {
        GipsObjectConfiguration result = Activator.CreateInstance<GipsObjectConfiguration>();
        _projekt.Daten.AddNew(result);

        result.Objekttyp = objekttyp;
        result.Name = name;
        
        MapObjectConfig newConfig = null;
        if (GipsObjekttyp.IsPoint(objekttyp))
          newConfig = new MapPointConfig(result as IGipsPointConfiguration);
        else if (GipsObjekttyp.IsLine(objekttyp))
          newConfig = new MapLineConfig(result as IGipsLineConfiguration);
        
        if (newConfig == null)
          return;

        newConfig.SetStandard(this, objekttyp, kanalart);

        // insert or update Dictionary
        if (standardConfigDict.ContainsKey(name)) standardConfigDict.Remove(name);
        standardConfigDict.Add(name, result);

        result.Validate();
      }
      else
      {
        GipsObjectConfiguration result = konfigs[0];
        if (standardConfigDict.ContainsKey(name)) standardConfigDict.Remove(name);
        standardConfigDict.Add(name, konfigs[0]);

        // Haltungskonfigurationen ohne Profil updaten
        if(objekttyp == Gips7Classes.RohrDO && result is GipsLineConfigurationDO)
        {
          GipsLineConfigurationDO line = result as GipsLineConfigurationDO;
          if (!line.ListLabelConfigurationDO.Where(ent => ent.ContentType == "sohlhoehen").Any() &&
            !string.IsNullOrWhiteSpace(line.LayerSohlhoehe))
          {
            MapLineConfig.SetSohlhoehenLabel(line, line.Layer, new GipsLabelConfigurationDO());
          }


          if ((result as GipsLineConfigurationDO).ProfilColorIndex == 0)
            (result as GipsLineConfigurationDO).ProfilColorIndex = 256;
        }
      }
    }

    /// <summary>
    /// Allgemeine Methode zur Erstellung von Standard GipsObjectConfigurationen
    /// </summary>
    private void CreateStandardConfig<GipsPointConfiguration>(Gips7Classes objekttyp, ERegenwasserbehandlungTyp typ, string suggestedName = null)
    {
      // Always looks up and builds GipsPointConfigurationDO records, and fills them with
      // SetStandardRegenwasserbehandlung for the subtype on MainLayer(objekttyp).
      string name = "";
      if (suggestedName != null)
        name = suggestedName;
      else
        name = ConfigName(objekttyp, typ);
      List<GipsPointConfigurationDO> konfigs = _projekt.Daten.GetList<GipsPointConfigurationDO>(elem => elem.Name == name);
      int amount = konfigs.Count;
      if (konfigs.Count > 1)
      { // duplett marker for CreateNew
        konfigs.ForEach(ent => { ent.EvdaniaSystem.Delete(ent); });
        amount = 0;
      }
      if (amount == 0)
      {
        GipsPointConfigurationDO result = new GipsPointConfigurationDO();
        _projekt.Daten.AddNew(result);

        result.Objekttyp = objekttyp;
        result.Name = name;

        MapPointConfig newConfig = new MapPointConfig(result);
        if (newConfig == null)
          return;

        newConfig.SetStandardRegenwasserbehandlung(MainLayer(objekttyp), typ);

        // insert or update Dictionary
        if (standardConfigDict.ContainsKey(name)) standardConfigDict.Remove(name);
        standardConfigDict.Add(name, result);

        result.Validate();
      }
      else
      {
        GipsPointConfigurationDO result = konfigs[0];
        if (standardConfigDict.ContainsKey(name)) standardConfigDict.Remove(name);
        standardConfigDict.Add(name, konfigs[0]);
      }
    }

    /// <summary>
    /// Returns the enum member name for the three area classes and "" for any other class.
    /// </summary>
    private string GetFlaechentypText(Gips7Classes objektklasse, int flaechentyp) {
      switch (objektklasse)
      {
        case Gips7Classes.FlaecheDO:
          return ((EFlaechentyp) flaechentyp).ToString();
        case Gips7Classes.FlurstueckDO:
          return ((EFlurstueckTyp) flaechentyp).ToString();
        case Gips7Classes.GipsEinzugsflaecheDO:
          return ((EGipsEinzugsflaechenTyp)flaechentyp).ToString();
      }
      return "";
    }

    /// <summary>
    /// Allgemeine Methode zur Erstellung von Standard GipsObjectConfigurationen
    /// </summary>
    private void CreateStandardConfig<GipsAreaConfiguration>(Gips7Classes objektklasse, int flaechentyp)
    {
      // The name comes from the int ConfigName overload, so an unlisted subtype gives "". A stored
      // configuration with an empty name would then be reused or created under "".
      string flaechentypText = GetFlaechentypText(objektklasse, flaechentyp);
      string name = ConfigName(objektklasse, flaechentyp);
      List<GipsAreaConfigurationDO> konfigs = _projekt.Daten.GetList<GipsAreaConfigurationDO>(elem => elem.Name == name);
      int amount = konfigs.Count;
      if (konfigs.Count > 1)
      { // duplett marker for CreateNew
        konfigs.ForEach(ent => { ent.EvdaniaSystem.Delete(ent); });
        amount = 0;
      }
      if (amount == 0)
      {
        GipsAreaConfigurationDO result = new GipsAreaConfigurationDO();
        _projekt.Daten.AddNew(result);
        result.Name = name;
        result.Objekttyp = objektklasse;

        MapAreaConfig newConfig = new MapAreaConfig(result);
        if (newConfig == null)
          return;

        // Each area class gets its own default setup. Other classes get a stored configuration
        // with only Name and Objekttyp set.
        switch (objektklasse)
        {
          case Gips7Classes.FlaecheDO:
            newConfig.SetStandardFlaecheDO(this, (EFlaechentyp)flaechentyp);
            break;
          case Gips7Classes.FlurstueckDO:
            newConfig.SetStandardFlurstueckDO(this, (EFlurstueckTyp)flaechentyp);
            break;
          case Gips7Classes.GipsEinzugsflaecheDO:
            newConfig.SetStandardGipsEinzugsflaecheDO(this, (EGipsEinzugsflaechenTyp)flaechentyp);
            break;
          case Gips7Classes.PauschalflaecheDO:
            newConfig.SetStandardPauschalflaecheDO(this);
            break;
        }

        // insert or update Dictionary
        if (standardConfigDict.ContainsKey(name)) standardConfigDict.Remove(name);
        standardConfigDict.Add(name, result);

        result.Validate();
      }
      else
      {
        GipsAreaConfigurationDO result = konfigs[0];
        if (standardConfigDict.ContainsKey(name)) standardConfigDict.Remove(name);
        standardConfigDict.Add(name, konfigs[0]);
      }
    }

    /// <summary>
    /// Allgemeine Methode zur Erstellung von Standard GipsObjectConfigurationen
    /// </summary>
    private void CreateStandardConfigNotiz(Gips7Classes objekttyp, bool erledigt, String name = null)
    {
      // An empty or null name becomes the standard note name for the done flag.
      if (string.IsNullOrEmpty(name))
        name = ConfigNameNotiz(erledigt);
      string mainLayer = MainLayer(objekttyp);
      
      List<GipsPointConfigurationDO> konfigs = _projekt.Daten.GetList<GipsPointConfigurationDO>(elem => elem.Name == name);
      int amount = konfigs.Count;
      if(konfigs.Count > 1) {
        konfigs.ForEach(ent => { ent.EvdaniaSystem.Delete(ent); });
        amount = 0;
      }
      if (amount == 0)
      {
        GipsPointConfigurationDO result = new GipsPointConfigurationDO();
        _projekt.Daten.AddNew(result);
        result.Name = name;
        result.Objekttyp = objekttyp;

        MapPointConfig newConfig = new MapPointConfig(result);
        if (newConfig == null)
          return;

        // The done flag selects the NOTIZ_ERLEDIGT layers and settings that SetStandardNotiz
        // applies on the note main layer.
        newConfig.SetStandardNotiz(mainLayer, erledigt);

        // insert or update Dictionary
        if (standardConfigDict.ContainsKey(name)) standardConfigDict.Remove(name);
        standardConfigDict.Add(name, result);

        result.Validate();
      }
      else
      {
        GipsPointConfigurationDO result = konfigs[0];        
        if (standardConfigDict.ContainsKey(name)) standardConfigDict.Remove(name);
        standardConfigDict.Add(name, konfigs[0]);
      }
    }

    #endregion

    /// <summary>
    /// Only an object whose configuration name starts with "Std." is changed. If that name differs
    /// from the one computed now, for example after a Kanalart change from MW to RW, the object
    /// gets the new standard name. Custom names and null stay.
    /// </summary>
    public void CheckKonfigrationName(EvdaniaObjektDO evdaniaObjekt)
    {
      if (evdaniaObjekt.Konfiguration != null)
      {
        string stdKonfigName = ConfigName(evdaniaObjekt);
        if (evdaniaObjekt.Konfiguration.StartsWith(Prefix_StdKonfigName.TrimEnd())
          && evdaniaObjekt.Konfiguration != stdKonfigName)
          evdaniaObjekt.Konfiguration = stdKonfigName;
      }
    }

    /// <summary>
    /// Config aktualisieren
    /// </summary>
    public void UpdateConfigs()
    {
      // Runs the two ConfigurationUpdater steps in a fixed order on the project data and network.
      // The second may depend on the first.
      ConfigurationUpdater.UpdateConfiguration851(_projekt.Daten, _projekt.Netz);
      ConfigurationUpdater.UpdateConfiguration871(_projekt.Daten, _projekt.Netz);
    }


    /// <summary>
    /// Config aktualisieren
    /// </summary>
    /// <param name="lastOpenedGipsVersion"></param>
    public void UpdateConfigs(int? lastOpenedGipsVersion)
    {
      // Same two steps, with the last opened version passed on to each updater.
      ConfigurationUpdater.UpdateConfiguration851(_projekt.Daten, _projekt.Netz, lastOpenedGipsVersion);
      ConfigurationUpdater.UpdateConfiguration871(_projekt.Daten, _projekt.Netz, lastOpenedGipsVersion);
    }

    /// <summary>
    /// Erstellt einen Kopie zu einem vorhandenen Layer (ohne id).
    /// die MW-SW-RW-Enums werden vom vorhandenen Layer übernommen.
    /// </summary>
    private GipsLayerDO CreateLayerCopy(GipsLayerDO vorlage, string neuerName)
    {
      // A null template gives null, so copied configurations keep a null reference where the
      // template had none.
      if (vorlage == null) 
        return null;
      // The copy gets the new name and its drawing layer is created in the network right away. The
      // caller gets the copy object.
      GipsLayerDO copy = vorlage.Copy("GipsLayerDO") as GipsLayerDO;
      copy.Name = neuerName;
      _projekt.Netz.CreateLayer(copy);
      return copy;
    }

    /// <summary>
    /// Erzeugt eine Kopie der übergebenen GipsPointConfigurationDO (ohne id)
    /// </summary>
    public GipsPointConfigurationDO CreateKonfigCopy(GipsPointConfigurationDO template, Gips7Classes newKonfigElemClass, string name, string mainLayer)
    {
      // Copies the template, renames and retypes it, and gives the main layer and the name, label1
      // and label2 labels copied layers named after mainLayer plus their postfix. Labels of other
      // content types keep the layer reference they got from Copy.
      GipsPointConfigurationDO copy = template.Copy("GipsPointConfigurationDO") as GipsPointConfigurationDO;
      copy.Name = name;
      copy.Objekttyp = newKonfigElemClass;
      copy.LayerRef = CreateLayerCopy(template.LayerRef, mainLayer);
      foreach (GipsLabelConfigurationDO labelConfig in copy.ListLabelConfigurationDO)
      {
        switch (labelConfig.ContentType)
        {
          case "name":
            labelConfig.LayerRef = CreateLayerCopy(labelConfig.LayerRef, mainLayer + GipsLayer.Postfix_NAME);
            break;
          case "label1":
            labelConfig.LayerRef = CreateLayerCopy(labelConfig.LayerRef, mainLayer + GipsLayer.Postfix_TEXT1);
            break;
          case "label2":
            labelConfig.LayerRef = CreateLayerCopy(labelConfig.LayerRef, mainLayer + GipsLayer.Postfix_TEXT2);
            break;
        }
      }
      copy.SetListLabelConfiguration();
      return copy;
    }

    /// <summary>
    /// Erzeugt eine Kopie der übergebenen GipsLineConfigurationDO (ohne id)
    /// </summary>
    public GipsLineConfigurationDO CreateKonfigCopy(GipsLineConfigurationDO template, Gips7Classes newKonfigElemClass, string name, string mainLayer)
    {
      // Same as the point version. For RohrDO it also copies the flow arrow, slope arrow and
      // profile layers, and sohlhoehen, profil and Infobox labels get copied layers too.
      // SetListLabelConfiguration runs last so the label list matches the changed label objects.
      GipsLineConfigurationDO copy = template.Copy("GipsLineConfigurationDO") as GipsLineConfigurationDO;
      copy.Name = name;
      copy.Objekttyp = newKonfigElemClass;
      copy.LayerRef = CreateLayerCopy(template.LayerRef, mainLayer);
      if (newKonfigElemClass == Gips7Classes.RohrDO)
      {
        copy.LayerFlowDirectionArrowRef = CreateLayerCopy(template.LayerFlowDirectionArrowRef, mainLayer+ GipsLayer.Postfix_ARROW_FLOW);
        copy.LayerInclineArrowRef = CreateLayerCopy(template.LayerInclineArrowRef, mainLayer + GipsLayer.Postfix_ARROW);
        copy.LayerProfilRef = CreateLayerCopy(template.LayerProfilRef, mainLayer + GipsLayer.Postfix_PROFILE);
      }
      foreach (GipsLabelConfigurationDO labelConfig in copy.ListLabelConfigurationDO)
      {
        switch (labelConfig.ContentType)
        {
          case "name":
            labelConfig.LayerRef = CreateLayerCopy(labelConfig.LayerRef, mainLayer + GipsLayer.Postfix_NAME);
            break;
          case "label1":
            labelConfig.LayerRef = CreateLayerCopy(labelConfig.LayerRef, mainLayer + GipsLayer.Postfix_TEXT1);
            break;
          case "label2":
            labelConfig.LayerRef = CreateLayerCopy(labelConfig.LayerRef, mainLayer + GipsLayer.Postfix_TEXT2);
            break;
          case "sohlhoehen":
            labelConfig.LayerRef = CreateLayerCopy(labelConfig.LayerRef, mainLayer + GipsLayer.Postfix_SOHLHOEHE);
            break;
          case "profil":
            labelConfig.LayerRef = CreateLayerCopy(labelConfig.LayerRef, mainLayer + GipsLayer.Postfix_PROFILE);
            break;
          case "Infobox":
            labelConfig.LayerRef = CreateLayerCopy(labelConfig.LayerRef, mainLayer + GipsLayer.Postfix_INFO);
            break;
        }
      }
      copy.SetListLabelConfiguration();
      return copy;
    }



  }
}
