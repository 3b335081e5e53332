using System;
using System.Windows.Forms;
using Northwoods.Go;

namespace Evdania.Viewer.KosimViewer
{
	/// <summary>
	/// Panning-Tool für die Netzansicht
	/// </summary>
	[Serializable]
	public class NetzansichtToolPanning : GoToolPanning
	{
		/// <summary>
		/// Panning-Tool, das mit der Netzansicht genutzt wird
		/// </summary>
		/// <param name="v"> Viewobjekt</param>
		public NetzansichtToolPanning( GoView v ) : base( v )
		{
			// No automatic panning; the tool pans only while dragging.
			AutoPan = false;

			// Modal keeps the tool active until it is stopped instead of ending after one gesture.
			Modal = true;
		}

		private void v_MouseDown( object sender, MouseEventArgs e )
		{
			// A right click ends panning and flags it so the view can tell this click apart from a
			// normal context-menu click.
			if( e.Button == MouseButtons.Right )
			{
				StopTool();
				( View as NetzansichtView ).MouseRightClickWhilePanning = true;
			}
		}

		/// <summary>
		/// u  b  e  r  s  c  h  r  e  i  b  t     g  o  T  o  o  l .  S  t  a  r  t
		/// </summary>
		public override void Start()
		{
			base.Start();

			View.Cursor = Cursors.Hand;
			// Subscribed on Start and removed on Stop so repeated starts do not stack handlers.
			View.MouseDown += v_MouseDown;

			// die Instanz muss gecastet werden, da die Propertie erst in
			// der abgeleiteten Klasse existiert
			( View as NetzansichtView ).MouseRightClickWhilePanning = false;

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
			// Unsubscribed before base.Stop so no click during shutdown reaches the handler.
			View.MouseDown -= v_MouseDown;

			if( ( View as NetzansichtView ).ViewToolStoppedEvent != null )
			{
				( View as NetzansichtView ).ViewToolStoppedEvent( this, new EventArgs() );
			}
			base.Stop();
		}

		/// <summary>
		/// u  b  e  r  s  c  h  r  e  i  b  t     g  o  T  o  o  l .  D  o  M  o  u  s  e  D  o  w  n
		/// </summary>
		public override void DoMouseDown()
		{
			// Cursor shows dragging while the button is down and goes back to the hand on release.
			View.Cursor = Cursors.SizeAll;
			base.DoMouseDown();
		}


		/// <summary>
		/// u  b  e  r  s  c  h  r  e  i  b  t     g  o  T  o  o  l .  D  o  M  o  u  s  e  U  p
		/// </summary>
		public override void DoMouseUp()
		{
			View.Cursor = Cursors.Hand;
			base.DoMouseUp();

			// merken, auf welchem Zoomlevel die Navigation beendet wurde (sonst würde Zoomen wieder eine andere
			// Zoomstufe verwenden, auch wenn etwas geladen wurde, als noch die alte eingestellt war
			( View as NetzansichtView ).RememberZoomScaleStatus( true );
		}
	}
}
