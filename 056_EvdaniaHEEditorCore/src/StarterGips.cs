/*
 * Launches gips.exe and accepts a file only if it exists and a file with the same base name and a
 * .dwg extension sits beside it; for example, plan.bmp needs plan.dwg.
 */
using System.IO;
using Evdania.Extran.Data.DataObjects;
using Evdania.ProgramManagement;

namespace Evdania.HE_Editor.Core
{
	public class StarterGips : StarterEvdaniaProgramm
	{
		private const string RegGips = "GIPS";
		private const string ExeGips = "gips.exe";

		public StarterGips()
			: base(RegGips, ExeGips)
		{
		}

		protected override bool CheckFileName()
		{
			if (string.IsNullOrEmpty(FileName))
			{
				return false;
			}
			FileInfo fileInfo = new FileInfo(FileName);
			if (!fileInfo.Exists)
			{
				return false;
			}
			string bmpFile = FileName.Substring(0, FileName.Length - fileInfo.Extension.Length) + ".dwg";
			FileInfo bmpInfo = new FileInfo(bmpFile);
			if (!bmpInfo.Exists)
			{
				return false;
			}
			return true;
		}
	}
}
