/*
 * Turns the profile parameters of a conduit edge into a WPF PointCollection outline, with every
 * length scaled by 1000. GetCrossSectionPolygon picks the shape from the profile type. Circles are
 * traced from angles and type 900 is drawn as a four-point trapezoid. Special profiles use tables
 * fetched through the injected data access, and all remaining types use the width tables the
 * constructor fills. Table and special profiles are centred on x = 0 with the sole at y = 0, while
 * the circle lies in the positive quadrant. The width tables are filled once per instance and only
 * read after that.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using Evdania.Extran.Simulation;

namespace Evdania.Gui.Controls
{
    public class CrossSectionDrawingHelper
    {
        /// <summary>
        /// Used only to look up the special-profile and channel tables by SonderprofilId.
        /// </summary>
        private readonly ICrossSectionDataAccess _dataAccess;


        /// <summary>
        /// Every shape multiplies its lengths by this, so a geometry value of 1.5 becomes 1500
        /// drawing units.
        /// </summary>
        private const double MULTIPLIER = 1000;

        /// <summary>
        /// Width-over-height tables: entry i is the full width as a fraction of Geometrie2 at
        /// height i/(Count-1) of the profile height, so index 0 is the sole and the last index is
        /// the top.
        /// </summary>
        private Dictionary<EProfiltyp, List<double>> _WofY = new Dictionary<EProfiltyp, List<double>>();

        /// <summary>
        /// Tables have different lengths (Parabel has 51 entries, most others 26); the step size
        /// adapts to each. Dictionary.Add throws on a duplicate key, so each type may be added only
        /// once.
        /// </summary>
        public CrossSectionDrawingHelper(ICrossSectionDataAccess dataAccess)
        {
            _dataAccess = dataAccess;
            // Two full-width entries give a plain rectangle, and this table is also the fallback
            // for any type without its own table.
            var x1 = new List<double> { 1, 1 };
            _WofY.Add(EProfiltyp.Rechteck, x1);

            var x2 = new List<double> { 0,0.2375,0.325,0.3842,0.4295,
                0.4718,0.5121,0.5502,0.5864, 0.6208,0.6533,0.6841,
                0.7132,0.7407,0.7667,0.7911,0.8140,0.8354,0.8555,0.8741,
                0.8914,0.9073,0.9219,0.9352,0.9473,0.958,0.9676,
                0.9758,0.9829,0.9887,0.9933,0.9967,0.9989,0.9999,
                0.9992,0.9950,0.9871,0.9755,0.96,0.9404,0.9165,0.8879,
                0.8542,0.8146,0.7684,0.7141,0.6499,0.5724,0.475,0.3412,0.0 };
            _WofY.Add(EProfiltyp.Parabel, x2);
            var x3 = new List<double> { 0, 0.486457339, 0.682708253, 0.82087539, 0.895681981, 0.942707735, 0.973385465, 0.991899235, 1, 0.999760663, 0.995546669, 0.98767426, 0.976049187, 0.960539959, 0.940946672, 0.917016134, 0.888415746, 0.854629793, 0.815056148, 0.768784822, 0.714535979, 0.650264643, 0.572662081, 0.475223572, 0.341302852, 0 };
            _WofY.Add(EProfiltyp.Ei, x3);           
            var x4 = new List<double> { 0, 0.28, 0.3919, 0.475, 0.5426, 0.6, 0.6499, 0.694, 0.7332, 0.7684, 0.8, 0.8285, 0.8542, 0.8773, 0.898, 0.9165, 0.933, 0.9474, 0.96, 0.9708, 0.9798, 0.9871, 0.9928, 0.9968, 0.9992, 1.0 };
            // Appends the first 25 values in reverse, giving 26 + 25 = 51 symmetric entries that
            // peak at the 1.0 in the middle; ToList materialises the copy before x4 starts to
            // grow, so x4 is not read while it is being extended.
            x4.AddRange(x4.Take(x4.Count - 1).Reverse().ToList());
            _WofY.Add(EProfiltyp.KREISPROF, x4);                       
            var x5 = new List<double> { 0 ,0.435807754,0.599924097,0.714095965,0.79995324,0.865982451,0.916447255,0.953874557,0.979750378,0.994951258,1, 1,1,1,1,1,0.994951258,0.979750378,0.953874557,0.916447255,0.865982451,0.79995324, 0.714095965, 0.599924097, 0.435807754, 0};
            _WofY.Add(EProfiltyp.RECHTECKPROF, x5);
            var x6 = new List<double> { 0 ,0.474958844, 0.649902223, 0.76830272, 0.85407813, 0.916479693, 0.959905512, 0.987016161, 0.999097096, 1,1,1,1,1,1,1,1,0.999097096, 0.987016161, 0.959905512, 0.916479693, 0.85407813, 0.76830272, 0.649902223, 0.474958844, 0};
            _WofY.Add(EProfiltyp.KreisGestreckt, x6);
            var x7 = new List<double> { 0, 0.346826128, 0.458087569, 0.550354488, 0.631958848, 0.703865853, 0.76684205, 0.821476858, 0.868234589, 0.907514343, 0.939615406, 0.964765381, 0.983137945, 0.994855261, 1, 0.998605706, 0.990662444, 0.976117114, 0.95487207, 0.926782553, 0.891652819, 0.844641046, 0.770594277, 0.659564819, 0.486950086, 0};
            _WofY.Add(EProfiltyp.Hufeisen, x7);
            var x8 = new List<double> { 0, 0.300012859, 0.421488025, 0.523767369, 0.611018472, 0.686094627, 0.750811563, 0.806400828, 0.853879086, 0.893882727, 0.92701115, 0.953645407, 0.974077623, 0.988523804, 0.997132882, 1, 0.994951205, 0.979750272, 0.953874406, 0.916447065, 0.865982272, 0.799953059, 0.714095757, 0.599923898, 0.435807639, 0 };
            _WofY.Add(EProfiltyp.HUFEISEN2PROF, x8);
            var x9 = new List<double> { 0, 0.282447193, 0.41888861, 0.526001741, 0.614033607, 0.688038562, 0.750911902, 0.804524889, 0.850190623, 0.88882865, 0.921074191, 0.947396588, 0.968200521, 0.983742232, 0.994205797, 0.999711771, 1, 0.991790153, 0.973850569, 0.94537469, 0.904833746, 0.849475031, 0.774010911, 0.66584107, 0.483682353, 0 };
            _WofY.Add(EProfiltyp.HUFEISEN3PROF, x9);
            var x10 = new List<double> { 0, 0.271357539, 0.367409983, 0.447476056, 0.52754213, 0.607608204, 0.687674277, 0.767740351, 0.847806425, 0.914930123, 0.958954716, 0.986138371, 0.999174921, 1, 0.993567264, 0.980573203, 0.96075313, 0.933685004, 0.898699984, 0.85482681, 0.800613653, 0.733767751, 0.650402453, 0.542972478, 0.392150821, 0 };
            _WofY.Add(EProfiltyp.Ovoidprofil, x10);
            // Holds the same values as the Ei table.
            var x11 = new List<double> { 0, 0.486457339, 0.682708253, 0.82087539, 0.895681981, 0.942707735, 0.973385465, 0.991899235, 1, 0.999760663, 0.995546669, 0.98767426, 0.976049187, 0.960539959, 0.940946672, 0.917016134, 0.888415746, 0.854629793, 0.815056148, 0.768784822, 0.714535979, 0.650264643, 0.572662081, 0.475223572, 0.341302852, 0 };
            _WofY.Add(EProfiltyp.EIFORM, x11);
            var x12 = new List<double> { 0, 0.560000538, 0.782953446, 0.895071902, 0.953838236, 0.986402905, 0.99945303, 1, 1, 1, 1, 1, 1, 0.999192772, 0.992767831, 0.979791142, 0.959978533, 0.93290937, 0.897964905, 0.854130283, 0.79998874, 0.73317388, 0.649921379, 0.542577972, 0.391872495, 0 };
            _WofY.Add(EProfiltyp.KASSETTENPROF, x12);
            var x13 = new List<double> { 0, 0.444411356, 0.624511908, 0.759946039, 0.849949664, 0.904479929, 0.94219459, 0.968722302, 0.986429169, 0.996652029, 1, 0.996650505, 0.986412634, 0.968683779, 0.942987206, 0.912895725, 0.878941262, 0.840654318, 0.797418314, 0.74834728, 0.692231305, 0.627180945, 0.550006844, 0.454616375, 0.325324364, 0 };
            _WofY.Add(EProfiltyp.DREIECKPROF, x13);
            var x14 = new List<double> { 0, 0.524324989, 0.734848012, 0.887104939, 0.957630509, 0.990259154, 1, 1, 1, 1, 1, 0.999772552, 0.995913868, 0.987087917, 0.973160287, 0.953912156, 0.929003937, 0.897974722, 0.860149344, 0.814584787, 0.759905508, 0.693945995, 0.613078379, 0.510251466, 0.367499626, 0 };
            _WofY.Add(EProfiltyp.Maul, x14);
            var x15 = new List<double> { 0, 0.488235634, 0.688144046, 0.81293975, 0.87286865, 0.913827428, 0.943908865, 0.966195918, 0.982243982, 0.992949126, 0.998785932, 1, 0.99541128, 0.986751135, 0.973827421, 0.956188467, 0.933153715, 0.903531987, 0.865252266, 0.813843163, 0.748290516, 0.674060062, 0.587837832, 0.48329008, 0.344055503, 0 };
            _WofY.Add(EProfiltyp.HEBOIL1PROF, x15);
            var x16 = new List<double> { 0, 0.624508673, 0.870263158, 0.969760524, 0.999016212, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 0.999999983, 0.994950923, 0.9797498, 0.953873795, 0.916446367, 0.86598147, 0.799952208, 0.714094943, 0.599923173, 0.435807045, 0 };
            _WofY.Add(EProfiltyp.HEBOIL2PROF, x16);
            var x17 = new List<double> { 0, 0.483660612, 0.674660476, 0.814587047, 0.924153542, 0.979847339, 1, 0.999863002, 0.995278646, 0.986996259, 0.974962818, 0.959098374, 0.939286385, 0.915397125, 0.88725941, 0.854662137, 0.817262723, 0.774789708, 0.726730044, 0.672577766, 0.611580701, 0.542778506, 0.464841162, 0.375872328, 0.271387377, 0 };
            _WofY.Add(EProfiltyp.HEBOEIPROF, x17);
            // These three tables rise in equal steps until they reach full width and then stay at
            // 1; x19 and x20 use steps two and four times as large as x18.
            var x18 = new List<double> { 0, 0.12, 0.24, 0.36, 0.48, 0.6, 0.72, 0.84, 0.96,
                1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
            _WofY.Add(EProfiltyp.RechteckSohleGeneigt2zu1, x18);
            var x19 = new List<double> { 0, 0.24, 0.48, 0.72, 0.96,
                1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
            _WofY.Add(EProfiltyp.RechteckSohleGeneigt1zu1, x19);
            var x20 = new List<double> { 0, 0.48, 0.96,
                1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
            _WofY.Add(EProfiltyp.RechteckSohleGeneigt1zu2, x20);
            // The soles with a horizontal part start above zero width, so their outline has a flat edge at y
            // = 0.
            var x21 = new List<double> { 0.2, 0.32, 0.44, 0.56, 0.68, 0.8, 0.92,
                1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
            _WofY.Add(EProfiltyp.RechteckSohleGeneigtHoriz2B2zu1, x21);
            var x22 = new List<double> { 0.2, 0.44, 0.68, 0.92,
                1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
            _WofY.Add(EProfiltyp.RechteckSohleGeneigtHoriz2B1zu1, x22);
            var x23 = new List<double> { 0.2, 0.68,
                1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
            _WofY.Add(EProfiltyp.RechteckSohleGeneigtHoriz2B1zu2, x23);
            var x24 = new List<double> { 0.4, 0.52, 0.64, 0.76, 0.88,
                1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
            _WofY.Add(EProfiltyp.RechteckSohleGeneigtHoriz4B2zu1, x24);
            var x25 = new List<double> { 0.4, 0.64, 0.88,
                1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
            _WofY.Add(EProfiltyp.RechteckSohleGeneigtHoriz4B1zu1, x25);
            var x26 = new List<double> { 0.4, 0.88,
                1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
            _WofY.Add(EProfiltyp.RechteckSohleGeneigtHoriz4B1zu2, x26);
        }

        /// <summary>
        /// Order of checks matters: circle and pipe first, then type 900, then 901/the open special profile, then
        /// the closed special profile. Everything else, including those last two without a SonderprofilId, falls
        /// through to the width tables.
        /// </summary>
        public PointCollection GetCrossSectionPolygon(IKanteProfilParameters kanteProfil)
        {
            // Circle types return before the table lookup, so they ignore Geometrie2 and
            // SchieberOeffnungsweite.
            if (kanteProfil.Profiltyp == EProfiltyp.Kreis || kanteProfil.Profiltyp == EProfiltyp.Druckrohrleitung)
                return GetCirclePoints(kanteProfil.Geometrie1);
            if ((int)kanteProfil.Profiltyp == 900)
                return GetTrapezPoints(kanteProfil);
            if ((int)kanteProfil.Profiltyp == 901 || kanteProfil.Profiltyp == EProfiltyp.Sonderprofil_neu)
                if (kanteProfil.SonderprofilId.HasValue)
                    return GetGerinnePoints(kanteProfil);
            if (kanteProfil.Profiltyp == EProfiltyp.Sonderprofil && kanteProfil.SonderprofilId.HasValue)
                return GetSoProfilPoints(kanteProfil);

            // An unknown type does not throw; it is drawn as a rectangle.
            List<double> profil;
            if (ProfileAvailable(kanteProfil.Profiltyp))
                profil = GetWofY(kanteProfil.Profiltyp);
            else
                profil = GetWofY(EProfiltyp.Rechteck);
            // Number of height intervals, not points: 25 for a 26-entry table, 1 for the
            // rectangle.
            int count = profil.Count -1;

            PointCollection profilePoints = new PointCollection();

            // Spreads the table evenly over the height; with Geometrie1 = 2 and 26 entries this is
            // 2 * 1000 / 25 = 80, so the top entry (index 25) lands at y = 2000.
            double yMultiplier = kanteProfil.Geometrie1 * MULTIPLIER / count;
            // When set, the opening width replaces Geometrie1 as the drawn height, and the whole
            // table is squeezed into that height.
            if (kanteProfil.SchieberOeffnungsweite.HasValue)
                yMultiplier = kanteProfil.SchieberOeffnungsweite.Value * MULTIPLIER / count;

            // Right half from the sole upward: x is half the table width times Geometrie2, so with
            // Geometrie2 = 1.5 a width of 1 gives x = 750; a null Geometrie2 gives 0 and collapses
            // every point onto the y axis.
            for(int y = 0; y < profil.Count; y++)
            {
                var x = profil[y];
                profilePoints.Add(new System.Windows.Point( (x / 2) * kanteProfil.Geometrie2.GetValueOrDefault() * MULTIPLIER, y * yMultiplier));                
            }
            // Left half from the top back down to the sole, using the same heights with negated x,
            // so the outline runs once around the profile.
            for (int y = profil.Count - 1; y >= 0; y--)
            {
                var x = profil[y];
                profilePoints.Add(new System.Windows.Point((x / 2) * -kanteProfil.Geometrie2.GetValueOrDefault() * MULTIPLIER, y * yMultiplier));
            }

            // Repeats the start point so the outline ends where it began.
            profilePoints.Add(profilePoints.First());

            return profilePoints;                        
        }

        /// <summary>
        /// Decides between a type's own table and the rectangle fallback in GetCrossSectionPolygon.
        /// </summary>
        private bool ProfileAvailable(EProfiltyp profiltyp)
        {
            return _WofY.ContainsKey(profiltyp);
        }

        /// <summary>
        /// Reads with the indexer, which throws for a missing key, so callers check
        /// ProfileAvailable first.
        /// </summary>
        private List<double> GetWofY(EProfiltyp profiltyp)
        {
            return _WofY[profiltyp];
        }

        private PointCollection GetCirclePoints(double diameter)
        {
            // Centre sits at (radius, radius), so the circle spans 0 to diameter*1000 on both
            // axes; with diameter 0.5 the radius is 250 and the point for p = 0 is (500, 250).
            var radius = MULTIPLIER * diameter / 2;
            var points = new PointCollection();
            // One point per whole degree, 0 to 359, which gives 360 points.
            for (int p = 0; p < 360; p++)
            {
                var angle = p * Math.PI / 180;
                var x = radius + radius * Math.Cos(angle);
                var y = radius + radius * Math.Sin(angle);

                points.Add(new System.Windows.Point(x, y));
            }
            return points;
        }

        private PointCollection GetTrapezPoints(IKanteProfilParameters kanteProfil)
        {
            // Only reached through the type-900 branch; any other type or a null argument throws.
            if (kanteProfil == null || (int)kanteProfil.Profiltyp != 900)
            {
                throw new NotImplementedException();
            }

            var polygon = new PointCollection();
                        
            // Height in drawing units; Geometrie3 and Geometrie4 are multiplied by this height, so
            // they act as horizontal run per unit of height for the left and right sides, and null
            // values give vertical sides.
            var L2m = kanteProfil.Geometrie1 * MULTIPLIER;
            var L1m = L2m * kanteProfil.Geometrie3.GetValueOrDefault();
            var L3m = L2m * kanteProfil.Geometrie4.GetValueOrDefault();
            var Bm = kanteProfil.Geometrie2.GetValueOrDefault() * MULTIPLIER;

            var L = L1m + Bm + L3m;
            // Shifts all x values so the top edge is centred on x = 0; with Geometrie1 = 1,
            // Geometrie2 = 1 and Geometrie3 = Geometrie4 = 2, L = 2000 + 1000 + 2000 = 5000 and
            // center = -2500.
            var center = L / -2;

            // The points run top-left, bottom-left, bottom-right, top-right; for the example above
            // they are (-2500, 1000), (-500, 0), (500, 0) and (2500, 1000).
            polygon.Add(new System.Windows.Point(0 + center, kanteProfil.Geometrie1 * MULTIPLIER));
            polygon.Add(new System.Windows.Point(L1m + center, 0));
            polygon.Add(new System.Windows.Point(L1m + Bm + center, 0));
            polygon.Add(new System.Windows.Point(L + center, kanteProfil.Geometrie1 * MULTIPLIER));

            return polygon;
        }

        private PointCollection GetSoProfilPoints(IKanteProfilParameters kanteProfil)
        {
            if (kanteProfil == null || kanteProfil.Profiltyp != EProfiltyp.Sonderprofil)
            {
                throw new Exception();
            }

            if (kanteProfil.Profiltyp != EProfiltyp.Sonderprofil && (int)kanteProfil.Profiltyp != 901)
            {
                throw new NotImplementedException();
            }

            if (!kanteProfil.SonderprofilId.HasValue)
            {
                throw new Exception("Profil not set");
            }

            // A null result from data access is reported as the same "Profil not set" exception as
            // a missing id.
            var sonderprofil = GetSonderprofilParameters(kanteProfil.SonderprofilId.Value);

            if (sonderprofil == null)
            {
                throw new Exception("Profil not set");
            }

            var polygon = new PointCollection();
            // Normalised tables are scaled by the edge's own height Geometrie1, others by the
            // stored Profilhoehe; half of that scale is used for width because each table value is
            // drawn as a half-width on both sides.
            var hMult = sonderprofil.Normiert ? kanteProfil.Geometrie1 * MULTIPLIER : MULTIPLIER * sonderprofil.Profilhoehe;
            var wMult = hMult * 0.5;

            // Key is height and Value is width. Sorting by descending key makes the left side run
            // from top to sole; for example, Normiert with Geometrie1 = 2 turns the pair (0.5,
            // 0.8) into (-800, 1000) and later (800, 1000).
            var points = sonderprofil.Tabelle.OrderByDescending(kcp => kcp.Key).ToList();
            for (int i = 0; i < points.Count; i++)
            {
                var coordinatePair = points[i];
                polygon.Add(new System.Windows.Point(coordinatePair.Value * wMult * -1, coordinatePair.Key * hMult));
            }
            // Walks the same sorted list backwards, so the right side runs from sole to top.
            for (int i = points.Count - 1; i >= 0; i--)
            {
                var coordinatePair = points[i];
                polygon.Add(new System.Windows.Point(coordinatePair.Value * wMult, coordinatePair.Key * hMult));
            }

            return polygon;
        }

        private PointCollection GetGerinnePoints(IKanteProfilParameters kanteProfil)
        {
            if (kanteProfil == null)
            {
                throw new Exception();
            }

            if (kanteProfil.Profiltyp != EProfiltyp.Sonderprofil_neu && (int)kanteProfil.Profiltyp != 901)
            {
                throw new NotImplementedException();
            }

            if (!kanteProfil.SonderprofilId.HasValue)
            {
                throw new Exception("Profil not set");
            }

            // Same null handling as the special profile: no table means "Profil not set".
            var gerinneTabelle = GetGerinneTabelle(kanteProfil.SonderprofilId.Value);

            if (gerinneTabelle == null)
            {
                throw new Exception("Profil not set");
            }

            var polygon = new PointCollection();
            // Copies the table before Reverse, so the list returned by data access keeps its
            // order.
            var gerinnePunkte = new List<Basestructures.EvdaniaKeyValuePair<double, double>>(gerinneTabelle);
            gerinnePunkte.Reverse();
            // Key is the horizontal position here and Value the height; halving the largest key
            // centres the drawing, so keys 0 to 4 give mid = 2 and key 0 is drawn at x = -2000. An
            // empty table makes Max throw.
            var mid = gerinnePunkte.Max(kvp => kvp.Key) / 2;

            // Unlike the table profiles, no mirroring takes place: each point in the table is
            // drawn once, in reversed table order.
            foreach (var punkt in gerinnePunkte)
                polygon.Add(new System.Windows.Point((punkt.Key - mid) * MULTIPLIER, punkt.Value * MULTIPLIER));

            return polygon;
        }

        private ISonderprofilParameters GetSonderprofilParameters(int sonderprofilId)
        {
            return _dataAccess.GetSonderprofilParameters(sonderprofilId);
        }

        private List<Basestructures.EvdaniaKeyValuePair<double, double>> GetGerinneTabelle(int gerinneId)
        {
            return _dataAccess.GetGerinneTabelle(gerinneId);
        }

    }
}
