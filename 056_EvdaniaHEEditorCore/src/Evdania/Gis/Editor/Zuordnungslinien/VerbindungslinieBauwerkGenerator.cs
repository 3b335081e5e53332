/*
 * Keeps a map layer of lines in step with the predecessor/successor links between Bauwerke, one
 * line per BauwerkVorgaengerNachfolgerDO whose two ends are different Bauwerke with geometry.
 * Lines are tracked by connection id in m_IdDict, and the layer is addressed by those same ids.
 * After Generate builds the initial lines, event handlers on the ExtranSystem add or remove lines
 * as entities come and go. Geometry2 changes on a Bauwerk refresh its lines, and Name changes on a
 * connection rebuild its line. Dispose unhooks the Bauwerk and system handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Evdania.Gis.Interfaces;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.HE_Editor.Core.Zuordnungslinien;

namespace Evdania.Gis.Editor.Zuordnungslinien
{
    /// <summary>
    /// Klasse zum Generieren der Verbindungslinien zwischen zwei Bauwerken
    /// </summary>
    class VerbindungslinieBauwerkGenerator : IZuordnungslinienGenerator, IDisposable
    {
        private readonly ExtranSystem m_extranSystem;
        
        
        /// <summary>
        /// Connection id to line; the source for deletes and for the visibility filter callback.
        /// </summary>
        private Dictionary<int, VerbindungslinieBauwerk> m_IdDict;

        public IZuordnungslinieLayer Layer { get; private set;}

        public VerbindungslinieBauwerkGenerator(ExtranSystem extranSystem, IZuordnungslinieLayer layer)
        {
            m_extranSystem = extranSystem;
            Layer = layer;

            m_IdDict = new Dictionary<int, VerbindungslinieBauwerk>();

            // Only Bauwerke present at construction are hooked here; later ones are hooked in
            // ExtranSystemOnAddingEntity.
            foreach (var element in m_extranSystem.GetList<BauwerkDO>())
            {
                element.PropertyChanged += BauwerkOnPropertyChanged;
            }

            m_extranSystem.DeletingEntity += ExtranSystemOnDeletingEntity;
            m_extranSystem.AddingEntity += ExtranSystemOnAddingEntity;
        }

        public bool GenerateAll()
        {
            return Generate(null);
        }

        public bool GenerateForIds(HashSet<int> sourceIds)
        {
            return Generate(sourceIds);
        }

        /// <summary>
        /// A null ids means every connection. Otherwise a connection is kept only if its BauwerkRef
        /// id is in the set; for example, with ids {5}, a connection whose BauwerkRef has id 7 is
        /// skipped. count counts Create calls, including ones that return early for missing
        /// geometry, so true means at least one candidate was passed.
        /// </summary>
        public bool Generate(HashSet<int> ids)
        {
            var count = 0;
            foreach (var bwVorgaengerNachfolger in m_extranSystem.GetList<BauwerkVorgaengerNachfolgerDO>())
            {
                if (ids != null && (bwVorgaengerNachfolger.BauwerkRef == null || !ids.Contains(bwVorgaengerNachfolger.BauwerkRef.Id))) continue;

                // Reference comparison, so a Bauwerk linked to itself gets no line.
                if (bwVorgaengerNachfolger.BauwerkRef == bwVorgaengerNachfolger.BauwerkVorgaengerNachfolgerRef)
                    continue;

                Create(bwVorgaengerNachfolger);
                count++;
            }

            // With no candidates, the scheme is not reapplied and the caller gets false.
            if (count == 0)
                return false;

            Layer.ApplyScheme();
            return true;
        }

        public void UpdateNetzfilter()
        {
            // The flag stays set while visibility and the filter are updated, then is cleared
            // before one explicit ApplyScheme at the end.
            Layer.IgnoreApplyScheme = true;
            foreach(var line in m_IdDict.Values)
            {
                line.UpdateVisibity();
            }

            Layer.ApplyFilter(GetVisibility);
            Layer.IgnoreApplyScheme = false;
            Layer.ApplyScheme();
        }

        private bool GetVisibility(int id)
        {
            // Ids the generator does not track are reported hidden.
            if (!m_IdDict.ContainsKey(id)) return false;
            return m_IdDict[id].Visible;
        }

        public void Clear()
        {
            m_IdDict.Clear();
            Layer.Clear();
        }

        private void Delete(BauwerkVorgaengerNachfolgerDO conn)
        {
            // Only tracked ids are removed from the layer, so unknown connections are ignored.
            if (m_IdDict.ContainsKey(conn.Id))
            {
                Layer.Delete(new List<int>{ conn.Id });
                m_IdDict.Remove(conn.Id);
            }
        }

        private void Create(BauwerkVorgaengerNachfolgerDO conn)
        {
            var vorgaenger = conn.BauwerkVorgaengerNachfolgerRef;
            var nachfolger = conn.BauwerkRef;
            // Both ends need geometry; if either is missing, nothing is added and any existing
            // entry for this id is left as it was.
            if (vorgaenger?.GetGeometry() == null)
                return;

            if (nachfolger?.GetGeometry() == null)
                return;

            var line = new VerbindungslinieBauwerk(conn);

            var test = line.GetGeometry();

            // A rebuilt connection replaces its previous dictionary entry instead of throwing on a
            // duplicate key.
            if (!m_IdDict.ContainsKey(conn.Id))
            {
                m_IdDict.Add(conn.Id, line);
            }
            else
            {
                m_IdDict[conn.Id] = line;
            }

            Layer.Add(line);

            line.UpdateVisibity();

            // The legend is shown once any line exists; ExtranSystemOnDeletingEntity hides it
            // again when the dictionary empties.
            Layer.LegendItemVisible = true;
        }

        private void ExtranSystemOnAddingEntity(object sender, int id)
        {
            // The id is resolved through the system at event time, and non-BaseEntity results
            // become null and match neither branch.
            var entity = m_extranSystem.GetById(id) as BaseEntity;

            if (entity is BauwerkDO)
            {
                entity.PropertyChanged += BauwerkOnPropertyChanged;
            }

            if (entity is BauwerkVorgaengerNachfolgerDO conn)
            {
                entity.PropertyChanged += BauwerkVorgaengerNachfolgerOnPropertyChanged;

                // The same null and self-link checks as Generate; Create then checks geometry.
                if (conn.BauwerkRef != null &&
                    conn.BauwerkVorgaengerNachfolgerRef != null &&
                    conn.BauwerkRef != conn.BauwerkVorgaengerNachfolgerRef)
                {
                    Create(conn);
                }
            }
        }

        private void ExtranSystemOnDeletingEntity(object sender, int id)
        {
            // Resolved during the deleting event, so handlers can be removed before the entity is
            // gone.
            var entity = m_extranSystem.GetById(id) as BaseEntity;

            if (entity is BauwerkDO)
            {
                entity.PropertyChanged -= BauwerkOnPropertyChanged;
            }

            if (entity is BauwerkVorgaengerNachfolgerDO conn)
            {
                entity.PropertyChanged -= BauwerkVorgaengerNachfolgerOnPropertyChanged;
                Delete(conn);

                // Hides the legend after the last tracked line is removed.
                if (!m_IdDict.Any())
                {
                    Layer.LegendItemVisible = false;
                }
            }
        }

        private void BauwerkOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // Only a Geometry2 change matters; it refreshes the existing lines of every tracked
            // connection attached to this Bauwerk without recreating them.
            if (sender is BauwerkDO bw && propertyChangedEventArgs.PropertyName == nameof(BauwerkDO.Geometry2))
            {
                var conns = bw.GetBauwerkVorgaengerNachfolgerDOs();
                foreach (var conn in conns)
                {
                    if (m_IdDict.ContainsKey(conn.Id))
                    {
                        m_IdDict[conn.Id].UpdateGeometry();
                    }
                }
            }
        }

        private void BauwerkVorgaengerNachfolgerOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // A Name change drops the old line and builds a new one from the connection's current
            // references.
            if (sender is BauwerkVorgaengerNachfolgerDO conn && propertyChangedEventArgs.PropertyName == "Name")
            {
                // Verbindungslinie neu erstellen
                if (m_IdDict.ContainsKey(conn.Id))
                {
                    Delete(conn);
                    m_IdDict.Remove(conn.Id);
                }
                if (conn.BauwerkRef != null &&
                    conn.BauwerkVorgaengerNachfolgerRef != null &&
                    conn.BauwerkRef != conn.BauwerkVorgaengerNachfolgerRef)
                {
                    Create(conn);
                }
            }
        }

        #region IDisposable implementation
        /// <summary>
        /// Unhooks Bauwerke currently in the system plus both system events; the layer and its
        /// lines are left as they are.
        /// </summary>
        public void Dispose()
        {
            foreach (var element in m_extranSystem.GetList<BauwerkDO>())
            {
                element.PropertyChanged -= BauwerkOnPropertyChanged;
            }

            m_extranSystem.DeletingEntity -= ExtranSystemOnDeletingEntity;
            m_extranSystem.AddingEntity -= ExtranSystemOnAddingEntity;
        }
        #endregion
    }
}
