using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.ComponentModel;
using C1.FenleVel;
using C1.FenleVel.Export;
using dgn = System.Drawing.Design;
using C1.FenleVel.Design;
using System.ComponentModel.Design;
using C1.Win.FenleVel.Localization;

namespace C1.Win.FenleVel
{
	/// <summary>
	/// Provides methods for handling standard actions performed on document objects.
	/// </summary>
	public class FenleVelFileActions
	{
        private object _doc;
        private ExportOptions _exportOptions;

		/// <summary>
		/// Initializes a new instance of the <see cref="FenleVelFileActions"/> class.
		/// </summary>
		public FenleVelFileActions()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="FenleVelFileActions"/> class that controls
		/// specified document object and uses specified export options. 
		/// </summary>
        public FenleVelFileActions(object document, ExportOptions exportOptions)
		{
            _exportOptions = exportOptions;
            _doc = document;
		}

		/// <summary>
		/// Gets or sets a document controlled by this instance of FenleVelFileActions.
		/// </summary>
		/// <value>
		/// Document should be <see cref="C1PrintDocument"/> or <see cref="C1MultiDocument"/> instance.
		/// </value>
        public object Document
		{
            get
			{
                return _doc;
			}
            set
			{
                _doc = value;
			}
		}


		/// <summary>
		/// Gets or sets an <see cref="ExportOptions"/> object used when saving documents to files.
		/// </summary>
        public ExportOptions ExportOptions
		{
            get
			{
                return _exportOptions;
			}
            set
			{
                _exportOptions = value;
			}
		}

		/// <summary>
		/// Gets a value that indicates whether control can save document to file.
		/// </summary>
		/// <value>
		/// The value of this property is always true if document is <see cref="C1PrintDocument"/>
		/// or <see cref="C1MultiDocument"/>.
		/// </value>
		public bool CanSaveFile
		{
			get
			{
				return _doc is C1PrintDocument || _doc is C1MultiDocument;
			}
		}

		/// <summary>
		/// Opens specified file.
		/// </summary>
		/// <param name="fileName">
		/// Name of the file to open. If this parameter is empty or file does not exist, 
		/// OpenFileDialog is used to ask user for the file name.
		/// </param>
		/// <param name="showErrorMessage">
		/// Indicates whether error message should be shown if opening document is failed.
		/// If this parameter is false, exception will be thrown instead.
		/// </param>
		/// <returns>
		/// Instance of <see cref="C1PrintDocument"/>, <see cref="C1MultiDocument"/> (if it's a multi document file)
		/// or null (if user pressed cancel in OpenFileDialog).
		/// </returns>
		public object FileOpen(string fileName, bool showErrorMessage)
		{
			// A path that names a directory also fails File.Exists, so it falls through to the
			// dialog and becomes the dialog's initial directory.
			if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
			{
				OpenFileDialog dlg = new OpenFileDialog();
				
                //Set initial directory
                if(!string.IsNullOrEmpty(fileName))
                {
                    if (Directory.Exists(fileName))
                    {
                        dlg.InitialDirectory = fileName;
                    }
                    else
                    {
                        dlg.InitialDirectory = Path.GetDirectoryName(fileName);
                    }
                }

                //set dialog properties
                dlg.Filter = Strings.PreviewFileActions.C1dFileFilter;

                //show the dialog
                if (dlg.ShowDialog() != DialogResult.OK)
                {
                    // Cancel returns null and leaves Document unchanged, so callers must treat
                    // null as "nothing opened" as well as the error path when messages are shown.
                    return null;
                }

                fileName = dlg.FileName;
			}

			// exception1 keeps the first failure, so the error reported is from the loader that
			// matched the file's extension rather than from a later fallback.
			Exception exception1, exception2;

			object doc = null;
			exception1 = exception2 = null;
			bool isMultiDocument = false;

			// Files with the multi-document extension try the multi loader first; any other
			// extension, or a failed multi load, falls back to the print document loader.
			if (Path.GetExtension( fileName ).ToLowerInvariant() == Strings.Global.DotC1mdx)
			{
				doc = DoLoadMultiDocument(fileName, out exception1);
				isMultiDocument = true;
			}

			if (doc == null)
			{
				doc = DoLoadPrintDocument(fileName, out exception2);
				if (exception1 == null)
					exception1 = exception2;
			}
			// The multi loader is tried last only when it was not already attempted, so a
			// multi-document file is never loaded twice.
			if (doc == null && !isMultiDocument)
			{
				doc = DoLoadMultiDocument(fileName, out exception2);
				if (exception1 == null)
					exception1 = exception2;
			}

			if (doc != null)
			{
				// Document is replaced only on success; a failed open keeps the previously
				// controlled document.
				Document = doc;
				return doc;
			}
			else
			{
				if (showErrorMessage)
				{
					ShowMessage.Show(exception1);
					return null;
				}
				else
				{
					// Every loader returned null here, so exception1 holds the first recorded
					// failure and is rethrown to the caller.
					throw exception1;
				}
			}
		}

		private static C1MultiDocument DoLoadMultiDocument(string fileName, out Exception exception)
		{
			try
			{
				exception = null;

				C1MultiDocument doc = FenleVelPane.CreateMultiDocument();
				doc.Load(fileName);
				return doc;
			}
			catch (Exception exc)
			{
				exception = exc;
				return null;
			}
		}

		/// <summary>
		/// Tries format detection first, then forces the C1d format, then the C1dx format. If all
		/// three fail, the exception from the first attempt is kept and the later ones are
		/// discarded.
		/// </summary>
		private static C1PrintDocument DoLoadPrintDocument(string fileName, out Exception exception)
		{
			C1PrintDocument doc = FenleVelPane.CreatePrintDocument();
			try
			{
				exception = null;
                doc.Load(fileName);
				return doc;
			}
			catch (Exception exc)
			{
				exception = exc;
                try
                {
					doc.Load(fileName, C1DocumentFormatEnum.C1d);
                    exception = null;
                    return doc;
                }
                catch
                {
                    try
                    {
						doc.Load(fileName, C1DocumentFormatEnum.C1dx);
                        exception = null;
                        return doc;
                    }
                    catch
                    {
                        return null;
                    }
                }
			}
		}

		/// <summary>
		/// Opens file specified by file name.
		/// </summary>
        /// <param name="fileName">Name of the file to open.</param>
		/// <returns>
		/// Instance of <see cref="C1PrintDocument"/>, <see cref="C1MultiDocument"/> (if it's a multi document file)
		/// or null (if user pressed cancel in OpenFileDialog).
		/// </returns>
        public object FileOpen(string fileName)
        {
			return FileOpen(fileName, true);
        }

		/// <summary>
		/// Opens new file using OpenFileDialog.
		/// </summary>
		/// <returns>
		/// Instance of <see cref="C1PrintDocument"/>, <see cref="C1MultiDocument"/> (if it's a multi document file)
		/// or null (if user pressed cancel in OpenFileDialog).
		/// </returns>
		public object FileOpen()
		{
			return FileOpen((string)null);
		}

		/// <summary>
		/// Saves document to file(s) specified by file name.
		/// </summary>
		/// <param name="fileName">Name (or base name) of the file(s) to save.</param>
		/// <param name="exportProvider">Type of the file.</param>
		/// <param name="showErrorMessage">
		/// Indicates what should happen if export is failed for some reason.
		/// If true, warning message is shown to user. Otherwise cause exception is thrown.
		/// </param>
		/// <returns>
		/// True if file(s) are saved. Otherwise false.
		/// </returns>
		public bool FileSave(string fileName, ExportProvider exportProvider, bool showErrorMessage)
		{
			ExportProviders providers = ExportProviders.RegisteredProviders;
			List<ExportProvider> exporters = new List<ExportProvider>();

			for (int i = 0; i < providers.Count; i++)
			{
				ExportProvider p = providers[i];
				// Providers with a negative PreferredOrdinal are never offered for saving.
				if (p.PreferredOrdinal < 0)
					continue;

                if (p.CanExportObject(_doc))
				{
                    // A provider with no options entry stays enabled; only an explicit Enabled =
                    // false removes it from the list.
                    ExporterOptions mySave = ExportOptions != null ? ExportOptions[p.GetType()] : null;
					if (mySave != null && !mySave.Enabled)
						continue;

					exporters.Add(p);
				}
			}

            ExportProvider defaultProvider = ExportOptions != null ? ExportOptions.DefaultProvider : null;
            // The default provider sorts first and the rest follow by PreferredOrdinal. The sort
            // order also becomes the order of the save dialog's filter entries.
            exporters.Sort(delegate(ExportProvider a, 
                ExportProvider b)
                {
                    if (a == b)
                        return 0;
                    else if (a == defaultProvider)
                        return -1;
                    else if (b == defaultProvider)
                        return 1;
                    else
                        return Comparer<int>.Default.Compare(a.PreferredOrdinal, b.PreferredOrdinal);
                });

            // With no provider given, the file extension picks the first exporter whose
            // DefaultExtension matches, compared case-insensitively.
            if (exportProvider == null && !String.IsNullOrEmpty(fileName))
			{
                string ext = Path.GetExtension(fileName).TrimStart('.').ToLower();
                foreach (ExportProvider p in exporters)
				{
                    if (p.DefaultExtension.ToLower() == ext)
					{
						exportProvider = p;
						break;
					}
				}
			}

			// The dialog appears when the name is missing or no provider matches. For example,
			// "report.xyz" with no matching exporter still opens the dialog with that name filled
			// in.
			if (String.IsNullOrEmpty(fileName) || exportProvider == null)
			{
                StringBuilder filterBuilder = new StringBuilder();
				foreach (ExportProvider p in exporters)
				{
					filterBuilder.AppendFormat(
						"{0} (*.{1})|*.{1}|",
						p.FormatName,
						p.DefaultExtension);
				}
				// Each entry ends in "|", so the trailing one is trimmed to keep the Filter string
				// well formed; e.g. "PDF (*.pdf)|*.pdf".
				string filter = filterBuilder.ToString().TrimEnd('|');

				SaveFileDialog dlg = new SaveFileDialog();

				//set Initial File Name
				if (fileName != null)
					dlg.FileName = fileName;

                if (exportProvider != null)
                    dlg.FilterIndex = exporters.IndexOf(exportProvider) + 1;

				dlg.Filter = filter;
				if (dlg.ShowDialog() != DialogResult.OK)
					return false;

				fileName = dlg.FileName;
				// The chosen filter decides the format, which can override a provider passed in,
				// because filter entries map one-to-one onto the sorted exporters.
				exportProvider = exporters[dlg.FilterIndex - 1];
			}

            try
            {
                Exporter exporter = exportProvider.NewExporter();
                exporter.Document = Document;
                exporter.LongOperation += DoExporterLongOperation;

                if (ExportOptions != null)
                {
                    ExporterOptions mySave = ExportOptions[exporter.ExportProvider.GetType()];
                    if (mySave != null)
                    {
                        exporter.OptionsFormClassName = mySave.OptionsDialogClassName;
                        exporter.ShowOptions = mySave.ShowOptions;
                        exporter.Preview = mySave.Preview;
                    }
                }

				exporter.Export(fileName);
                return true;
            }
            catch (Exception exception)
            {
				if (showErrorMessage)
				{
					ShowMessage.Show(exception);
					return false;
				}
				else
				{
					// A bare throw keeps the exporter's original stack trace.
					throw;
				}
            }
		}
		#region ** FileSave

		/// <summary>
		/// Saves document to file(s) specified by file name.
		/// </summary>
		/// <param name="fileName">Name (or base name) of the file(s) to save.</param>
		/// <param name="exportProvider">Type of the file.</param>
		/// <returns>
		/// True if file(s) are saved. Otherwise false.
		/// </returns>
		public bool FileSave(string fileName, ExportProvider exportProvider)
		{
			return FileSave(fileName, exportProvider, true);
		}

		/// <summary>
		/// Saves document in the new file using SaveFileDialog.
		/// </summary>
		public bool FileSave()
		{
			return FileSave(null, null);
		}

		#endregion

		#region ** Print
		/// <summary>
		/// Shows PrintDialog for document printing
		/// </summary>
		[Obsolete("Use FenleVelPane.Print() instead.", true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool Print()
		{
			return false;
		}
		#endregion

		#region ** LongOperation

        /// <summary>
        /// Occurs when a lengthy operation is being performed.
        /// </summary>
		public event LongOperationEventHandler LongOperation;

		/// <summary>
		/// Forwards exporter progress with this instance as sender, so subscribers never see the
		/// exporter object.
		/// </summary>
		private void DoExporterLongOperation(object sender, LongOperationEventArgs e)
		{
			if (LongOperation != null)
				LongOperation(this, e);
		}
		#endregion
	}
}
