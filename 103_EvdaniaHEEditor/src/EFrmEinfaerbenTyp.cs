using System.Windows.Forms;

using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.HE_Editor
{
    ///<summary>
    /// Typen der neu einzufaerbenden Elemente
    ///</summary>
    public enum EFrmEinfaerbenTyp
    {
        ///<summary>
        /// Knoten
        ///</summary>
        Knoten,

        /// <summary>
        /// Kante
        /// </summary>
        Kante,

        /// <summary>
        /// Gruppe
        /// </summary>
        Gruppe
    }
}
