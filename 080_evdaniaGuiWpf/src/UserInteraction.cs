using System;
using Evdania.Gui.Forms;

namespace evdania.Gui.Wpf
{
    /// <summary>
    /// Diese Klasse wird verwendet, um Aktionen auszuloesen, wenn eine Usereingabe angefordert wird
    /// Beispielsweise auf einen <see cref="System.Windows.MessageBox"/>, auf eine Datei- oder Ordnerauswahl
    /// </summary>
    internal class UserInteraction : IDisposable
    {
        private readonly IObjektDialogCustomActions _customActions;
        private readonly object _owner;
        private string _actionName;

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="UserInteraction"/> Klasse.
        /// </summary>
        /// <param name="customActions">Objekt mit benutzerdefinierten Aktionen, die ausgefuehrt werden sollen.</param>
        /// <param name="owner">Objekt, dass die Pruefung anfordert.</param>
        /// <param name="actionName">Dialogname</param>
        public UserInteraction(IObjektDialogCustomActions customActions, object owner, string actionName)
        {
            // The start notification is sent in the constructor and the end notification in
            // Dispose, so a using block brackets exactly one user prompt.
            _customActions = customActions;
            _owner = owner;
            _actionName = actionName;
            // Without custom actions the object does nothing; a null argument is allowed.
            if (_customActions != null)
            {
                _customActions.UserInteractionStarted(_owner, _actionName);
            }
        }

        /// <summary>
        /// Wird aufgerufen, wenn das Objekt disposed wird.
        /// </summary>
        public void Dispose()
        {
            if (_customActions != null)
            {
                // The action name is passed for both name arguments of the end notification.
                _customActions.UserInteractionEnded(_owner, _actionName, _actionName);
            }
        }
    }
}
