using System.Collections.Generic;

namespace Evdania.Viewer.Core
{
    /// <summary>
    /// Wasserstände am oberen und unteren Ende einer Kante zu einem Zeitpunkt (null: unbekannt).
    /// </summary>
    public class AnimationLaengsschnitt
    {
        public double? oben;
        public double? unten;
    }

    /// <summary>
    /// Der Zustand einer Animation zum aktuellen Zeitschritt: die Wasserstände an den Enden der Kanten.
    /// </summary>
    public class Animation
    {
        private readonly Dictionary<string, AnimationLaengsschnitt> wasserstaende = new Dictionary<string, AnimationLaengsschnitt>();

        /// <summary>Setzt die Wasserstände einer Kante für den aktuellen Zeitschritt.</summary>
        public void SetWasserstand(string kante, double? oben, double? unten)
        {
            wasserstaende[kante] = new AnimationLaengsschnitt { oben = oben, unten = unten };
        }

        /// <summary>
        /// Die Wasserstände der Kanten eines Längsschnitts in seiner Reihenfolge; gegen die Fließrichtung
        /// durchlaufene Kanten mit vertauschten Enden.
        /// </summary>
        public List<AnimationLaengsschnitt> GetLaengsschnittData(List<string> kanten, List<bool> inFliessrichtung)
        {
            List<AnimationLaengsschnitt> werte = new List<AnimationLaengsschnitt>();
            for (int i = 0; i < kanten.Count; i++)
            {
                AnimationLaengsschnitt wert;
                if (!wasserstaende.TryGetValue(kanten[i], out wert))
                {
                    wert = new AnimationLaengsschnitt();
                }

                bool richtung = i >= inFliessrichtung.Count || inFliessrichtung[i];
                werte.Add(richtung ? wert : new AnimationLaengsschnitt { oben = wert.unten, unten = wert.oben });
            }

            return werte;
        }
    }
}
