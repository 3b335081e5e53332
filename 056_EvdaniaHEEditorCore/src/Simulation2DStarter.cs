/*
 * Configures a ProcessStarter for Simulation2D.exe: the constructor builds the command line from a
 * work directory, and the overridden properties supply the exe name, arguments and Simulation
 * process type.
 */
using Fog.Project.HE7Flooding2D;

namespace Evdania.HE_Editor.Core
{
	internal class Simulation2DStarter : ProcessStarter
	{
		private const string m_exeName = "Simulation2D.exe";
		private readonly string m_arguments;
		private readonly string m_resultDirectoryName;

		public Simulation2DStarter(string workDirectoryPath, string resultDirectoryName)
		{
			// The path is quoted so spaces in it survive, e.g. C:\Run 1 yields "C:\Run 1"
			// Steuer0.xml -pipe.
			m_arguments = "\"" + workDirectoryPath + "\" Steuer0.xml -pipe";
			m_resultDirectoryName = resultDirectoryName;
		}

		public string ResultDirectoryName
		{
			get
			{
				return m_resultDirectoryName;
			}
		}

		public string MyExeNamePublic
		{
			get
			{
				return ExeName;
			}
		}

		public override EProcessType ProcessType => EProcessType.Simulation;

		protected override string ExeName
		{
			get
			{
				return m_exeName;
			}
		}

		public override string Name
		{
			get
			{
				return m_exeName;
			}
		}

		protected override string Arguments
		{
			get
			{
				return m_arguments;
			}
		}

	}
}
