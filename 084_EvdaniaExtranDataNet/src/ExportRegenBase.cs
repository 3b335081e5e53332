using Evdania.Extran.Data.DataObjects;
using Evdania.ImportExport;
using System.IO;

namespace Evdania.Extran.Data.Net
{
	public abstract class ExportRegenBase : ExportBasis
	{
		#region Protected

		/// <summary>
		/// Exporter to write the weather-objects
		/// </summary>
		protected IRegenExporter m_coreExporter;

		#endregion Protected

		#region Public

		/// <summary>
		/// Used by the memory stream constructor; that path has no file name or system.
		/// </summary>
		protected ExportRegenBase()
		{
		}

		/// <summary>
		/// Constructor to inherit from the base-constructor
		/// </summary>
		/// <param name="datei">Name of the file</param>
		/// <param name="system">ExtranSystem for the exporting objects</param>
		protected ExportRegenBase(string datei, Business.Framework.EvdaniaSystem system) : base(datei, system)
		{
		}

		#endregion Public

		#region Protected

		protected override void WriteFile()
		{
			try
			{
				// Core exceptions are rethrown as EvdaniaImportException with only the message
				// kept, so the stack trace and inner exception are lost.
				m_coreExporter.WriteFile();
			}
			catch (ImportExport.EvdaniaImportExportCoreException exc)
			{
				throw new EvdaniaImportException(exc.Message);
			}
		}

		#endregion Protected
	}



	/// <summary>
	/// Exporter to write the
	/// </summary>
	public class ExportRegenCSV : ExportRegenBase
	{
		#region Public

		/// <summary>
		/// Constructor to write an existing 'RegenreihenObj' into a file
		/// </summary>
		/// <param name="reihe">Regenreihenobjekt for Exporting</param>
		/// <param name="dateiname">Name of the file which is to create</param>
		public ExportRegenCSV(RegenreiheDO reihe, string dateiname, Business.Framework.EvdaniaSystem system) : base(dateiname, system)
		{
			ImportExport.Adapters.RegenreiheAdapter regenreiheAdapter = ImportExportApdaterHelper.GetRegenreiheAdpater(reihe);

			// The file name is read from the Dateiname property that the base set, not from the
			// parameter.
			m_coreExporter = new ImportExport.CSV.ExportRegenCsvCore(regenreiheAdapter.Niederschlag, Dateiname);
		}

		/// <summary>
		/// Constructor to write an existing 'RegenreihenObj' into a file
		/// </summary>
		/// <param name="reihe">Regenreihenobjekt for Exporting</param>
		/// <param name="memorystream">Name of the file which is to create</param>
		public ExportRegenCSV(RegenreiheDO reihe, MemoryStream memorystream)
		{
			ImportExport.Adapters.RegenreiheAdapter regenreiheAdapter = ImportExportApdaterHelper.GetRegenreiheAdpater(reihe);

			// The output goes to the caller's stream, and Dateiname stays unset here.
			m_coreExporter = new ImportExport.CSV.ExportRegenCsvCore(regenreiheAdapter.Niederschlag, memorystream);
		}
		#endregion Public
	}
}
