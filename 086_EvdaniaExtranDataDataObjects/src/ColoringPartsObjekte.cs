using System;
using System.Collections.Generic;
using Gips.Interface;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Die Einfärbe-Schalter aller Gips-Klassen, gebildet aus den gespeicherten Teilen eines
    /// GipsColoringPartsDO: PartsObjekt[(int)Gips7Classes].Parts[(int)EGipsColoringPart].
    /// </summary>
    /// <remarks>
    /// Ein Teil ohne Klasse gilt für alle Klassen seiner Kategorie (andere Knoten, andere Kanten,
    /// Flächen, Sonstige); ein Teil mit Klasse gilt nur für diese und geht der Kategorie vor.
    /// Nicht lesbare Teile (Ok false) bleiben unbeachtet, dort gilt der Standardwert.
    /// </remarks>
    public class ColoringPartsObjekte
    {
        public ColoringPartsObjekt[] PartsObjekt;

        public ColoringPartsObjekte(EGipsColoringPartsEinstellung einstellung, List<GipsColoringPart> parts, bool standard)
        {
            PartsObjekt = new ColoringPartsObjekt[(int)Gips7Classes.NoOfClasses];
            for (int i = 0; i < PartsObjekt.Length; i++)
                PartsObjekt[i] = new ColoringPartsObjekt(standard);

            foreach (GipsColoringPart part in parts)
            {
                if (!part.Ok || part.Gips7Classes.HasValue)
                    continue;
                for (int i = 0; i < PartsObjekt.Length; i++)
                {
                    if (GehoertZuKategorie((Gips7Classes)i, part.BeschriftungObject))
                        PartsObjekt[i].Parts[(int)part.ColoringPart] = part.Einfaerben;
                }
            }

            foreach (GipsColoringPart part in parts)
            {
                if (part.Ok && part.Gips7Classes.HasValue && (int)part.Gips7Classes.Value < PartsObjekt.Length)
                    PartsObjekt[(int)part.Gips7Classes.Value].Parts[(int)part.ColoringPart] = part.Einfaerben;
            }
        }

        private static bool GehoertZuKategorie(Gips7Classes klasse, EGipsBeschriftungObject kategorie)
        {
            switch (kategorie)
            {
                case EGipsBeschriftungObject.AndereKnoten:
                    return GipsObjekttyp.IsNode(klasse);
                case EGipsBeschriftungObject.AndereKanten:
                    return GipsObjekttyp.IsLine(klasse);
                case EGipsBeschriftungObject.Flaeche:
                    return GipsObjekttyp.IsArea(klasse);
                case EGipsBeschriftungObject.Sonstige:
                    return !GipsObjekttyp.IsNode(klasse) && !GipsObjekttyp.IsLine(klasse) && !GipsObjekttyp.IsArea(klasse);
                default:
                    return false;
            }
        }
    }
}
