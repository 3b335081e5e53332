using System.Xml;
using Evdania.Viewer.Core;
using Evdania.Viewer.ManagerInterface;
using Northwoods.Go;


namespace Evdania.Viewer.KosimViewer
{
	/// <summary>
	/// G e n e r a t o r   f ü r   K o s i m - N e t z a n s i c h t s v i e w
	/// </summary>
	public abstract class NetzansichtViewGenerator
	{
		#region GLOBALS

		/// <summary>
		/// Netzansicht-View, dem der Generator zuarbeitet
		/// </summary>
		protected NetzansichtView _View;

		/// <summary>
		/// Dictionary für Layer über Identifierstring
		/// </summary>
		protected System.Collections.Generic.Dictionary<string, GoLayer> _LayerDict;

		#endregion

		#region PUBLIC CONSTRUCTOR
		/// <summary>
		/// The view is kept for the generator's lifetime; derived generators read and fill it
		/// through _View.
		/// </summary>
		public NetzansichtViewGenerator( NetzansichtView netzansichtView )
		{
			_View = netzansichtView;
		}
		#endregion

		#region PUBLIC METHODS
		/// <summary>
		/// Default does nothing and reports success; subclasses override it to fill the view. The
		/// parameters are passed through unchanged.
		/// </summary>
		public virtual bool loadViewerElements(bool erzwingeNeuzeichnen, bool isNetzGelesen, XmlNode node, bool keepEELState,
												bool returnToLastZoomScaleState, DarstellungEinstellungen darstellungEinstellungen) { return true; }
		#endregion
	}
}
