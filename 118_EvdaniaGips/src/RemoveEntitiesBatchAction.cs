using System;


namespace Evdania.Gips
{
    public class RemoveEntitiesBatchAction : GipsBatchAction
    {

        #region Konstruktoren

        /// <summary>
        /// Konstruktor mit Parameter.
        /// </summary>
        /// <param name="gipsMap">Verweis auf Zeichnung.</param>
        public RemoveEntitiesBatchAction(GipsMap gipsMap) :
            base(gipsMap)
        {
        }

        #endregion


        #region Methoden

        /// <inheritdoc />
        public override string GetQuestion()
        {
            // A non-null special-case text from GetActionText takes precedence over the standard
            // question.
            string strReturn = GetActionText(false); // Prüfung auf Sonderfälle
            if (strReturn == null)
            {
                // Standard-Kommando-Text
                strReturn = String.Format(Evdania.Gips.Properties.Resources.removeEntitiesQuestion, CountActions);
            }
            return strReturn;
        }

        /// <inheritdoc />
        public override string GetTitle()
        {
            // A non-null special-case title from GetActionText takes precedence over the standard
            // title.
            string strReturn = GetActionText(true); // Prüfung auf Sonderfälle
            if (strReturn == null)
            {
                // Standard-Kommando-Titel
                strReturn = Evdania.Gips.Properties.Resources.removeEntitiesTitle;
            }
            return strReturn;
        }

        /// <inheritdoc />
        /// <remarks>
        /// Zusätzlich wird RemoveEntity gegenüber anderen Aktionen bevorzugt behandelt, d.h. eine evtl. bereits
        /// vorhandene andere Aktion wird durch eine RemoveEntity-Aktion ersetzt.
        /// </remarks>
        public override void AddAction(GipsAction action)
        {
            // Without a related action, the new action is added in the normal way.
            GipsAction actionMatch = GetFirstRelatedAction(action); // Suche bereits vorhandene Aktion für dasselbe Objekt
            if (actionMatch != null)
            {
                // Only the type of the first related action is checked, which means a removal
                // queued for the object decides the outcome for every later action on it.
                bool isOldActionTextAction = (actionMatch is RemoveEntityAction);
                bool isNewActionTextAction = (action is RemoveEntityAction);

                // When an object already has a removal queued, any other action on it is dropped,
                // because the object will be gone anyway.
                if ((isOldActionTextAction && !isNewActionTextAction))
                {
                    // ignoriere neue Aktion neben bereits hinzugefügter RemoveEntity-Aktion
                }
                else if (!isOldActionTextAction && isNewActionTextAction)
                {
                    // Every related action for the object is replaced by the removal, so the
                    // object ends up with exactly one removal entry.
                    ReplaceRelatedActions(action);  // Ersetze vorhandene Aktion durch RemoveEntity
                }
                else if (!isOldActionTextAction && !isNewActionTextAction)
                {
                    // Keine der beiden Aktionen ist RemoveEntity => bearbeite sie im Standard-Verfahren
                    base.AddAction(action);
                }
                else
                {
                    // beide Aktionen sind RemoveEntity-Aktionen => ignoriere die neue Aktion
                    GipsAction.LogError("RemoveTextsBatchAction.AddAction", "Neue und alte Aktion sind RemoveEntityActions");
                }
            }
            else
            {
                base.AddAction(action);
            }
        }
        #endregion

    }
}
