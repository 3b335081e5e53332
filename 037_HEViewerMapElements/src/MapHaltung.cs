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
        /// Geometrie1 and Geometrie2 are stored in metres; labels use millimetres, e.g. 0.3 becomes
        /// 300.
        /// </summary>
        private double Geometrie1MM => Geometrie1 * 1000;

        private double Geometrie2MM => Geometrie2 * 1000;

        public EProfiltyp Profiltyp { get; set; }

        /// <summary>
        /// Circular profiles show "DN 300"; all others show width/height such as "400/600".
        /// </summary>
        public string Nennweite => Profiltyp == EProfiltyp.Kreisprofil ? "DN " + GetNennweite() : GetNennweite();

        /// <summary>
        /// Derives the profile width in mm from the stored height or width, using a fixed ratio per
        /// profile type; e.g. a height of 0.6 m with ratio 2/3 gives 400. Returns null when the
        /// type is unknown and no special profile or user-defined fallback applies.
        /// </summary>
        private double? GetProfilBreiteMM()
        {
            double? nennweite = null;

            switch (Profiltyp)
            {
                case EProfiltyp.Trapezprofil:
                    nennweite = Geometrie2MM;
                    break;
                case EProfiltyp.Kreisprofil:
                    nennweite = Geometrie1MM;
                    break;
                case EProfiltyp.Rechtecktyp:
                    nennweite = Geometrie2MM;
                    break;
                case EProfiltyp.MaulProfilgo:
                    // The 2/3 ratio is a float literal, so the factor carries float precision
                    // before being widened to double.
                    nennweite = Geometrie1MM * (2.0f / 3.0f);
                    break;
                case EProfiltyp.MaulProfilge:
                    nennweite = Geometrie1MM * (6.0f / 5.0f);
                    break;
                case EProfiltyp.Kelch:
                    nennweite = Geometrie1MM * 2.0d;
                    break;
                case EProfiltyp.Kasten:
                    nennweite = Geometrie1MM * 0.8d;
                    break;
                case EProfiltyp.Tafel:
                    nennweite = Geometrie1MM * (2.0f / 3.0f);
                    break;
                case EProfiltyp.Kuehlprofil:
                    nennweite = Geometrie1MM * (4.0d / 7.0d);
                    break;
                case EProfiltyp.Maul16:
                    nennweite = Geometrie1MM * 0.8d;
                    break;
                case EProfiltyp.Maul32mit60:
                    nennweite = Geometrie1MM;
                    break;
                case EProfiltyp.EiTyp1:
                    nennweite = Geometrie1MM;
                    break;
                case EProfiltyp.EiHoehe1538:
                    nennweite = Geometrie1MM * (4.0d / 3.0d);
                    break;
                case EProfiltyp.EiHoeheBreite1632:
                    nennweite = Geometrie1MM;
                    break;
                case EProfiltyp.EiHoehe1664:
                    nennweite = Geometrie1MM * (8.0d / 5.0d);
                    break;
                case EProfiltyp.EiHoehe1604:
                    nennweite = Geometrie1MM * (8.0d / 7.0d);
                    break;
                case EProfiltyp.Eiprofil1216:
                    nennweite = Geometrie1MM * 2.0d;
                    break;
                case EProfiltyp.EiprofilHoehe0815:
                    nennweite = Geometrie1MM * (4.0d / 5.0d);
                    break;
                case EProfiltyp.NAHitAnAu:
                    nennweite = Geometrie1MM;
                    break;
                case EProfiltyp.NAH140:
                    nennweite = Geometrie1MM * 2.0d;
                    break;
                case EProfiltyp.NAH150:
                    nennweite = Geometrie1MM;
                    break;
                case EProfiltyp.NAH410:
                    nennweite = Geometrie1MM / 2.0d;
                    break;
                case EProfiltyp.NAH520:
                    nennweite = Geometrie1MM * 2.0d;
                    break;
                case EProfiltyp.NAH550:
                    nennweite = Geometrie1MM;
                    break;
                case EProfiltyp.NAH710:
                    nennweite = Geometrie1MM / 2.0d;
                    break;
                case EProfiltyp.NAG140:
                    nennweite = Geometrie1MM * 2.0d;
                    break;
                case EProfiltyp.NAG150:
                    nennweite = Geometrie1MM;
                    break;
                case EProfiltyp.NAG410:
                    nennweite = Geometrie1MM / 2.0d;
                    break;
                case EProfiltyp.NAThes:
                    nennweite = Geometrie2MM;
                    break;
                case (EProfiltyp)50:
                    nennweite = Geometrie1MM;
                    break;
                default:
                    if (Sonderprofil != null)
                    {
                        if (Sonderprofil.Normiert)
                        {
                            // A normalised special profile stores its width as a multiple of the
                            // height, e.g. 1.5 times 600 mm gives 900.
                            nennweite = Geometrie1MM * Sonderprofil.Profilbreite;
                        }
                        else
                        {
                            // A non-normalised special profile stores an absolute width in metres.
                            nennweite = Sonderprofil.Profilbreite * 1000;
                        }
                    }
                    else if (Profiltyp == EProfiltyp.Benutzerdefiniert || (int)Profiltyp == 901)
                    {
                        nennweite = Geometrie2MM;
                    }
                    break;
            }

            // Rounded to whole millimetres so labels show no fractions.
            return nennweite.HasValue ? (double?)Math.Round(nennweite.Value, 0) : null;
        }

        /// <summary>
        /// Circular profiles show only the diameter; others show width/height, or just the height
        /// when no width can be derived.
        /// </summary>
        private string GetNennweite()
        {
            string sProfil;
            if (Profiltyp == EProfiltyp.Kreisprofil)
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

        public string Profil
        {
            get
            {
                // Special and ditch profiles append the profile name in parentheses when one is
                // set, e.g. "SON(X)".
                if ((Profiltyp == EProfiltyp.Benutzerdefiniert ||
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
        /// Short code for the profile type shown in labels; unmapped types fall back to the enum
        /// name, or to the number when it has no name.
        /// </summary>
        public static string ProfilKuerzel(EProfiltyp profil)
        {
            switch (profil)
            {
                case EProfiltyp.Kreisprofil:
                    return "DN";
                case EProfiltyp.Rechtecktyp:
                    return "RE";
                case EProfiltyp.MaulProfilgo:
                    return "Ei";
                case EProfiltyp.MaulProfilge:
                    return "MA";
                case EProfiltyp.Kelch:
                    return "HS";
                case EProfiltyp.Kasten:
                    return "Kg";
                case EProfiltyp.Tafel:
                    return "Kü";
                case EProfiltyp.Kuehlprofil:
                case EProfiltyp.Maul16:
                case EProfiltyp.Maul32mit60:
                    return "Ei";
                case EProfiltyp.EiTyp1:
                    return "DR";
                case EProfiltyp.EiHoehe1538:
                case EProfiltyp.EiHoeheBreite1632:
                case EProfiltyp.EiHoehe1664:
                case EProfiltyp.EiHoehe1604:
                case EProfiltyp.Eiprofil1216:
                case EProfiltyp.EiprofilHoehe0815:
                    return "MA";
                case EProfiltyp.NAH140:
                case EProfiltyp.NAH150:
                case EProfiltyp.NAH410:
                case EProfiltyp.NAH520:
                case EProfiltyp.NAH550:
                case EProfiltyp.NAH710:
                case EProfiltyp.NAG140:
                case EProfiltyp.NAG150:
                case EProfiltyp.NAG410:
                    return "RE";
                case EProfiltyp.NAThes:
                    return "TR";
                case EProfiltyp.Benutzerdefiniert:
                case (EProfiltyp)901:
                    return "SON";
                case EProfiltyp.Grabenprofil:
                    return "Graben";
                default:
                    return profil.ToString();
            }
        }

        /// <summary>
        /// Used for the width of profile types without a fixed ratio and for the profile name in
        /// Profil; may be null.
        /// </summary>
        public Sonderprofil Sonderprofil { get;  set; }

        #endregion // Eigenschaften
    }
}
