using System.Windows.Forms;

using Evdania.Gui.Forms;
using Evdania.Extran.Data.DataObjects;
using Northwoods.Go;
using Evdania.Business.Framework;

namespace Evdania.HE_Editor
{
	/// <summary>
	/// The tools which can be active in the netzansicht.
	/// </summary>
	internal enum ENetzansichtTool
	{
		/// <summary>
		/// Default is 0, so an uninitialized value means the default tool.
		/// </summary>
		Default = 0,
		RubberbandZoom = 1,
		Pan = 2,
		PickMouseCoordinate = 3
	}
}
