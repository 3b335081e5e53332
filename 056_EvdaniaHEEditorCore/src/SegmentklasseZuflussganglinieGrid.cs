/*
 * Time series grid for segment classes whose value column shows inflow in cubic metres per second.
 */
using Evdania.HE_Editor.Core.Properties;

namespace Evdania.HE_Editor.Core
{
	public class SegmentklasseZuflussganglinieGrid : ZeitreiheGrid
	{
		public SegmentklasseZuflussganglinieGrid(System.ComponentModel.IContainer container) : base(container)
		{}

		protected override string ValueCaption => Resources.Zufluss_KubikmeterJeSekunde;
	}
}
