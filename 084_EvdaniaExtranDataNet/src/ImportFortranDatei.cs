using System.IO;
using System.Text;
using Evdania.Business.Framework;
using Evdania.Extran.Database;
using Evdania.IO;

namespace Evdania.Extran.Data.Net
{
	/// <summary>
	/// ImportFortranDatei
	/// Basisklasse für Classen, die weder ein INI noch xml Datei einlesen
	/// (also beispielsweise Kanalnetz, Parametersätze, Wellendaten)
	/// </summary>
	public class ImportFortranDatei : ImportBasis
	{
		/// <summary>
		/// Datei, die geöffnet wird
		/// </summary>
		protected FortranReaderMitException datei;

		/// <summary>
		/// Konstruktor
		/// </summary>
		public ImportFortranDatei()
		{
		}

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="dateiname">Dateiname</param>
		/// <param name="system">Businesssystem</param>
		/// <param name="merge">Methode beim mehrfachen Import der gleichen Datei</param>
		public ImportFortranDatei(string dateiname, EvdaniaSystem system, EMergeOption merge)
			: base(dateiname, system, merge)
		{
		}

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="dateiname">Dateiname</param>
		/// <param name="system">Businesssystem</param>
		public ImportFortranDatei(string dateiname, EvdaniaSystem system)
			: base(dateiname, system)
		{
		}

		/// <summary>
		/// öffnet die Datei
		/// </summary>
		/// <returns></returns>
		protected bool Open()
		{
			// If the file is not at the given path, the directory hint may redirect Dateiname, so
			// the existence check is repeated.
			if (!File.Exists(Dateiname))
				UseDirectoryHint();

			if (!(File.Exists(Dateiname)))
				return false;
			// The file is read with the platform's default encoding, not UTF-8.
			datei = new FortranReaderMitException(Dateiname, Encoding.Default);
			return true;
		}

		/// <summary>
		/// Schließen der Datei
		/// </summary>
		public override void Close()
		{
			// Calling this repeatedly does no harm, because datei is cleared after the first call.
			if (datei != null)
			{
				datei.Close();
				datei.Dispose();
				datei = null;
			}
		}
	}
}
