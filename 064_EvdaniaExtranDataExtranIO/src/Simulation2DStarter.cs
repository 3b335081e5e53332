/*
 * Supplies the ProcessStarter overrides that launch Simulation2D.exe as a simulation process, with
 * a fixed command line built from the work directory, and keeps a result directory name for
 * callers.
 */
using Fog.Project.HE7Flooding2D;

namespace Evdania.Extran.Data.ExtranIO
{
    internal class Simulation2DStarter : ProcessStarter
    {
        private const string m_exeName = "Simulation2D.exe";
        private readonly string m_arguments;
        private readonly string m_resultDirectoryName;

        public override EProcessType ProcessType => EProcessType.Simulation;

        public string ResultDirectoryName
        {
            get { return m_resultDirectoryName; }
        }

        public Simulation2DStarter(string workDirectoryPath, string resultDirectoryName)
        {
            // Quotes the path so one containing spaces stays a single argument, e.g. C:\My Work
            // gives "C:\My Work" Steuer0.xml -pipe.
            m_arguments = "\"" + workDirectoryPath + "\" Steuer0.xml -pipe";
            m_resultDirectoryName = resultDirectoryName;
        }

        public string MyExeNamePublic {
            get { return this.ExeName; }
        }

        protected override string ExeName
        {
            get { return m_exeName; }
        }

        public override string Name
        {
            get { return m_exeName; }
        }

        protected override string Arguments
        {
            get { return m_arguments; }
        }
    }
}
