/*
 * Starts HE-Editor.exe registered under HYSTEM-EXTRAN, using the base starter's default behaviour.
 */
using Evdania.Basestructures;
using Evdania.ProgramManagement;

namespace Evdania.HE_Editor.Core
{
	public class StarterHEEditor : StarterEvdaniaProgramm
	{
		private const string Reg = "HYSTEM-EXTRAN";
		private const string Exe = "HE-Editor.exe";

		public StarterHEEditor()
			: base(Reg, Exe)
		{
		}
	}
}
