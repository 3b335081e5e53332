/*
 * Keeps assignment lines (Zuordnungslinie) in step with the model that a layer manager holds. Each
 * line runs from a source to the object it drains to: a Flaeche goes to its Regenwasserbehandlung,
 * or to its Haltung when it has none; a Regenwasserbehandlung goes to its Haltung; an Aussengebiet
 * goes to its Schacht. GenerateAll builds every line, then hooks PropertyChanged on each entity
 * and the system's add and delete events. All methods share two indexes: one line per source id,
 * and per target id the set of lines ending there. Each change either refreshes a line in place,
 * moves it to a new target, or deletes and rebuilds it from its source.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DotSpatial.Data;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gis.Interfaces;

namespace Evdania.Gis.Editor.Zuordnungslinien
{
  internal class ZuordnungslinienGenerator
  {
    private readonly EditorLayerManager m_layerManager;
    /// <summary>
    /// One line per source id; Dictionary.Add throws if the source already has a line, so every
    /// rebuild deletes the old entry first, as UpdateForSource does.
    /// </summary>
    private Dictionary<int, Zuordnungslinie> m_zuordnungslinieBySourceId;
    /// <summary>
    /// Reverse index from a target id to all lines ending there, so a change on a Haltung,
    /// Regenwasserbehandlung or deleted target can reach every affected line without scanning the
    /// source map.
    /// </summary>
    private Dictionary<int, HashSet<Zuordnungslinie>> m_zuordnungslinieByTargetId;
    /// <summary>
    /// Flaeche property names that can affect a line; FlaecheOnPropertyChanged ignores every other
    /// name.
    /// </summary>
    private readonly HashSet<string> m_flaecheProperties = new HashSet<string>{ "Geometry"
      , "Haltung"
      , "HaltungRef"
      , "Regenwasserbehandlung"
      , "RegenwasserbehandlungRef"
      , "Flaechentyp"
      , "Parametersatz"
      , "Name"
      , "undefinedReference"};
    /// <summary>
    /// Maps a Flaeche property to the line property that mirrors it, so a rename only raises a
    /// notification on the existing line instead of rebuilding it.
    /// </summary>
    private readonly Dictionary<string, string> m_flaechePropertyMapping = new Dictionary<string, string>
                                                                           {{"Name", "NameStartpunkt"}
                                                                            ,{"Flaechentyp", "FlaechenTyp"}
                                                                            ,{"Parametersatz", "Abflussparameter"}};
    /// <summary>
    /// Regenwasserbehandlung property names that matter, both for its own line to a Haltung and for
    /// lines that end at it.
    /// </summary>
    private readonly HashSet<string> m_regenwasserBehandlungProperties = new HashSet<string> { "Geometry"
                                                                                               , "Haltung"
                                                                                               , "Name"
                                                                                               , "undefinedReference"};
    /// <summary>
    /// A Haltung is only ever a target, so only its name and geometry matter.
    /// </summary>
    private readonly HashSet<string> m_haltungProperties = new HashSet<string> { "Name", "Geometry" };

    public ZuordnungslinienGenerator(EditorLayerManager layerManager)
    {
      m_layerManager = layerManager;
      // The layer is created here and shared; every line added to or removed from the indexes is
      // mirrored on it.
      Layer = new ZuordnungslinieLayer(layerManager);
      m_zuordnungslinieBySourceId = new Dictionary<int, Zuordnungslinie>();
      m_zuordnungslinieByTargetId = new Dictionary<int, HashSet<Zuordnungslinie>>();
    }

    public ZuordnungslinieLayer Layer { get; private set; }

    private bool PolygonsWithGeometryPresent()
    {
      if (m_layerManager.ExtranSystem.GetList<FlaecheDO>()
                        .Any(x => x.Geometry != null))
      {
        return true;
      }
      return false;
    }

    private bool RWBsPresent()
    {
      if (m_layerManager.ExtranSystem.GetList<RegenwasserbehandlungDO>().Any())
      {
        return true;
      }
      return false;
    }

    /// <summary>
    /// Returns false and attaches nothing when there is no Flaeche with geometry and no
    /// Regenwasserbehandlung at all. Otherwise lines are built first and handlers attached
    /// afterwards, so building raises no events of its own. Handlers are attached on each call.
    /// </summary>
    public bool GenerateAll()
    {
      if (!PolygonsWithGeometryPresent() && !RWBsPresent())
      {
        return false;
      }

      // Each Flaeche gets at most one line, to its Regenwasserbehandlung or its Haltung; the
      // checks live in CreateForSourceFlaeche.
      foreach (FlaecheDO flaeche in m_layerManager.ExtranSystem.GetList<FlaecheDO>())
      {
        CreateForSourceFlaeche(flaeche);

      }

      // Filtered here as well as inside CreateForSourceRegenwasserbehandlung, so only those with
      // both ends placed are passed on.
      foreach (RegenwasserbehandlungDO regenwasserbehandlung in m_layerManager.ExtranSystem
                                                                              .GetList<RegenwasserbehandlungDO>()
                                                                              .Where(r => r.Geometry != null && r.HaltungRef?.Geometry != null))
      {
        CreateForSourceRegenwasserbehandlung(regenwasserbehandlung);
      }

      foreach (AussengebietDO ag in m_layerManager.ExtranSystem.GetList<AussengebietDO>())
      {
        CreateForSourceAussengebiet(ag);
      }

      foreach (FlaecheDO flaeche in m_layerManager.ExtranSystem.GetList<FlaecheDO>())
      {
        flaeche.PropertyChanged += FlaecheOnPropertyChanged;
      }

      foreach (RegenwasserbehandlungDO regenwasserbehandlung in m_layerManager.ExtranSystem.GetList<RegenwasserbehandlungDO>())
      {
        regenwasserbehandlung.PropertyChanged += RegenwasserbehandlungRefOnPropertyChanged;
      }

      foreach (AussengebietDO ag in m_layerManager.ExtranSystem.GetList<AussengebietDO>())
      {
        ag.PropertyChanged += AussengebietOnPropertyChanged;
      }

      // RohrDO entities are the Haltung targets; HaltungOnPropertyChanged only updates lines that
      // already end at them.
      foreach (RohrDO rohr in m_layerManager.ExtranSystem.GetList<RohrDO>())
      {
        rohr.PropertyChanged += HaltungOnPropertyChanged;
      }

      // System events keep handlers attached for entities added later and drop lines and handlers
      // for deleted ones.
      m_layerManager.ExtranSystem.DeletingEntity += ExtranSystemOnDeletingEntity;
      m_layerManager.ExtranSystem.DeletedEntity += ExtranSystemOnDeletedEntity;
      m_layerManager.ExtranSystem.AddingEntity += ExtranSystemOnAddingEntity;
      Layer.ApplyScheme();
      return true;
    }

    /// <summary>
    /// Recomputes each line's visibility, then filters the layer. The scheme flag is set around the
    /// filter and cleared before ApplyScheme is called once at the end.
    /// </summary>
    public void UpdateNetzfilter()
    {
      Layer.IgnoreApplyScheme = true;
      foreach (Zuordnungslinie z in m_zuordnungslinieBySourceId.Values)
      {
        z.UpdateVisibity();
      }
      Layer.ApplyFilter(GetVisibility);
      Layer.IgnoreApplyScheme = false;
      Layer.ApplyScheme();
    }

    /// <summary>
    /// Layer filter callback: an id without a line is hidden; otherwise the line's own Visible flag
    /// decides.
    /// </summary>
    private bool GetVisibility(int id)
    {
      if (!m_zuordnungslinieBySourceId.ContainsKey(id))
      {
        return false;
      }

      return m_zuordnungslinieBySourceId[id].Visible;
    }

    /// <summary>
    /// Empties both indexes and the layer; handlers attached by GenerateAll stay on the entities.
    /// </summary>
    public void Clear()
    {
      m_zuordnungslinieBySourceId.Clear();
      m_zuordnungslinieByTargetId.Clear();
      Layer.Clear();
    }

    private void DeleteForSources(List<int> sourceIds)
    {
      HashSet<int> idsForDeletion = new HashSet<int>();
      foreach (int id in sourceIds)
      {
        if (m_zuordnungslinieBySourceId.ContainsKey(id))
        {
          m_zuordnungslinieBySourceId[id].MarkedForDeletion = true;
          m_zuordnungslinieBySourceId.Remove(id);
          idsForDeletion.Add(id);
        }
      }

      if (idsForDeletion.Any())
      {
        Layer.Delete(idsForDeletion.ToList());
      }

      foreach (HashSet<Zuordnungslinie> zzs in m_zuordnungslinieByTargetId.Values)
      {
        zzs.RemoveWhere(l => l.MarkedForDeletion);
      }
    }

    /// <summary>
    /// Collects the sources of every line ending at the target and rebuilds them through
    /// UpdateForSources before the target's entry is dropped; each source is recreated only if its
    /// references still allow a line.
    /// </summary>
    private void DeleteForTarget(int targetId)
    {
      if (m_zuordnungslinieByTargetId.ContainsKey(targetId))
      {
        List<int> sourceIds = new List<int>();
        foreach (Zuordnungslinie zwk in m_zuordnungslinieByTargetId[targetId])
        {
          sourceIds.Add(zwk.Id);
        }
        UpdateForSources(sourceIds);
        m_zuordnungslinieByTargetId.Remove(targetId);
      }
    }

    /// <summary>
    /// The two branches cannot both add: the first requires no Regenwasserbehandlung reference,
    /// while the second requires one that has geometry. A Flaeche with a Regenwasserbehandlung
    /// lacking geometry gets no line.
    /// </summary>
    private void CreateForSourceFlaeche(FlaecheDO flaeche)
    {
      //Schacht
      if (flaeche.Geometry != null && flaeche.RegenwasserbehandlungRef == null)
      {
        if (flaeche.HaltungRef?.Geometry != null)
        {
          Zuordnungslinie zwk = new Zuordnungslinie(flaeche, flaeche.HaltungRef);
          // The line can still have no geometry although both ends have one; such a line is
          // neither indexed nor added to the layer.
          if (zwk.Geometry != null)
          {
            m_zuordnungslinieBySourceId.Add(flaeche.Id, zwk);
            if (!m_zuordnungslinieByTargetId.ContainsKey(flaeche.HaltungRef.Id))
            {
              m_zuordnungslinieByTargetId[flaeche.HaltungRef.Id] = new HashSet<Zuordnungslinie>();
            }
            m_zuordnungslinieByTargetId[flaeche.HaltungRef.Id].Add(zwk);
            Layer.Add(zwk);
          }
        }

      }

      //RWB
      if (flaeche.Geometry != null)
      {
        if (flaeche.RegenwasserbehandlungRef?.Geometry != null)
        {
          Zuordnungslinie zwk = new Zuordnungslinie(flaeche, flaeche.RegenwasserbehandlungRef);
          if (zwk.Geometry != null)
          {
            m_zuordnungslinieBySourceId.Add(flaeche.Id, zwk);
            if (!m_zuordnungslinieByTargetId.ContainsKey(flaeche.RegenwasserbehandlungRef.Id))
            {
              m_zuordnungslinieByTargetId[flaeche.RegenwasserbehandlungRef.Id] = new HashSet<Zuordnungslinie>();
            }
            m_zuordnungslinieByTargetId[flaeche.RegenwasserbehandlungRef.Id].Add(zwk);
            Layer.Add(zwk);
          }
        }
      }
    }

    private void CreateForSourceRegenwasserbehandlung(RegenwasserbehandlungDO regenwasserbehandlung)
    {
      if (regenwasserbehandlung.Geometry == null || regenwasserbehandlung.HaltungRef?.Geometry == null)
      {
        return;
      }

      Zuordnungslinie zwk = new Zuordnungslinie(regenwasserbehandlung, regenwasserbehandlung.HaltungRef);
      if (zwk.Geometry != null)
      {
        m_zuordnungslinieBySourceId.Add(regenwasserbehandlung.Id, zwk);
        if (!m_zuordnungslinieByTargetId.ContainsKey(regenwasserbehandlung.HaltungRef.Id))
        {
          m_zuordnungslinieByTargetId[regenwasserbehandlung.HaltungRef.Id] = new HashSet<Zuordnungslinie>();
        }
        m_zuordnungslinieByTargetId[regenwasserbehandlung.HaltungRef.Id].Add(zwk);
        Layer.Add(zwk);
      }
    }

    private void CreateForSourceAussengebiet(AussengebietDO ag)
    {
      if (ag.Geometry == null || ag.SchachtRef?.Geometry == null)
      {
        return;
      }

      Zuordnungslinie zwk = new Zuordnungslinie(ag, ag.SchachtRef);
      if (zwk.Geometry != null)
      {
        m_zuordnungslinieBySourceId.Add(ag.Id, zwk);
        if (!m_zuordnungslinieByTargetId.ContainsKey(ag.SchachtRef.Id))
        {
          m_zuordnungslinieByTargetId[ag.SchachtRef.Id] = new HashSet<Zuordnungslinie>();
        }
        m_zuordnungslinieByTargetId[ag.SchachtRef.Id].Add(zwk);
        Layer.Add(zwk);
      }
    }

    /// <summary>
    /// Looks the id up and dispatches on runtime type; any other entity type, or an id that yields
    /// no entity, creates nothing.
    /// </summary>
    private void CreateForSource(int sourceId)
    {
      IBusinessEntity e = m_layerManager.ExtranSystem.GetById(sourceId);
      if (e is FlaecheDO flaeche)
      {
        CreateForSourceFlaeche(flaeche);
      }
      else if (e is RegenwasserbehandlungDO regenwasserbehandlung)
      {
        CreateForSourceRegenwasserbehandlung(regenwasserbehandlung);
      }
      else if (e is AussengebietDO ag)
      {
        CreateForSourceAussengebiet(ag);
      }
    }

    /// <summary>
    /// Delete then create keeps the Add in the source map from meeting an existing key; the layer
    /// is refreshed afterwards.
    /// </summary>
    private void UpdateForSource(int sourceId)
    {
      DeleteForSources(new List<int>{sourceId});
      CreateForSource(sourceId);
      Layer.Refresh(true);
    }

    private void UpdateForSources(List<int> sourceIds)
    {
      DeleteForSources(sourceIds);
      foreach (int sourceId in sourceIds)
      {
        CreateForSource(sourceId);
      }
      Layer.Refresh(true);
    }

    /// <summary>
    /// Attaches the same handler GenerateAll would, chosen by the entity's runtime type, so newly
    /// added entities are tracked too.
    /// </summary>
    private void ExtranSystemOnAddingEntity(object sender, int id)
    {
      BaseEntity e = m_layerManager.ExtranSystem.GetById(id) as BaseEntity;
      if (e is FlaecheDO fl)
      {
        fl.PropertyChanged += FlaecheOnPropertyChanged;
      }
      else if (e is RegenwasserbehandlungDO rwb)
      {
        rwb.PropertyChanged += RegenwasserbehandlungRefOnPropertyChanged;
      }
      else if (e is RohrDO rohr)
      {
        rohr.PropertyChanged += HaltungOnPropertyChanged;
      }
      else if (e is AussengebietDO agAdd)
      {
        agAdd.PropertyChanged += AussengebietOnPropertyChanged;
      }
    }

    /// <summary>
    /// Detaches the handler attached by GenerateAll or ExtranSystemOnAddingEntity, matched by
    /// runtime type.
    /// </summary>
    private void ExtranSystemOnDeletingEntity(object sender, int id)
    {
      BaseEntity e = m_layerManager.ExtranSystem.GetById(id) as BaseEntity;
      if (e is FlaecheDO fl)
      {
        fl.PropertyChanged -= FlaecheOnPropertyChanged;
      }
      else if (e is RegenwasserbehandlungDO rwb)
      {
        rwb.PropertyChanged -= RegenwasserbehandlungRefOnPropertyChanged;
      }
      else if (e is RohrDO rohr)
      {
        rohr.PropertyChanged -= HaltungOnPropertyChanged;
      }
      else if (e is AussengebietDO agD)
      {
        agD.PropertyChanged -= AussengebietOnPropertyChanged;
      }
    }

    /// <summary>
    /// A deleted id may be a source, a target or both, so its own line is removed first and then
    /// lines ending at it are rebuilt.
    /// </summary>
    private void ExtranSystemOnDeletedEntity(object sender, int id)
    {
      DeleteForSources(new List<int>{id});
      DeleteForTarget(id);
    }

    /// <summary>
    /// Geometry and Name are handled only when they concern the Aussengebiet's own line; any
    /// property other than the three checked here is ignored.
    /// </summary>
    private void AussengebietOnPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      int id = ((EvdaniaObjektDO)sender).Id;
      if (e.PropertyName == "Geometry")
      {
        if (m_zuordnungslinieBySourceId.ContainsKey(id))
        {
          m_zuordnungslinieBySourceId[id].UpdateGeometry();
        }
        else
        {
          UpdateForSource(id);
        }
      }
      else if (e.PropertyName == "Name")
      {
        if (m_zuordnungslinieBySourceId.ContainsKey(id))
        {
          m_zuordnungslinieBySourceId[id].NotifyPropertyChanged("NameStartpunkt");
        }
      }
      else if (e.PropertyName == "Schacht")
      {
        // An existing line is moved to the new Schacht if it has geometry, otherwise deleted;
        // without a line, a full rebuild is tried.
        if (m_zuordnungslinieBySourceId.ContainsKey(id))
        {
          AussengebietDO ag = (AussengebietDO)sender;
          if (IsNotNullAndGeometrySet(ag.SchachtRef))
          {
            ChangeTarget(m_zuordnungslinieBySourceId[id], ag.SchachtRef);
          }
          else
          {
            DeleteForSources(new List<int>{ag.Id});
          }
        }
        else
        {
          UpdateForSource(id);
        }
        return;
      }
    }

    /// <summary>
    /// True only for a non-null object whose GetGeometry returns something.
    /// </summary>
    private bool IsNotNullAndGeometrySet(IGeometrieObjekt igo)
    {
      if(igo == null)
      {
        return false;
      }

      if(igo.GetGeometry() == null)
      {
        return false;
      }

      return true;
    }

    // Moves the line from its old target set to the set of the new target.
    private void ChangeTarget(Zuordnungslinie zl, EvdaniaObjektDO ziel)
    {
      // The old set is looked up before Ziel is reassigned. ChangeTarget only moves the line
      // between target sets and sets Ziel.
      if (m_zuordnungslinieByTargetId.TryGetValue(zl.IdEndpunkt, out var alt)) alt.Remove(zl);
      zl.Ziel = ziel;
      if (!m_zuordnungslinieByTargetId.ContainsKey(ziel.Id))
      {
        m_zuordnungslinieByTargetId[ziel.Id] = new HashSet<Zuordnungslinie>();
      }
      m_zuordnungslinieByTargetId[ziel.Id].Add(zl);
    }

    private void FlaecheOnPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // Example: a change to "Flaechentyp" passes this filter; if the Flaeche has a line, the line
      // raises "FlaechenTyp" and the handler returns.
      if (!m_flaecheProperties.Contains(e.PropertyName))
      {
        return;
      }

      int id = ((EvdaniaObjektDO)sender).Id;

      // A mapped property on a Flaeche without a line falls through to the else branch below and
      // triggers a rebuild attempt.
      if (m_flaechePropertyMapping.ContainsKey(e.PropertyName)
          && m_zuordnungslinieBySourceId.ContainsKey(id))
      {
        m_zuordnungslinieBySourceId[id].NotifyPropertyChanged(m_flaechePropertyMapping[e.PropertyName]);
        return;
      }

      if (e.PropertyName == "Geometry")
      {
        if (m_zuordnungslinieBySourceId.ContainsKey(id))
        {
          m_zuordnungslinieBySourceId[id].UpdateGeometry();
        }
        else
        {
          // No line yet, so a new geometry may now make one possible.
          UpdateForSource(id);
        }
      }
      else if (e.PropertyName == "Haltung")
      {
        if (m_zuordnungslinieBySourceId.ContainsKey(id))
        {
          FlaecheDO fl = (FlaecheDO)sender;

          // While a Regenwasserbehandlung is referenced the line points there, so a Haltung change
          // on an existing line is ignored.
          if (fl.RegenwasserbehandlungRef == null)
          {
            if (IsNotNullAndGeometrySet(fl.HaltungRef))
            {
              ChangeTarget(m_zuordnungslinieBySourceId[id], fl.HaltungRef);
            }
            else
            {
              DeleteForSources(new List<int>{fl.Id});
            }
          }
        }
        else
        {
          UpdateForSource(id);
        }

        return;
      }
      else if (e.PropertyName == "Regenwasserbehandlung")
      {
        if (m_zuordnungslinieBySourceId.ContainsKey(id))
        {
          FlaecheDO fl = (FlaecheDO)sender;
          // Retargets to the Regenwasserbehandlung if it has geometry, falls back to the Haltung
          // otherwise, and deletes the line if neither has geometry.
          if (IsNotNullAndGeometrySet(fl.RegenwasserbehandlungRef))
          {
            ChangeTarget(m_zuordnungslinieBySourceId[id], fl.RegenwasserbehandlungRef);
          }
          else if(IsNotNullAndGeometrySet(fl.HaltungRef))
          {
            ChangeTarget(m_zuordnungslinieBySourceId[id], fl.HaltungRef);
          }
          else
          {
            DeleteForSources(new List<int>{fl.Id});
          }

        }
        else
        {
          UpdateForSource(id);
        }
        return;
      }
      else
      {
        // Reached for "undefinedReference" and for mapped properties when no line exists; the
        // source is rebuilt from scratch.
        UpdateForSource(id);
      }
    }

    /// <summary>
    /// A Regenwasserbehandlung is both a source (towards its Haltung) and a target (of Flaechen).
    /// The first chain handles its own line and rebuilds it for "undefinedReference"; the second
    /// updates lines ending at it for Geometry and Name.
    /// </summary>
    private void RegenwasserbehandlungRefOnPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (!m_regenwasserBehandlungProperties.Contains(e.PropertyName))
      {
        return;
      }

      int id = ((EvdaniaObjektDO)sender).Id;
      if (e.PropertyName == "Name")
      {
        if (m_zuordnungslinieBySourceId.ContainsKey(id))
        {
          m_zuordnungslinieBySourceId[id].NotifyPropertyChanged("NameStartpunkt");
        }
      }
      else if (e.PropertyName == "Geometry")
      {
        if (m_zuordnungslinieBySourceId.ContainsKey(id))
        {
          m_zuordnungslinieBySourceId[id].UpdateGeometry();
        }
        else
        {
          UpdateForSource(id);
        }

      }
      else if (e.PropertyName == "Haltung")
      {
        if (m_zuordnungslinieBySourceId.ContainsKey(id))
        {
          RegenwasserbehandlungDO rwb = (RegenwasserbehandlungDO)sender;
          if (IsNotNullAndGeometrySet(rwb.HaltungRef))
          {
            ChangeTarget(m_zuordnungslinieBySourceId[id], rwb.HaltungRef);
          }
          else
          {
            DeleteForSources(new List<int>{rwb.Id});
          }

        }
        else
        {
          UpdateForSource(id);
        }
      }
      else
      {
        UpdateForSource(id);
      }

      // Target side: lines from Flaechen that end at this Regenwasserbehandlung get new geometry
      // or a new end name; with no such lines, the source rebuild is run.
      if (e.PropertyName == "Geometry")
      {
        if (m_zuordnungslinieByTargetId.ContainsKey(id))
        {
          foreach (Zuordnungslinie z in m_zuordnungslinieByTargetId[id])
          {
            z.UpdateGeometry();
          }
        }
        else
        {
          UpdateForSource(id);
          return;
        }
      }
      else if(e.PropertyName == "Name")
      {
        if (m_zuordnungslinieByTargetId.ContainsKey(id))
        {
          foreach (Zuordnungslinie z in m_zuordnungslinieByTargetId[id])
          {
            z.NotifyPropertyChanged("NameEndpunkt");
          }
        }
        else
        {
          UpdateForSource(id);
          return;
        }
      }
    }

    /// <summary>
    /// Only existing target entries are touched: no line is created or deleted here, only geometry
    /// refreshed or "NameEndpunkt" raised on each line ending at this Haltung.
    /// </summary>
    private void HaltungOnPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (!m_haltungProperties.Contains(e.PropertyName))
      {
        return;
      }

      int id = ((EvdaniaObjektDO)sender).Id;
      if (!m_zuordnungslinieByTargetId.ContainsKey(id))
      {
        return;
      }

      if (e.PropertyName == "Geometry")
      {
        foreach (Zuordnungslinie z in m_zuordnungslinieByTargetId[id])
        {
          z.UpdateGeometry();
        }
      }
      else if (e.PropertyName == "Name")
      {
        foreach (Zuordnungslinie z in m_zuordnungslinieByTargetId[id])
        {
          z.NotifyPropertyChanged("NameEndpunkt");
        }
      }
    }
  }
}
