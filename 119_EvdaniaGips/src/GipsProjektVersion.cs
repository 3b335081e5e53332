/*
 * Stores the current info-model database version as text in the Extran system's variable
 * "LastOpenedGipsVersion" and reads it back as a number, so the setter and the property share that
 * one stored value.
 */
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Gips
{
    public class GipsProjektVersion
    {
        private readonly ExtranSystem _extranSystem;

        public GipsProjektVersion(ExtranSystem extran)
        {
            this._extranSystem = extran;
        }

        public void SetLastOpenedGipsVersion()
        {
            _extranSystem.SetVariable("LastOpenedGipsVersion",
                EvdaniaSystem.InfoModellDBVersion.ToString());
        }

        public int? LastOpenedGipsVersion
        {
            get
            {
                var version = _extranSystem.GetVariable("LastOpenedGipsVersion");
                int lastOpenedVersion = -1;
                // A missing, blank or non-numeric stored value gives null rather than the -1 start
                // value.
                if (!string.IsNullOrWhiteSpace(version)
                    && int.TryParse(version, out lastOpenedVersion))
                {
                    return lastOpenedVersion;
                }

                return null;
            }
        }
    }
}
