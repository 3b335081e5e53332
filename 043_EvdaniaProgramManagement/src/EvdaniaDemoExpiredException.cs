using System;
using Evdania.ProgramManagement.Properties;

namespace Evdania.ProgramManagement
{
    /// <summary>
    /// Fehlermeldung "Demozeitraum ist überschritten"
    /// </summary>
    public class EvdaniaDemoExpiredException : Exception
    {
        /// <summary>
        /// inizialisierung der  Klasse  Evdania.ProgramManagement.EvdaniaDemoExpiredException und nutzt die mitgelieferten Bearbeitungsbefehle für neue Nachricht 
        /// </summary>
        public EvdaniaDemoExpiredException() : base(Resources.DemoAbgelaufen)
        {
        }
    }
}
