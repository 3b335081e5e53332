/*
 * Keeps a registry of which senders watch each KnotenDO and subscribes to that node's
 * PendingChange event once, while at least one sender is registered. When a pending X or Y
 * coordinate change hits a node that references at least one KanteDO with IsHaltungMitKnick set,
 * the handler lets it through if the node has SkipUpdateDependantGeometries set. Otherwise it
 * shows a Yes/No warning and cancels the change unless the user answers Yes.
 */
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.HE_Editor.Core.Properties;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// This singleton registers to EntityPendingChange events of KnotenDO's being changed 
    /// and asks confirmation from the user before changing Knoten positions and thus 
    /// deleting bent geometries.
    /// </summary>
    public class CoordinateChangeEventHandling : IEntityPendingChangeEventHandling
    {
        private static CoordinateChangeEventHandling? eventHandling;

        /// <summary>
        /// Created lazily on first access through ??=, so the protected constructor runs only once.
        /// </summary>
        public static CoordinateChangeEventHandling Instance => eventHandling ??= new CoordinateChangeEventHandling();

        /// <summary>
        /// Maps each watched node to the senders that registered it; a node is a key exactly while
        /// the handler is attached to it.
        /// </summary>
        protected Dictionary<BusinessEntity, HashSet<object>> entities
            = new();

        protected CoordinateChangeEventHandling()
        {

        }

        public void AddEntityChangePending(object sender, BusinessEntity entity)
        {
            if (entity is not KnotenDO knotenDo)
            {
                return;
            }

            // Only the first registration of a node attaches the handler, so it is never attached
            // twice for one node.
            if (!entities.ContainsKey(entity))
            {
                knotenDo.PendingChange += EntityChangePending;
                entities[entity] = new HashSet<object>();
            }

            // Registering the same sender twice stores it once, so a single removal undoes both.
            if (!entities[entity].Contains(sender))
            {
                entities[entity].Add(sender);
            }
        }

        public void RemoveEntityChangePending(object sender, BusinessEntity entity)
        {
            if (entity is not KnotenDO knotenDo)
            {
                return;
            }

            if (!entities.ContainsKey(entity))
            {
                return;
            }

            if (entities[entity].Contains(sender))
            {
                entities[entity].Remove(sender);
            }

            // Detaches only after the last sender leaves; with two senders registered, removing
            // one keeps the handler attached.
            if (entities[entity].Count == 0)
            {
                knotenDo.PendingChange -= EntityChangePending;
                entities.Remove(entity);
            }
        }

        protected virtual void EntityChangePending(object
            sender, AcceptPendingChangeEventArgs e
        )
        {
            if (sender is not KnotenDO knotenDO)
            {
                return;
            }

            if (e.PropertyName != nameof(KnotenDO.XKoordinate) &&
                e.PropertyName != nameof(KnotenDO.YKoordinate))
            {
                return;
            }

            // All is true for an empty sequence, so a node with no KanteDO references changes
            // without any prompt.
            if (knotenDO.ListRefs.Where(lr => lr is KanteDO).Cast<KanteDO>()
                    .All(kante => !kante.IsHaltungMitKnick))
            {
                return;
            }

            if (knotenDO.SkipUpdateDependantGeometries)
            {
                e.CancelPendingChange = false;
                return;
            }

            var result = MessageBox.Show(
                Resources.VerlustGeknickteGeometrieWarnung,
                Resources.Warnung,
                MessageBoxButtons.YesNo
            );

            if (result == DialogResult.Yes)
            {
                e.CancelPendingChange = false;
            }
            else
            {
                e.CancelPendingChange = true;
            }
        }
    }
}
