/*
 * Link element that turns its profile data into display text. Profiltyp, the raw dimensions
 * Geometrie1 and Geometrie2 and an optional Sonderprofil feed GetProfilBreiteMM, which derives a
 * width in millimetres. GetNennweite combines that width with the scaled Geometrie1, and
 * Nennweite, Profilgeometrie and Profil are read-only strings built from these parts. Sonderprofil
 * has to be set before these properties are read for it to affect them.
 */
using Evdania.Extran.Simulation;

using NetTopologySuite.Geometries;

using System;

namespace HE_Viewer.MapElements
{
    /// <summary>
    /// Superklasse fuer eine Haltung im Viewer.
    /// </summary>
    public class MapHaltung : MapLink
    {
        #region "Konstruktor"

        public MapHaltung(MapNode oben, MapNode unten, Geometry geometry)
      : base(oben, unten, geometry)
        {

        }

        #endregion
        #region "Eigenschaften"

        public int Kanalart { get; set; }

        public double Geometrie1 { get; set; }
        public double Geometrie2 { get; set; }

        /// <summary>
        /// Both dimensions are multiplied by 1000 before any width or label is built, so Geometrie1
        /// = 0.3 becomes 300.
        /// </summary>
        private double Geometrie1MM => Geometrie1 * 1000;

        private double Geometrie2MM => Geometrie2 * 1000;

        public EProfiltyp Profiltyp { get; set; }

        /// <summary>
        /// Only the Kreis type gets the "DN " prefix, and for it GetNennweite returns just the
        /// scaled Geometrie1, so Geometrie1 = 0.3 gives "DN 300"; other types give "width/height"
        /// or the height alone.
        /// </summary>
        public string Nennweite => Profiltyp == EProfiltyp.Kreis ? "DN " + GetNennweite() : GetNennweite();

        /// <summary>
        /// Maps each profile type to a width in millimetres. Most types use a fixed ratio of the
        /// scaled Geometrie1, while Unbekannt, Rechteck and Trapez use the scaled Geometrie2. The
        /// result is null only when the default branch finds neither a Sonderprofil nor a matching
        /// type.
        /// </summary>
        private double? GetProfilBreiteMM()
        {
            double? nennweite = null;

            switch (Profiltyp)
            {
                case EProfiltyp.Unbekannt:
                    nennweite = Geometrie2MM;
                    break;
                case EProfiltyp.Kreis:
                    nennweite = Geometrie1MM;
                    break;
                case EProfiltyp.Rechteck:
                    nennweite = Geometrie2MM;
                    break;
                case EProfiltyp.Ei:
                    // 2.0f / 3.0f is computed in float and then widened, so the factor is about
                    // 0.66666669 rather than exactly 2/3. Geometrie1 = 0.9 gives 900 × 0.66666669
                    // ≈ 600.00002, which the final rounding turns into 600; the other float
                    // factors behave the same way.
                    nennweite = Geometrie1MM * (2.0f / 3.0f);
                    break;
                case EProfiltyp.MaulUsa:
                    nennweite = Geometrie1MM * (6.0f / 5.0f);
                    break;
                case EProfiltyp.Halbschale:
                    nennweite = Geometrie1MM * 2.0d;
                    break;
                case EProfiltyp.KreisGestreckt:
                    nennweite = Geometrie1MM * 0.8d;
                    break;
                case EProfiltyp.KreisUeberhoeht:
                    nennweite = Geometrie1MM * (2.0f / 3.0f);
                    break;
                case EProfiltyp.EiUeberhoeht:
                    nennweite = Geometrie1MM * (4.0d / 7.0d);
                    break;
                case EProfiltyp.EiBreit:
                    nennweite = Geometrie1MM * 0.8d;
                    break;
                case EProfiltyp.EiGedrueckt:
                    nennweite = Geometrie1MM;
                    break;
                case EProfiltyp.Drachen:
                    nennweite = Geometrie1MM;
                    break;
                case EProfiltyp.Maul:
                    nennweite = Geometrie1MM * (4.0d / 3.0d);
                    break;
                case EProfiltyp.MaulUeberhoeht:
                    nennweite = Geometrie1MM;
                    break;
                case EProfiltyp.MaulGedrueckt:
                    nennweite = Geometrie1MM * (8.0d / 5.0d);
                    break;
                case EProfiltyp.MaulGestreckt:
                    nennweite = Geometrie1MM * (8.0d / 7.0d);
                    break;
                case EProfiltyp.MaulGestaucht:
                    nennweite = Geometrie1MM * 2.0d;
                    break;
                case EProfiltyp.Haube:
                    nennweite = Geometrie1MM * (4.0d / 5.0d);
                    break;
                case EProfiltyp.Parabel:
                    nennweite = Geometrie1MM;
                    break;
                case EProfiltyp.RechteckSohleGeneigt2zu1:
                    nennweite = Geometrie1MM * 2.0d;
                    break;
                case EProfiltyp.RechteckSohleGeneigt1zu1:
                    nennweite = Geometrie1MM;
                    break;
                case EProfiltyp.RechteckSohleGeneigt1zu2:
                    nennweite = Geometrie1MM / 2.0d;
                    break;
                case EProfiltyp.RechteckSohleGeneigtHoriz2B2zu1:
                    nennweite = Geometrie1MM * 2.0d;
                    break;
                case EProfiltyp.RechteckSohleGeneigtHoriz2B1zu1:
                    nennweite = Geometrie1MM;
                    break;
                case EProfiltyp.RechteckSohleGeneigtHoriz2B1zu2:
                    nennweite = Geometrie1MM / 2.0d;
                    break;
                case EProfiltyp.RechteckSohleGeneigtHoriz4B2zu1:
                    nennweite = Geometrie1MM * 2.0d;
                    break;
                case EProfiltyp.RechteckSohleGeneigtHoriz4B1zu1:
                    nennweite = Geometrie1MM;
                    break;
                case EProfiltyp.RechteckSohleGeneigtHoriz4B1zu2:
                    nennweite = Geometrie1MM / 2.0d;
                    break;
                case EProfiltyp.Trapez:
                    nennweite = Geometrie2MM;
                    break;
                // The value 50 is matched by number and uses the scaled Geometrie1 as width.
                case (EProfiltyp)50:
                    nennweite = Geometrie1MM;
                    break;
                // Types not matched above land here, and a set Sonderprofil is checked first. With
                // Normiert, Profilbreite is a factor on the scaled Geometrie1 (Geometrie1 = 1.5
                // and Profilbreite = 0.8 give 1200); without it, Profilbreite is scaled by 1000 on
                // its own. Only when there is no Sonderprofil do the Sonderprofil type and the
                // value 901 fall back to the scaled Geometrie2; any other type leaves null.
                default:
                    if (Sonderprofil != null)
                    {
                        if (Sonderprofil.Normiert)
                        {
                            nennweite = Geometrie1MM * Sonderprofil.Profilbreite;
                        }
                        else
                        {
                            nennweite = Sonderprofil.Profilbreite * 1000;
                        }
                    }
                    else if (Profiltyp == EProfiltyp.Sonderprofil || (int)Profiltyp == 901)
                    {
                        nennweite = Geometrie2MM;
                    }
                    break;
            }

            // Math.Round with zero digits rounds midpoints to the even neighbour, so 1000.5
            // becomes 1000 and 1001.5 becomes 1002.
            return nennweite.HasValue ? Math.Round(nennweite.Value, 0) : null;
        }

        /// <summary>
        /// Builds "width/height" in whole millimetres for every type but Kreis: Rechteck with
        /// Geometrie1 = 0.8 and Geometrie2 = 1.2 gives "1200/800". For Kreis, or when no width can
        /// be derived, only the height is returned. The height part is rounded only by the "0"
        /// format with the current culture, not by Math.Round.
        /// </summary>
        private string GetNennweite()
        {
            string sProfil;
            if (Profiltyp == EProfiltyp.Kreis)
            {
                sProfil = Geometrie1MM.ToString("0");
            }
            else
            {
                double? dNennweite = GetProfilBreiteMM();
                if (dNennweite.HasValue)
                {
                    sProfil = dNennweite.Value.ToString("0") + "/" + Geometrie1MM.ToString("0");
                }
                else
                {
                    sProfil = Geometrie1MM.ToString("0");
                }
            }
            return sProfil;
        }

        public string Profilgeometrie
        {
            get
            {
                return GetNennweite();
            }
        }

        /// <summary>
        /// Appends the Sonderprofil name in brackets only for the Sonderprofil and Grabenprofil
        /// types, and only when that name is non-empty, for example "SON(X1)". The value 901 and
        /// all other types get the bare abbreviation.
        /// </summary>
        public string Profil
        {
            get
            {
                if ((Profiltyp == EProfiltyp.Sonderprofil ||
                    Profiltyp == EProfiltyp.Grabenprofil) &&
                    !string.IsNullOrEmpty(Sonderprofil?.Name))
                {
                    return ProfilKuerzel(Profiltyp) + "(" + Sonderprofil?.Name + ")";
                }
                else
                {
                    return ProfilKuerzel(Profiltyp);
                }
            }
        }

        /// <summary>
        /// Several types share an abbreviation: all Ei variants give "Ei" and all
        /// RechteckSohleGeneigt variants give "RE". Any unlisted value falls back to the enum's
        /// ToString text, which is the member name or, for a value without a name, its number.
        /// </summary>
        public static string ProfilKuerzel(EProfiltyp profil)
        {
            switch (profil)
            {
                case EProfiltyp.Kreis:
                    return "DN";
                case EProfiltyp.Rechteck:
                    return "RE";
                case EProfiltyp.Ei:
                    return "Ei";
                case EProfiltyp.MaulUsa:
                    return "MA";
                case EProfiltyp.Halbschale:
                    return "HS";
                case EProfiltyp.KreisGestreckt:
                    return "Kg";
                case EProfiltyp.KreisUeberhoeht:
                    return "Kü";
                case EProfiltyp.EiUeberhoeht:
                case EProfiltyp.EiBreit:
                case EProfiltyp.EiGedrueckt:
                    return "Ei";
                case EProfiltyp.Drachen:
                    return "DR";
                case EProfiltyp.Maul:
                case EProfiltyp.MaulUeberhoeht:
                case EProfiltyp.MaulGedrueckt:
                case EProfiltyp.MaulGestreckt:
                case EProfiltyp.MaulGestaucht:
                case EProfiltyp.Haube:
                    return "MA";
                case EProfiltyp.RechteckSohleGeneigt2zu1:
                case EProfiltyp.RechteckSohleGeneigt1zu1:
                case EProfiltyp.RechteckSohleGeneigt1zu2:
                case EProfiltyp.RechteckSohleGeneigtHoriz2B2zu1:
                case EProfiltyp.RechteckSohleGeneigtHoriz2B1zu1:
                case EProfiltyp.RechteckSohleGeneigtHoriz2B1zu2:
                case EProfiltyp.RechteckSohleGeneigtHoriz4B2zu1:
                case EProfiltyp.RechteckSohleGeneigtHoriz4B1zu1:
                case EProfiltyp.RechteckSohleGeneigtHoriz4B1zu2:
                    return "RE";
                case EProfiltyp.Trapez:
                    return "TR";
                case EProfiltyp.Sonderprofil:
                case (EProfiltyp)901:
                    return "SON";
                case EProfiltyp.Grabenprofil:
                    return "Graben";
                default:
                    return profil.ToString();
            }
        }

        /// <summary>
        /// Independent of Profiltyp: when set, it decides the width for every type that reaches the
        /// default branch, and it supplies the bracketed name in Profil.
        /// </summary>
        public Sonderprofil Sonderprofil { get;  set; }

        #endregion // Eigenschaften
    }
}
