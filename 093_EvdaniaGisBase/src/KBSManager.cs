/*
 * Keeps one shared registry of coordinate reference systems and datum transformations for the
 * program. The first read of Instance runs the private constructor, which does these steps in
 * order. It builds the recommended list. It registers forward and inverse datum transforms and
 * loads the external shift grids. It starts watching the grid directory. Last, it loads geographic
 * definitions and then projected definitions from CSV files under the assembly directory. The
 * lookup methods only read these collections. GetDatumTransform turns each system's authority code
 * into a datum name through GetCRS, then picks a registered transform whose source and target
 * names match those exactly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using DotSpatial.Projections;
using Evdania.IO;

namespace Evdania.Gis.Base
{
    public class KBSManager
    {
        /// <summary>
        /// Keys are DatumTransformFromTo instances, which do not override Equals or GetHashCode, so
        /// the dictionary compares them by reference. A newly built key with the same names will
        /// never find an entry, so lookups have to scan Keys the way GetDatumTransform does.
        /// </summary>
        public readonly Dictionary<DatumTransformFromTo, DatumTransform> DatumTransforms =
            new Dictionary<DatumTransformFromTo, DatumTransform>();
        /// <summary>
        /// These paths are relative and are joined with PathBase only when the constructor loads
        /// them, so the CSV files must sit under the assembly's own directory.
        /// </summary>
        private string _pcsCsvPath = Path.Combine(_kbsbaseDir, "pcs.csv");
        private string _pcsOverrideCsvPath = Path.Combine(_kbsbaseDir, "pcs.override.csv");
        private Dictionary<int, ProjectionInfo> _knownPCS;

        private string _gcsCsvPath = Path.Combine(_kbsbaseDir, "gcs.csv");
        private string _gcsOverrideCsvPath = Path.Combine(_kbsbaseDir, "gcs.override.csv");
        private Dictionary<int, ProjectionInfo> _knownGCS;

        private List<ProjectionInfo> _recommendedKBS;

        /// <summary>
        /// This is static, but the constructor sets it, and Lazy runs the constructor once, so it
        /// holds the single watcher of the singleton.
        /// </summary>
        public static FileSystemWatcher _watcherTransformationGrids;

        private const string _kbsbaseDir = @"data/spatialaux";
        
        /// <summary>
        /// Every data path is resolved from the directory of the loaded assembly, not from the
        /// current working directory.
        /// </summary>
        public static string PathBase => Path.GetDirectoryName(Assembly.GetAssembly(typeof(KBSManager)).Location);
        public static string PathSpatialAuxDirTransformOps => Path.Combine(PathBase, _kbsbaseDir, "transformops");
        public static string PathBWTA2017 => Path.Combine(PathSpatialAuxDirTransformOps, "BWTA2017.gsb");

        /// <summary>
        /// Each stage set is registered as a forward and inverse pair. The inverse stage swaps the
        /// datum names and spheroids, and negates every numeric parameter of the forward stage.
        /// Because keys compare by reference, calling this again does not throw; it adds a second
        /// copy of every entry.
        /// </summary>
        public void InitDatumTransforms()
        {
            var beta2007 = new[]
            {
                new DatumTransformStage("DHDN", "ETRS89", new Spheroid(Proj4Ellipsoid.Bessel_1841), new Spheroid(Proj4Ellipsoid.GRS_1980), 598.1, 73.7, 418.2, 0.202, 0.045, -2.455, 6.7)
            };
            var beta2007Inverse = new[]
            {
                new DatumTransformStage("ETRS89", "DHDN", new Spheroid(Proj4Ellipsoid.GRS_1980), new Spheroid(Proj4Ellipsoid.Bessel_1841), -598.1, -73.7, -418.2, -0.202, -0.045, 2.455, -6.7)
            };

            // The key's source and target strings must equal, character for character, the names
            // that GetCRS returns. "ETRS89" and "WGS 84" therefore have to match the names given
            // in the CSV data.
            DatumTransforms.Add(new DatumTransformFromTo("Helmert DHDN_ETRS89_3m", "DHDN", "ETRS89", false), new DatumTransform(beta2007));
            DatumTransforms.Add(new DatumTransformFromTo("Helmert DHDN_ETRS89_3m", "ETRS89", "DHDN", false), new DatumTransform(beta2007Inverse));

            var beta2007WGS84 = new[]
            {
                new DatumTransformStage("DHDN", "WGS84", new Spheroid(Proj4Ellipsoid.Bessel_1841), new Spheroid(Proj4Ellipsoid.WGS_1984), 598.1, 73.7, 418.2, 0.202, 0.045, -2.455, 6.7)
            };
            var beta2007InverseWGS84 = new[]
            {
                new DatumTransformStage("WGS84", "DHDN", new Spheroid(Proj4Ellipsoid.WGS_1984), new Spheroid(Proj4Ellipsoid.Bessel_1841), -598.1, -73.7, -418.2, -0.202, -0.045, 2.455, -6.7)
            };

            DatumTransforms.Add(new DatumTransformFromTo("Helmert DHDN_WGS84_3m", "DHDN", "WGS 84", false), new DatumTransform(beta2007WGS84));
            DatumTransforms.Add(new DatumTransformFromTo("Helmert DHDN_WGS84_3m", "WGS 84", "DHDN", false), new DatumTransform(beta2007InverseWGS84));

            // The three-parameter stages pass zero for the last four values and carry only the
            // first three offsets.
            var ch1903 = new[]
            {
                new DatumTransformStage("CH1903", "ETRS89", new Spheroid(Proj4Ellipsoid.Bessel_1841), new Spheroid(Proj4Ellipsoid.GRS_1980), 674.4, 15.1, 405.3, 0, 0, 0, 0),
            };
            var ch1903_Inverse = new[]
            {
                new DatumTransformStage("ETRS89", "CH1903", new Spheroid(Proj4Ellipsoid.GRS_1980), new Spheroid(Proj4Ellipsoid.Bessel_1841), -674.4, -15.1, -405.3, 0, 0, 0, 0),
            };

            DatumTransforms.Add(new DatumTransformFromTo("3-Param: CH1903 - ETRS89", "CH1903", "ETRS89", false), new DatumTransform(ch1903));
            DatumTransforms.Add(new DatumTransformFromTo("3-Param: ETRS89 - CH1903", "ETRS89", "CH1903", false), new DatumTransform(ch1903_Inverse));

            var ch1903_plus = new[]
            {
                new DatumTransformStage("CH1903+", "ETRS89", new Spheroid(Proj4Ellipsoid.Bessel_1841), new Spheroid(Proj4Ellipsoid.GRS_1980), 674.374, 15.056, 405.346, 0, 0, 0, 0),
            };
            var ch1903_plus_Inverse = new[]
            {
                new DatumTransformStage("ETRS89", "CH1903+", new Spheroid(Proj4Ellipsoid.GRS_1980), new Spheroid(Proj4Ellipsoid.Bessel_1841), -674.374, -15.056, -405.346, 0, 0, 0, 0),
            };

            DatumTransforms.Add(new DatumTransformFromTo("3-Param: CH1903+ - ETRS89", "CH1903+", "ETRS89", false), new DatumTransform(ch1903_plus));
            DatumTransforms.Add(new DatumTransformFromTo("3-Param: ETRS89 - CH1903+", "ETRS89", "CH1903+", false), new DatumTransform(ch1903_plus_Inverse));

            var mgi_etfs89 = new[]
            {
                new DatumTransformStage("MGI", "ETRS89", new Spheroid(Proj4Ellipsoid.Bessel_1841), new Spheroid(Proj4Ellipsoid.GRS_1980), 577.326, 90.129, 463.919, 5.137, 1.474, 5.297, 2.4232),
            };
            var mgi_etfs89_Inverse = new[]
            {
                new DatumTransformStage("ETRS89", "MGI", new Spheroid(Proj4Ellipsoid.GRS_1980), new Spheroid(Proj4Ellipsoid.Bessel_1841), -577.326, -90.129, -463.919, -5.137, -1.474, -5.297, -2.4232),
            };

            DatumTransforms.Add(new DatumTransformFromTo("7-Param: MGI - ETRS89", "MGI", "ETRS89", false), new DatumTransform(mgi_etfs89));
            DatumTransforms.Add(new DatumTransformFromTo("7-Param: ETRS89 - MGI", "ETRS89", "MGI", false), new DatumTransform(mgi_etfs89_Inverse));

            var mgi_wgs84 = new[]
            {
                new DatumTransformStage("MGI", "WGS 84", new Spheroid(Proj4Ellipsoid.Bessel_1841), new Spheroid(Proj4Ellipsoid.GRS_1980), 577.326, 90.129, 463.919, 5.137, 1.474, 5.297, 2.4232),
            };
            var mgi_wgs84_Inverse = new[]
            {
                new DatumTransformStage("WGS 84", "MGI", new Spheroid(Proj4Ellipsoid.GRS_1980), new Spheroid(Proj4Ellipsoid.Bessel_1841), -577.326, -90.129, -463.919, -5.137, -1.474, -5.297, -2.4232),
            };

            DatumTransforms.Add(new DatumTransformFromTo("7-Param: MGI - WGS 84", "MGI", "WGS 84", false), new DatumTransform(mgi_wgs84));
            DatumTransforms.Add(new DatumTransformFromTo("7-Param: WGS 84 - MGI", "WGS 84", "MGI", false), new DatumTransform(mgi_wgs84_Inverse));

            // These stages name a grid instead of numeric parameters, and the inverse stage passes
            // true as the last argument. Their keys are marked default, so GetDatumTransform
            // prefers them over the Helmert entries registered above for the same datum pair.
            var beta2007TrafoStage = new DatumTransformStage("DHDN", "ETRS89", new Spheroid(Proj4Ellipsoid.Bessel_1841), new Spheroid(Proj4Ellipsoid.GRS_1980), "BETA2007", false);
            var beta2007TrafoStageInverse = new DatumTransformStage("ETRS89", "DHDN", new Spheroid(Proj4Ellipsoid.GRS_1980), new Spheroid(Proj4Ellipsoid.Bessel_1841), "BETA2007", true);
            var beta2007Trafo = new DatumTransform(new IDatumTransformStage[] { beta2007TrafoStage });
            var beta2007TrafoInverse = new DatumTransform(new IDatumTransformStage[] { beta2007TrafoStageInverse });
            DatumTransforms.Add(new DatumTransformFromTo("DHDN_ETRS89_Beta2007", "DHDN", "ETRS89", isDefault: true), beta2007Trafo);
            DatumTransforms.Add(new DatumTransformFromTo("DHDN_ETRS89_Beta2007", "ETRS89", "DHDN", isDefault: true), beta2007TrafoInverse);

            var beta2007TrafoStageWGS = new DatumTransformStage("DHDN", "WGS84", new Spheroid(Proj4Ellipsoid.Bessel_1841), new Spheroid(Proj4Ellipsoid.WGS_1984), "BETA2007", false);
            var beta2007TrafoStageWGSInverse = new DatumTransformStage("WGS84", "DHDN", new Spheroid(Proj4Ellipsoid.WGS_1984), new Spheroid(Proj4Ellipsoid.Bessel_1841), "BETA2007", true);
            var beta2007TrafoWGS = new DatumTransform(new IDatumTransformStage[] { beta2007TrafoStageWGS });
            var beta2007TrafoWGSInverse = new DatumTransform(new IDatumTransformStage[] { beta2007TrafoStageWGSInverse });
            DatumTransforms.Add(new DatumTransformFromTo("DHDN_WGS84_Beta2007", "DHDN", "WGS 84", true), beta2007TrafoWGS);
            DatumTransforms.Add(new DatumTransformFromTo("DHDN_WGS84_Beta2007", "WGS 84", "DHDN", true), beta2007TrafoWGSInverse);

            // The BWTA2017 keys use the default isDefault of false. While the default BETA2007
            // entries for DHDN and ETRS89 exist, GetDatumTransform never returns these, and
            // callers can reach them only by scanning DatumTransforms.
            var bwta2017TrafoStage = new DatumTransformStage("DHDN", "ETRS89", new Spheroid(Proj4Ellipsoid.Bessel_1841), new Spheroid(Proj4Ellipsoid.GRS_1980), "BWTA2017", false);
            var bwta2017TrafoStageInverse = new DatumTransformStage("ETRS89", "DHDN", new Spheroid(Proj4Ellipsoid.GRS_1980), new Spheroid(Proj4Ellipsoid.Bessel_1841), "BWTA2017", true);
            var bwta2017Trafo = new DatumTransform(new IDatumTransformStage[] { bwta2017TrafoStage });
            var bwta2017TrafoInverse = new DatumTransform(new IDatumTransformStage[] { bwta2017TrafoStageInverse });

            DatumTransforms.Add(new DatumTransformFromTo("DHDN_ETRS89_BWTA2017", "DHDN", "ETRS89"), bwta2017Trafo);
            DatumTransforms.Add(new DatumTransformFromTo("DHDN_ETRS89_BWTA2017", "ETRS89", "DHDN"), bwta2017TrafoInverse);

            // Grids are loaded after every transform is registered, and loaded again by the
            // watcher whenever a file is created in the grid directory.
            InitializeExternalGrids();
        }

        public void InitializeExternalGrids()
        {
            GridShift.InitializeExternalGrids(PathSpatialAuxDirTransformOps, true);
        }

        /// <summary>
        /// Lazy's default thread-safety mode builds the instance once, even when the first accesses
        /// come from several threads at once. If the constructor throws, that exception is cached
        /// and thrown again on every later access.
        /// </summary>
        public static KBSManager Instance => _instance.Value;
        static readonly Lazy<KBSManager> _instance = new Lazy<KBSManager>(() => new KBSManager());

        /// <summary>
        /// The order matters here. The geographic CSVs load before the projected ones, because
        /// ReadPsvLine copies geographic names out of _knownGCS. Within each kind, the override
        /// file loads first.
        /// </summary>
        private KBSManager()
        {
            InitRecommendedKBS();
            InitDatumTransforms();

            // FileSystemWatcher throws if the directory does not exist, which makes the whole
            // singleton fail. Its events run on a thread-pool thread.
            _watcherTransformationGrids = new FileSystemWatcher(PathSpatialAuxDirTransformOps);
            _watcherTransformationGrids.EnableRaisingEvents = true;
            _watcherTransformationGrids.Created += WatcherTransformationGridsOnCreated;

            _knownGCS = new Dictionary<int, ProjectionInfo>();
            _knownPCS = new Dictionary<int, ProjectionInfo>();

            // InitFromCSV skips authority codes that are already present. The first file loaded
            // wins, so override rows take precedence over rows with the same code in the main
            // file.
            InitFromCSV(Path.Combine(PathBase, _gcsOverrideCsvPath), _knownGCS, EKBSType.GCS);
            InitFromCSV(Path.Combine(PathBase, _gcsCsvPath), _knownGCS, EKBSType.GCS);
            InitFromCSV(Path.Combine(PathBase, _pcsOverrideCsvPath), _knownPCS, EKBSType.PCS, _knownGCS);
            InitFromCSV(Path.Combine(PathBase, _pcsCsvPath), _knownPCS, EKBSType.PCS, _knownGCS);
        }

        /// <summary>
        /// Only file creation triggers a reload. Changed, renamed or deleted grid files are not
        /// picked up.
        /// </summary>
        private void WatcherTransformationGridsOnCreated(object sender, FileSystemEventArgs e)
        {
            InitializeExternalGrids();
        }

        /// <summary>
        /// Builds twelve systems from EPSG codes and replaces each library-supplied name with the
        /// name given here. GetProjectionInfoById returns these instances ahead of any CSV entry
        /// with the same code.
        /// </summary>
        private void InitRecommendedKBS()
        {
            _recommendedKBS = new List<ProjectionInfo>();

            var dhdn_3gk2_pri = ProjectionInfo.FromEpsgCode(31466);
            dhdn_3gk2_pri.Name = "DHDN / 3-degree Gauss-Kruger zone 2";
            _recommendedKBS.Add(dhdn_3gk2_pri);
            var dhdn_3gk3_pri = ProjectionInfo.FromEpsgCode(31467);
            dhdn_3gk3_pri.Name = "DHDN / 3-degree Gauss-Kruger zone 3";
            _recommendedKBS.Add(dhdn_3gk3_pri);
            var dhdn_3gk4_pri = ProjectionInfo.FromEpsgCode(31468);
            dhdn_3gk4_pri.Name = "DHDN / 3-degree Gauss-Kruger zone 4";
            _recommendedKBS.Add(dhdn_3gk4_pri);
            var dhdn_3gk5_pri = ProjectionInfo.FromEpsgCode(31469);
            dhdn_3gk5_pri.Name = "DHDN / 3-degree Gauss-Kruger zone 5";
            _recommendedKBS.Add(dhdn_3gk5_pri);

            var etrs89_utm31_pri = ProjectionInfo.FromEpsgCode(25831);
            etrs89_utm31_pri.Name = "ETRS89 / UTM zone 31N";
            _recommendedKBS.Add(etrs89_utm31_pri);
            var etrs89_utm31_8stellig_pri = ProjectionInfo.FromEpsgCode(5649);
            etrs89_utm31_8stellig_pri.Name = "ETRS89 / UTM zone 31N (8-stellig, zE-N)";
            _recommendedKBS.Add(etrs89_utm31_8stellig_pri);
            var etrs89_utm32_pri = ProjectionInfo.FromEpsgCode(25832);
            etrs89_utm32_pri.Name = "ETRS89 / UTM zone 32N";
            _recommendedKBS.Add(etrs89_utm32_pri);
            var etrs89_utm32_8stellig_pri = ProjectionInfo.FromEpsgCode(4647);
            etrs89_utm32_8stellig_pri.Name = "ETRS89 / UTM zone 32N (8-stellig, zE-N)";
            _recommendedKBS.Add(etrs89_utm32_8stellig_pri);
            var etrs89_utm33_pri = ProjectionInfo.FromEpsgCode(25833);
            etrs89_utm33_pri.Name = "ETRS89 / UTM zone 33N";
            _recommendedKBS.Add(etrs89_utm33_pri);
            var etrs89_utm33_8stellig_pri = ProjectionInfo.FromEpsgCode(5650);
            etrs89_utm33_8stellig_pri.Name = "ETRS89 / UTM zone 33N (8-stellig, zE-N)";
            _recommendedKBS.Add(etrs89_utm33_8stellig_pri);

            var ch1903_ch = ProjectionInfo.FromEpsgCode(21781);
            ch1903_ch.Name = "CH1903 / LV03";
            _recommendedKBS.Add(ch1903_ch);
            var ch1903plus_ch = ProjectionInfo.FromEpsgCode(2056);
            ch1903plus_ch.Name = "CH1903+ / LV95";
            _recommendedKBS.Add(ch1903plus_ch);
        }
        /// <summary>
        /// Returns the internal list itself, not a copy.
        /// </summary>
        public IEnumerable<ProjectionInfo> GetRecommendedKBS()
        {
            return _recommendedKBS;
        }

        /// <summary>
        /// Example: source code 31467 is not in _knownGCS, so GetCRS returns the geographic name
        /// its PCS row copied from the GCS data, say "DHDN". A target whose name resolves to
        /// "ETRS89" then matches the Helmert, BETA2007 and BWTA2017 keys. Only BETA2007 is default,
        /// so it is returned. If either name is null or no key matches, the result is null.
        /// </summary>
        public DatumTransform GetDatumTransform(ProjectionInfo pSource, ProjectionInfo pTarget)
        {
            string crsNameSource = GetCRS(pSource.AuthorityCode);
            string crsNameTarget = GetCRS(pTarget.AuthorityCode);

            var list = DatumTransforms.Keys.Where(dtk => dtk.SOURCE_DATUM == crsNameSource && dtk.TARGET_DATUM == crsNameTarget).ToList();
            if (!list.Any())
            {
                return null;
            }


            // A default key is preferred. Otherwise the first matching key is used, in the order
            // the dictionary enumerates its keys.
            return list.Any(dtk => dtk.IsDefault) ? DatumTransforms[list.First(dtk => dtk.IsDefault)] : DatumTransforms[list.First()];
        }
        
        /// <summary>
        /// Reads a geographic row: authority code, name, and a third integer that is read and
        /// discarded. Any exception from the EPSG lookup is swallowed and null is returned, so
        /// InitFromCSV skips that row. The columns are consumed whether or not the lookup succeeds.
        /// </summary>
        private ProjectionInfo ReadGsvLine(CSVReader reader)
        {
            int authCode = reader.ReadInt32();
            string name = reader.ReadString();
            reader.ReadInt32();
            ProjectionInfo pri = null;
            try { 
                pri = ProjectionInfo.FromEpsgCode(authCode);
                pri.Name = name;
            }
            catch (Exception)
            {
            }
            return pri;
        }

        /// <summary>
        /// The fourth column is a geographic authority code. When that code is already loaded, its
        /// name replaces GeographicInfo.Name, and that copied name is what GetCRS returns for
        /// projected codes. If the code is missing, the library's own geographic name stays.
        /// </summary>
        private ProjectionInfo ReadPsvLine(CSVReader reader, Dictionary<int, ProjectionInfo> geoCRS)
        {
            int authCode = reader.ReadInt32();
            string name = reader.ReadString();
            reader.ReadInt32();
            int extentGeographic = reader.ReadInt32();

            ProjectionInfo pri = null;
            try
            {
                pri = ProjectionInfo.FromEpsgCode(authCode);
                pri.Name = name;
                if (geoCRS.ContainsKey(extentGeographic))
                {
                    pri.GeographicInfo.Name = geoCRS[extentGeographic].Name;
                }
            }
            catch (Exception)
            {
            }
            return pri;
        }

        /// <summary>
        /// The first NextLine loads the first line before the loop begins. Every branch calls
        /// NextLine before it continues, and without that the loop would never end. Lines starting
        /// with '#' are skipped. Rows that fail to parse or repeat a code already in the dictionary
        /// are dropped, so the first occurrence is kept.
        /// </summary>
        private void InitFromCSV(string filePath, Dictionary<int, ProjectionInfo> projections, EKBSType type, Dictionary<int, ProjectionInfo> geoCRS = null)
        {
            CSVReader csvReader = new CSVReader(filePath) {Separator = BaseCSVReader.SeparatorType.Comma};
            csvReader.NextLine();

            while (!csvReader.EOF)
            {
                // The check is on the raw line text, so only a '#' in the very first character
                // marks a comment.
                if (csvReader.CurrentLine.StartsWith("#"))
                {
                    csvReader.NextLine();
                    continue;
                }
                ProjectionInfo pri;
                if (type == EKBSType.PCS)
                {
                    pri = ReadPsvLine(csvReader, geoCRS);
                }
                else
                {
                    pri = ReadGsvLine(csvReader);
                }

                if (pri == null)
                {
                    csvReader.NextLine();
                    continue;
                }
                if (projections.ContainsKey(pri.AuthorityCode))
                {
                    csvReader.NextLine();
                    continue;
                }
                
                projections.Add(pri.AuthorityCode, pri);
                csvReader.NextLine();
            }
        }

        public IEnumerable<ProjectionInfo> GetKnownPCS()
        {
            return _knownPCS.Values;
        }
        public IEnumerable<ProjectionInfo> GetKnownGCS()
        {
            return _knownGCS.Values;
        }

        /// <summary>
        /// A geographic code returns its own name, and a projected code returns the name of its
        /// geographic system. Any other code returns null. A code present in both dictionaries
        /// resolves as geographic.
        /// </summary>
        public string GetCRS(int authorityCode)
        {
            if (_knownGCS.ContainsKey(authorityCode))
            {
                return _knownGCS[authorityCode].Name;
            }

            _knownPCS.TryGetValue(authorityCode, out var val);
            return val?.GeographicInfo.Name;
        }
        
        /// <summary>
        /// Answers only from the loaded CSV data; recommended systems that are not in the CSVs are
        /// not counted.
        /// </summary>
        public bool IsProjected(int authorityId)
        {
            return _knownPCS.ContainsKey(authorityId);
        }
        public bool IsGeograhpic(int authorityId)
        {
            return _knownGCS.ContainsKey(authorityId);
        }

        /// <summary>
        /// Checks only that the grid file is present on disk, not whether it has been loaded.
        /// </summary>
        public bool BWTA2017TransformationExists()
        {
            return File.Exists(PathBWTA2017);
        }
        /// <summary>
        /// Searches the recommended list, then the projected systems, then the geographic ones. A
        /// code in more than one of these returns the first one found, with the name that source
        /// gave it.
        /// </summary>
        public ProjectionInfo GetProjectionInfoById(int authorityId)
        {
            ProjectionInfo pri = _recommendedKBS.FirstOrDefault(kbs => kbs.AuthorityCode == authorityId);
            if (pri != null)
            {
                return pri;
            }
            if (_knownPCS.ContainsKey(authorityId))
            {
                return _knownPCS[authorityId];
            }
            if (_knownGCS.ContainsKey(authorityId))
            {
                return _knownGCS[authorityId];
            }

            return null;
        }

        /// <summary>
        /// Selects which row parser InitFromCSV uses, and so how many columns it reads.
        /// </summary>
        public enum EKBSType
        {
            PCS,
            GCS
        }

        /// <summary>
        /// Used only as a key in DatumTransforms. Equality is by reference, so two keys with
        /// identical names count as different entries.
        /// </summary>
        public class DatumTransformFromTo
        {
            public string TransformOperationName;
            public string SOURCE_DATUM;
            public string TARGET_DATUM;
            public bool IsDefault;

            public DatumTransformFromTo(string opName, string sourceDatum, string targetDatum, bool isDefault= false)
            {
                TransformOperationName = opName;
                SOURCE_DATUM = sourceDatum;
                TARGET_DATUM = targetDatum;
                IsDefault = isDefault;
            }
        }
        
    }
}
