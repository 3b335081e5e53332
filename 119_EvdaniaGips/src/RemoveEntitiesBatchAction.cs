using System;

namespace Evdania.Gips
{
    /// <summary>
    /// Die Klasse für das Löschen von mehreren Entitäten. Diese Klasse beinhaltet
    /// auch das Löschen eines einzelnen Textobjektes, wenn eine RemoveEntityAction vorhanden ist.
    /// </summary>
    public class RemoveEntitiesBatchAction : GipsBatchAction
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RemoveEntitiesBatchAction"/> class.
        /// </summary>
        /// <param name="gipsMap">des Plans.</param>
        public RemoveEntitiesBatchAction(GipsMap gipsMap)
            : base(gipsMap)
        {
        }

        public override string GetQuestion()
        {
            string result = GetActionText(false);
            if (result == null)
            {
                result = string.Format(Properties.Resources.removeEntitiesQuestion, CountActions);
            }
            return result;
        }

        public override string GetTitle()
        {
            string result = GetActionText(true);
            if (result == null)
            {
                result = Properties.Resources.removeEntitiesTitle;
            }
            return result;
        }

        public override void AddAction(GipsAction action)
        {
            // Looks up an already collected action for the same object. Which action is related is
            // decided by the base class.
            GipsAction first = GetFirstRelatedAction(action);
            if (first != null)
            {
                bool firstIsRemoveEntityAction = first is RemoveEntityAction;
                bool impendingIsRemoveEntityAction = action is RemoveEntityAction;

                // Falls die erste Action eine RemoveEntityAction ist, hat eine neue kommende Action
                // kein Einfluß auf den weiteren Ablauf. Wenn doch die kommende Aktion keine
                // RemoveEntityAction ist, aber z.B. eine Action zur Diplayänderung, dann auch nicht.
                // Daher lösche nichts und mach auch keinen zusätzliche Aktion. 
                if (firstIsRemoveEntityAction && !impendingIsRemoveEntityAction)
                {
                    // nichts wird getan !!
                }
                else
                {
                    // Wenn die erste Aktion keine RemoveEntityAction ist, aber die kommende schon, 
                    // wird die alte vorhandenen Aktion entfernen und die Aktion hinzugefügt.
                    if (!firstIsRemoveEntityAction && impendingIsRemoveEntityAction)
                    {
                        // kommende die anderen RemoveActions vorheringer ersetzen, wenn sie da sind 
                        ReplaceRelatedActions(action);
                    }
                    else
                    {
                        // Wenn keine der Actions vom Object RemoveEntityAction ist, kann es zu einem Fehler kommen,
                        // beide haben die gleichen DBID, deshalb müssen auch beide aufgehoben werden !
                        if (!firstIsRemoveEntityAction && !impendingIsRemoveEntityAction)
                        {
                            // Neither action is a delete, so both are kept and both remain
                            // undoable for the shared object.
                            base.AddAction(action);
                        }
                        else
                        {
                            // A second delete for the same object is not added. It is only logged,
                            // and the first delete stays in effect.
                            LogError("RemoveTextsBatchAction.AddAction", "Neue und alte Aktion sind RemoveEntityActions");
                        }
                    }
                }
            }
            else
            {
                // Die Aktion ist die erste Aktion, also einfach einfügen.
                base.AddAction(action);
            }
        }
    }
}
