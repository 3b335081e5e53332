using System;

namespace Evdania.Basestructures
{
    /// <summary>
    /// Ergebnis einer Eingabe (etwa eines in der Karte gewählten Punkts): Text, X- und Y-Wert
    /// (ohne Angabe null) und ob sie bestätigt wurde.
    /// </summary>
    public class TransactionResultArgs : EventArgs
    {
        public string TransactionResult;
        public double? xWert;
        public double? yWert;
        public bool OK;
    }
}
