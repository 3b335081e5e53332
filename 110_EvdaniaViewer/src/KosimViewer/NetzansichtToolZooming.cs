using System;
using Northwoods.Go;

namespace Evdania.Viewer.KosimViewer
{
	/// <summary>
	/// Zoomtool für die Netzansicht
	/// </summary>
	[Serializable]
	public class NetzansichtToolZooming : GoToolZooming
	{
		/// <summary>
		/// Zoomtool, das mit der Netzansicht genutzt wird
		/// </summary>
		/// <param name="v">  Viewobjekt</param>
		public NetzansichtToolZooming( GoView v ) : base( v ) { }

		/// <summary>
		/// u  b  e  r  s  c  h  r  e  i  b  t     g  o  T  o  o  l .  S  t  a  r  t
		/// </summary>
		public override void Start()
		{
			base.Start();

			if( ( View as NetzansichtView ).ViewToolStartedEvent != null )
			{
				( View as NetzansichtView ).ViewToolStartedEvent( this, new EventArgs() );
			}
		}

		/// <summary>
		/// u  b  e  r  s  c  h  r  e  i  b  t     g  o  T  o  o  l .  S  t  o  p
		/// </summary>
		public override void Stop()
		{
			// merken, auf welchem Zoomlevel die Navigation beendet wurde (sonst würde Zoomen wieder eine andere
			// Zoomstufe verwenden, auch wenn etwas geladen wurde, als noch die alte eingestellt war
			( View as NetzansichtView ).RememberZoomScaleStatus( true );

			// Stop returns early while the tool is still active, so the stopped event fires only
			// once it has really ended; the zoom is remembered either way.
			if( Active )
			{
				return;
			}

			if( ( View as NetzansichtView ).ViewToolStoppedEvent != null )
			{
				( View as NetzansichtView ).ViewToolStoppedEvent( this, new EventArgs() );
			}
			base.Stop();
		}
	}
}
