/*
 * Base for exporters that report progress through two events and let a subscriber ask to stop;
 * Write passes to an overridable WriteFile, which does nothing unless a subclass overrides it.
 */
namespace Evdania.Extran.Data.Net;

public abstract class ExportBasis : FormatBasis
{
	public delegate void ExportInitEventHandler(InitExportEventArgs args);
	public event ExportInitEventHandler? ExportInitEvent;
	public delegate void ExportEventHandler(ExportEventArgs args);
	public event ExportEventHandler? ExportEvent;
	/// <summary>
	/// Becomes true once an ExportEvent handler sets abbruch; nothing in this class clears it
	/// afterward.
	/// </summary>
	protected bool m_bAbbruch;
	protected ExportBasis()
	{
		m_bAbbruch = false;
	}
	protected ExportBasis(string datei, Evdania.Business.Framework.EvdaniaSystem? system) : base(datei, system)
	{
		m_bAbbruch = false;
	}
	protected void RaiseInitExportEvent(long max)
	{
		if (ExportInitEvent is not null)
		{
			InitExportEventArgs arg = new InitExportEventArgs();
			arg.max = max;
			ExportInitEvent(arg);
		}
	}
	protected void RaiseExportEvent(long aktuell, long max, string strAbschnitt)
	{
		if (ExportEvent is not null)
		{
			ExportEventArgs arg = new ExportEventArgs();
			arg.abbruch = false;
			arg.aktuell = aktuell;
			arg.Abschnitt = strAbschnitt;
			ExportEvent(arg);

			// Each call builds new args with abbruch false, so only a handler's assignment can set
			// the flag.
			if (arg.abbruch) m_bAbbruch = true;
		}
	}
	public virtual void Write()
	{
		WriteFile();
	}
	protected virtual void WriteFile()
	{
		return;
	}
}
