namespace Evdania.Extran.IsybauXML {
	class HelpTopicId
	{
		// save helpfile name in the Assemby
		private static string HELPFILE = string.Empty;
		// name of the help file for the context helps
		public static string HelpFile
		{
			get
			{
				// Empty means not yet built; the name is computed on first read and cached for
				// every later call.
				if (HELPFILE == string.Empty)
					SetHelpfile();
				return HELPFILE;
			}
		}
		private static void SetHelpfile()
		{
			// build the help file name from the product name
			HELPFILE = System.Windows.Forms.Application.ProductName + ".chm";
		}
		/// <summary>
		/// Topic numbers are kept as strings.
		/// </summary>
		public static string IsybauImport = "1200";
		public static string IsybauExport = "1093";
	}
}
