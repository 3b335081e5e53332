using System.Windows.Forms;

using Evdania.Extran.Data.DataObjects;

using Evdania.Business.Framework;


namespace Evdania.HE_Editor
{
    /// <summary>
    /// Art der Verteilung
    /// </summary>
    public enum EVerteilung
    {
        /// <summary>
        /// Arithmetische Verteilung 
        /// </summary>
        Arithmetisch,
        /// <summary>
        /// Laengenproportionale Verteilung
        /// </summary>
        Laengenproportional
    }
}
