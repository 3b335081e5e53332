/*
 * Windows-side base for document sources: it keeps default print options, turns pages into
 * metafiles through GetPageMetafile, and prints with caller-given printer settings laid over those
 * defaults. GetPageMetafiles loads pages one by one and keeps calling a callback, whose false
 * result lets the caller stop.
 */
namespace C1.Win.Document
{
	using System;
	using System.Collections.Generic;
	using System.Drawing.Imaging;
	using System.Drawing.Printing;
	using System.Threading.Tasks;
	using C1.Document;
	using System.ComponentModel;

    /// <summary>
    /// Represents an abstract document source.
    /// </summary>
    public abstract class C1DocumentSource : C1.Document.C1DocumentSource
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="C1DocumentSource"/> class.
		/// </summary>
		public C1DocumentSource()
		{
			m_defaultPrintOptions = new C1PrintOptions();
		}

        [EditorBrowsable(EditorBrowsableState.Never)]
		public abstract void GetPageMetafile(int pageIndex, out Metafile metafile, out bool disposeMetafile);

        [EditorBrowsable(EditorBrowsableState.Never)]
		public List<Metafile> GetPageMetafiles(Func<bool> callback)
		{
			// Waits until the source is no longer Busy; a false from the callback ends the whole
			// call with null.
			while (BusyState == C1DocumentSourceBusyState.Busy)
			{
				if (!callback())
					return null;
			}

			var pc = PageCount;

			if (pc <= 0)
				return null;
			
			if (!callback())
				return null;

			var metafiles = new List<Metafile>();

			for (var i = 0; i < pc; ++i)
			{
				try
				{
					// An exception while loading or converting one page, including reading Result
					// of a faulted or canceled task, lands in the empty catch, so that page is
					// skipped and the loop goes on.
					var task = GetPageAsync(i);

					TaskStatus status;

					do
					{
						callback();

						status = task.Status;
					}
					while (status != TaskStatus.Canceled && status != TaskStatus.Faulted && status != TaskStatus.RanToCompletion);

					if (task.Result != null)
					{
						Metafile metafile;
						bool dispose;

						GetPageMetafile(i, out metafile, out dispose);

						if (metafile != null)
							metafiles.Add(metafile);
					}

					// A false here stops after the current page: with three pages and false after
					// the first, one metafile is returned.
					if (!callback())
						break;
				}
				catch
				{
				}
			}

			return metafiles;
		}

		/// <summary>
		/// Prints paginated image of this <see cref="C1.Win.Document.C1DocumentSource" /> 
		/// using specified <see cref="PrinterSettings" target="_blank">Help</see>.
		/// </summary>
		/// <param name="printerSettings"><see cref="PrinterSettings" target="_blank">Help</see> that specifies print options.</param>
		public void Print(PrinterSettings printerSettings)
		{
			var printOptions = new C1PrintOptions();
			// Defaults are copied first so the given printer settings override them; the defaults
			// object stays unchanged.
			printOptions.AssignFrom(m_defaultPrintOptions);
			printOptions.PrinterSettings = printerSettings;
			Print(printOptions);
		}
	}
}
