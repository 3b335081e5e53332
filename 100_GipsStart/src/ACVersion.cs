// Added with the build: ACVersion and ACVersions were in no file. Written from Config (which fills them from
// Gips.Start.config.xml and the registry), StartGips (which starts the host from them), Program and ProgramToStart.
using System.Collections.Generic;
using System.IO;

namespace Gips.Start
{
    /// <summary>
    /// One CAD host (an AutoCAD or BricsCAD version) of the configuration file.
    /// </summary>
    public class ACVersion
    {
        private const string AcadProgram = "acad.exe";
        private const string BricscadProgram = "bricscad.exe";

        /// <summary>Display name, e.g. "AutoCAD 2024".</summary>
        public string Name { get; set; }

        /// <summary>Short name used by /v and /s and stored as the default; BricsCAD entries start with "BRX".</summary>
        public string Nickname { get; set; }

        /// <summary>Installation folder of the host, read from the registry.</summary>
        public string Location { get; set; }

        /// <summary>True when the host program file exists.</summary>
        public bool IsStartable { get; set; }

        public List<string> AdditionalParameter { get; } = new List<string>();

        /// <summary>Full paths of the GIPS libraries the start script loads.</summary>
        public List<string> GipsLibarys { get; } = new List<string>();

        /// <summary>Commands the start script runs after loading the libraries.</summary>
        public List<string> StartCommands { get; } = new List<string>();

        public bool IsBricscad => Nickname?.StartsWith("BRX") ?? false;

        /// <summary>Command that loads a .NET library in the host.</summary>
        public string LoadCommand => "_NETLOAD";

        public string FullAutoDeskProgramPath
            => string.IsNullOrEmpty(Location) ? string.Empty : Path.Combine(Location, IsBricscad ? BricscadProgram : AcadProgram);

        public string WorkingDirectory => Location;

        public ACVersion()
        {
        }

        public ACVersion(ACVersion other)
        {
            Name = other.Name;
            Nickname = other.Nickname;
            Location = other.Location;
            IsStartable = other.IsStartable;
            AdditionalParameter.AddRange(other.AdditionalParameter);
            GipsLibarys.AddRange(other.GipsLibarys);
            StartCommands.AddRange(other.StartCommands);
        }
    }

    /// <summary>
    /// The hosts of the configuration file, in the file's order.
    /// </summary>
    public class ACVersions : List<ACVersion>
    {
        /// <summary>Only AutoCAD entries.</summary>
        public bool OnlyAC => Count > 0 && TrueForAll(ent => !ent.IsBricscad);

        /// <summary>Only BricsCAD entries.</summary>
        public bool OnlyBRX => Count > 0 && TrueForAll(ent => ent.IsBricscad);
    }
}
