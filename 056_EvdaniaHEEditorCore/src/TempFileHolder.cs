/*
 * Hands out temporary file paths with chosen extensions and deletes all of them on Dispose.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Evdania.HE_Editor.Core
{
	public class TempFileHolder: IDisposable
	{
		public string GetTempFilePath(string extension)
		{
			// Path.GetTempFileName creates an empty file; that file and the path with the new
			// extension, which is not created, are both recorded for deletion.
			var fileName = Path.GetTempFileName();
			var fileNameWithoutExtension = Path.ChangeExtension(fileName, extension);
			_tempFiles.Add(fileName);
			_tempFiles.Add(fileNameWithoutExtension);

			return fileNameWithoutExtension;
		}

		public void Dispose()
		{
			// Errors raised while deleting are ignored.
			try
			{
				_tempFiles.ForEach(File.Delete);
			}
			catch (Exception)
			{
			}
		}

		private readonly List<string> _tempFiles = new List<string>();
	}
}
