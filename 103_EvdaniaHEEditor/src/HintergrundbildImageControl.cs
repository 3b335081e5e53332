using System.Windows.Forms;

using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.HE_Editor
{
    /// <summary>
    /// Schnittstellenmethode fuer Kommunikation mit Hintergrundbild-Kommandoleiste
    /// </summary>
    /// <param name="bildObj">Bild</param>
    public delegate void HintergrundbildStartEditEventHandler(HintergrundbildDO bildObj);
    
    /// <summary>
    /// Schnittstellenmethode fuer Kommunikation mit Hintergrundbild-Kommandoleiste
    /// </summary>
    public delegate void HintergrundbildStopEditEventHandler();
}
