using System.Collections.Generic;
using Evdania.Basestructures;

namespace Evdania.Gui.Controls
{
    /// <summary>
    /// Interface to get all parameters from a zProfl
    /// </summary>
    public interface ISonderprofilParameters
    {
        /// <summary>
        /// Die Höhe des Profils
        /// </summary>
        double Profilhoehe { get; }
        /// <summary>
        /// Flag normed, um festzustellen, ob das Profil normiert ist
        /// </summary>
        bool Normiert { get; }
        /// <summary>
        /// Tabelle zu ermittlung des Querschnittsprofil
        /// </summary>
        List<EvdaniaKeyValuePair<double, double>> Tabelle { get; }
    }
}
