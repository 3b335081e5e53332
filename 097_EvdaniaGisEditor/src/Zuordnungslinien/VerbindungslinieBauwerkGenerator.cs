/*
 * Keeps a map layer of building-relation lines in step with the ExtranSystem data. GenerateAll
 * builds lines for the existing relations, and Create, Delete and Clear keep m_IdDict and the
 * layer together. Added and deleted entities attach or detach PropertyChanged handlers. After
 * that, a building geometry change moves the existing lines and a relation Name change rebuilds
 * its line. UpdateNetzfilter recomputes visibility from the dictionary.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Gis.Editor.Zuordnungslinien
{
   internal class VerbindungslinieBauwerkGenerator
    {
        public VerbindungslinieBauwerkLayer Layer { get; private set; }
        private readonly EditorLayerManager m_layerManager;
        /// <summary>
        /// Relation Id to line; the visibility filter, deletion and geometry updates all find lines
        /// only through this map.
        /// </summary>
        private Dictionary<int, VerbindungslinieBauwerk> m_IdDict;

        public VerbindungslinieBauwerkGenerator(EditorLayerManager layerManager)
        {
            m_layerManager = layerManager;

            Layer = new VerbindungslinieBauwerkLayer(layerManager);

            m_IdDict = new Dictionary<int, VerbindungslinieBauwerk>();
            
            // Buildings present now get the geometry handler here; buildings added later get it in
            // ExtranSystemOnAddingEntity.
            foreach (BauwerkDO bauwerk in m_layerManager.ExtranSystem.GetList<BauwerkDO>())
            {
                bauwerk.PropertyChanged += BauwerkOnPropertyChanged;
            }

            m_layerManager.ExtranSystem.DeletingEntity += ExtranSystemOnDeletingEntity;
            m_layerManager.ExtranSystem.AddingEntity += ExtranSystemOnAddingEntity;
        }
       
        /// <summary>
        /// True only if at least one building has a geometry and at least one relation exists;
        /// otherwise there is nothing a line could connect.
        /// </summary>
        private bool PolygonsWithGeometryPresent()
        {
            //nur generieren, wenn Bauwerke mit Geometrie und VorNo-Beziehungen vorhanden sind
            if (m_layerManager.ExtranSystem.GetList<BauwerkDO>().Any(x => x.GetGeometry() != null) && m_layerManager.ExtranSystem.GetList<BauwerkVorgaengerNachfolgerDO>().Any())
            {
                return true;
            }
            return false;
        }
       
        public bool GenerateAll()
        {
            if (!PolygonsWithGeometryPresent())
            {
                //es sind keine relevanten Objekte vorhanden
                return false;
            }
           
            foreach (BauwerkVorgaengerNachfolgerDO conn in m_layerManager.ExtranSystem.GetList<BauwerkVorgaengerNachfolgerDO>())
            {
                // A relation from a building to itself is skipped, since both ends would be the
                // same centroid.
                if (conn.BauwerkRef != conn.BauwerkVorgaengerNachfolgerRef)
                    Create(conn);
            }
            
            Layer.ApplyScheme();
            return true;
        }

        public void UpdateNetzfilter()
        {
            // Scheme application is held back while each line refreshes Visible and the filter
            // runs, then applied once at the end.
            Layer.IgnoreApplyScheme = true;
            foreach (VerbindungslinieBauwerk conn in m_IdDict.Values)
            {
                conn.UpdateVisibity();
            }
            Layer.ApplyFilter(GetVisibility);
            Layer.IgnoreApplyScheme = false;
            Layer.ApplyScheme();
        }
        
        private bool GetVisibility(int id)
        {
            // Ids with no line in the dictionary count as hidden.
            if (!m_IdDict.ContainsKey(id))
                return false;
            return m_IdDict[id].Visible;
        }
        
        public void Clear()
        {
            m_IdDict.Clear();
           
            Layer.Clear();
        }

        private void Delete(BauwerkVorgaengerNachfolgerDO conn)
        {
            // Unknown Ids are ignored, so deleting a relation that never got a line is harmless.
            if (m_IdDict.ContainsKey(conn.Id))
            {
                Layer.Delete(new List<int>{conn.Id});
                m_IdDict.Remove(conn.Id);
            }
        }

        private void Create(BauwerkVorgaengerNachfolgerDO conn)
        {
            BauwerkDO vorgaenger = conn.BauwerkVorgaengerNachfolgerRef;
            BauwerkDO nachfolger = conn.BauwerkRef;

            // No line is made unless both buildings exist and have a geometry; such relations get
            // no entry.
            if (vorgaenger?.GetGeometry() != null && nachfolger?.GetGeometry() != null)
            {
                var line = new VerbindungslinieBauwerk(conn);
                if (!m_IdDict.ContainsKey(conn.Id))
                {
                    m_IdDict.Add(conn.Id, line);
                }
                else
                {
                    // A second Create for the same relation Id overwrites the stored line.
                    m_IdDict[conn.Id] = line;
                }

                Layer.Add(line);

                line.UpdateVisibity();

                // The legend entry is shown once a line exists; ExtranSystemOnDeletingEntity hides
                // it again when the dictionary becomes empty.
                Layer.Layer.LegendItemVisible = true;
            }
        }
        
        private void ExtranSystemOnAddingEntity(object sender, int id)
        {
            // If the Id does not resolve to a BaseEntity, baseEntity is null and neither branch
            // runs.
            var baseEntity = m_layerManager.ExtranSystem.GetById(id) as BaseEntity;
            if (baseEntity is BauwerkDO)
            {
                baseEntity.PropertyChanged += BauwerkOnPropertyChanged;
            }
            if (baseEntity is BauwerkVorgaengerNachfolgerDO)
            {
                baseEntity.PropertyChanged += BauwerkVorgaengerNachfolgerOnPropertyChanged;

                var conn = (BauwerkVorgaengerNachfolgerDO)baseEntity;
                // Same rule as GenerateAll, plus both references must be set before Create is
                // tried.
                if (conn.BauwerkRef != null && conn.BauwerkVorgaengerNachfolgerRef != null && conn.BauwerkRef != conn.BauwerkVorgaengerNachfolgerRef)
                    Create(conn);
            }
        }

        private void ExtranSystemOnDeletingEntity(object sender, int id)
        {
            var baseEntity = m_layerManager.ExtranSystem.GetById(id) as BaseEntity;
            if (baseEntity is BauwerkDO)
            {
                // Handlers are detached so the removed object no longer drives line updates.
                baseEntity.PropertyChanged -= BauwerkOnPropertyChanged;
            }
            if (baseEntity is BauwerkVorgaengerNachfolgerDO)
            {
                baseEntity.PropertyChanged -= BauwerkVorgaengerNachfolgerOnPropertyChanged;

                var conn = (BauwerkVorgaengerNachfolgerDO)baseEntity;
                Delete(conn);
                // Checked after Delete, so removing the last line hides the legend.
                if (!m_IdDict.Any())
                    Layer.Layer.LegendItemVisible = false;
            }
        }

        private void BauwerkOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            var bauwerk = sender as BauwerkDO;
            if (bauwerk != null)
            {
                // Only Geometry2 changes matter. Lines already built for this building's relations
                // are redrawn. Relations without a line, for example because this building had no
                // geometry at creation, are not created here.
                if (e.PropertyName == nameof(bauwerk.Geometry2))
                {
                    foreach (BauwerkVorgaengerNachfolgerDO conn in bauwerk.GetBauwerkVorgaengerNachfolgerDOs())
                    {
                        if (m_IdDict.ContainsKey(conn.Id))
                        {
                            m_IdDict[conn.Id].UpdateGeometry();
                        }
                    }
                }
            }
        }

        private void BauwerkVorgaengerNachfolgerOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            var conn = sender as BauwerkVorgaengerNachfolgerDO;
            if (conn != null)
            {
                // A Name change is treated as a changed assignment: any existing line is removed
                // and rebuilt from the relation's current building references.
                if (e.PropertyName == nameof(conn.Name))
                {
                    //Zuordnung wurde verändert -> Linie neu anlegen
                    if (m_IdDict.ContainsKey(conn.Id))
                    {
                        Delete(conn);
                        m_IdDict.Remove(conn.Id);
                    }
                    if (conn.BauwerkRef != null && conn.BauwerkVorgaengerNachfolgerRef != null && conn.BauwerkRef != conn.BauwerkVorgaengerNachfolgerRef)
                        Create(conn);
                }
            }
        }
    }
}
