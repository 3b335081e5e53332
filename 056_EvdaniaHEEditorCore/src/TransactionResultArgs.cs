using System;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// The xWert and yWert fields are null when no value was given.
    /// </summary>
    public class TransactionResultArgs : EventArgs
    {
        /// <summary>
        /// Transaction für das Rückgängig machen
        /// </summary>
        public string TransactionResult;
        /// <summary>
        /// X-Inhalt
        /// </summary>
        public double? xWert;
        /// <summary>
        /// Y-Inhalt
        /// </summary>
        public double? yWert;
        /// <summary>
        /// Ok Wert des Dlg.
        /// </summary>
        public bool OK;
    }
}
